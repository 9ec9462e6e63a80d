/*
 * Spawns a new copy of a model whenever an object tagged "trees" enters this trigger, placing it
 * at the MonsterSpawn object and parenting it under AR_JT_9_model.
 */
using UnityEngine;

namespace Assets.Scripts.SceneFri {
    class NinthSceneMove : MonoBehaviour
    {
        private GameObject m_Obj;
        [SerializeField]
        private GameObject m_Models;
        private GameObject m_ParentName;
        // Use this for initialization
        void Start()
        {
            m_Obj = GameObject.Find("MonsterSpawn");
            m_ParentName = GameObject.Find("AR_JT_9_model");
        }

       void OnTriggerEnter(Collider collider)
        {
            if (collider.tag == "trees")
            {
                GameObject gm = Instantiate(m_Models, m_Obj.transform.position, m_Obj.transform.rotation) as GameObject;
                gm.SetActive(true);
                // Scale and rotation are set after parenting, so they are relative to
                // AR_JT_9_model; both named objects must exist when Start runs.
                gm.transform.parent = m_ParentName.transform;
                gm.transform.localScale = new Vector3(0.1153788f, 0.1153788f, 0.1085918f);
                gm.transform.localRotation = Quaternion.Euler(0, 90, 0);
            }
        }
    }
}
