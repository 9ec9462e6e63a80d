/*
 * Keeps the Vuforia camera in continuous autofocus, setting the mode at start and again every
 * frame.
 */
using UnityEngine;
using Vuforia;

public class DuiJiao : MonoBehaviour {
	void Start () {
        //初始化
        CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
    }
	
    
	// Update is called once per frame
	void Update ()
    {
        CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
    }
}
