namespace Assets.Scripts.SceneFri
{
    class SixthSceneModelOnClick : UnityEngine.MonoBehaviour
    {
        int counts = 0;
        void OnMouseUpAsButton()
        {

            if (PlayAnimationSixth._InstencePlayAnimaSxith.isBool == true)
            {
                return;
            }
            counts++;
            PlayAnimationSixth._InstencePlayAnimaSxith.playShell(counts);

            PlayAnimationSixth._InstencePlayAnimaSxith.isBool = true;
        }
    }

}
