// Stand-in for the rest of the Unity player that the game calls: Application (scenes by index and name),
// Time, Input (set by the host), Screen, SleepTimeout, Cursor, Debug, PlayerPrefs (kept in a file), Resources (registered by
// the host), WWW (a real download; the WWW_HOSTS setting can point a host at a folder or another address),
// audio, animation, rendering components and textures. Sounds, links and quitting are logged, not played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }
	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum CursorLockMode { None, Locked }
	public enum WrapMode { Default, Once, Loop }

	public static class Application
	{
		public static int loadedLevel => Engine.loadedLevel;
		public static int levelCount => Engine.scenes.Count;
		/// <summary>
		/// This is always LinuxPlayer here, whatever machine runs it, so code for the Android or
		/// iPhone branches never runs.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

		// The load happens at the end of the frame.
		public static void LoadLevel(int index) => Engine.nextLevel = index;
		public static void LoadLevel(string name) => LoadLevel(Engine.scenes.FindIndex(s => s.name == name));
		public static AsyncOperation LoadLevelAsync(int index)
		{
			LoadLevel(index);
			return Engine.loading = new AsyncOperation();
		}

		public static void Quit()
		{
			Engine.quit = true;
			Engine.Log("quit");
		}

		public static void OpenURL(string url) => Engine.Log("open URL " + url);
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale { get; set; } = 1;

		internal static void Step()
		{
			// Every frame counts as exactly 1/60 s of real time, not wall-clock time as in Unity.
			// With timeScale 0.5, deltaTime is about 0.0083 and time advances at half the rate of
			// realtimeSinceStartup.
			realtimeSinceStartup += 1 / 60f;
			deltaTime = timeScale / 60f;
			time += deltaTime;
		}
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static List<(int id, Vector2 at, int frames, int age)> held = new List<(int, Vector2, int, int)>();
		static int nextFinger;
		static KeyCode down, up;
		static bool rightClick;
		internal static KeyCode nextKey;
		internal static bool nextRightClick;

		public static Touch[] touches { get; private set; } = new Touch[0];
		/// <summary>
		/// Only the right button (1) is modelled. Any other button gives false here.
		/// </summary>
		public static bool GetMouseButtonUp(int button) => button == 1 && rightClick;
		public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && down == key;
		public static bool GetKeyUp(KeyCode key) => key != KeyCode.None && up == key;

		// The host gives GUI points (top left origin); touches are in screen pixels (bottom left origin).
		internal static void Hold(float x, float y, int frames) => held.Add((nextFinger++, new Vector2(x, Screen.height - y), frames, 0));

		internal static void BeginFrame()
		{
			// A touch is Began in its first frame and Stationary afterwards, then simply drops out
			// with no Ended phase, unlike Unity. Held for 2 frames, it is Began, then Stationary
			// (age becomes 2, not below 2, so it is removed), then gone.
			touches = held.Select(h => new Touch { fingerId = h.id, position = h.at, phase = h.age == 0 ? TouchPhase.Began : TouchPhase.Stationary }).ToArray();
			held = held.Select(h => (h.id, h.at, h.frames, h.age + 1)).Where(h => h.Item4 < h.frames).ToList();
			up = down;
			down = nextKey;
			nextKey = KeyCode.None;
			rightClick = nextRightClick;
			nextRightClick = false;
		}

		internal static void Clear()
		{
			held.Clear();
			touches = new Touch[0];
			down = up = nextKey = KeyCode.None;
			rightClick = nextRightClick = false;
			GUI.nextClick = null;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1024x768 here rather than the real display's size.
		/// </summary>
		public static int width => 1024;
		public static int height => 768;
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Cursor
	{
		public static CursorLockMode lockState { get; set; }
		public static bool visible { get; set; } = true;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log(message?.ToString());
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= File.Exists(Engine.prefsFile)
			? File.ReadAllLines(Engine.prefsFile).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		internal static void Forget() => values = null;
		static void Save() => File.WriteAllLines(Engine.prefsFile, Values.Select(p => p.Key + "=" + p.Value));

		public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Save();
		}
	}

	public static class Resources
	{
		internal static List<Object> assets = new List<Object>();
		public static Object Load(string path, Type systemTypeInstance) =>
			assets.LastOrDefault(a => a.name == path && systemTypeInstance.IsInstanceOfType(a));
	}

	// Downloads at once. WWW_HOSTS ("host=folder" or "host=address[:port]", separated by ';') points a host at
	// a folder, whose files it serves, or at another address.
	public class WWW
	{
		readonly byte[] data;
		readonly string file;
		Texture2D image;

		public string error { get; }
		public bool isDone => true;
		public string text => data == null ? "" : Encoding.UTF8.GetString(data);
		public Texture2D texture => image ??= Texture2D.Decode(Path.GetFileNameWithoutExtension(file), data);

		public WWW(string url)
		{
			Uri uri = new Uri(url);
			file = uri.AbsolutePath;
			foreach (string[] pair in (Environment.GetEnvironmentVariable("WWW_HOSTS") ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2)))
			{
				if (pair.Length < 2 || !pair[0].Equals(uri.Host, StringComparison.OrdinalIgnoreCase)) continue;
				if (Directory.Exists(pair[1]))
				{
					string path = Path.Combine(pair[1], uri.AbsolutePath.TrimStart('/'));
					if (File.Exists(path)) data = File.ReadAllBytes(path);
					else error = "404 Not Found";
					return;
				}
				Uri target = new Uri("http://" + pair[1]);
				uri = new UriBuilder(uri) { Host = target.Host, Port = target.Port }.Uri;
			}
			try
			{
				using HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
				HttpResponseMessage response = client.GetAsync(uri).Result;
				if (response.IsSuccessStatusCode) data = response.Content.ReadAsByteArrayAsync().Result;
				else error = $"{(int)response.StatusCode} {response.ReasonPhrase}";
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public void PlayOneShot(AudioClip clip) => Engine.Log("sound " + (clip == null ? "(none)" : clip.name));
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		string playing;
		public bool isPlaying => playing != null;
		public bool IsPlaying(string name) => playing == name;
		public bool Play() => Play("default");
		/// <summary>
		/// This always returns true, and the clip never ends, so isPlaying stays true. Unity
		/// returns false for a clip it cannot play.
		/// </summary>
		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
		public Material(string name) => this.name = name;
	}

	public class Renderer : Component
	{
		public Material material;
		public bool enabled = true;
	}

	public class Projector : Behaviour
	{
		public int ignoreLayers;
	}

	public class Camera : Behaviour
	{
		public static Camera main => Engine.Active<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		// A PNG's size is in its header; anything else is taken as a blank 8x8 image.
		internal static Texture2D Decode(string name, byte[] data)
		{
			bool png = data != null && data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
			int Read(int at) => (data[at] << 24) | (data[at + 1] << 16) | (data[at + 2] << 8) | data[at + 3];
			return new Texture2D(png ? Read(16) : 8, png ? Read(20) : 8) { name = name };
		}
	}
}
