using UnityEngine;

/// <summary>
/// Covers the whole screen with a colour and fades it in or out. It lives on an object of its own,
/// made on the first call in a scene, and a new call replaces the fade under way.
/// </summary>
public class CameraFade : MonoBehaviour
{
	Color fadeColor;
	bool isFadeIn;
	float duration;
	float startTime;
	float alpha;
	System.Action onFinish;

	public static void StartAlphaFade(Color color, bool isFadeIn, float duration)
	{
		StartAlphaFade(color, isFadeIn, duration, 0, null);
	}

	// A fade-in starts fully covered and clears over duration; a fade-out waits delay, covers the
	// screen over duration and then calls onFinish once.
	public static void StartAlphaFade(Color color, bool isFadeIn, float duration, float delay, System.Action onFinish)
	{
		GameObject fadeObject = GameObject.Find("CameraFade");
		if (fadeObject == null)
		{
			fadeObject = new GameObject("CameraFade");
			fadeObject.AddComponent<CameraFade>();
		}
		CameraFade fade = fadeObject.GetComponent<CameraFade>();
		fade.fadeColor = color;
		fade.isFadeIn = isFadeIn;
		fade.duration = duration;
		fade.startTime = Time.time + delay;
		fade.alpha = isFadeIn ? 1 : 0;
		fade.onFinish = onFinish;
	}

	void Update()
	{
		float progress = Mathf.Clamp01((Time.time - startTime) / duration);
		alpha = isFadeIn ? 1 - progress : progress;
		if (progress >= 1 && onFinish != null)
		{
			System.Action finished = onFinish;
			onFinish = null;
			finished();
		}
	}

	void OnGUI()
	{
		if (alpha > 0)
		{
			GUI.color = new Color(fadeColor.r, fadeColor.g, fadeColor.b, alpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
			GUI.color = Color.white;
		}
	}
}
