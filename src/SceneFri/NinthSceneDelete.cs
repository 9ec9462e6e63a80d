/*
 * Destroys any object tagged "trees" that enters this object's trigger collider.
 */
using UnityEngine;

namespace Assets.Scripts.SceneFri
{ 
    class NinthSceneDelete : MonoBehaviour
    {
        void OnTriggerEnter(Collider collider)
        {
            if (collider.tag == "trees")
            {
                Destroy(collider.gameObject);
            }
        }
    }
}
