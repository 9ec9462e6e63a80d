/*
 * Stand-in for the camera code-reader plug-in (EasyCodeScanner). There is no camera: launchScanner
 * opens the scanner and prints its text; the player hands it the text of a code held up to the
 * camera (Read), which is raised as OnScannerMessage while the scanner is open, and closes it.
 */
using System;
using UnityEngine;

public static class EasyCodeScanner
{
    public static event Action<string> OnScannerMessage;
    public static event Action<string> OnScannerEvent;
    public static event Action<string> OnDecoderMessage;

    public static bool isOpen { get; private set; }

    public static void Initialize()
    {
        isOpen = false;
    }

    public static void launchScanner(bool showUI, string message, int symbols, bool forceLandscape)
    {
        isOpen = true;
        Debug.Log("[scanner] " + message);
    }

    /// <summary>The host's side: a code reading text is held up to the camera.</summary>
    public static bool Read(string text)
    {
        if (!isOpen)
        {
            Debug.Log("[scanner] not open");
            return false;
        }
        isOpen = false;
        if (OnScannerMessage != null)
        {
            OnScannerMessage(text);
        }
        return true;
    }
}
