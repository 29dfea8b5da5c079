using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the scenes as the example sets them up and drives them with the host's calls; the
/// engine is one, so the tests run one at a time, each with empty PlayerPrefs.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Screen.SetResolution(1368, 768, false);
		Host.SetAxis("Mouse X", 0);
	}

	protected static void Load(string level)
	{
		Host.Load(level);
		Host.Step();
	}

	protected static Host.Drawing Drawn(string text)
	{
		return Host.Drawn.First(drawn => drawn.text == text);
	}

	// Clicks what the last frame drew with that text, then runs the click's frame and the next.
	protected static void Click(string text)
	{
		Host.Click(Drawn(text).rect.x + 1, Drawn(text).rect.y + 1);
		Host.Step();
		Host.Step();
	}

	protected static string Level { get { return Application.loadedLevelName; } }
	protected static Transform Place(string name) { return GameObject.Find(name).transform; }
	protected static GameObject Player { get { return GameObject.Find("Player"); } }
	protected static GameLogic Logic { get { return Player.GetComponent<GameLogic>(); } }

	// Puts the object where the player is: they touch in the next frame, and part in the one
	// after if the touch moved it away.
	protected static void Touch(string name)
	{
		Place(name).position = Player.transform.position;
		Host.Step();
		Host.Step();
	}

	protected static GameObject Floating(string text)
	{
		return Host.Objects.FirstOrDefault(found => found.GetComponent<TextMesh>() != null && found.GetComponent<TextMesh>().text == text);
	}
}
