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

		static Assembly game;
		static DiContainer container;

		public static int Main(string[] args)
		{
			float seconds = args.Length > 0 ? float.Parse(args[0], System.Globalization.CultureInfo.InvariantCulture) : 0f;
			string repo = FindRepo();
			string run = Path.Combine(Directory.GetCurrentDirectory(), "run");
			Directory.CreateDirectory(run);
			Application.persistentDataPath = Path.Combine(run, "PersistentData");
			Application.streamingAssetsPath = Path.Combine(repo, "host", "StreamingAssets");
			Directory.CreateDirectory(Application.persistentDataPath);

			game = typeof(GlobalCompositionRoot).Assembly;
			container = GlobalCompositionRoot.Instance.Container;
			InstallAppWide();
			EngineLoop.SceneBuilder = BuildScene;

			Console.WriteLine("[scene] EntryPointScene");
			BuildRoot("EntryPointScene", FindType("EntryPointSceneController"));

			var clock = Stopwatch.StartNew();
			while (!EngineLoop.QuitRequested && (seconds <= 0f || clock.Elapsed.TotalSeconds < seconds))
			{
				EngineLoop.Step();
				Thread.Sleep(1000 / 30);
			}
			Console.WriteLine("[host] stopped after " + Time.frameCount + " frames");
			return 0;
		}

		static void InstallAppWide()
		{
			var holder = new GameObject("ProjectContext");
			UnityEngine.Object.DontDestroyOnLoad(holder);
			foreach (string name in AppInstallers)
			{
				Type type = FindType(name);
				if (type == null)
				{
					Console.WriteLine("[host] installer not in the build: " + name);
					continue;
				}
				var installer = (MonoInstaller)holder.AddComponent(type);
				GivePlaceholders(installer);
				installer.Container = container;
				try
				{
					installer.InstallBindings();
				}
				catch (Exception e)
				{
					Console.WriteLine("[host] " + name + " failed: " + e.Message);
				}
			}
		}

		// A scene or popup loaded by name: its root holds the controller named after it.
		static GameObject BuildScene(string name)
		{
			Type controller = FindType(name + "Controller") ?? FindType(name.Replace("PvP", "Pvp") + "Controller");
			Console.WriteLine("[scene] " + name + (controller == null ? " (no controller)" : ""));
			GameObject root = BuildRoot(name, controller);
			EngineLoop.Post(() => PrintScreen(name));
			return root;
		}

		static GameObject BuildRoot(string name, Type controller)
		{
			var root = new GameObject(name);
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
			return root;
		}

		// Serialized object fields left empty get a blank object of their type.
		static void GivePlaceholders(Component component)
		{
			for (Type t = component.GetType(); t != null && t.Assembly == game; t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false);
					if (!serialized || field.IsDefined(typeof(InjectAttribute), false) || field.GetValue(component) != null)
						continue;
					object placeholder = Placeholder(field.FieldType, field.Name, component.transform);
					if (placeholder != null)
						field.SetValue(component, placeholder);
				}
			}
		}

		static object Placeholder(Type type, string name, Transform parent)
		{
			if (type == typeof(GameObject))
			{
				var go = new GameObject(name);
				go.transform.SetParent(parent);
				return go;
			}
			if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
			{
				var go = new GameObject(name);
				go.transform.SetParent(parent);
				return type == typeof(Transform) || type == typeof(RectTransform) ? go.transform : go.AddComponent(type);
			}
			if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
				return null;
			return null;
		}

		static void PrintScreen(string scene)
		{
			foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
			{
				if (text.gameObject.activeInHierarchy && !string.IsNullOrEmpty(text.text))
					Console.WriteLine("[text] " + scene + " / " + text.gameObject.name + ": " + text.text);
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
