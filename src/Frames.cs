using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Averages instantaneous FPS over each updateInterval and shows it on the Text on this object.
/// </summary>
public class Frames : MonoBehaviour {
	public float updateInterval = 0.5f;
	private Text misFPS;

	private float accum = 0; // FPS accumulated over the interval
	private float frames = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	void Awake()
	{
		misFPS=GetComponent<Text>();
	}
	void Start()
	{
		timeleft = updateInterval;
	}
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Multiplying by timeScale makes the figure fall to zero while the game is paused with
		// timeScale 0.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		if(timeleft <= 0.0)
		{
			misFPS.text="Fps : "+(accum/frames).ToString("f2");
			timeleft = updateInterval;
			 accum = 0;
			 frames = 0;
		}
	}
}
