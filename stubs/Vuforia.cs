/*
 * Stand-in for the AR tracker's scripting API (Vuforia: CameraDevice, TrackableBehaviour,
 * ITrackableEventHandler). There is no camera or tracker: the player tells a TrackableBehaviour
 * when its image target is found or lost (SetStatus), and it calls its handlers as the tracker
 * would. The focus mode is printed when it changes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public class TrackableBehaviour : MonoBehaviour
    {
        public enum Status
        {
            NOT_FOUND,
            DETECTED,
            TRACKED,
            EXTENDED_TRACKED
        }

        private readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

        public Status CurrentStatus { get; private set; }

        public void RegisterTrackableEventHandler(ITrackableEventHandler trackableEventHandler)
        {
            handlers.Add(trackableEventHandler);
        }

        /// <summary>The host's side: the tracker's new status for this target.</summary>
        public void SetStatus(Status newStatus)
        {
            Status previous = CurrentStatus;
            CurrentStatus = newStatus;
            foreach (ITrackableEventHandler handler in handlers.ToArray())
            {
                handler.OnTrackableStateChanged(previous, newStatus);
            }
        }
    }

    public sealed class CameraDevice
    {
        public enum FocusMode
        {
            FOCUS_MODE_NORMAL,
            FOCUS_MODE_CONTINUOUSAUTO
        }

        public static readonly CameraDevice Instance = new CameraDevice();

        public FocusMode focusMode { get; private set; }

        public bool SetFocusMode(FocusMode mode)
        {
            if (mode != focusMode)
            {
                focusMode = mode;
                Debug.Log("[camera] focus " + mode);
            }
            return true;
        }
    }
}
