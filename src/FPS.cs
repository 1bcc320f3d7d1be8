using UnityEngine;

/// <summary>
/// Sets the frame-rate cap and shows in the label the frames per second, averaged over each
/// updateInterval.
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
        Debug.Log("FPS called 1");
	}
	
	// Update is called once per frame
	void Update () {
        // Real frame time, so that a paused game still shows its rate.
        timeleft -= Time.unscaledDeltaTime;
        accum += 1f / Time.unscaledDeltaTime;
        ++frames;
        if (timeleft <= 0)
        {
            FPS_Text.text = (accum / frames).ToString("F0");
            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }
	}
}
