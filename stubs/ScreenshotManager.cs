/*
 * Stand-in for the screenshot plug-in (ScreenshotManager). With no renderer the screen is blank:
 * Save waits for the frame to end, writes the screen as a PNG into an album folder under
 * persistentDataPath, prints the file, then raises ScreenshotFinishedSaving.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public static class ScreenshotManager
{
    public static event Action ScreenshotFinishedSaving;
    public static event Action ImageFinishedSaving;

    public static IEnumerator Save(string fileName, string albumName, bool includeDate)
    {
        yield return null;
        Texture2D screen = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        screen.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        string folder = Path.Combine(Application.persistentDataPath, albumName == "" ? "Album" : albumName);
        Directory.CreateDirectory(folder);
        string path = Path.Combine(folder, fileName + (includeDate ? DateTime.Now.ToString("_yyyyMMdd_HHmmss_fff") : "") + ".png");
        File.WriteAllBytes(path, screen.EncodeToPNG());
        Debug.Log("[screenshot] " + path);
        if (ScreenshotFinishedSaving != null)
        {
            ScreenshotFinishedSaving();
        }
    }
}
