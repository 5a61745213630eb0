// Stand-in for UnityEngine's platform services (Unity is not rebuilt): Input (keys tapped by the
// host), Application and Debug (print to standard output), Screen, Resources (placeholder files
// and registered prefabs), PlayerPrefs (a JSON file) and WWW (a real HTTP GET or file read).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// Host code taps keys, which Input moves into the current frame between BeginFrame and
	/// EndFrame; Resources serves registered objects before .png placeholders, PlayerPrefs keeps a
	/// JSON file and WWW fills its text from an HTTP client or a disk read.
	/// </summary>
	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		H = 104,
		S = 115,
	}

	public static class Input
	{
		static HashSet<KeyCode> pending = new HashSet<KeyCode>(), current = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) { return current.Contains(key); }

		/// <summary>
		/// Unlike Unity, where GetKeyUp is true only on the frame the key is released, a tapped key
		/// here reads as down and up in the same frame.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) { return current.Contains(key); }

		// The key goes down and up during the next EngineLoop.Step.
		public static void Tap(KeyCode key) { pending.Add(key); }

		internal static void BeginFrame()
		{
			current = pending;
			pending = new HashSet<KeyCode>();
		}

		internal static void EndFrame() { current.Clear(); }

		internal static void Clear()
		{
			pending.Clear();
			current.Clear();
		}
	}

	public static class Application
	{
		public static bool quitRequested;

		public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }

		/// <summary>
		/// Unity closes the player here; this stub only prints and raises quitRequested.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("[Quit]");
			quitRequested = true;
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Fixed to false in this stub, whereas Unity reports true in the editor and in development
		/// builds.
		/// </summary>
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message, Object context = null) { Console.WriteLine("[Log] " + message); }

		public static void LogWarning(object message, Object context = null) { Console.WriteLine("[Warning] " + message); }

		public static void LogError(object message, Object context = null) { Console.WriteLine("[Error] " + message); }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed portrait size in this stub; Unity reports the real window or display size.
		/// </summary>
		public static int width { get { return 1080; } }

		public static int height { get { return 1920; } }
	}

	// Reads Resources/ next to the running assembly: "<path>.png" placeholders load as blank Sprites.
	public static class Resources
	{
		static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
		static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

		static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (registered.TryGetValue(path, out Object asset) && systemTypeInstance.IsInstanceOfType(asset))
				return asset;
			string file = Path.Combine(Root, path + ".png");
			return systemTypeInstance.IsAssignableFrom(typeof(Sprite)) && File.Exists(file) ? LoadSprite(file) : null;
		}

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(Root, path);
			if (!systemTypeInstance.IsAssignableFrom(typeof(Sprite)) || !Directory.Exists(folder))
				return new Object[0];
			return Directory.GetFiles(folder, "*.png", SearchOption.AllDirectories)
				.OrderBy(f => f, StringComparer.Ordinal).Select(f => (Object)LoadSprite(f)).ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

		// A registered GameObject becomes a prefab asset: out of the scene, no messages, not found.
		public static void Register(string path, Object asset)
		{
			registered[path] = asset;
			if (asset is GameObject go && !go.isAsset)
			{
				if (go.activeInHierarchy)
					GameObject.Propagate(go, false);
				go.transform.Link(null);
				go.isAsset = true;
			}
		}

		internal static void Clear() { registered.Clear(); }

		static Sprite LoadSprite(string file)
		{
			if (!sprites.TryGetValue(file, out Sprite sprite))
				sprites[file] = sprite = new Sprite(Path.GetFileNameWithoutExtension(file));
			return sprite;
		}
	}

	// Persisted to PlayerPrefs.json in $PLAYERPREFS_DIR (default: the working folder) on every change.
	public static class PlayerPrefs
	{
		sealed class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;
		static string loadedFrom;

		static string FilePath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("PLAYERPREFS_DIR");
				return Path.Combine(string.IsNullOrEmpty(dir) ? Directory.GetCurrentDirectory() : dir, "PlayerPrefs.json");
			}
		}

		static Store Data
		{
			get
			{
				if (store == null || loadedFrom != FilePath)
					Reload();
				return store;
			}
		}

		public static void Reload()
		{
			loadedFrom = FilePath;
			store = File.Exists(loadedFrom) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(loadedFrom)) : new Store();
		}

		public static void Save()
		{
			Store data = Data;
			Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
			File.WriteAllText(loadedFrom, JsonSerializer.Serialize(data));
		}

		public static bool HasKey(string key) { return Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key); }

		public static int GetInt(string key, int defaultValue = 0) { return Data.ints.TryGetValue(key, out int v) ? v : defaultValue; }

		public static string GetString(string key, string defaultValue = "") { return Data.strings.TryGetValue(key, out string v) ? v : defaultValue; }

		/// <summary>
		/// Each set writes the file at once, while Unity writes PlayerPrefs to disk on Save or on
		/// quit.
		/// </summary>
		public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; Save(); }

		public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value; Save(); }

		public static void DeleteKey(string key) { Remove(key); Save(); }

		static void Remove(string key)
		{
			Data.ints.Remove(key);
			Data.strings.Remove(key);
		}
	}

	// The GET starts in the constructor; a coroutine that yields it resumes on the next frame once it is done.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		readonly Task request;
		string body, failure;

		public WWW(string url)
		{
			request = Fetch(url);
		}

		public string error { get { return failure; } }

		public string text { get { return body ?? ""; } }

		async Task Fetch(string address)
		{
			try
			{
				if (address.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				{
					body = await File.ReadAllTextAsync(new Uri(address).LocalPath).ConfigureAwait(false);
					return;
				}
				using (HttpResponseMessage response = await client.GetAsync(address).ConfigureAwait(false))
				{
					body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode)
						failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				failure = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
		}

		internal void Wait() { request.Wait(); }

		public static string UnEscapeURL(string s) { return WebUtility.UrlDecode(s); }
	}
}
