/*
 * Lets card 6's image target own scene 6 through PlaneArea.SceneID, where the first found card
 * sets its number and locks out the rest. TrafficLoadObjManager is told to enter or leave only
 * after isScanSucceed is true.
 */
using Assets.Scripts.UIfoundScripts;
using UnityEngine;
using Vuforia;

namespace Assets.Scripts.SceneFri
{ 
    class ImageTargetSixth : MonoBehaviour, ITrackableEventHandler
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
                // Example: SceneID 0 becomes 6; SceneID 10 means another card holds the scene and
                // this call returns. The claim stays set even before a successful scan.
                if (PlaneArea._InstenceArea.SceneID == 0 || PlaneArea._InstenceArea.SceneID == 6)
                {
                    PlaneArea._InstenceArea.SceneID = 6;
                }
                else
                {
                    return;
                }

                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID == 6)
                {
                    TrafficLoadObjManager._Instance.OnCardEvents(6);
                }

            }
            else
            {
                // Any other status is a loss; only the owner calls LeaveCardEvents(6), and the ID
                // is not reset.
                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID == 6)
                {
                    TrafficLoadObjManager._Instance.LeaveCardEvents(6);
                }
            }
        }
    }
}
