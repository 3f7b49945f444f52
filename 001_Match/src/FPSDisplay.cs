/*
 * Measures frame rate over windows of roughly one second of unscaled time. Through OnGUI it draws
 * that rate, the screen resolution and, when present, the server selection in the top-right
 * corner. Other code feeds named durations through the static AddTime, and Update turns them into
 * per-frame averages at the end of each window. The static fields act as shared state for the rest
 * of the game, and the object survives scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class FPSDisplay : MonoBehaviour
{
	float timeA;
	public int fps;
	public int lastFPS;
	public static bool isShow = true;

	private float lastTime;
	private Dictionary<string, float> time;

	private float deltaTime;
	public static uint latencyGap;
	public static Dictionary<string, float> updateTime;
	public static int overallHome;
	public static int overallAway;
	
	public static int pitcherOverall;
	public static int batterOverall;
	public static bool isMatch = false;
	public static string targetname;
	public static Vector3 ballPos;
	public static Vector3 hitPos;
	public static float swingTiming;
	public static CameraType cameraType;
	// Use this for initialization
	void Start()
	{
		// Creating the dictionaries here is what enables AddTime, Update and OnGUI; before Start
		// runs, all three return early because updateTime is null.
		timeA = Time.timeSinceLevelLoad;
		updateTime = new Dictionary<string, float>();
		time = new Dictionary<string, float>();

		DontDestroyOnLoad(this);
	}

	// Update is called once per frame
	void Update()
	{
		if (updateTime == null)
            return;

		if (Input.GetKeyDown(KeyCode.L))
		{
			isShow = !isShow;
		}

		deltaTime += Time.unscaledDeltaTime;
		if (Time.unscaledTime - timeA <= 1)
		{
			fps++;
		}
		else
		{
			// The frame that closes the window is counted too. For example, 59 frames inside the
			// window plus this one, with deltaTime summing to 1.0 s, give lastFPS 60 and lastTime
			// 1.0 / 60 * 1000 ≈ 16.7 ms.
			lastFPS = fps + 1;
			lastTime = deltaTime / lastFPS * 1000;

			foreach (var t in updateTime)
			{
				// Turns each key's summed time for the window into average milliseconds per frame;
				// clearing updateTime afterwards starts the next window from zero.
				time[t.Key] = t.Value / lastFPS * 1000;
			}
			updateTime.Clear();

			timeA = Time.unscaledTime;
			fps = 0;
			deltaTime = 0;
		}
	}

	public static void AddTime(string key, float value)
	{
		if (updateTime == null)
			return;
		
		if (!updateTime.ContainsKey(key))
			updateTime.Add(key, value);
		else
			updateTime[key] += value;
	}

	void DrawText(Rect rect, string text)
	{
		GUIStyle _guiStyle = new GUIStyle();
		_guiStyle.alignment = TextAnchor.UpperRight;

		// Integer math scales the font with screen height: at 1080 px the size is 2160 / 80 = 27.
		_guiStyle.fontSize = Screen.height * 2 / 80;
		_guiStyle.normal.textColor = Color.white;
		_guiStyle.fontStyle = FontStyle.Bold;

		GUI.Label(rect, text, _guiStyle);
	}

	float GetAddY()
	{
		// Line spacing of 15 units at a 480 px reference height, so 33.75 at 1080 px.
		return (Screen.height / 480f) * 15;
	}

	void OnGUI()
	{
		if (updateTime == null)
            return;

		if (!isShow)
            return;

		int w = Screen.width;
		int h = Screen.height;
		float startTop = 0f;

		Rect buttonRect = new Rect(0.0f, startTop, w - 10, (h * 2 / 100) - 10);

		string text = string.Format("{0:0.0} ms ({1:0.} fps)", lastTime, lastFPS);
		DrawText(buttonRect, text);

		buttonRect.y += GetAddY();

		//Debug용 screen
		text = string.Format("[ {0} x {1} ]", Screen.currentResolution.width, Screen.currentResolution.height);
		DrawText(buttonRect, text);


		if(Config.serverConfig != null)
        {
			buttonRect.y += GetAddY();
			text = string.Format("[{0}] {1}",  Config.serverConfig.selectedConfig, Config.serverConfig.GetServerIP());
			DrawText(buttonRect, text);
		}
	}
}
