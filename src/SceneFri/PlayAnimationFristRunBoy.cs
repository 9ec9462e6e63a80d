/*
 * On click while the traffic cycle has isRun set, plays "red" and stops. Otherwise it passes its
 * click count to RunBoyAnima, which alternates the runner clips, and plays "malu".
 */
using Assets.Scripts.Communal;
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class PlayAnimationFristRunBoy:MonoBehaviour
    {
        /// <summary>
        /// Counts only clicks accepted while isRun is false, starting at 0.
        /// </summary>
        private  int Counts=0;

        void OnMouseUpAsButton()
        {
            if (PlayAnimationFrist._PlayAnimaFrist.isRun)
            {
                SoundManages._InstanceSound.PlaySound("red");
                return;
            }
            
            PlayAnimationFrist._PlayAnimaFrist.RunBoyAnima(Counts);

            Counts++;

            SoundManages._InstanceSound.PlaySound("malu");
        }
    }
}
