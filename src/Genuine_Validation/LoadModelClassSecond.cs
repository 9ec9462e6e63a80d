/*
 * Creates card models on demand. LeaveCardEvent(n) loads the prefab Objs/Putaway_JT_n from
 * Resources, instantiates it, parents it under m_ParentCard and sets its local pose, keeping the
 * instance in the matching Obj field. DestroyEvent removes all ten at once. Each index has one
 * slot, so loading the same index twice replaces the reference, and DestroyEvent reaches only the
 * newest instance. Indexes outside 1 to 10 do nothing.
 */
using UnityEngine;

namespace Assets.Scripts.Genuine_Validation
{
    class LoadModelClassSecond : MonoBehaviour
    {
        /// <summary>
        /// Parent of every spawned model; the local poses set below are relative to it.
        /// </summary>
        [SerializeField]
        private GameObject m_ParentCard;
        [Space(20)]
        [SerializeField]
        private GameObject m_CardCamera;

        GameObject Obj1;
        GameObject Obj2;
        GameObject Obj3;
        GameObject Obj4;
        GameObject Obj5;
        GameObject Obj6;
        GameObject Obj7;
        GameObject Obj8;
        GameObject Obj9;
        GameObject Obj10;
        /// <summary>
        /// Set in Awake, so other scripts can call in from their Start onward.
        /// </summary>
        public static LoadModelClassSecond _InstanceL;

        private void Awake()
        {
            _InstanceL = this;
        }
        public void LeaveCardEvent(int Index)
        {
            switch (Index)
            {
                case 1:
                    // Resources.Load returns null for a missing path and Instantiate then throws,
                    // so each Putaway_JT prefab must exist under a Resources/Objs folder.
                    Obj1 = Instantiate(Resources.Load("Objs/Putaway_JT_1", typeof(GameObject))) as GameObject;
                    // Assigning parent keeps the world pose, so the next three lines reset the
                    // local pose to sit on the card.
                    Obj1.transform.parent = m_ParentCard.transform;
                    Obj1.transform.localPosition = Vector3.zero;
                    // Every model except index 10 is turned -90 degrees about the vertical axis.
                    Obj1.transform.localRotation = Quaternion.Euler(0, -90, 0);
                    // A local scale of one keeps the prefab at the card's own scale.
                    Obj1.transform.localScale = Vector3.one;
                    break;
                case 2:
                    Obj2 = Instantiate(Resources.Load("Objs/Putaway_JT_2", typeof(GameObject))) as GameObject;
                    Obj2.transform.parent = m_ParentCard.transform;
                    Obj2.transform.localPosition = Vector3.zero;
                    Obj2.transform.localRotation = Quaternion.Euler(0, -90, 0);
                    Obj2.transform.localScale = Vector3.one;
                    break;
                case 3:
                    Obj3 = Instantiate(Resources.Load("Objs/Putaway_JT_3", typeof(GameObject))) as GameObject;
                    Obj3.transform.parent = m_ParentCard.transform;
                    Obj3.transform.localPosition = Vector3.zero;
                    Obj3.transform.localRotation = Quaternion.Euler(0, -90, 0);
                    Obj3.transform.localScale = Vector3.one;
                    break;
                case 4:
                    Obj4 = Instantiate(Resources.Load("Objs/Putaway_JT_4", typeof(GameObject))) as GameObject;
                    Obj4.transform.parent = m_ParentCard.transform;
                    Obj4.transform.localPosition = Vector3.zero;
                    Obj4.transform.localRotation = Quaternion.Euler(0, -90, 0);
                    Obj4.transform.localScale = Vector3.one;
                    break;
                case 5:
                    Obj5 = Instantiate(Resources.Load("Objs/Putaway_JT_5", typeof(GameObject))) as GameObject;
                    Obj5.transform.parent = m_ParentCard.transform;
                    // Indexes 5, 7, 8 and 9 are lowered 10 units on local y; the others sit at the
                    // card origin.
                    Obj5.transform.localPosition = new Vector3(0, -10, 0);
                    Obj5.transform.localRotation = Quaternion.Euler(0, -90, 0);
                    Obj5.transform.localScale = Vector3.one;
                    break;
                case 6:
                    Obj6 = Instantiate(Resources.Load("Objs/Putaway_JT_6", typeof(GameObject))) as GameObject;
                    Obj6.transform.parent = m_ParentCard.transform;
                    Obj6.transform.localPosition = Vector3.zero;
                    Obj6.transform.localRotation = Quaternion.Euler(0, -90, 0);
                    Obj6.transform.localScale = Vector3.one;
                    break;
                case 7:
                    Obj7 = Instantiate(Resources.Load("Objs/Putaway_JT_7", typeof(GameObject))) as GameObject;
                    Obj7.transform.parent = m_ParentCard.transform;
                    Obj7.transform.localPosition = new Vector3(0, -10, 0);
                    Obj7.transform.localRotation = Quaternion.Euler(0, -90, 0);
                    Obj7.transform.localScale = Vector3.one;
                    break;
                case 8:
                    Obj8 = Instantiate(Resources.Load("Objs/Putaway_JT_8", typeof(GameObject))) as GameObject;
                    Obj8.transform.parent = m_ParentCard.transform;
                    Obj8.transform.localPosition = new Vector3(0, -10, 0);
                    Obj8.transform.localRotation = Quaternion.Euler(0, -90, 0);
                    Obj8.transform.localScale = Vector3.one;
                    break;
                case 9:
                    Obj9 = Instantiate(Resources.Load("Objs/Putaway_JT_9", typeof(GameObject))) as GameObject;
                    Obj9.transform.parent = m_ParentCard.transform;
                    Obj9.transform.localPosition = new Vector3(0, -10, 0);
                    Obj9.transform.localRotation = Quaternion.Euler(0, -90, 0);
                    Obj9.transform.localScale = Vector3.one;
                    break;
                case 10:
                    Obj10 = Instantiate(Resources.Load("Objs/Putaway_JT_10", typeof(GameObject))) as GameObject;
                    Obj10.transform.parent = m_ParentCard.transform;
                    Obj10.transform.localPosition = Vector3.zero;
                    // Index 10 is turned +90 degrees instead of -90.
                    Obj10.transform.localRotation = Quaternion.Euler(0, 90, 0);
                    Obj10.transform.localScale = Vector3.one;
                    break;
            }
        }
        /// <summary>
        /// Unity's Destroy removes the objects at the end of the frame. The fields are not cleared,
        /// so they keep pointing at the destroyed objects until reloaded.
        /// </summary>
        public void DestroyEvent()
        {
            Destroy(Obj1);
            Destroy(Obj2);
            Destroy(Obj3);
            Destroy(Obj4);
            Destroy(Obj5);
            Destroy(Obj6);
            Destroy(Obj7);
            Destroy(Obj8);
            Destroy(Obj9);
            Destroy(Obj10);
        }

    }
}
