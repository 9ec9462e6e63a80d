/*
 * Links card 9's image target to scene 9 through the shared PlaneArea.SceneID, which acts as a
 * lock held by the first card seen. TrafficLoadObjManager's card events fire only while its
 * isScanSucceed is true.
 */
using Assets.Scripts.UIfoundScripts;
using UnityEngine;
using Vuforia;

namespace Assets.Scripts.SceneFri
{
    class IamgeTargetNinth : MonoBehaviour, ITrackableEventHandler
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
                // With SceneID 0 this card takes it and sets 9; with, say, 4 another card holds it
                // and this call returns. The claim is kept even while isScanSucceed is false.
                if (PlaneArea._InstenceArea.SceneID == 0 || PlaneArea._InstenceArea.SceneID == 9)
                {
                    PlaneArea._InstenceArea.SceneID = 9;
                }
                else
                {
                    return;
                }

                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID == 9)
                {
                    TrafficLoadObjManager._Instance.OnCardEvents(9);
                }

            }
            else
            {
                // Any other status counts as losing the card; only the card holding the ID leaves,
                // and SceneID is not reset here.
                if (TrafficLoadObjManager._Instance.isScanSucceed && PlaneArea._InstenceArea.SceneID == 9)
                {
                    TrafficLoadObjManager._Instance.LeaveCardEvents(9);
                }
            }
        }
    }
}
