/*
 * Listens to the Vuforia tracking state of the image target on the same object. When the target
 * becomes detected, tracked or extended-tracked, it sets ScanArea's SceneID to 3, which ScanArea
 * checks before switching to the third scene's content.
 */
using UnityEngine;
using Vuforia;
namespace Assets.Scripts.Genuine_Validation {
    class ImageTargetTrail : MonoBehaviour, ITrackableEventHandler {
        private TrackableBehaviour mTrackableBehaviour;
      

        void Start()
        {
            mTrackableBehaviour = GetComponent<TrackableBehaviour>();
            if (mTrackableBehaviour)
            {
                mTrackableBehaviour.RegisterTrackableEventHandler(this);
            }

        }
      
        public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus){
            //视图有内容识别到  
            if(newStatus==TrackableBehaviour.Status.DETECTED||newStatus==TrackableBehaviour.Status.EXTENDED_TRACKED||newStatus==TrackableBehaviour.Status.TRACKED){
                ScanArea._InstenceScan.SceneID = 3;
                
            }
        }
    }
}
