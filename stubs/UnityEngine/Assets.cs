// Stand-in for the Unity engine: assets (Resources, textures, sprites, materials, shaders, text and scriptable objects); the art is not here, so loaded assets are blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			// Unity's untyped Load matches any asset type; here it asks for a GameObject.
			return Load(path, typeof(GameObject));
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = systemTypeInstance.FullName + ":" + path;
			lock (loaded)
			{
				// Unlike Unity, which returns null for a missing asset, this never returns null:
				// each type and path gets a blank placeholder, made once and cached.
				if (!loaded.TryGetValue(key, out Object asset) || asset == null)
				{
					asset = Placeholder(systemTypeInstance, Path.GetFileName(path));
					loaded[key] = asset;
				}
				return asset;
			}
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			// Unity loads every asset under the folder; this returns one placeholder for the path
			// itself.
			return new[] { Load<T>(path) };
		}

		internal static Object Placeholder(Type type, string name)
		{
			Object asset;
			if (type == typeof(Object) || type == typeof(GameObject))
			{
				asset = GameObject.CreateAsset(name);
			}
			else if (typeof(Component).IsAssignableFrom(type))
			{
				Component component = GameObject.CreateAsset(name).AddComponent(type);
				if (GameObject.BlankPrefabFilled != null)
				{
					GameObject.BlankPrefabFilled(component);
				}
				asset = component;
			}
			else if (type == typeof(Texture2D))
			{
				asset = new Texture2D(2, 2);
			}
			else if (type == typeof(Material))
			{
				asset = new Material((Shader)null);
			}
			else if (type == typeof(Sprite))
			{
				asset = Sprite.Create(new Texture2D(2, 2), new Rect(0f, 0f, 2f, 2f), new Vector2(0.5f, 0.5f));
			}
			else if (typeof(ScriptableObject).IsAssignableFrom(type))
			{
				asset = ScriptableObject.CreateInstance(type);
			}
			else
			{
				asset = (Object)Activator.CreateInstance(type, true);
			}
			asset.name = name;
			return asset;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			lock (loaded)
			{
				foreach (KeyValuePair<string, Object> entry in new List<KeyValuePair<string, Object>>(loaded))
				{
					if (ReferenceEquals(entry.Value, assetToUnload))
					{
						loaded.Remove(entry.Key);
					}
				}
			}
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation operation = new AsyncOperation();
			// Completes at once and frees nothing.
			operation.Complete();
			return operation;
		}
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject instance = (ScriptableObject)Activator.CreateInstance(type, true);
			instance.name = "";
			MonoBehaviour.FindMessage(type, "Awake")?.Invoke(instance, null);
			MonoBehaviour.FindMessage(type, "OnEnable")?.Invoke(instance, null);
			return instance;
		}

		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)CreateInstance(typeof(T));
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] data;

		public TextAsset() : this("")
		{
		}

		public TextAsset(string text)
		{
			data = System.Text.Encoding.UTF8.GetBytes(text);
		}

		public string text
		{
			get { return System.Text.Encoding.UTF8.GetString(data); }
		}
	}

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			lock (shaders)
			{
				// Unity's Find returns null for an unknown shader; here any name yields a shader,
				// cached by name.
				if (!shaders.TryGetValue(name, out Shader shader))
				{
					shader = new Shader { name = name };
					shaders[name] = shader;
				}
				return shader;
			}
		}
	}

	public enum TextureFormat
	{
		ARGB32 = 5,
		RGB24 = 3,
		RGBA32 = 4
	}

	public class Texture : Object
	{
		internal int texWidth;
		internal int texHeight;

		public virtual int width
		{
			get { return texWidth; }
			set { texWidth = value; }
		}

		public virtual int height
		{
			get { return texHeight; }
			set { texHeight = value; }
		}
	}

	public sealed class Texture2D : Texture
	{
		byte[] encoded;

		public Texture2D(int width, int height)
		{
			texWidth = width;
			texHeight = height;
		}

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height)
		{
		}

		public bool LoadImage(byte[] data)
		{
			encoded = data;
			if (data == null)
			{
				return false;
			}
			// Only the image size is read, from the PNG header or a JPEG frame marker; no pixels
			// are decoded.
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				texWidth = BigEndian(data, 16);
				texHeight = BigEndian(data, 20);
				return true;
			}
			if (data.Length >= 4 && data[0] == 0xFF && data[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < data.Length && data[i] == 0xFF)
				{
					byte marker = data[i + 1];
					int length = (data[i + 2] << 8) | data[i + 3];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						texHeight = (data[i + 5] << 8) | data[i + 6];
						texWidth = (data[i + 7] << 8) | data[i + 8];
						return true;
					}
					i += 2 + length;
				}
			}
			texWidth = 8;
			texHeight = 8;
			return false;
		}

		static int BigEndian(byte[] data, int offset)
		{
			return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
		}

		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
		}

		public void Apply()
		{
		}
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public Rect rect { get; private set; }

		public Vector2 pivot { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture != null ? texture.name : "" };
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();

		public Material(Shader shader)
		{
			this.shader = shader;
			name = shader != null ? shader.name : "";
		}

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			properties = new Dictionary<string, object>(source.properties);
		}

		public Shader shader { get; set; }

		public Color color
		{
			get { return properties.TryGetValue("_Color", out object c) ? (Color)c : Color.white; }
			set { properties["_Color"] = value; }
		}

		public bool HasProperty(string name)
		{
			// Reports _Color always, plus any name set earlier; in Unity the answer depends on the
			// shader.
			return name == "_Color" || properties.ContainsKey(name);
		}

		public void SetInt(string name, int value)
		{
			properties[name] = value;
		}

		public void SetFloat(string name, float value)
		{
			properties[name] = value;
		}

		public void SetTexture(string name, Texture value)
		{
			properties[name] = value;
		}

		public void SetVector(string name, Vector4 value)
		{
			properties[name] = value;
		}

		public void SetColor(string name, Color value)
		{
			properties[name] = value;
		}

		public Color GetColor(string name)
		{
			return properties.TryGetValue(name, out object c) ? (Color)c : Color.white;
		}
	}
}
