/*
 * Ties card 3's image target to scene 3 via PlaneArea.SceneID, used as a lock that only the first
 * found card can take from 0. TrafficLoadObjManager gets enter and leave events for scene 3 only
 * while its isScanSucceed is true.
 */
using Assets.Scripts.UIfoundScripts;
using UnityEngine;
using Vuforia;

namespace Assets.Scripts.SceneFri
{ 
    class ImageTargetThird : MonoBehaviour, ITrackableEventHandler
    {
        private TrackableBehaviour mTrackableBehaviour;

        void Start()
        {
            mTrackableBehaviour = GetComponent<TrackableBehaviour>();

            // Without a TrackableBehaviour on this object nothing is registered and tracking
            // changes are never seen.
            if (mTrackableBehaviour)
            {
                mTrackableBehaviour.RegisterTrackableEventHandler(this);
            }
        }

        public void OnTrackableStateChanged(
            TrackableBehaviour.Status previousStatus,
            TrackableBehaviour.Status newStatus)
        {
            if (newStatus == TrackableBehaviour.Status.DETECTED ||
                 newStatus == TrackableBehaviour.Status.TRACKED ||
                 newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
            {
                // SceneID 0 becomes 3; with 8 from another card this card returns. The claim holds
                // even when the scan has not yet succeeded.
                if (PlaneArea._InstenceArea.SceneID == 0 || PlaneArea._InstenceArea.SceneID == 3)
                {
                    PlaneArea._InstenceArea.SceneID = 3;
                }
                else
                {
                    return;
                }

                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID ==3)
                {
                    TrafficLoadObjManager._Instance.OnCardEvents(3);
                }

            }
            else
            {
                // Any other status is a loss, handled only by the owner; the ID keeps its value.
                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID == 3)
                {
                    TrafficLoadObjManager._Instance.LeaveCardEvents(3);
                }
            }
        }
    }
}
