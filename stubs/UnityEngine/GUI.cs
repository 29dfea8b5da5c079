// A stand-in for the Unity engine, which can't be had here: immediate-mode GUI that records what
// is drawn each frame and answers the host's click and typing.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class GUI
	{
		internal static List<Host.Drawing> drawing = new List<Host.Drawing>();
		internal static Vector2? click;
		internal static string typed;
		/// <summary>
		/// The matrix is stored but not applied in this stub: rects are recorded and tested against
		/// clicks as given, whereas Unity transforms them by GUI.matrix.
		/// </summary>
		public static Matrix4x4 matrix;
		public static GUISkin skin;
		public static Color color = Color.white;

		static void Record(string kind, Rect position, string text)
		{
			drawing.Add(new Host.Drawing { kind = kind, rect = position, text = text, color = color });
		}

		static bool Clicked(Rect position)
		{
			return click.HasValue && position.Contains(click.Value);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			DrawTexture(position, image, ScaleMode.StretchToFill, true);
		}

		/// <summary>
		/// The scale mode and blending are ignored here; Unity uses them to fit and blend the
		/// image.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
		{
			Record("DrawTexture", position, image.name);
		}

		public static void Box(Rect position, string text)
		{
			Record("Box", position, text);
		}

		public static void Label(Rect position, string text)
		{
			Record("Label", position, text);
		}

		public static bool Button(Rect position, string text)
		{
			Record("Button", position, text);
			return Clicked(position);
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			if (typed != null)
				text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
			Record("TextField", position, text);
			return text;
		}

		// Cells are laid out xCount to a row over the whole rect.
		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount)
		{
			if (Clicked(position))
			{
				int rows = (texts.Length + xCount - 1) / xCount;
				int column = (int)((click.Value.x - position.x) / (position.width / xCount));
				int row = (int)((click.Value.y - position.y) / (position.height / rows));
				if (row * xCount + column < texts.Length)
					selected = row * xCount + column;
			}
			Record("SelectionGrid", position, texts[selected]);
			return selected;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (Clicked(position))
				value = leftValue + (click.Value.x - position.x) / position.width * (rightValue - leftValue);
			Record("HorizontalSlider", position, value.ToString("0.##", CultureInfo.InvariantCulture));
			return value;
		}
	}
}
