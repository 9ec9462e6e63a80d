/*
 * Moves the content of ten image targets between two places: the Target Content object that
 * belongs to each target, and a shared parent shown with its own camera when a card is no longer
 * tracked. LeaveCardEvents and OnCardEvents take a target number from 1 to 10 and reparent the
 * matching object, and both do nothing until isScanSucceed is true. The twenty objects are found
 * by name once in Awake, so they must be active and uniquely named when the scene loads.
 * UnidentificationModels separately shows one entry of a serialized list and hides the rest.
 */
using UnityEngine;
namespace Assets.Scripts.SceneFri
{
    class TrafficLoadObjManager : MonoBehaviour
    {
        /// <summary>
        /// Shared parent for a target's object while it is off its card; each move resets position,
        /// rotation and scale relative to this parent.
        /// </summary>
        [SerializeField]
        private GameObject m_LeaveCardParent;
        /// <summary>
        /// Switched on by LeaveCardEvents, switched off by OnCardEvents, and hidden at the start in
        /// Awake.
        /// </summary>
        [SerializeField]
        private GameObject m_LeaveCardCamera;

        private GameObject m_InstanCamera;
        private GameObject m_InstantiPlane;
        /// <summary>
        /// Gate for both card events; it starts false, and TrafficUIManager clears it before
        /// loading ARscenes.
        /// </summary>
        public bool isScanSucceed;
        /// <summary>
        /// Assigned in Awake, so other components can reach this manager from their Start or later.
        /// </summary>
        public static TrafficLoadObjManager _Instance;

        /// <summary>
        /// Found by name in LoadAllObjs; each ImageTargetN moves between OnCardParentN and
        /// m_LeaveCardParent.
        /// </summary>
        GameObject ImageTarget1;
        GameObject ImageTarget2;
        GameObject ImageTarget3;
        GameObject ImageTarget4;
        GameObject ImageTarget5;
        GameObject ImageTarget6;
        GameObject ImageTarget7;
        GameObject ImageTarget8;
        GameObject ImageTarget9;
        GameObject ImageTarget10;
        /// <summary>
        /// Home parents found by their Target Content names; OnCardEvents puts each ImageTargetN
        /// back under the parent with the same number.
        /// </summary>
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

        /// <summary>
        /// UnidentificationModels shows only one entry of this list at a time.
        /// </summary>
        [SerializeField]
        private Transform[] m_unidentification;

        void Awake()
        {
            _Instance = this;
            // The leave-card camera stays off until a target actually leaves its card.
            m_LeaveCardCamera.SetActive(false);
            // Runs in Awake, before any Start, so the lookups are ready before other components
            // can call the card events.
            LoadAllObjs();
        }

