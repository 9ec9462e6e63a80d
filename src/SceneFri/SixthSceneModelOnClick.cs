/*
 * Turns a click on this object into a single playShell call on PlayAnimationSixth, passing a click
 * count.
 */
namespace Assets.Scripts.SceneFri
{
    class SixthSceneModelOnClick : UnityEngine.MonoBehaviour
    {
        int counts = 0;
        void OnMouseUpAsButton()
        {

            // Clicks are dropped while isBool is set; it is set after each accepted click, and
            // only other code clears it.
            if (PlayAnimationSixth._InstencePlayAnimaSixth.isBool == true)
            {
                return;
            }
            counts++;
            PlayAnimationSixth._InstencePlayAnimaSixth.playShell(counts);

            PlayAnimationSixth._InstencePlayAnimaSixth.isBool = true;
        }
    }

}
