// The start: does Unity's part for the game and no more. It installs the app-wide installers into one
// container, builds each scene the code loads by name (its root object holding the scene's controller,
// with blank placeholders in the serialized object fields, as a scene file would give them objects),
// creates the entry scene and runs the frame loop, printing what the screens show.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Pulse.Host
{
	public static class Program
	{
		// The app-wide installers, as the ProjectContext holds them.
		static readonly string[] AppInstallers =
		{
			"GlobalServiceInstaller", "DataModelInstaller", "StartupServiceInstaller", "LoginServiceInstaller",
			"GamerModuleInstaller", "StageModuleInstaller", "RegionServiceInstaller", "TutorialServiceInstaller",
			"KeyValueInstaller", "TimeModuleInstaller", "ThreadExecutionModuleInstaller", "ErrorReporterModuleInstaller",
			"SocialModuleInstaller", "ChatProviderInstaller", "GuildModuleInstaller", "LocalStorageModuleInstaller",
			"SessionStorageModuleInstaller", "AdjustModuleInstaller", "LocalNotificationModuleInstaller",
			"LocalNotificationsDataModuleInstaller", "ProductionEnvironmentModuleInstaller", "DataModelUpdaterModuleInstaller",
			"EnvironmentSetupControllerInstaller", "DeepLinkInstaller"
		};

		// Prefab fields whose prefab holds a component the code reads from it, as the project's prefabs do.
		static readonly Dictionary<string, string> PrefabContents = new Dictionary<string, string>
		{
			{ "_productionController", "ProductionEnvironmentSetupController" },
			{ "_developmentController", "DevelopmentEnvironmentSetupController" },
		};

		static Assembly game;
		static DiContainer container;

		public static int Main(string[] args)
		{
			float seconds = args.Length > 0 ? float.Parse(args[0], System.Globalization.CultureInfo.InvariantCulture) : 0f;
			Load(Path.Combine(Directory.GetCurrentDirectory(), "run", "PersistentData"));
			StartEntryScene();

			// The player's taps, given after the seconds as Controller.Method: each is made once that
			// controller's screen is up and has waited two seconds with no new scene.
			var taps = new Queue<string>(args.Skip(1));
			var clock = Stopwatch.StartNew();
			int frames = 0;
			while (!EngineLoop.QuitRequested && (seconds <= 0f || clock.Elapsed.TotalSeconds < seconds))
			{
				EngineLoop.Step();
				Thread.Sleep(1000 / 30);
				if (taps.Count > 0 && sinceStart.Elapsed.TotalSeconds - lastScene > 2 && Tap(taps.Peek()))
					taps.Dequeue();
				ShowKept();
				if (++frames % 30 == 0)
					PrintScreen();
				foreach (GameObject gone in built.Where(root => root == null).ToList())
				{
					Console.WriteLine("[closed] " + gone.name);
					built.Remove(gone);
				}
			}
			Console.WriteLine("[host] stopped after " + Time.frameCount + " frames");
			return 0;
		}

		// Unity's part before the first scene: the engine's folders, the app-wide installers, the scene builder.
		public static void Load(string persistentDataPath)
		{
			// Once per engine: an engine reset makes a new app-wide container, which is loaded again.
			if (container != null && container == GlobalCompositionRoot.Instance.Container)
				return;
			Application.persistentDataPath = persistentDataPath;
			Application.streamingAssetsPath = Path.Combine(FindRepo(), "host", "StreamingAssets");
			Directory.CreateDirectory(Application.persistentDataPath);
			game = typeof(GlobalCompositionRoot).Assembly;
			container = GlobalCompositionRoot.Instance.Container;
			InstallAppWide();
			EngineLoop.SceneBuilder = BuildScene;
			GameObject.BlankPrefabFilled = component => GivePlaceholders(component);
		}

		public static void StartEntryScene()
		{
			Console.WriteLine("[scene] EntryPointScene");
			built.Add(BuildRoot("EntryPointScene", FindType("EntryPointSceneController")));
		}

		static double lastScene;
		static readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();
		// The scenes and popups built, printed as closed when the game destroys them.
		static readonly List<GameObject> built = new List<GameObject>();
		static readonly HashSet<GameObject> hidden = new HashSet<GameObject>();
		static readonly Stopwatch sinceStart = Stopwatch.StartNew();

		public static bool Tap(string tap)
		{
			string[] parts = tap.Split('.');
			Type type = FindType(parts[0]);
			var target = type == null ? null : UnityEngine.Object.FindObjectOfType(type) as Component;
			if (target == null || !target.gameObject.activeInHierarchy)
				return false;
			Console.WriteLine("[tap] " + tap);
			type.GetMethod(parts[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, null);
			lastScene = sinceStart.Elapsed.TotalSeconds;
			return true;
		}

		static void InstallAppWide()
		{
			var holder = new GameObject("ProjectContext");
			UnityEngine.Object.DontDestroyOnLoad(holder);
			foreach (string name in AppInstallers)
			{
				Type type = FindType(name);
				if (type == null)
					Console.WriteLine("[host] installer not in the build: " + name);
				else
					Install(holder, type, container);
			}
			// Which scene holds the other installers only the scene files tell: their bindings go into
			// the same container, once each, but for those another installer has made already. Test
			// installers stay out.
			var global = Providers(container);
			foreach (Type type in game.GetTypes().Where(t => typeof(MonoInstaller).IsAssignableFrom(t) && !t.IsAbstract
				&& !AppInstallers.Contains(t.Name) && !t.Name.Contains("Test")).OrderBy(t => t.Name))
			{
				var scratch = new DiContainer(container);
				if (!Install(holder, type, scratch))
					continue;
				foreach (System.Collections.DictionaryEntry binding in Providers(scratch))
				{
					if (!global.Contains(binding.Key) && ((ValueTuple<Type, string>)binding.Key).Item1 != typeof(DiContainer))
						global[binding.Key] = binding.Value;
				}
			}
		}

		static bool Install(GameObject holder, Type type, DiContainer into)
		{
			var installer = (MonoInstaller)holder.AddComponent(type);
			GivePlaceholders(installer);
			installer.Container = into;
			try
			{
				installer.InstallBindings();
				return true;
			}
			catch (Exception e)
			{
				Console.WriteLine("[host] " + type.Name + " failed: " + e.Message);
				return false;
			}
		}

		static System.Collections.IDictionary Providers(DiContainer of)
		{
			return (System.Collections.IDictionary)typeof(DiContainer).GetField("providers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(of);
		}

		// A scene or popup loaded by name: its root holds the controller named after it.
		static GameObject BuildScene(string name)
		{
			Type controller = FindType(name + "Controller") ?? FindType(name.Replace("PvP", "Pvp") + "Controller");
			Console.WriteLine("[scene] " + name + (controller == null ? " (no controller)" : ""));
			lastScene = sinceStart.Elapsed.TotalSeconds;
			GameObject root = BuildRoot(name, controller);
			built.Add(root);
			return root;
		}

		static GameObject BuildRoot(string name, Type controller)
		{
			// As a scene file loads: fields are filled and the scene's objects injected before they wake.
			var root = new GameObject(name);
			root.SetActive(false);
			var sceneContainer = new DiContainer(container);
			root.AddComponent<CompositionRoot>().Container = sceneContainer;
			if (controller != null)
			{
				Component component = root.AddComponent(controller);
				GivePlaceholders(component);
			}
			try
			{
				sceneContainer.InjectGameObject(root, true, true);
			}
			catch (Exception e)
			{
				Console.WriteLine("[host] " + name + ": " + e.Message);
			}
			root.SetActive(true);
			return root;
		}

		// Serialized object fields left empty get a blank object of their type.
		static void GivePlaceholders(Component component, int depth = 0)
		{
			for (Type t = component.GetType(); t != null && t.Assembly == game; t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false);
					if (!serialized || field.IsDefined(typeof(InjectAttribute), false) || field.GetValue(component) != null)
						continue;
					// A scene keeps a string it was not given as an empty one.
					if (field.FieldType == typeof(string))
					{
						field.SetValue(component, string.Empty);
						continue;
					}
					object placeholder = Placeholder(field.FieldType, field.Name, component.transform, depth);
					if (placeholder != null)
						field.SetValue(component, placeholder);
				}
			}
		}

		// A component placeholder gets its own fields filled (six levels deep) before it wakes.
		static object Placeholder(Type type, string name, Transform parent, int depth)
		{
			if (type == typeof(GameObject))
			{
				// A prefab (an installer's, or a field named so) is an asset, not an object of the scene.
				bool prefab = name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0 || parent.GetComponent<MonoInstaller>() != null;
				var go = prefab ? Resources.Load<GameObject>("Prefabs/" + parent.name + "/" + name) : new GameObject(name);
				if (!prefab)
					go.transform.SetParent(parent);
				go.AddComponent<RectTransform>();
				string content;
				if (PrefabContents.TryGetValue(name, out content))
					go.AddComponent(FindType(content));
				return go;
			}
			// A field of an abstract type holds an object of one of its kinds in the scene.
			if (typeof(Component).IsAssignableFrom(type) && type.IsAbstract && type.Assembly == game)
				type = game.GetTypes().Where(t => type.IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters).OrderBy(t => t.Name).FirstOrDefault() ?? type;
			if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && depth < 6)
			{
				// The game's objects are UI objects, laid out by a RectTransform.
				var go = new GameObject(name);
				go.transform.SetParent(parent);
				RectTransform rect = go.AddComponent<RectTransform>();
				if (type == typeof(Transform) || type == typeof(RectTransform))
					return rect;
				go.SetActive(false);
				Component placeholder = go.AddComponent(type);
				// The components it requires are on the object too, their fields as filled.
				foreach (Component component in go.GetComponents<Component>())
					GivePlaceholders(component, depth + 1);
				go.SetActive(true);
				return placeholder;
			}
			// Arrays of objects get a few blank objects (the scene's would be laid out in them, one per
			// position or state), other arrays and lists are left empty.
			if (type.IsArray)
			{
				Type element = type.GetElementType();
				bool objects = element == typeof(GameObject) || (typeof(Component).IsAssignableFrom(element) && !element.IsAbstract);
				Array array = Array.CreateInstance(element, objects ? 4 : 0);
				for (int i = 0; i < array.Length; i++)
					array.SetValue(Placeholder(element, name + i, parent, depth + 1), i);
				return array;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
				return Activator.CreateInstance(type);
			return null;
		}

		// A kept scene that the game hides and later shows again is on screen again, with its texts.
		static void ShowKept()
		{
			foreach (GameObject root in built.Where(root => root != null))
			{
				if (!root.activeSelf)
					hidden.Add(root);
				else if (hidden.Remove(root))
				{
					Console.WriteLine("[scene] " + root.name.Replace("(Clone)", ""));
					lastScene = sinceStart.Elapsed.TotalSeconds;
					foreach (Text text in shown.Keys.Where(text => text != null && text.transform.root == root.transform).ToList())
						shown.Remove(text);
				}
			}
		}

		// Prints the texts on screen that are new or changed since the last print, by the scene or popup
		// that shows them.
		static void PrintScreen()
		{
			foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
			{
				string last;
				if (!string.IsNullOrEmpty(text.text) && (!shown.TryGetValue(text, out last) || last != text.text))
					Console.WriteLine("[text] " + text.transform.root.name.Replace("(Clone)", "") + " / " + text.gameObject.name + ": " + text.text);
				shown[text] = text.text;
			}
		}

		static Type FindType(string name)
		{
			return game.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
				?? game.GetTypes().FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
		}

		static string FindRepo()
		{
			for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
			{
				if (Directory.Exists(Path.Combine(dir.FullName, "host")) && Directory.Exists(Path.Combine(dir.FullName, "src")))
					return dir.FullName;
			}
			return Directory.GetCurrentDirectory();
		}
	}
}
