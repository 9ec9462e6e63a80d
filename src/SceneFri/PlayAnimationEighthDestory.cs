/*
 * Destroys any object tagged "airship" whose collider enters this trigger and ignores other tags.
 */
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class PlayAnimationEighthDestory:MonoBehaviour
    {
        void OnTriggerEnter(Collider colliders)
        {
            if (colliders.tag == "airship")
            {
                Destroy(colliders.gameObject);
            }
        }
    }
}
