using UnityEngine;
namespace Assets.Scripts.SceneFri
{
    class TrafficLoadObjManager : MonoBehaviour
    {
        [SerializeField]
        private GameObject m_LeaveCardParent;
        [SerializeField]
        private GameObject m_LeaveCardCamera;

        private GameObject m_InstanCamera;
        private GameObject m_InstantiPlane;
        public bool isScanSucceed;
        public static TrafficLoadObjManager _Instance;

        GameObject TestDestory1;
        GameObject TestDestory2;
        GameObject TestDestory3;
        GameObject TestDestory4;
        GameObject TestDestory5;
        GameObject TestDestory6;
        GameObject TestDestory7;
        GameObject TestDestory8;
        GameObject TestDestory9;
        GameObject TestDestory10;
        GameObject OnCardParent1;
        GameObject OnCardParent2;
        GameObject OnCardParent3;
        GameObject OnCardParent4;
        GameObject OnCardParent5;
        GameObject OnCardParent6;
        GameObject OnCardParent7;
        GameObject OnCardParent8;
        GameObject OnCardParent9;
        GameObject OnCardParent10;

        [SerializeField]
        private Transform[] m_unidentification;

        void Awake()
        {
            _Instance = this;
            m_LeaveCardCamera.SetActive(false);
            LoadAllObjs();
        }

        private void LoadAllObjs()
        {
            TestDestory1 = GameObject.Find("ImageTarget 1");
            TestDestory2 = GameObject.Find("ImageTarget 2");
            TestDestory3 = GameObject.Find("ImageTarget 3");
            TestDestory4 = GameObject.Find("ImageTarget 4");
            TestDestory5 = GameObject.Find("ImageTarget 5");
            TestDestory6 = GameObject.Find("ImageTarget 6");
            TestDestory7 = GameObject.Find("ImageTarget 7");
            TestDestory8 = GameObject.Find("ImageTarget 8");
            TestDestory9 = GameObject.Find("ImageTarget 9");
            TestDestory10 = GameObject.Find("ImageTarget 10");
            OnCardParent1 = GameObject.Find("Target Content 1");
            OnCardParent2 = GameObject.Find("Target Content 2");
            OnCardParent3 = GameObject.Find("Target Content 3");
            OnCardParent4 = GameObject.Find("Target Content 4");
            OnCardParent5 = GameObject.Find("Target Content 5");
            OnCardParent6 = GameObject.Find("Target Content 6");
            OnCardParent7 = GameObject.Find("Target Content 7");
            OnCardParent8 = GameObject.Find("Target Content 8");
            OnCardParent9 = GameObject.Find("Target Content 9");
            OnCardParent10 = GameObject.Find("Target Content 10");
        }

        public void LeaveCardEvents(int ObjId)
        {
            if (!isScanSucceed)
            {
                return;
            }
            m_LeaveCardCamera.SetActive(true);
            switch (ObjId)
            {
                case 1:
                    TestDestory1.transform.parent = m_LeaveCardParent.transform;
                    TestDestory1.transform.localPosition = Vector3.zero;
                    TestDestory1.transform.localRotation = Quaternion.identity;
                    TestDestory1.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 2:
                    TestDestory2.transform.parent = m_LeaveCardParent.transform;
                    TestDestory2.transform.localPosition = Vector3.zero;
                    TestDestory2.transform.localRotation = Quaternion.identity;
                    TestDestory2.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 3:
                    TestDestory3.transform.parent = m_LeaveCardParent.transform;
                    TestDestory3.transform.localPosition = Vector3.zero;
                    TestDestory3.transform.localRotation = Quaternion.identity;
                    TestDestory3.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 4:
                    TestDestory4.transform.parent = m_LeaveCardParent.transform;
                    TestDestory4.transform.localPosition = new Vector3(0, -10f, 0);
                    TestDestory4.transform.localRotation = Quaternion.identity;
                    TestDestory4.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 5:
                    TestDestory5.transform.parent = m_LeaveCardParent.transform;
                    TestDestory5.transform.localPosition = new Vector3(0, -20f, 0);
                    TestDestory5.transform.localRotation = Quaternion.identity;
                    TestDestory5.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 6:
                    TestDestory6.transform.parent = m_LeaveCardParent.transform;
					TestDestory6.transform.localPosition = Vector3.zero;
                    TestDestory6.transform.localRotation = Quaternion.identity;
                    TestDestory6.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 7:
                    TestDestory7.transform.parent = m_LeaveCardParent.transform;
                    TestDestory7.transform.localPosition = new Vector3(0, -15f, 0);
                    TestDestory7.transform.localRotation = Quaternion.identity;
                    TestDestory7.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 8:
                    TestDestory8.transform.parent = m_LeaveCardParent.transform;
                    TestDestory8.transform.localPosition = new Vector3(0, -20f, 0);
                    TestDestory8.transform.localRotation = Quaternion.identity;
                    TestDestory8.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 9:
                    TestDestory9.transform.parent = m_LeaveCardParent.transform;
                    TestDestory9.transform.localPosition = Vector3.zero;
                    TestDestory9.transform.localRotation = Quaternion.identity;
                    TestDestory9.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 10:
                    TestDestory10.transform.parent = m_LeaveCardParent.transform;
					TestDestory10.transform.localPosition = Vector3.zero;
                    TestDestory10.transform.localRotation = Quaternion.Euler(0,180,0);
                    TestDestory10.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
            }
        }

