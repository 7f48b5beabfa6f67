// Stand-in for the Unity engine's runtime services: Debug, Resources (read from the client's
// Resources folder beside the program), assets, AudioSource, Animator, JsonUtility (handed on to
// System.Text.Json), and Input, Screen and Application as plain values the host sets or reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		static readonly Dictionary<Type, string[]> extensions = new Dictionary<Type, string[]>
		{
			{ typeof(Sprite), new[] { ".png" } },
			{ typeof(AudioClip), new[] { ".wav" } },
			{ typeof(TextAsset), new[] { ".txt" } },
		};

		/// <summary>The asset at path (without extension) under Resources/, or null when nothing is there.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			// Only these three types are found, as files under Resources beside the program. Unity
			// loads any asset type from its built Resources folders.
			string[] exts;
			if (!extensions.TryGetValue(systemTypeInstance, out exts))
			{
				return null;
			}
			string baseName = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			foreach (string ext in exts)
			{
				if (File.Exists(baseName + ext))
				{
					Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
					asset.name = Path.GetFileName(path);
					if (asset is TextAsset text)
					{
						text.text = File.ReadAllText(baseName + ext);
					}
					return asset;
				}
			}
			return null;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}
	}

	public static class JsonUtility
	{
		/// <summary>
		/// Public properties are written too, whereas Unity's JsonUtility serializes fields only.
		/// </summary>
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj)
		{
			return JsonSerializer.Serialize(obj, obj.GetType(), options);
		}

		public static T FromJson<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json, options);
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop or Pause; in Unity it turns false when a non-looping
		/// clip ends.
		/// </summary>
		public void Play()
		{
			isPlaying = clip != null;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void Pause()
		{
			isPlaying = false;
		}
	}

	public sealed class Animator : Behaviour
	{
		/// <summary>
		/// The body is empty here, whereas Unity switches to the named state.
		/// </summary>
		public void Play(string stateName, int layer, float normalizedTime)
		{
		}
	}

	public enum VerticalWrapMode
	{
		Truncate = 0,
		Overflow = 1,
	}

	public enum KeyCode
	{
		Escape = 27,
	}

	public static class Input
	{
		/// <summary>Keys pressed this frame; the host adds them, the frame step clears them.</summary>
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static DeviceOrientation deviceOrientation { get; set; }
		public static Vector3 acceleration { get; set; }

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}
	}

	public enum DeviceOrientation
	{
		Unknown,
		Portrait,
		PortraitUpsideDown,
	}

	public enum ScreenOrientation
	{
		Portrait = 1,
		LandscapeLeft = 3,
		AutoRotation = 5,
	}

	public static class Screen
	{
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; }
		public static bool autorotateToLandscapeRight { get; set; }
	}

	public enum RuntimePlatform
	{
		WindowsEditor = 7,
		WindowsPlayer = 2,
		LinuxPlayer = 13,
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static string identifier { get; set; } = string.Empty;
	}
}
