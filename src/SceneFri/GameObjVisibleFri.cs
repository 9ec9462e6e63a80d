/*
 * Holds two inspector-assigned objects that other scripts show or hide independently through the
 * static _Instance; both start hidden once Awake runs.
 */
using UnityEngine;

namespace Assets.Scripts.SceneFri { 
    class GameObjVisibleFri : MonoBehaviour
    {
        [SerializeField]
        private GameObject m_Obj;
        [SerializeField]
        private GameObject m_ObjSec;
        public static GameObjVisibleFri _Instance;
        void Awake()
        {
            // Both fields must be assigned in the inspector, or the hide calls below throw.
            _Instance = this;
            ObjVisible(false);
            ObjVisibleSec(false);
        }

        public void ObjVisible(bool isBool)
        {
            m_Obj.SetActive(isBool);
        }

        public void ObjVisibleSec(bool isBool)
        {
            m_ObjSec.SetActive(isBool);
        }

    }
}
