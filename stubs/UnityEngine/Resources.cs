// Stand-in for UnityEngine's Resources and TextAsset: registered prefabs, text files under Engine.ResourcesPath, blank placeholders for missing art.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	// A text file's contents.
	public class TextAsset : Object
	{
		byte[] m_Bytes;

		public TextAsset() : this("")
		{
		}

		public TextAsset(string text)
		{
			m_Bytes = Encoding.UTF8.GetBytes(text ?? "");
		}

		internal TextAsset(byte[] bytes)
		{
			m_Bytes = bytes;
		}

		public string text
		{
			get
			{
				int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
			}
		}

		public byte[] bytes { get { return m_Bytes; } }

		public override string ToString()
		{
			return text;
		}
	}

	// Load order: a registered prefab (its template, built once), a text file (TextAsset), else a placeholder of the asked or guessed type.
	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		static readonly string[] textExtensions = { ".txt", ".json", ".bytes", ".xml", ".csv" };

		public static Object Load(string path)
		{
			return Load(path, null);
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance;
			Object found;
			if (cache.TryGetValue(path, out found) && !Object.IsNull(found) && Fits(found, type))
			{
				return Pick(found, type);
			}
			string key = path + "|" + (type == null ? "" : type.FullName);
			if (cache.TryGetValue(key, out found) && !Object.IsNull(found))
			{
				return found;
			}
			found = Engine.BuildPrefab(path);
			if (found == null && (type == null || type == typeof(TextAsset) || type == typeof(Object)))
			{
				string file = FindFile(path);
				if (file != null)
				{
					found = new TextAsset(File.ReadAllBytes(file)) { name = LastPart(path) };
				}
			}
			if (found != null)
			{
				cache[path] = found;
				if (Fits(found, type))
				{
					return Pick(found, type);
				}
			}
			// When no prefab or text file is found, a blank placeholder is made and cached, unlike
			// Unity, whose Resources.Load returns null for a path with no asset; here null comes
			// back for a TextAsset, for a type that is not an Object or is abstract, or for one
			// Activator cannot build.
			found = Placeholder(path, type ?? Guess(path));
			if (found != null)
			{
				cache[key] = found;
			}
			return found;
		}

		public static ResourceRequest LoadAsync(string path)
		{
			return LoadAsync(path, null);
		}

		// Loaded at once; the request reports done from the next frame.
		public static ResourceRequest LoadAsync(string path, Type type)
		{
			return new ResourceRequest { m_Asset = Load(path, type), readyFrame = Time.frameCount + 1 };
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			// Nothing is unloaded here: the cache keeps every loaded asset and placeholder, unlike
			// Unity, which frees assets that nothing references; this only returns an operation
			// that reports done from the next frame.
			return new AsyncOperation { readyFrame = Time.frameCount + 1 };
		}

		internal static void Reset()
		{
			cache.Clear();
		}

		static bool Fits(Object o, Type type)
		{
			if (type == null || type.IsInstanceOfType(o))
			{
				return true;
			}
			return o is GameObject && typeof(Component).IsAssignableFrom(type) && ((GameObject)o).GetComponent(type) != null;
		}

		static Object Pick(Object o, Type type)
		{
			return type != null && !type.IsInstanceOfType(o) && o is GameObject ? ((GameObject)o).GetComponent(type) : o;
		}

		// The type a path names when the caller gives none.
		static Type Guess(string path)
		{
			string first = path.Split('/')[0];
			if (path.StartsWith("Sound", StringComparison.OrdinalIgnoreCase))
			{
				return typeof(AudioClip);
			}
			if (path.StartsWith("Face/", StringComparison.OrdinalIgnoreCase))
			{
				return typeof(Sprite);
			}
			if (path.Contains("/") && (first.EndsWith("Pic", StringComparison.OrdinalIgnoreCase) || first.IndexOf("Texture", StringComparison.OrdinalIgnoreCase) >= 0))
			{
				return typeof(Texture2D);
			}
			return typeof(GameObject);
		}

		// Blank art of the type: a 2x2 texture, an empty sprite or clip, an empty GameObject template.
		static Object Placeholder(string path, Type type)
		{
			string name = LastPart(path);
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject go = Engine.BuildTemplate(() => new GameObject(name));
				return type == typeof(GameObject) ? go : go.GetComponent(type);
			}
			if (type == typeof(Texture2D) || type == typeof(Texture))
			{
				return new Texture2D(2, 2) { name = name };
			}
			if (type == typeof(TextAsset) || !typeof(Object).IsAssignableFrom(type) || type.IsAbstract)
			{
				return null;
			}
			try
			{
				Object o = (Object)Activator.CreateInstance(type, true);
				o.name = name;
				return o;
			}
			catch (MissingMethodException)
			{
				return null;
			}
		}

		static string LastPart(string path)
		{
			int i = path.LastIndexOf('/');
			return i < 0 ? path : path.Substring(i + 1);
		}

		// path + a text extension under ResourcesPath, letter case ignored.
		static string FindFile(string path)
		{
			string dir = Engine.ResourcesPath;
			string[] parts = path.Split('/');
			for (int i = 0; i < parts.Length; i++)
			{
				if (dir == null || !Directory.Exists(dir))
				{
					return null;
				}
				bool last = i == parts.Length - 1;
				string next = null;
				foreach (string entry in last ? Directory.GetFiles(dir) : Directory.GetDirectories(dir))
				{
					string n = Path.GetFileName(entry);
					if (last)
					{
						string ext = Path.GetExtension(n);
						if (Array.IndexOf(textExtensions, ext.ToLowerInvariant()) >= 0 && string.Equals(Path.GetFileNameWithoutExtension(n), parts[i], StringComparison.OrdinalIgnoreCase))
						{
							if (next == null || Path.GetFileNameWithoutExtension(n) == parts[i])
							{
								next = entry;
							}
						}
					}
					else if (string.Equals(n, parts[i], StringComparison.OrdinalIgnoreCase))
					{
						next = entry;
						if (n == parts[i])
						{
							break;
						}
					}
				}
				dir = next;
			}
			return dir;
		}
	}
}
