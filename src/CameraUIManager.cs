/*
 * Sets the orthographic size to 0.5625 times height over width; a 1080x1920 screen gives 1.0.
 */
using UnityEngine;

public class CameraUIManager : View
{
	// Use this for initialization
	void Start ()
    {
        float heightToWidth = (float)Screen.height / (float)Screen.width;
        GetComponent<Camera>().orthographicSize = heightToWidth * 0.5625f;
	}
}
