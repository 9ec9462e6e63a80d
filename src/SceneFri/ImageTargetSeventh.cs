/*
 * Handles card 7's image target, claiming scene 7 in PlaneArea.SceneID only when no other card has
 * claimed it first. Enter and leave events reach TrafficLoadObjManager only once its isScanSucceed
 * is true.
 */
using Assets.Scripts.UIfoundScripts;
using UnityEngine;
using Vuforia;

namespace Assets.Scripts.SceneFri
{ 
    class ImageTargetSeventh : MonoBehaviour, ITrackableEventHandler
    {
        private TrackableBehaviour mTrackableBehaviour;

        void Start()
        {
            mTrackableBehaviour = GetComponent<TrackableBehaviour>();

            if (mTrackableBehaviour)
            {
                mTrackableBehaviour.RegisterTrackableEventHandler(this);
            }
        }
        public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
        {
            if (newStatus == TrackableBehaviour.Status.DETECTED ||
                 newStatus == TrackableBehaviour.Status.TRACKED ||
                 newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
            {
                // With SceneID 0 or 7 this card keeps or takes 7; with 1, set by another card, it
                // returns without any effect. The claim is made regardless of isScanSucceed.
                if (PlaneArea._InstenceArea.SceneID == 0 || PlaneArea._InstenceArea.SceneID == 7)
                {
                    PlaneArea._InstenceArea.SceneID = 7;
                }
                else
                {
                    return;
                }

                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID == 7)
                {
                    TrafficLoadObjManager._Instance.OnCardEvents(7);
                }

            }
            else
            {
                // Any other status means the card is lost; leaving happens only for the card that
                // owns the ID, which is not cleared here.
                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID == 7)
                {
                    TrafficLoadObjManager._Instance.LeaveCardEvents(7);
                }
            }
        }
    }
}
