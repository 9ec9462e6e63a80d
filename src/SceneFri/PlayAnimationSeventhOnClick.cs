/*
 * Each time an object tagged "haiou" enters this trigger, an AR_JT_7Scene copy is spawned under
 * m_Paretn, using m_TargetModels' local position, rotation and scale.
 */
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class PlayAnimationSeventhOnClick:MonoBehaviour
    {
        [SerializeField]
        private GameObject m_TargetModels;
        [SerializeField]
        private GameObject m_Paretn;
        void OnTriggerEnter( Collider collider)
        {
            if (collider.tag == "haiou")
            {
                // There is one new copy per entry. The copied local values place it on
                // m_TargetModels only when that object shares m_Paretn's local space.
                GameObject obj = Instantiate(Resources.Load("SceneModel/AR_JT_7Scene", typeof(GameObject))) as GameObject;
                obj.transform.parent = m_Paretn.transform;
                obj.transform.localPosition = m_TargetModels.transform.localPosition;
                obj.transform.localRotation = m_TargetModels.transform.localRotation;
                obj.transform.localScale = m_TargetModels.transform.localScale;
            }
        }
    }
}
