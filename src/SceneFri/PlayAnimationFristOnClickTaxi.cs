/*
 * Each click on this object plays sound "1-2"; there is no state and no guard.
 */
using Assets.Scripts.Communal;
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class PlayAnimationFristOnClickTaxi:MonoBehaviour
    {
        void OnMouseUpAsButton()
        {
            SoundManages._InstanceSound.PlaySound("1-2");
        }
    }
}
