// Stand-in for the Unity engine: values, sound, rendering, random numbers, maths, logging and the data folder.
// Sound and rendering are not rebuilt: AudioSource.Play, CanvasRenderer.SetAlpha and Image.CrossFadeAlpha do nothing.
using System;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1f;
		}
	}

	public class Sprite : Object
	{
	}

	public class AudioSource : Component
	{
		public void Play()
		{
		}
	}

	public class CanvasRenderer : Component
	{
		public void SetAlpha(float alpha)
		{
		}
	}

	public static class Random
	{
		// The maximum is excluded.
		public static int Range(int min, int max)
		{
			return max > min ? System.Random.Shared.Next(min, max) : min;
		}

		// Both ends are included.
		public static float Range(float min, float max)
		{
			return min + (max - min) * System.Random.Shared.Next(0, 16777217) / 16777216f;
		}
	}

	public static class Mathf
	{
		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}

		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public static class Debug
	{
		// Written to the player's log in the data folder, as Unity writes Player.log.
		public static void Log(object message)
		{
			File.AppendAllText(Path.Combine(Application.persistentDataPath, "Player.log"), message + Environment.NewLine);
		}
	}

	public static class Application
	{
		// The environment variable UNITY_PERSISTENT_DATA_PATH chooses the folder, so each run and each test can have its own.
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "grandprogrammerstory");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}
	}
}
