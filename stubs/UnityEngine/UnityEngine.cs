// A stand-in for the Unity engine, which can't run here: only the members that this project
// calls, with Unity's names and signatures. It renders nothing: each draw call it receives
// becomes one readable line written to GUI.output, which the host sets (none by default). The
// host also sets the time, the pointer, the button release and the screen size.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
	}

	public class Texture : Object {}

	/// <summary>
	/// A blank texture: nothing here reads its pixels.
	/// </summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) {}
	}

	public class Font : Object {}

	public class MonoBehaviour : Object {}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	/// <summary>
	/// A rectangle in pixels; in GUI calls from the top-left, in texture coordinates fractions from
	/// the bottom-left.
	/// </summary>
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum TextAnchor { MiddleCenter }

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
	}

	/// <summary>
	/// Seconds since the start; the host sets it each frame.
	/// </summary>
	public static class Time
	{
		public static float time { get; set; }
	}

	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
	}

	public static class Input
	{
		private static bool[] s_bButtonUp = new bool[3];

		/// <summary>
		/// The pointer in pixels, from the bottom-left.
		/// </summary>
		public static Vector3 mousePosition { get; set; }

		public static bool GetMouseButtonUp(int button)
		{
			return s_bButtonUp[button];
		}

		/// <summary>
		/// For the host: the button is released in the frame that it runs next.
		/// </summary>
		public static void SetMouseButtonUp(int button, bool up)
		{
			s_bButtonUp[button] = up;
		}
	}

	public static class Random
	{
		private static System.Random s_pRandom = new System.Random();

		/// <summary>
		/// From minInclusive up to, not including, maxExclusive.
		/// </summary>
		public static int Range(int minInclusive, int maxExclusive)
		{
			return s_pRandom.Next(minInclusive, maxExclusive);
		}
	}

	public static class Application
	{
		public static event Action quitting;

		/// <summary>
		/// Tells the host through quitting; the host ends the run.
		/// </summary>
		public static void Quit()
		{
			if(quitting != null)
				quitting();
		}
	}

	public static class Resources
	{
		/// <summary>
		/// A built-in resource named after its file, such as Arial for "Arial.ttf".
		/// </summary>
		public static T GetBuiltinResource<T>(string path) where T : Object, new()
		{
			T resource = new T();
			resource.name = Path.GetFileNameWithoutExtension(path);
			return resource;
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Only the angle is kept: every caller here rotates about the centre of what it draws
		/// next, then rotates back.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			GUI.s_fRotation += angle;
		}
	}

	public static class GUI
	{
		internal static float s_fRotation;

		/// <summary>
		/// For the host: where the draw calls are written; null writes nothing.
		/// </summary>
		public static TextWriter output;

		public static Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords)
		{
			Write(image.name + " at " + Format(position) + " uv " + Format(texCoords));
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Write("label \"" + text + "\" in " + style.font.name + " " + style.fontSize + " at " + Format(position));
		}

		private static void Write(string call)
		{
			if(output != null)
				output.WriteLine(call + " rot " + Format(s_fRotation) + " color (" + Format(color.r) + ", " + Format(color.g) + ", " + Format(color.b) + ", " + Format(color.a) + ")");
		}

		private static string Format(Rect rect)
		{
			return "(" + Format(rect.x) + ", " + Format(rect.y) + ", " + Format(rect.width) + ", " + Format(rect.height) + ")";
		}

		private static string Format(float value)
		{
			return value.ToString("0.##", CultureInfo.InvariantCulture);
		}
	}
}
