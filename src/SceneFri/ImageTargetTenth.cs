/*
 * Couples card 10's image target to scene 10 through the shared PlaneArea.SceneID, which the first
 * detected card claims and keeps against all other cards. When TrafficLoadObjManager's
 * isScanSucceed is true, finding enters scene 10 and losing leaves it.
 */
using Assets.Scripts.UIfoundScripts;
using UnityEngine;
using Vuforia;

namespace Assets.Scripts.SceneFri
{ 
    class ImageTargetTenth : MonoBehaviour, ITrackableEventHandler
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
                // SceneID 0 or 10 gives 10; a value such as 5 from another card sends this handler
                // straight back. This happens before isScanSucceed is checked.
                if (PlaneArea._InstenceArea.SceneID == 0 || PlaneArea._InstenceArea.SceneID == 10)
                {
                    PlaneArea._InstenceArea.SceneID = 10;
                }
                else
                {
                    return;
                }

                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID == 10)
                {
                    TrafficLoadObjManager._Instance.OnCardEvents(10);
                }

            }
            else
            {
                // A loss calls LeaveCardEvents(10) only when this card owns the ID; SceneID is not
                // reset to 0 here.
                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID == 10)
                {
                    TrafficLoadObjManager._Instance.LeaveCardEvents(10);
                }
            }
        }
    }
}
