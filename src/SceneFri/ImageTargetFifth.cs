/*
 * Connects card 5's image target with scene 5 using the shared PlaneArea.SceneID as a single-owner
 * lock: the first card found sets its number and the others are ignored. Card events go to
 * TrafficLoadObjManager only when isScanSucceed is true.
 */
using Assets.Scripts.UIfoundScripts;
using UnityEngine;
using Vuforia;

namespace Assets.Scripts.SceneFri
{
    class ImageTargetFifth : MonoBehaviour, ITrackableEventHandler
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
                // If SceneID is 0 or already 5 it becomes 5; if another card set it, for example
                // 2, the handler returns.
                if (PlaneArea._InstenceArea.SceneID == 0 || PlaneArea._InstenceArea.SceneID == 5)
                {
                    PlaneArea._InstenceArea.SceneID = 5;
                }
                else
                {
                    return;
                }

                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID == 5)
                {
                    TrafficLoadObjManager._Instance.OnCardEvents(5);
                }

            }
            else
            {
                // Losing tracking reaches LeaveCardEvents(5) only when this card owns the ID and
                // the scan has succeeded; the ID itself is left unchanged.
                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID == 5)
                {
                    TrafficLoadObjManager._Instance.LeaveCardEvents(5);
                }
            }
        }
    }
}
