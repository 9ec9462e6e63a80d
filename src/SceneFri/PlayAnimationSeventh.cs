/*
 * Scrolls the texture on the object named "shui" every frame. On click it plays a one-shot clip
 * with faster scrolling until the clip nearly ends. Counts is 0 while idle and 1 while the clip
 * runs, when clicks are ignored. It is then 2 for one frame, which restores speed 0.3 and the
 * arrow before going back to 0. Start also spawns two AR_JT_7Scene copies at marker transforms.
 * Awake publishes this instance as _InstancePlaySeventh.
 */
using Assets.Scripts.Communal;
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class PlayAnimationSeventh:MonoBehaviour
    {
        [SerializeField]
        private Transform m_Trans;
        private Animation m_Anima;
        public static PlayAnimationSeventh _InstancePlaySeventh;
        private bool waterPlay=false;
        private float ScrollSpeed_X = 0.3f;
        private float ScrollSpeed_Y = 0f;
        private GameObject m_Obj;
        private int Counts = 0;
        [SerializeField]
        private Transform m_TargetFri;
        [SerializeField]
        private Transform m_TargetSec;
        [SerializeField]
        private Transform m_TargetParent;
        [SerializeField]
        private GameObject m_ArrowMark;

        void Awake()
        {
            _InstancePlaySeventh = this;
        }
        void Start()
        {
            m_Anima = m_Trans.GetComponent<Animation>();
            m_Anima["AR_JT_7@2"].wrapMode = WrapMode.Once;
            m_Anima["AR_JT_7@2"].speed = 1f;

            // GameObject.Find only finds active objects. If it returns null, Update throws every
            // frame when it reaches the texture offset.
            m_Obj = GameObject.Find("shui");

            SoundManages._InstanceSound.LoopSound("7-0");

            InstantiModelStart();
        }

        void OnMouseUpAsButton()
        {
            if (Counts == 1)
            {
                return;
            }
            SoundManages._InstanceSound.PlaySound("7-1");

            // Triple the idle scroll rate, kept until step 2 restores 0.3.
            ScrollSpeed_X = 0.9f;

            m_Anima.Play("AR_JT_7@2");
            Counts = 1;
            m_ArrowMark.SetActive(false);
        }
        void Update()
        {
            if (Counts == 1)
            {
                if (m_Anima["AR_JT_7@2"].normalizedTime > 0.9f)
                {
                    Counts++;
                }
            }
            else if (Counts == 2)
            {
                ScrollSpeed_X = 0.3f;
                Counts = 0;
                m_ArrowMark.SetActive(true);
            }

            // The offset is Time.time multiplied by the current speed, not an accumulated value,
            // so a speed change makes the texture jump. For example, at Time.time 10, going from
            // 0.3 to 0.9 moves x from 3 to 9.
            float x = Time.time*ScrollSpeed_X;
            float y = Time.time*ScrollSpeed_Y;

            // Renderer.material works on this renderer's own material instance, so other renderers
            // that share the asset do not scroll.
            m_Obj.GetComponent<Renderer>().material.SetTextureOffset("_MainTex",new Vector2(x,y));
        }

        /// <summary>
        /// Each copy copies its marker's local position, rotation and scale, so it sits on the
        /// marker only when the marker is also in m_TargetParent's local space.
        /// </summary>
        private void InstantiModelStart()
        {
            GameObject obj1 = Instantiate(Resources.Load("SceneModel/AR_JT_7Scene",typeof(GameObject))) as GameObject;
            obj1.transform.parent = m_TargetParent;
            obj1.transform.localPosition = m_TargetFri.transform.localPosition;
            obj1.transform.localRotation = m_TargetFri.transform.localRotation;
            obj1.transform.localScale = m_TargetFri.transform.localScale;

            GameObject obj2 = Instantiate(Resources.Load("SceneModel/AR_JT_7Scene", typeof(GameObject))) as GameObject;
            obj2.transform.parent = m_TargetParent;
            obj2.transform.localPosition = m_TargetSec.transform.localPosition;
            obj2.transform.localRotation = m_TargetSec.transform.localRotation;
            obj2.transform.localScale = m_TargetSec.transform.localScale;
        }
    }
}
