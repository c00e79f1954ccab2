// Stand-in for the engine's Application, PlayerPrefs, Screen, Debug, Resources and small types
// beside them (not Unity itself).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		WindowsPlayer = 2,
		WindowsEditor = 7,
	}

	public enum HideFlags
	{
		NotEditable = 8,
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}

	public class UnityException : Exception
	{
	}

	public static class Application
	{
		/// <summary>Loads the scene the host registered under that name at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.RequestLoad(Engine.SceneIndex(name), name); }

		public static void LoadLevel(int index) { Engine.RequestLoad(index, null); }

		public static int loadedLevel { get { return Engine.LoadedIndex; } }

		/// <summary>The "Data" folder beside the running program.</summary>
		public static string dataPath
		{
			// Unity's Windows player gives the executable's own _Data folder; here it is always a
			// folder named Data beside the program's base directory.
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data").Replace('\\', '/'); }
		}

		/// <summary>
		/// isEditor, isPlaying and platform are fixed here as false, true and WindowsPlayer,
		/// whatever the host; Unity reports its real state.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }

		/// <summary>The game resolves its GUI files against the working directory on this platform.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }

		public static int targetFrameRate { get; set; }

		/// <summary>
		/// Only prints the URL; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		public static void Quit() { Host.QuitRequested = true; }
	}

	/// <summary>Preferences kept in a file under the user's application-data folder.</summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in a UTF-8 text file of tab-separated type, key and value lines, rewritten on every
		/// SetInt or SetString; Unity on Windows keeps them in the registry.
		/// </summary>
		static Dictionary<string, object> s_Values;

		static string FilePath
		{
			get
			{
				string dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				return Path.Combine(Path.Combine(dir, "UnityEngine"), "PlayerPrefs.txt");
			}
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_Values == null)
				{
					s_Values = new Dictionary<string, object>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
						{
							string[] parts = line.Split('\t');
							if (parts.Length != 3)
								continue;
							string key = Unescape(parts[1]);
							string value = Unescape(parts[2]);
							if (parts[0] == "i")
								s_Values[key] = int.Parse(value);
							else
								s_Values[key] = value;
						}
				}
				return s_Values;
			}
		}

		static void Save()
		{
			var sb = new StringBuilder();
			foreach (var pair in Values)
				sb.Append(pair.Value is int ? "i" : "s").Append('\t').Append(Escape(pair.Key)).Append('\t')
					.Append(Escape(pair.Value.ToString())).Append('\n');
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else
					sb.Append(s[i]);
			}
			return sb.ToString();
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, string.Empty); }

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Save();
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value ?? "";
			Save();
		}
	}

	public static class Screen
	{
		static int s_Width = 1024;
		static int s_Height = 768;

		public static int width { get { return s_Width; } }
		public static int height { get { return s_Height; } }
		public static bool fullScreen { get; set; }

		/// <summary>
		/// Takes effect at once here; Unity switches resolution only when the current frame ends.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			s_Width = width;
			s_Height = height;
			fullScreen = fullscreen;
		}
	}

	/// <summary>Writes log lines to the console.</summary>
	public static class Debug
	{
		static string Text(object message) { return message == null ? "Null" : message.ToString(); }

		public static void Log(object message) { Console.WriteLine(Text(message)); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + Text(message)); }
		public static void LogError(object message) { Console.WriteLine("Error: " + Text(message)); }

		public static void LogException(Exception exception, Object context) { Console.WriteLine("Exception: " + exception); }

		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;

		internal TextAsset(string name, byte[] bytes)
		{
			m_Name = name;
			m_Bytes = bytes;
		}

		public byte[] bytes { get { return m_Bytes; } }
	}

	/// <summary>Reads Resources/&lt;path&gt;.* files shipped beside the game or embedded in its assembly.</summary>
	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }

		/// <summary>The file as a TextAsset when that type is asked for; null when missing or of another type.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			// Only TextAssets load here; any other requested type, such as a texture or prefab,
			// gives null, unlike Unity.
			if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
				return null;
			byte[] bytes = FromFolder(path) ?? FromAssemblies(path);
			return bytes == null ? null : new TextAsset(Path.GetFileName(path), bytes);
		}

		static byte[] FromFolder(string path)
		{
			string folder = Path.Combine(Path.GetDirectoryName(Application.dataPath), "Resources");
			string dir = Path.GetDirectoryName(Path.Combine(folder, path));
			if (!Directory.Exists(dir))
				return null;
			foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
				return File.ReadAllBytes(file);
			return null;
		}

		static byte[] FromAssemblies(string path)
		{
			string wanted = "Resources." + path.Replace('/', '.') + ".";
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (assembly.IsDynamic)
					continue;
				foreach (string resource in assembly.GetManifestResourceNames())
				{
					int at = resource.IndexOf(wanted, StringComparison.Ordinal);
					if (at < 0 || (at > 0 && resource[at - 1] != '.') || resource.IndexOf('.', at + wanted.Length) >= 0)
						continue;
					using (Stream s = assembly.GetManifestResourceStream(resource))
					using (var m = new MemoryStream())
					{
						s.CopyTo(m);
						return m.ToArray();
					}
				}
			}
			return null;
		}
	}
}
