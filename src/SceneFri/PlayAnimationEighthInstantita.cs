/*
 * Each time an object tagged "airship" enters this trigger, a new copy of the AR_JT_8Scene
 * resource is spawned under m_parent, using m_Target's local position, rotation and scale.
 */
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class PlayAnimationEighthInstantita:MonoBehaviour
    {
        [SerializeField]
        private Transform m_parent;
        [SerializeField]
        private Transform m_Target;

        void OnTriggerEnter(Collider collider)
        {
            if (collider.tag == "airship")
            {
                // There is one new copy per trigger entry, so a collider that enters twice spawns
                // two copies.
                GameObject obj = Instantiate(Resources.Load("SceneModel/AR_JT_8Scene", typeof(GameObject))) as GameObject;

                obj.transform.parent = m_parent;
                obj.transform.localPosition = m_Target.localPosition;
                obj.transform.localRotation = m_Target.localRotation;
                obj.transform.localScale = m_Target.localScale;
            }
        }
    }
}
