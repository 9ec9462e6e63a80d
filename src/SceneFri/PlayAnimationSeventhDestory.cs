/*
 * Destroys any object tagged "haiou" whose collider enters this trigger and ignores other tags.
 */
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class PlayAnimationSeventhDestory:MonoBehaviour
    {
        void OnTriggerEnter(Collider colliders)
        {
            if (colliders.tag == "haiou")
            {
                Destroy(colliders.gameObject);
            }
        }
    }
}
