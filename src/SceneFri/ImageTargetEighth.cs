/*
 * Ties card 8's image target to scene 8 by way of PlaneArea.SceneID, where 0 means no card holds a
 * scene and the first card found keeps it. Entering or leaving goes through TrafficLoadObjManager
 * only after its isScanSucceed is true.
 */
using Assets.Scripts.UIfoundScripts;
using UnityEngine;
using Vuforia;

namespace Assets.Scripts.SceneFri
{
    class ImageTargetEighth : MonoBehaviour, ITrackableEventHandler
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
                // Example: SceneID 0 becomes 8 and the card is entered; SceneID 3 makes this card
                // return untouched. The claim is made even before the scan has succeeded.
                if (PlaneArea._InstenceArea.SceneID == 0 || PlaneArea._InstenceArea.SceneID == 8)
                {
                    PlaneArea._InstenceArea.SceneID = 8;
                }
                else
                {
                    return;
                }

                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID == 8)
                {
                    TrafficLoadObjManager._Instance.OnCardEvents(8);
                }

            }
            else
            {
                // Every non-found status is a loss; LeaveCardEvents(8) runs only if this card
                // still owns the ID, which stays 8 afterwards.
                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID == 8)
                {
                    TrafficLoadObjManager._Instance.LeaveCardEvents(8);
                }
            }
        }
    }
}
