/*
 * Destroys any object that enters this trigger tagged tanksFri, tanksSec or tanksThi; objects with
 * other tags pass through untouched.
 */
namespace Assets.Scripts.SceneFri
{
    class SixthScenesModelsDelete : UnityEngine.MonoBehaviour
    {
        void OnTriggerEnter(UnityEngine.Collider collider)
        {
            if (collider.tag == "tanksFri" || collider.tag == "tanksSec" || collider.tag == "tanksThi")
            {
                UnityEngine.Object.Destroy(collider.gameObject);
            }
        }
    }
}
