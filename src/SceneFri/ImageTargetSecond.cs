/*
 * Relates card 2's image target to scene 2 through the shared PlaneArea.SceneID, which works as a
 * lock taken by the first card found. While isScanSucceed on TrafficLoadObjManager is true,
 * finding the card enters scene 2 and losing it leaves.
 */
using Assets.Scripts.UIfoundScripts;
using UnityEngine;
using Vuforia;

namespace Assets.Scripts.SceneFri
{ 
    class ImageTargetSecond : MonoBehaviour, ITrackableEventHandler
    {
        private TrackableBehaviour mTrackableBehaviour;

        void Start()
        {
            mTrackableBehaviour = GetComponent<TrackableBehaviour>();
            
            // Only registers when a TrackableBehaviour sits on this object; without one the
            // handler is never called.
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
                // SceneID 0 becomes 2; any other card's number, say 9, makes this return. The
                // value is set before isScanSucceed is checked.
                if (PlaneArea._InstenceArea.SceneID == 0 || PlaneArea._InstenceArea.SceneID ==2)
                {
                    PlaneArea._InstenceArea.SceneID = 2;
                }
                else
                {
                    return;
                }
                
                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID == 2)
                {
                    TrafficLoadObjManager._Instance.OnCardEvents(2);
                }
               
            }
            else
            {
                // A loss triggers LeaveCardEvents(2) only for the owning card, and SceneID keeps
                // its value.
                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID == 2)
                {
                    TrafficLoadObjManager._Instance.LeaveCardEvents(2);
                }
            }
        }
    }
}
