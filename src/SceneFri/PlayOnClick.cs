/*
 * Counts clicks or taps on this object's collider and passes each one to PlayAnima on the shared
 * animation player.
 */
using UnityEngine;

namespace Assets.Scripts.SceneFri {
    class PlayOnClick : MonoBehaviour {
        int counts;
        //按钮点击脚本
        void OnMouseUpAsButton() {

            counts++;
            PlayAnimationGenuineValidation._InstenceAnimaThird.PlayAnima(counts);

        }
    }
}
