/*
 * Each click raises a counter that starts at 1 and passes it to the static PlayAnimationNinthScene
 * instance.
 */
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class NinthScenesOnClick:MonoBehaviour
    {
        private int index = 1;

        void OnMouseUpAsButton()
        {
            index++;
            PlayAnimationNinthScene._InstenceNinthScenes.PlayAnimations(index);
        }
    }
}
