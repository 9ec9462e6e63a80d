/*
 * Forwards each completed click on this object's collider to the PlayAnimationThird instance,
 * along with a running click count.
 */
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class PlayAnimationThirdOnClick : MonoBehaviour
    {
        int counts = 0;
        void OnMouseUpAsButton()
        {
            counts++;
            PlayAnimationThird._InstenceAnimaThird.PlayAnima(counts);
        }
    }
}