        public void OnCardEvents(int ObjId)
        {
            if (!isScanSucceed)
            {
                return;
            }
            m_LeaveCardCamera.SetActive(false);
            switch (ObjId)
            {
                case 1:
                    TestDestory1.transform.parent = OnCardParent1.transform;
                    TestDestory1.transform.localPosition = Vector3.zero;
                    TestDestory1.transform.localRotation = Quaternion.identity;
                    TestDestory1.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 2:
                    TestDestory2.transform.parent = OnCardParent2.transform;
                    TestDestory2.transform.localPosition = Vector3.zero;
                    TestDestory2.transform.localRotation = Quaternion.identity;
                    TestDestory2.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 3:
                    TestDestory3.transform.parent = OnCardParent3.transform;
                    TestDestory3.transform.localPosition = Vector3.zero;
                    TestDestory3.transform.localRotation = Quaternion.identity;
                    TestDestory3.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 4:
                    TestDestory4.transform.parent = OnCardParent4.transform;
                    TestDestory4.transform.localPosition = Vector3.zero;
                    TestDestory4.transform.localRotation = Quaternion.identity;
                    TestDestory4.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 5:
                    TestDestory5.transform.parent = OnCardParent5.transform;
                    TestDestory5.transform.localPosition = Vector3.zero;
                    TestDestory5.transform.localRotation = Quaternion.identity;
                    TestDestory5.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 6:
                    TestDestory6.transform.parent = OnCardParent6.transform;
                    TestDestory6.transform.localPosition = Vector3.zero;
                    TestDestory6.transform.localRotation = Quaternion.identity;
                    TestDestory6.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 7:
                    TestDestory7.transform.parent = OnCardParent7.transform;
                    TestDestory7.transform.localPosition = Vector3.zero;
                    TestDestory7.transform.localRotation = Quaternion.identity;
                    TestDestory7.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 8:
                    TestDestory8.transform.parent = OnCardParent8.transform;
                    TestDestory8.transform.localPosition = Vector3.zero;
                    TestDestory8.transform.localRotation = Quaternion.identity;
                    TestDestory8.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 9:
                    TestDestory9.transform.parent = OnCardParent9.transform;
                    TestDestory9.transform.localPosition = Vector3.zero;
                    TestDestory9.transform.localRotation = Quaternion.identity;
                    TestDestory9.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 10:
                    TestDestory10.transform.parent = OnCardParent10.transform;
                    TestDestory10.transform.localPosition = Vector3.zero;
                    TestDestory10.transform.localRotation = Quaternion.identity;
                    TestDestory10.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
            }
        }
        public void UnidentificationModels(int Index)
        {
            for (int i = 0; i < m_unidentification.Length; i++)
            {
                if (Index == i)
                {
                    m_unidentification[Index].gameObject.SetActive(true);
                }
                else
                {
                    m_unidentification[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
