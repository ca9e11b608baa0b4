/*
 * Shows a rough frame rate in the required GUIText; pressing the 0 key toggles it, and it is blank
 * while hidden.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(GUIText))]
public class BatteryFPSCounter : MonoBehaviour
{
    private bool show = false;
   	
    public void Update ()
    {
        if (Input.GetKeyDown("0"))
            show = !show;

        if (show)
        {
            if (Time.timeScale != 0)
            {
                // The rate comes from one frame's time, e.g. 0.02 s gives 50.
                int fps = (int) (1f / Time.deltaTime);
                guiText.text = "" + fps;
            }
            else
            {
                // A paused game has no meaningful frame time, so it shows zero.
                guiText.text = "0";
            }
        }
        else
            guiText.text = string.Empty;
    }
}
