/*
 * Destroys its own object Times seconds after Start; with Times left at 0, the object is destroyed
 * at the end of the current frame.
 */
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class PlayAnimationSixthDestroy:MonoBehaviour
    {
        [SerializeField]
        private float Times;
        void Start()
        {
            Destroy(this.gameObject, Times);
        }
    }
}
