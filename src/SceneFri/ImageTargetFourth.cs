/*
 * Maps card 4's image target to scene 4 via PlaneArea.SceneID, which only the first detected card
 * may set from 0. When isScanSucceed on TrafficLoadObjManager is true, finding the card enters
 * scene 4 and losing it leaves.
 */
using Assets.Scripts.UIfoundScripts;
using UnityEngine;
using Vuforia;

namespace Assets.Scripts.SceneFri
{
    class ImageTargetFourth : MonoBehaviour, ITrackableEventHandler
    {
        private TrackableBehaviour mTrackableBehaviour;

        void Start()
        {
            mTrackableBehaviour = GetComponent<TrackableBehaviour>();

            // Without a TrackableBehaviour on this object no handler is registered and this class
            // never reacts.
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
                // With SceneID 0 it becomes 4; with 7 set by another card, this one returns and
                // does nothing.
                if (PlaneArea._InstenceArea.SceneID == 0 || PlaneArea._InstenceArea.SceneID == 4)
                {
                    PlaneArea._InstenceArea.SceneID = 4;
                }
                else
                {
                    return;
                }

                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID == 4)
                {
                    TrafficLoadObjManager._Instance.OnCardEvents(4);
                }

            }
            else
            {
                // Any other status is a loss, acted on only by the card holding the ID.
                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID == 4)
                {
                    TrafficLoadObjManager._Instance.LeaveCardEvents(4);
                }
            }
        }
    }
}
