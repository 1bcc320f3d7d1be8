using UnityEngine;

/// <summary>
/// Sets the frame-rate cap and writes fixed text to the label; no rate is measured.
/// </summary>
public class FPS : MonoBehaviour {

    public UILabel FPS_Text;
    public float updateInterval = 0.5f;
    private float accum = 0; // FPS accumulated over the interval
    private float frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
	// Use this for initialization
	void Start () {
        Debug.Log("FPS called 1");
        // Caps rendering at 60 frames per second for the whole app.
        Application.targetFrameRate = 60;
        timeleft = updateInterval;
        FPS_Text.text = "Robin 1";
        Debug.Log("FPS called 1");
	}
	
	// Update is called once per frame
	void Update () {
        FPS_Text.text = "Robin2";
        Debug.Log("FPS called 2");
	}
}
