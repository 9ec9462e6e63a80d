/*
 * Plays a looping idle clip. On click it plays a one-shot clip with m_Obj shown, then returns to
 * the loop once the one-shot has almost ended. Start also spawns two copies of the AR_JT_8Scene
 * resource at two marker transforms under m_parent. From the click until the loop resumes,
 * isPlaying blocks further clicks and the arrow mark stays hidden.
 */
using Assets.Scripts.Communal;
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class PlayAnimationEighth:MonoBehaviour
    {
        [SerializeField]
        private Transform m_Trans;
        private Animation m_Anima;
        [SerializeField]
        private GameObject m_Obj;
        private int Counts = 0;
        [SerializeField]
        private Transform m_parent;
        [SerializeField]
        private Transform m_TrangetFri;
        [SerializeField]
        private Transform m_TrangetSec;
        private bool isPlaying=false;
        [SerializeField]
        private GameObject m_ArrowMark;

        void Start()
        {
            SoundManages._InstanceSound.LoopSound("8-0");

            m_Anima = m_Trans.GetComponent<Animation>();
            m_Anima["AR_JT_8@1"].wrapMode = WrapMode.Loop;
            m_Anima["AR_JT_8@1"].speed = 1f;
            m_Anima["AR_JT_8@2"].wrapMode = WrapMode.Once;
            m_Anima["AR_JT_8@2"].speed = 1f;

            // m_Obj stays hidden until a click starts clip @2. After the loop resumes it stays
            // active until the next click hides it again.
            m_Obj.SetActive(false);

            InstantiateContent();
        }

        void OnMouseUpAsButton()
        {
           
            if (isPlaying)
            {
                return;
            }

            m_ArrowMark.SetActive(false);
            m_Anima.Stop();
            m_Obj.SetActive(false);
            m_Anima.Play("AR_JT_8@2");

            SoundManages._InstanceSound.PlaySound("8-1");

            // m_Obj is shown only when Play actually started a clip.
            if (m_Anima.isPlaying)
            {
                m_Obj.SetActive(true);
            }

            isPlaying = true;
        }

        void Update()
        {
            // This check runs every frame, even while idle. Because the threshold is 0.99, the
            // loop comes back in the frame after clip @2 reaches 99% of its length.
            if (Counts == 0)
            {
                if (m_Anima["AR_JT_8@2"].normalizedTime > 0.99f)
                {
                    Counts++;
                }
            }
            else if (Counts == 1)
            {
              
                m_Anima.Play("AR_JT_8@1");
                isPlaying = false;
                Counts = 0;
                m_ArrowMark.SetActive(true);
            }
        }

        /// <summary>
        /// Both copies come from the same resource path. Each copies its marker's local position,
        /// rotation and scale, so a copy lands exactly on its marker only when that marker is also
        /// in m_parent's local space.
        /// </summary>
        private void InstantiateContent()
        {
            GameObject obj1 = Instantiate(Resources.Load("SceneModel/AR_JT_8Scene", typeof(GameObject))) as GameObject;
            obj1.transform.parent = m_parent;
            obj1.transform.localPosition = m_TrangetFri.localPosition;
            obj1.transform.localRotation = m_TrangetFri.localRotation;
            obj1.transform.localScale = m_TrangetFri.localScale;

            GameObject obj2 = Instantiate(Resources.Load("SceneModel/AR_JT_8Scene", typeof(GameObject))) as GameObject;
            obj2.transform.parent = m_parent;
            obj2.transform.localPosition = m_TrangetSec.localPosition;
            obj2.transform.localRotation = m_TrangetSec.localRotation;
            obj2.transform.localScale = m_TrangetSec.localScale;
        }
    }
}
