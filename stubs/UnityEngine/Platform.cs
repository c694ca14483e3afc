/*
 * Stand-in for the game engine (not the engine itself): application, time, input, preferences,
 * resources, web requests and the platform calls the scripts make. Settings: GAME_DATA_PATH is
 * persistentDataPath (default: a folder under the user's local data), LANG gives systemLanguage,
 * http_proxy is honoured by WWW. Vibration, URLs and Android calls are only written to the log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Only five languages plus Unknown exist here, and their numeric values differ from Unity's
	/// much longer enum.
	/// </summary>
	public enum SystemLanguage
	{
		English,
		French,
		German,
		Japanese,
		Korean,
		Unknown,
	}

	public static class Application
	{
		public static string persistentDataPath
		{
			get
			{
				string tPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				return string.IsNullOrEmpty(tPath)
					? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "escape-room")
					: tPath;
			}
		}

		public static SystemLanguage systemLanguage
		{
			get
			{
				string tLang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
				switch (tLang.Length >= 2 ? tLang.Substring(0, 2) : tLang)
				{
					case "en": return SystemLanguage.English;
					case "fr": return SystemLanguage.French;
					case "de": return SystemLanguage.German;
					case "ja": return SystemLanguage.Japanese;
					case "ko": return SystemLanguage.Korean;
					default: return SystemLanguage.Unknown;
				}
			}
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string iName)
		{
			Engine.sNextLevel = iName;
		}

		public static void OpenURL(string iUrl)
		{
			Debug.Log("Application.OpenURL: " + iUrl);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The width is fixed at 640 and the height at 960, unlike Unity, which reports the real
		/// screen or window size.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Time
	{
		/// <summary>
		/// Every frame lasts exactly Engine.TimeStep, and time is the frame count times that step;
		/// in Unity, deltaTime is the measured length of each frame.
		/// </summary>
		public static float deltaTime { get { return Engine.TimeStep; } }
		public static float time { get { return (float)(Engine.sFrame * (double)Engine.TimeStep); } }
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}

	/// <summary>Mouse button 0 and its position (bottom-left origin), as the host set them for this frame.</summary>
	public static class Input
	{
		internal static bool sDown;
		internal static bool sWasDown;
		internal static Vector3 sPosition;

		public static Vector3 mousePosition { get { return sPosition; } }

		public static bool GetMouseButtonDown(int iButton)
		{
			return iButton == 0 && sDown && !sWasDown;
		}

		public static bool GetMouseButtonUp(int iButton)
		{
			return iButton == 0 && !sDown && sWasDown;
		}

		public static bool GetMouseButton(int iButton)
		{
			return iButton == 0 && sDown;
		}
	}

	public static class Debug
	{
		public static void Log(object iMessage)
		{
			Engine.write(iMessage == null ? "Null" : iMessage.ToString());
		}

		public static void LogWarning(object iMessage)
		{
			Engine.write("Warning: " + iMessage);
		}

		public static void LogError(object iMessage)
		{
			Engine.write("Error: " + iMessage);
		}
	}

	/// <summary>Kept in PlayerPrefs.json under persistentDataPath; written on Save and on quit.</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, string[]> sPrefs;

		private static string filePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		private static Dictionary<string, string[]> prefs
		{
			get
			{
				if (sPrefs == null)
				{
					sPrefs = File.Exists(filePath)
						? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(filePath))
						: new Dictionary<string, string[]>();
				}
				return sPrefs;
			}
		}

		internal static void forget()
		{
			sPrefs = null;
		}

		private static string get(string iKey, string iType)
		{
			string[] tValue;
			return prefs.TryGetValue(iKey, out tValue) && tValue[0] == iType ? tValue[1] : null;
		}

		public static int GetInt(string iKey, int iDefault = 0)
		{
			string tValue = get(iKey, "int");
			return tValue == null ? iDefault : int.Parse(tValue);
		}

		public static float GetFloat(string iKey, float iDefault = 0f)
		{
			string tValue = get(iKey, "float");
			return tValue == null ? iDefault : float.Parse(tValue, System.Globalization.CultureInfo.InvariantCulture);
		}

		public static string GetString(string iKey, string iDefault = "")
		{
			return get(iKey, "string") ?? iDefault;
		}

		public static void SetInt(string iKey, int iValue)
		{
			prefs[iKey] = new[] { "int", iValue.ToString() };
		}

		public static void SetFloat(string iKey, float iValue)
		{
			prefs[iKey] = new[] { "float", iValue.ToString(System.Globalization.CultureInfo.InvariantCulture) };
		}

		public static void SetString(string iKey, string iValue)
		{
			prefs[iKey] = new[] { "string", iValue };
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(filePath, JsonSerializer.Serialize(prefs));
		}
	}

	public class TextAsset : Object
	{
		internal string mText;

		public string text { get { return mText; } }
	}

	public static class Resources
	{
		/// <summary>The template registered for the path, or null; it is not part of the scene.</summary>
		public static T Load<T>(string iPath) where T : Object
		{
			Object tAsset = Engine.loadTemplate(iPath);
			GameObject tObject = tAsset as GameObject;
			if (tObject != null && typeof(Component).IsAssignableFrom(typeof(T)))
			{
				return tObject.GetComponent(typeof(T)) as T;
			}
			return tAsset as T;
		}

		/// <summary>
		/// This does nothing, unlike Unity, which unloads the asset from memory.
		/// </summary>
		public static void UnloadAsset(Object iAsset)
		{
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float mSeconds;

		public WaitForSeconds(float iSeconds)
		{
			mSeconds = iSeconds;
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal bool mDone;
	}

	/// <summary>Asset bundles are not read: no bundle format stands behind this.</summary>
	public class AssetBundle : Object
	{
		public Object Load(string iName, Type iType)
		{
			return null;
		}

		public void Unload(bool iUnloadAllLoadedObjects)
		{
		}
	}

	/// <summary>A GET through the framework's HTTP client (http_proxy, read at each request, honoured) or a file:// read; done at once.</summary>
	public class WWW : IDisposable
	{
		public string error;
		public byte[] bytes;
		public bool isDone { get { return true; } }
		public string text { get { return bytes == null ? string.Empty : System.Text.Encoding.UTF8.GetString(bytes); } }
		/// <summary>
		/// This is always null, unlike Unity, which builds an asset bundle from the downloaded
		/// data.
		/// </summary>
		public AssetBundle assetBundle { get { return null; } }

		public WWW(string iUrl)
		{
			try
			{
				if (iUrl.StartsWith("file://"))
				{
					bytes = File.ReadAllBytes(new Uri(iUrl).LocalPath);
					return;
				}
				string tProxy = Environment.GetEnvironmentVariable("http_proxy");
				HttpClientHandler tHandler = new HttpClientHandler();
				if (!string.IsNullOrEmpty(tProxy))
				{
					tHandler.Proxy = new WebProxy(tProxy);
				}
				using (HttpClient tClient = new HttpClient(tHandler) { Timeout = TimeSpan.FromSeconds(30) })
				using (HttpResponseMessage tResponse = tClient.GetAsync(iUrl).GetAwaiter().GetResult())
				{
					bytes = tResponse.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
					if (!tResponse.IsSuccessStatusCode)
					{
						error = (int)tResponse.StatusCode + " " + tResponse.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		/// <summary>
		/// This does nothing, unlike Unity, where Dispose releases the request.
		/// </summary>
		public void Dispose()
		{
		}
	}

	public static class GUI
	{
		/// <summary>True in the frame the mouse is released inside the rectangle (top-left origin).</summary>
		public static bool Button(Rect iArea, string iText)
		{
			// Nothing is drawn, and the call works outside OnGUI, unlike Unity, which renders the
			// button.
			return Input.GetMouseButtonUp(0) && iArea.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Debug.Log("Handheld.Vibrate");
		}
	}

	public class AndroidJavaObject
	{
		internal readonly string mName;

		/// <summary>
		/// Only the name is kept, and no Java object is created, unlike Unity, which constructs the
		/// Java instance.
		/// </summary>
		public AndroidJavaObject(string iName)
		{
			mName = iName;
		}

		public T GetStatic<T>(string iField)
		{
			// Unity reads the Java static field. Here an AndroidJavaObject request gives a new
			// object named after the dotted path, and any other type gives default(T).
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(mName + "." + iField) : default(T);
		}

		public void CallStatic(string iMethod, params object[] iArgs)
		{
			Debug.Log("AndroidJavaClass " + mName + "." + iMethod + "(" + string.Join(", ", Array.ConvertAll(iArgs, a => a is AndroidJavaObject o ? o.mName : a)) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string iName) : base(iName)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class ContextMenu : Attribute
	{
		public ContextMenu(string iName)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class ContextMenuItem : Attribute
	{
		public ContextMenuItem(string iName, string iFunction)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type mType;

		public RequireComponent(Type iType)
		{
			mType = iType;
		}
	}
}
