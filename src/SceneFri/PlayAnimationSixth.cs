/*
 * Runs a tank scene. Update steps through Counts, and playShell, reached via
 * _InstencePlayAnimaSixth, picks one of two one-shot sequences. Step 0 starts looping sound "6-0"
 * on the first frame and rests at 1. An even argument jumps to 2: the shell clip, sound "6-2" and
 * an explosion start, a missile spawns at 30% of the clip, "6-3" plays at 70%, and at 90% isBool
 * clears and Counts rests at 9. An odd argument jumps to 10: "6-1" plays and a smooth-bore copy
 * spawns, then the arrow shows, isBool clears and Counts rests at 12.
 */
using Assets.Scripts.Communal;
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class PlayAnimationSixth:MonoBehaviour
    {
        [SerializeField]
        private Transform m_Tank;
        private Animation m_TankAnima;
        [SerializeField]
        private Transform m_Shell;
        private  Animation m_ShellAnima;
        /// <summary>
        /// Values 1, 9 and 12 have no branch, so Counts waits there until playShell sets 2 or 10.
        /// </summary>
        private int Counts = 0;
        private float times = 0f;
        [SerializeField]
        private GameObject m_SmoothBore;
        [SerializeField]
        private GameObject m_SmoothBorePrant;
        [SerializeField]
        private GameObject m_GuidedMissile;
        [SerializeField]
        private GameObject m_GuidedMissileParent;
        [SerializeField]
        private GameObject m_Explode;
        [SerializeField]
        private GameObject m_ExplodeParent;
        public bool isBool = false;
        [SerializeField]
        private GameObject m_ArrowMark;
        public static PlayAnimationSixth _InstencePlayAnimaSixth;

        void Start()
        {
            m_TankAnima=m_Tank.GetComponent<Animation>();
            m_TankAnima["Take 001"].wrapMode=WrapMode.Loop;
            m_TankAnima["Take 001"].speed = 1f;

            m_ShellAnima=m_Shell.GetComponent<Animation>();
            m_ShellAnima["Tank"].wrapMode = WrapMode.Once;
            m_ShellAnima["Tank"].speed = 1f;
        }

        void Awake()
        {
            // Awake runs before any Start, so the static instance is set before other scripts'
            // Start methods run.
            _InstencePlayAnimaSixth = this;
        }
        /// <summary>
        /// 炸弹
        /// </summary>
        public void playShell(int isInt)
        {
            print("isInt =="+ isInt);

            m_ArrowMark.SetActive(false);

            // Setting Counts replaces whatever step is running. For example, calling with 3 during
            // the even sequence jumps straight to step 10.
            if (isInt % 2 == 0)
            {
                Counts = 2;
            }
            else
            {
                Counts = 10;
            }    
        }


        void Update()
        {
            if (Counts == 0)
            {
                // This step runs only once, because nothing sets Counts back to 0.
                SoundManages._InstanceSound.LoopSound("6-0");
                Counts++;
            }
                
            else if (Counts == 2)
            {
                m_ShellAnima.Play("Tank");
                SoundManages._InstanceSound.PlaySound("6-2");
                ExplodeInstantite(m_Explode,m_ExplodeParent);
                Counts++;
            }
            else if (Counts == 3)
            {
                // Steps 3, 5 and 7 wait for the shell clip to pass 30%, 70% and 90% of its length,
                // in that order.
                if (m_ShellAnima["Tank"].normalizedTime > 0.3f)
                {
                    Counts++;
                }
            }
            else if (Counts == 4)
            {
                GuidedMissileInstantite(m_GuidedMissile,m_GuidedMissileParent);
                Counts++;
            }
            else if (Counts == 5)
            {
                if (m_ShellAnima["Tank"].normalizedTime > 0.7f)
                {
                    Counts++;
                }
            }
            else if (Counts == 6)
            {
                 SoundManages._InstanceSound.PlaySound("6-3");
                 Counts++;
            }
            else if (Counts == 7)
            {
                if (m_ShellAnima["Tank"].normalizedTime > 0.9f)
                {
                    Counts++;
                }
            }
            else if (Counts == 8)
            {
                isBool = false;
                Counts++;
            }
            else if (Counts == 10)
            {
                SoundManages._InstanceSound.PlaySound("6-1");
                SmoothBoreInstantiate(m_SmoothBore,m_SmoothBorePrant);
                Counts++;
            }
            else if (Counts == 11)
            {
                m_ArrowMark.SetActive(true);
                Counts++;
                isBool = false;
            }
            

        }

        /// <summary>
        /// Clones goTarget and activates the clone, so an inactive template still gives a visible
        /// copy. Setting the parent keeps the world pose, and the fixed local position, rotation
        /// and scale then replace the pose passed to Instantiate.
        /// </summary>
        private void SmoothBoreInstantiate(GameObject goTarget,GameObject goParent)
        {
            GameObject obj = Instantiate(goTarget, goTarget.transform.position, goTarget.transform.rotation) as GameObject;
            obj.SetActive(true);

            obj.transform.parent = goParent.transform;
            obj.transform.localPosition = new Vector3(0f, -0.035f, 0.186f);
           obj.transform.localRotation = Quaternion.Euler(0.0001f, 96.913f, 90);

            obj.transform.localScale = new Vector3(0.06f, 0.06f, 0.06f);
        }

        /// <summary>
        /// Same pattern as SmoothBoreInstantiate: the clone is activated, reparented, then given
        /// fixed local values with a uniform scale of 0.016.
        /// </summary>
        private void GuidedMissileInstantite(GameObject InstantObj,GameObject ParentObj)
        {
            GameObject obj = Instantiate(InstantObj,InstantObj.transform.position,InstantObj.transform.rotation) as GameObject;
            obj.SetActive(true);
            obj.transform.parent = ParentObj.transform;
            obj.transform.localPosition  = new Vector3(-0.046031336f, -0.0080300211f, 0.3113394f);
            obj.transform.localRotation = Quaternion.Euler(0f,90f,90f);

            obj.transform.localScale = new Vector3(0.016f,0.016f,0.016f);
        }

        /// <summary>
        /// The explosion clone sits at its parent's origin, turned 90 degrees about Y, at unit
        /// scale.
        /// </summary>
        private void ExplodeInstantite(GameObject InstanteObj,GameObject ParentObj)
        {
            GameObject obj = Instantiate(InstanteObj,InstanteObj.transform.position,InstanteObj.transform.rotation) as GameObject;
            obj.SetActive(true);
            obj.transform.parent = ParentObj.transform;

            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.Euler(0, 90, 0);
            obj.transform.localScale =Vector3.one;
        }
    }
}
