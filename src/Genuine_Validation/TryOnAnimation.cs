/*
 * Spins m_Trans about world up at speeds degrees per second; a click on this object's collider
 * toggles between two speeds. Each accepted click plays sound 4-1, hides the arrow and sets
 * SpeedDown to block further clicks. Update then runs a 1.5 s timer before accepting clicks again
 * and showing the arrow. Odd clicks switch to 30 and even clicks to 22. Start begins the looping
 * sound 4-0.
 */
using UnityEngine;

namespace Assets.Scripts.Genuine_Validation {
    class TryOnAnimation : MonoBehaviour {
        int counts;
        // Use this for initialization
        float speeds=10;
        [SerializeField]
        private Transform m_Trans;
        void Start()
        {
            Communal.SoundManages._InstanceSound.LoopSound("4-0");

        }
        int SpeedUp;
        bool SpeedDown = false;
        float HuoCheSpeed;
        [SerializeField]
        private GameObject m_ArrowMark;
        void OnMouseUpAsButton()
        {
            if (SpeedDown) return;
            Communal.SoundManages._InstanceSound.PlaySound("4-1");
            m_ArrowMark.SetActive(false);
            counts++;
            // SpeedUp 1 counts HuoCheSpeed up from 0 to 1.5 and SpeedUp 3 counts it down from 1.5
            // to 0, so either way the lock lasts about 1.5 s.
            if (counts % 2 == 0)
            {
                speeds = 22;
                SpeedUp = 1;
                HuoCheSpeed = 0.0f;
                SpeedDown = true;
            }
            else
            {
                 SpeedUp = 3;
                speeds = 30;
                HuoCheSpeed = 1.5F; 
                SpeedDown = true;
            }
        }
        
        void Update()
        {
            m_Trans.Rotate(Vector3.up*speeds*Time.deltaTime, Space.World);

            if (SpeedUp == 1)
            {
                if (HuoCheSpeed < 1.5F)
                {
                    HuoCheSpeed += Time.deltaTime;
                }
                else {
                    SpeedDown =false;
                    // States 2 and 4 keep the arrow shown every frame until the next accepted
                    // click hides it.
                    SpeedUp++;
                }

            }
            else if (SpeedUp == 2)
            {
                
                m_ArrowMark.SetActive(true);
            }
            else if (SpeedUp == 3)
            {
                if (HuoCheSpeed > 0.0f)
                {
                    HuoCheSpeed -= Time.deltaTime;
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
