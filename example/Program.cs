/*
 * Runs the game headless from text commands. After the scenes are registered and the main menu is
 * loaded, each line of standard input is split into a command word and the rest, then handed to
 * the matching Host call. Input, clicks and waits reach the scripts only through Host's frame
 * loop, while show prints state instead of changing it.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: sets up the three scenes, loads "Main Menu" and plays from the commands typed on
/// standard input, one a line (see README.md).
/// </summary>
static class Program
{
	static void Main()
	{
		Scenes.Register();
		Host.Load("Main Menu");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// A split count of 2 keeps every further space in the rest, so typed text and
			// broadcast messages may hold spaces.
			string[] words = line.Trim().Split(' ', 2);
			string rest = words.Length > 1 ? words[1] : "";
			// For click and axis the last word is the number and everything before the final space
			// is the first argument: "axis Horizontal -1" gives axis "Horizontal" and -1, and
			// "click 100 50" gives x 100 and y 50.
			int last = rest.LastIndexOf(' ');
			switch (words[0])
			{
				case "wait": Host.Run(Number(rest)); break;
				case "click": Host.Click(Number(rest.Substring(0, last)), Number(rest.Substring(last + 1))); break;
				case "type": Host.Type(rest); break;
				case "axis": Host.SetAxis(rest.Substring(0, last), Number(rest.Substring(last + 1))); break;
				case "press": Host.Press(rest); break;
				case "send": Host.Broadcast(rest); break;
				case "show": Show(rest); break;
				// Blank lines and lines starting with # are skipped without a message.
				default:
					if (words[0] != "" && !words[0].StartsWith("#"))
						Console.WriteLine("unknown command: " + line);
					break;
			}
		}
	}

	/// <summary>
	/// Invariant culture, so "0.5" reads as a half whatever the machine's locale.
	/// </summary>
	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// With a name, describes each active object of that name. Without one, it prints the level
	/// line, then every GUI call of the last frame, then enabled GUITexts and non-empty TextMeshes.
	/// </summary>
	static void Show(string name)
	{
		if (name != "")
		{
			foreach (GameObject found in Host.Objects)
				if (found.name == name)
					Console.WriteLine(Describe(found));
			return;
		}
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "level {0}, time {1:0.00}, cursor {2}{3}", Application.loadedLevelName, Time.time, Screen.showCursor ? "shown" : "hidden", Screen.lockCursor ? ", locked" : ""));
		foreach (Host.Drawing drawn in Host.Drawn)
			Console.WriteLine("  " + drawn.kind + " " + drawn.rect + " " + drawn.text + (drawn.kind == "DrawTexture" ? string.Format(CultureInfo.InvariantCulture, " (alpha {0:0.00})", drawn.color.a) : ""));
		foreach (GameObject found in Host.Objects)
		{
			GUIText guiText = found.GetComponent<GUIText>();
			TextMesh textMesh = found.GetComponent<TextMesh>();
			if (guiText != null && guiText.enabled)
				Console.WriteLine("  GUIText " + found.transform.position + " " + guiText.text.Replace("\n", " / "));
			if (textMesh != null && textMesh.text != "")
				Console.WriteLine("  TextMesh " + found.transform.position + " " + textMesh.text);
		}
	}

	static string Describe(GameObject found)
	{
		string text = found.name + " at " + found.transform.position + " rotated " + found.transform.rotation.eulerAngles;
		if (found.GetComponent<Animator>() != null)
			text += ", state " + Host.Describe(found.GetComponent<Animator>());
		if (found.renderer != null)
		{
			text += ", texture offset " + (Vector3)found.renderer.material.mainTextureOffset;
			MovieTexture movie = found.renderer.material.GetTexture("_MainTex") as MovieTexture;
			if (movie != null)
				text += movie.isPlaying ? ", movie plays" : ", movie stopped";
		}
		if (found.GetComponent<TextMesh>() != null)
			text += ", text \"" + found.GetComponent<TextMesh>().text + "\"";
		if (found.GetComponent<GUIText>() != null)
			text += ", text \"" + found.GetComponent<GUIText>().text.Replace("\n", " / ") + "\"";
		return text;
	}
}
