/*
 * Drives a scripted sequence with a cow model and an ambulance as a frame-by-frame state machine
 * keyed on Counts. Update moves on at most one step per frame: it shows the cow and plays its
 * clip, plays sounds, waits fixed times, then shows a phone panel through TrafficUIManager and
 * stalls until PhoneOnClick lets it continue. The ambulance clips then run in order, the cow is
 * swapped for the stretcher model, and after a final five-second wait the loop starts again from
 * the cow. Start must run before Update, since it caches the Animation components that Update
 * uses.
 */
using UnityEngine;
using Assets.Scripts.Communal;
using UnityEngine.UI;
namespace Assets.Scripts.SceneFri
{
    class PlayAnimationTenth : MonoBehaviour
    {
        [SerializeField]
        private Transform m_Cow;
        private Animation m_CowAnima;
        /// <summary>
        /// Step index of the sequence; step 3 is never used, because the 2-second wait jumps
        /// straight to 4, and step 5 is an idle step that only PhoneOnClick can leave.
        /// </summary>
        private int Counts;
        /// <summary>
        /// Seconds gathered during the two timed steps; reset to zero whenever a wait ends, so the
        /// next wait starts fresh.
        /// </summary>
        private float times;
        [SerializeField]
        private Transform m_Ambulance;
        private Animation m_AmbulanceAnima;
        [SerializeField]
        private GameObject m_StretcherCow;
        /// <summary>
        /// Assigned in Awake, so the last instance to wake is the one that TrafficUIManager
        /// reaches.
        /// </summary>
        public static PlayAnimationTenth _Instance;

        void Awake()
        {
            _Instance = this;
        }

        // Use this for initialization
        void Start()
        {
            m_CowAnima = m_Cow.GetComponent<Animation>();
            // ClampForever holds each clip on its last frame instead of resetting it, so the pose
            // stays while later steps run.
            m_CowAnima["Cow@1"].wrapMode = WrapMode.ClampForever;
            m_CowAnima["Cow@1"].speed = 1.0f;

            m_AmbulanceAnima = m_Ambulance.GetComponent<Animation>();
            m_AmbulanceAnima["AR_10_che@1"].wrapMode = WrapMode.ClampForever;
            m_AmbulanceAnima["AR_10_che@1"].speed = 1.0f;
            m_AmbulanceAnima["AR_10_che@2"].wrapMode = WrapMode.ClampForever;
            m_AmbulanceAnima["AR_10_che@2"].speed = 1.0f;
            m_AmbulanceAnima["AR_10_che@3"].wrapMode = WrapMode.ClampForever;
            m_AmbulanceAnima["AR_10_che@3"].speed = 1.0f;
            m_AmbulanceAnima["AR_10_che@4"].wrapMode = WrapMode.ClampForever;
            m_AmbulanceAnima["AR_10_che@4"].speed = 1.0f;

            // Both models start hidden; step 0 of Update shows the cow.
            m_Cow.gameObject.SetActive(false);
            m_StretcherCow.SetActive(false);
        }
        /// <summary>
        /// Called from the phone button in TrafficUIManager; it only acts while step 5 is waiting,
        /// so clicks at any other step are ignored.
        /// </summary>
        public void PhoneOnClick()
        {
            if (Counts == 5)
            {
                Counts = 6;
            }
        }
        // Update is called once per frame
        void Update()
        {
            if (Counts == 0)
            {
                m_Cow.gameObject.SetActive(true);
                m_CowAnima.Play("Cow@1");
                Counts++;
            }
            else if (Counts == 1)
            {
                // Checked every frame until the clip passes 80% of its length; the sound plays
                // once because Counts moves on in the same frame.
                if (m_CowAnima["Cow@1"].normalizedTime > 0.8)
                {
                    SoundManages._InstanceSound.PlaySound("10-0");
                    Counts++;
                }
            }
            else if (Counts == 2)
            {
                times += Time.deltaTime;
                // Example: at 60 frames per second about 121 frames pass before times exceeds 2.0.
                if (times > 2.0f)
                {
                    Counts = 4;
                    times = 0.0f;
                }
            }
            else if (Counts == 4)
            {
                SoundManages._InstanceSound.PlaySound("10-9");
                // Shows the second phone panel; step 5 then waits for PhoneOnClick.
                TrafficUIManager._Instance.PhoneInterface(2);
                Counts++;
            }
            else if (Counts == 6)
            {
                SoundManages._InstanceSound.LoopSound("10-1");
                m_AmbulanceAnima.Play("AR_10_che@1");
                Counts++;
            }
            else if (Counts == 7)
            {
                if (m_AmbulanceAnima["AR_10_che@1"].normalizedTime > 0.9)
                {
                    SoundManages._InstanceSound.PlaySound("10-2");
                    Counts++;
                }
            }
            else if (Counts == 8)
            {
                m_AmbulanceAnima.Play("AR_10_che@2");
                Counts++;
            }
            else if (Counts == 9)
            {
                if (m_AmbulanceAnima["AR_10_che@2"].normalizedTime > 0.9)
                {
                    Counts++;
                }
            }
            else if (Counts == 10)
            {
                // The cow is replaced by the stretcher model before the third ambulance clip
                // starts.
                m_Cow.gameObject.SetActive(false);
                m_StretcherCow.SetActive(true);
                m_AmbulanceAnima.Play("AR_10_che@3");
                Counts++;
            }
            else if (Counts == 11)
            {
                if (m_AmbulanceAnima["AR_10_che@3"].normalizedTime > 0.9)
                {
                    Counts++;
                    // Stops the sound that LoopSound began at step 6, once the third clip is
                    // nearly done.
                    SoundManages._InstanceSound.StopSound();
                }
            }
            else if (Counts == 12)
            {
                m_AmbulanceAnima.Play("AR_10_che@4");
                SoundManages._InstanceSound.PlaySound("10-4");
                Counts++;
            }
            else if (Counts == 13)
            {
                times += Time.deltaTime;
                if (times > 5.0f)
                {
                    // Returning to step 0 shows the cow and replays its clip, so the sequence
                    // repeats for as long as the component runs.
                    Counts = 0;
                    times = 0.0f;
                    m_StretcherCow.SetActive(false);
                }
            }
        }
    }
}
