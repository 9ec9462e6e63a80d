/*
 * Spins m_Trans about the world up axis at speeds degrees per second. Each click also turns this
 * object by about 27 degrees, alternating direction. Odd clicks set speeds to 28 and SpeedUp to 3,
 * turning at -18 degrees per second while HuoCheSpeed counts down from 1.5 to 0. Even clicks set
 * speeds to 15 and SpeedUp to 1, turning at +18 degrees per second while it counts up from 0 to
 * 1.5. SpeedDown blocks clicks until the turn ends; SpeedUp then rests at 2 or 4, where the arrow
 * mark is shown each frame.
 */
using Assets.Scripts.Communal;
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class PlayAnimationFourth:MonoBehaviour
    {
        private int counts = 0;
        [SerializeField]
        private Transform m_Trans;
        private int SpeedUp=0;
        private bool SpeedDown=false;
        /// <summary>
        /// Spin rate in degrees per second before any click.
        /// </summary>
        private float speeds = 10f;
        private float HuoCheSpeed = 0f;
        [SerializeField]
        private GameObject m_ArrowMark;


        void Start()
        {
            SoundManages._InstanceSound.LoopSound("4-0");

            // GameObject.Find only returns active objects. If no active object is named ARCamera,
            // obj is null and the next line throws.
            var obj=GameObject.Find("ARCamera");
            obj.SetActive(false);
        }

        void OnMouseUpAsButton()
        {
            if (SpeedDown)
            {
                return;
            }
          
            SoundManages._InstanceSound.PlaySound("4-1");
            
            m_ArrowMark.SetActive(false);
            // counts starts at 0, so the first click gives 1 and takes the odd branch.
            counts++;
            if(counts%2==0)
            {
               speeds = 15f;
               SpeedUp = 1;
               HuoCheSpeed = 0f;
                SpeedDown = true;

            }
            else
            {
                SpeedUp = 3;
                speeds = 28f;
                HuoCheSpeed = 1.5f;
                SpeedDown = true;
            }
        }

        void Update()
        {
            m_Trans.Rotate(Vector3.up*speeds*Time.deltaTime,Space.World);

            if (SpeedUp == 1)
            {
                if (HuoCheSpeed < 1.5f)
                {
                    HuoCheSpeed += Time.deltaTime;
                    // 18 degrees per second for about 1.5 seconds comes to roughly 27 degrees. The
                    // last frame can overshoot slightly, because the check comes before the
                    // increment.
                    transform.Rotate(Vector3.up*Time.deltaTime*18f);
                }
                else
                {
                    SpeedDown = false;
                    SpeedUp++;
                }

                
            }
            else if (SpeedUp == 2)
            {
                m_ArrowMark.SetActive(true);
            }
            else if (SpeedUp == 3)
            {
                if (HuoCheSpeed > 0f)
                {
                    HuoCheSpeed -= Time.deltaTime;
                    transform.Rotate(Vector3.up * Time.deltaTime * -18f);   
                }
                else
                {
                    SpeedDown = false;
                    SpeedUp++;

                }
            }
            else if (SpeedUp == 4)
            {
                m_ArrowMark.SetActive(true);
            }
        }
    }
}