        /// <summary>
        /// GameObject.Find searches only active objects and returns null otherwise, so a missing or
        /// inactive name leaves its field null, and the matching case below throws when it is
        /// reached.
        /// </summary>
        private void LoadAllObjs()
        {
            ImageTarget1 = GameObject.Find("ImageTarget 1");
            ImageTarget2 = GameObject.Find("ImageTarget 2");
            ImageTarget3 = GameObject.Find("ImageTarget 3");
            ImageTarget4 = GameObject.Find("ImageTarget 4");
            ImageTarget5 = GameObject.Find("ImageTarget 5");
            ImageTarget6 = GameObject.Find("ImageTarget 6");
            ImageTarget7 = GameObject.Find("ImageTarget 7");
            ImageTarget8 = GameObject.Find("ImageTarget 8");
            ImageTarget9 = GameObject.Find("ImageTarget 9");
            ImageTarget10 = GameObject.Find("ImageTarget 10");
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

        /// <summary>
        /// Called with a target number from 1 to 10; numbers outside that range still switch the
        /// camera on but move nothing.
        /// </summary>
        public void LeaveCardEvents(int ObjId)
        {
            if (!isScanSucceed)
            {
                return;
            }
            // The camera is enabled before the switch, so it shows whichever object gets moved.
            m_LeaveCardCamera.SetActive(true);
            switch (ObjId)
            {
                case 1:
                    ImageTarget1.transform.parent = m_LeaveCardParent.transform;
                    ImageTarget1.transform.localPosition = Vector3.zero;
                    ImageTarget1.transform.localRotation = Quaternion.identity;
                    // Every case here uses the same uniform scale of 67.2, and OnCardEvents sets
                    // the same value, so moving an object back and forth leaves its local scale
                    // unchanged.
                    ImageTarget1.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 2:
                    ImageTarget2.transform.parent = m_LeaveCardParent.transform;
                    ImageTarget2.transform.localPosition = Vector3.zero;
                    ImageTarget2.transform.localRotation = Quaternion.identity;
                    ImageTarget2.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 3:
                    ImageTarget3.transform.parent = m_LeaveCardParent.transform;
                    ImageTarget3.transform.localPosition = Vector3.zero;
                    ImageTarget3.transform.localRotation = Quaternion.identity;
                    ImageTarget3.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 4:
                    ImageTarget4.transform.parent = m_LeaveCardParent.transform;
                    // Targets 4, 5, 7 and 8 are lowered along local y by 10, 20, 15 and 20 units;
                    // the other targets sit at the parent's origin.
                    ImageTarget4.transform.localPosition = new Vector3(0, -10f, 0);
                    ImageTarget4.transform.localRotation = Quaternion.identity;
                    ImageTarget4.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 5:
                    ImageTarget5.transform.parent = m_LeaveCardParent.transform;
                    ImageTarget5.transform.localPosition = new Vector3(0, -20f, 0);
                    ImageTarget5.transform.localRotation = Quaternion.identity;
                    ImageTarget5.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 6:
                    ImageTarget6.transform.parent = m_LeaveCardParent.transform;
					ImageTarget6.transform.localPosition = Vector3.zero;
                    ImageTarget6.transform.localRotation = Quaternion.identity;
                    ImageTarget6.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 7:
                    ImageTarget7.transform.parent = m_LeaveCardParent.transform;
                    ImageTarget7.transform.localPosition = new Vector3(0, -15f, 0);
                    ImageTarget7.transform.localRotation = Quaternion.identity;
                    ImageTarget7.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 8:
                    ImageTarget8.transform.parent = m_LeaveCardParent.transform;
                    ImageTarget8.transform.localPosition = new Vector3(0, -20f, 0);
                    ImageTarget8.transform.localRotation = Quaternion.identity;
                    ImageTarget8.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 9:
                    ImageTarget9.transform.parent = m_LeaveCardParent.transform;
                    ImageTarget9.transform.localPosition = Vector3.zero;
                    ImageTarget9.transform.localRotation = Quaternion.identity;
                    ImageTarget9.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 10:
                    ImageTarget10.transform.parent = m_LeaveCardParent.transform;
					ImageTarget10.transform.localPosition = Vector3.zero;
                    // Only target 10 is turned 180 degrees about y; OnCardEvents sets it back to
                    // identity rotation.
                    ImageTarget10.transform.localRotation = Quaternion.Euler(0,180,0);
                    ImageTarget10.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
            }
        }

        /// <summary>
        /// Inverse of LeaveCardEvents: hides the leave-card camera and puts target ObjId back under
        /// its own Target Content object with zero offset, identity rotation and the same scale.
        /// Unknown numbers only turn the camera off.
        /// </summary>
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
                    ImageTarget1.transform.parent = OnCardParent1.transform;
                    ImageTarget1.transform.localPosition = Vector3.zero;
                    ImageTarget1.transform.localRotation = Quaternion.identity;
                    ImageTarget1.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 2:
                    ImageTarget2.transform.parent = OnCardParent2.transform;
                    ImageTarget2.transform.localPosition = Vector3.zero;
                    ImageTarget2.transform.localRotation = Quaternion.identity;
                    ImageTarget2.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 3:
                    ImageTarget3.transform.parent = OnCardParent3.transform;
                    ImageTarget3.transform.localPosition = Vector3.zero;
                    ImageTarget3.transform.localRotation = Quaternion.identity;
                    ImageTarget3.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 4:
                    ImageTarget4.transform.parent = OnCardParent4.transform;
                    ImageTarget4.transform.localPosition = Vector3.zero;
                    ImageTarget4.transform.localRotation = Quaternion.identity;
                    ImageTarget4.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 5:
                    ImageTarget5.transform.parent = OnCardParent5.transform;
                    ImageTarget5.transform.localPosition = Vector3.zero;
                    ImageTarget5.transform.localRotation = Quaternion.identity;
                    ImageTarget5.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 6:
                    ImageTarget6.transform.parent = OnCardParent6.transform;
                    ImageTarget6.transform.localPosition = Vector3.zero;
                    ImageTarget6.transform.localRotation = Quaternion.identity;
                    ImageTarget6.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 7:
                    ImageTarget7.transform.parent = OnCardParent7.transform;
                    ImageTarget7.transform.localPosition = Vector3.zero;
                    ImageTarget7.transform.localRotation = Quaternion.identity;
                    ImageTarget7.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 8:
                    ImageTarget8.transform.parent = OnCardParent8.transform;
                    ImageTarget8.transform.localPosition = Vector3.zero;
                    ImageTarget8.transform.localRotation = Quaternion.identity;
                    ImageTarget8.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 9:
                    ImageTarget9.transform.parent = OnCardParent9.transform;
                    ImageTarget9.transform.localPosition = Vector3.zero;
                    ImageTarget9.transform.localRotation = Quaternion.identity;
                    ImageTarget9.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
                case 10:
                    ImageTarget10.transform.parent = OnCardParent10.transform;
                    ImageTarget10.transform.localPosition = Vector3.zero;
                    ImageTarget10.transform.localRotation = Quaternion.identity;
                    ImageTarget10.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
                    break;
            }
        }
        /// <summary>
        /// Shows only m_unidentification[Index] and hides every other entry; for example, with four
        /// entries and Index 2, entries 0, 1 and 3 are hidden. An Index outside 0 to Length-1, such
        /// as -1, hides every entry.
        /// </summary>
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
