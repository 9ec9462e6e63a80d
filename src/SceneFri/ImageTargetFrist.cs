/*
 * Binds card 1's image target to scene 1 through PlaneArea.SceneID, a shared value that the first
 * found card sets and that blocks all other cards. TrafficLoadObjManager receives the enter and
 * leave events only after its isScanSucceed has become true.
 */
using Assets.Scripts.UIfoundScripts;
using UnityEngine;
using Vuforia;

namespace Assets.Scripts.SceneFri
{
    class ImageTargetFrist : MonoBehaviour , ITrackableEventHandler
    {
        private TrackableBehaviour mTrackableBehaviour;

         void Start()
        {
            mTrackableBehaviour = GetComponent<TrackableBehaviour>();
            
            // Registration needs a TrackableBehaviour on the same object; otherwise no tracking
            // callbacks arrive.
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
                // Example: SceneID 0 is claimed as 1; SceneID 6 means another card owns the scene,
                // so this returns. The claim holds even when isScanSucceed is still false.
                if (PlaneArea._InstenceArea.SceneID == 0 || PlaneArea._InstenceArea.SceneID ==1)
                {
                    PlaneArea._InstenceArea.SceneID = 1;
                }
                else
                {
                    return;
                }
                
                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID == 1)
                {
                    TrafficLoadObjManager._Instance.OnCardEvents(1);
                }
               
            }
            else
            {
                // Every other status is treated as the card being lost; only the owner calls
                // LeaveCardEvents.
                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID == 1)
                {
                    TrafficLoadObjManager._Instance.LeaveCardEvents(1);
                }
            }
        }
    }
}
