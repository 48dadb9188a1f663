// The start: does Unity's part for the game and no more. It installs the app-wide installers into one
// container, builds each scene the code loads by name (its root object holding the scene's controller,
// with blank placeholders in the serialized object fields, as a scene file would give them objects),
// creates the entry scene and runs the frame loop, printing what the screens show.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Pulse.Host
{
	public static partial class Program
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
			Load(Path.Combine(Directory.GetCurrentDirectory(), "run", "PersistentData"));
			StartEntryScene();

			// The player's taps, given after the seconds (grammar in the README): each is made once its
			// screen is up and has waited two seconds with no new scene.
			var taps = new Queue<string>(args.Skip(1));
			int frames = 0;
			while (!EngineLoop.QuitRequested && (seconds <= 0f || Now < seconds))
			{
				EngineLoop.Step();
				ShowClones();
				Thread.Sleep(1000 / 30);
				if (taps.Count > 0 && Now - lastScene > 2 && Now > waitUntil && Tap(taps.Peek()))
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
			// The player leaves the game: the engine pauses and quits it.
			EngineLoop.SendApplicationQuit();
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
			// Set first: an installer that resolves a prefab's instance while it binds gets it filled too.
			GameObject.BlankPrefabFilled = component => GivePlaceholders(component);
			InstallAppWide();
			EngineLoop.SceneBuilder = BuildScene;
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
		static readonly HashSet<GameObject> clones = new HashSet<GameObject>();
		static readonly HashSet<string> unshown = new HashSet<string>();
		// The game's own seconds, as its timers count them: on a busy machine they run behind the wall clock.
		static double Now => Time.realtimeSinceStartup;

		static double waitUntil;

		// One tap: Type.Method, Type#N.Method, +Type.Method, Type.Method(a,b), Type.field=text or wait:N.
		// False while its screen isn't up.
		public static bool Tap(string tap)
		{
			if (tap.StartsWith("wait:"))
			{
				waitUntil = Now + double.Parse(tap.Substring(5), System.Globalization.CultureInfo.InvariantCulture);
				return true;
			}
			bool add = tap.StartsWith("+");
			string body = add ? tap.Substring(1) : tap;
			int dot = body.IndexOf('.');
			string[] typeAndIndex = body.Substring(0, dot).Split('#');
			string member = body.Substring(dot + 1);
			Type type = FindType(typeAndIndex[0]);
			if (type == null)
				return false;
			int index = typeAndIndex.Length > 1 ? int.Parse(typeAndIndex[1]) : 0;
			List<Component> active = InHierarchyOrder(type);
			Component target = active.Count > index ? active[index] : null;
			if (target == null && add && active.Count == 0)
				target = AddToTopScreen(type);
			if (target == null)
				return false;
			Console.WriteLine("[tap] " + tap);
			lastScene = Now;
			try
			{
				int equals = member.IndexOf('=');
				int paren = member.IndexOf('(');
				if (equals > 0 && (paren < 0 || equals < paren))
					TypeInto(target, member.Substring(0, equals), member.Substring(equals + 1));
				else
					Call(target, paren < 0 ? member : member.Substring(0, paren), paren < 0 ? new string[0] : member.Substring(paren + 1, member.Length - paren - 2).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
			}
			catch (Exception e)
			{
				Console.WriteLine("[host] " + tap + " threw: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e));
			}
			return true;
		}

		// The active instances of a type, in hierarchy order.
		static List<Component> InHierarchyOrder(Type type)
		{
			var found = new List<Component>();
			foreach (GameObject root in UnityEngine.Object.FindObjectsOfType<GameObject>().Where(go => go.transform.parent == null))
				Collect(root.transform, type, found);
			return found;
		}

		static void Collect(Transform at, Type type, List<Component> found)
		{
			if (!at.gameObject.activeInHierarchy)
				return;
			found.AddRange(at.GetComponents(type).Cast<Component>());
			for (int i = 0; i < at.childCount; i++)
				Collect(at.GetChild(i), type, found);
		}

		// As the topmost screen's layout holds it: the component on an object of that screen, with the
		// components it requires, placeholders given, injected by the screen's container.
		static Component AddToTopScreen(Type type)
		{
			Component screen = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
				.Where(c => c is BridaFen.MVP.Popups.Base.IPopupController || c is BridaFen.MVP.Scenes.Base.ISceneController).LastOrDefault();
			if (screen == null)
				return null;
			var go = new GameObject(type.Name);
			go.SetActive(false);
			go.transform.SetParent(screen.transform);
			go.AddComponent<RectTransform>();
			Component added = go.AddComponent(type);
			foreach (Component component in go.GetComponents<Component>())
				GivePlaceholders(component);
			CompositionRoot context = screen.GetComponentsInParent<CompositionRoot>(true).FirstOrDefault(root => root.Container != null);
			(context != null ? context.Container : container).InjectGameObject(go, true, true);
			go.SetActive(true);
			return added;
		}

		static void Call(Component target, string name, string[] args)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
				if (method != null)
				{
					object result = method.Invoke(target, method.GetParameters().Select((p, i) => Literal(args[i].Trim(), p.ParameterType, target)).ToArray());
					// A coroutine (a tutorial action's step) runs on its component, as the code that starts it would.
					if (result is System.Collections.IEnumerator routine && target is MonoBehaviour behaviour)
						behaviour.StartCoroutine(routine);
					return;
				}
			}
			throw new MissingMethodException(target.GetType().Name, name);
		}

		// A literal argument: a number, true/false, an enum member's name, else a string.
		static object Literal(string text, Type type, Component target)
		{
			// A component: the object of that name on the tapped screen (a tab, say).
			if (typeof(Component).IsAssignableFrom(type))
				return target.transform.root.GetComponentsInChildren(type, true).First(c => c.name == text);
			if (type.IsEnum)
				return Enum.Parse(type, text);
			if (type == typeof(string) || type == typeof(object))
				return text;
			return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		// Types the text into the InputField the field holds and ends the edit, as the player does.
		static void TypeInto(Component target, string field, string text)
		{
			FieldInfo info = FieldOf(target, field, false);
			// No such field: the screen's InputField of that name (a field no script names).
			var input = info != null ? (InputField)info.GetValue(target) : (InputField)Literal(field, typeof(InputField), target);
			input.OnSelect(null);
			input.text = text;
			input.OnDeselect(null);
		}

		static void InstallAppWide()
		{
			var holder = new GameObject("ProjectContext");
			UnityEngine.Object.DontDestroyOnLoad(holder);
			foreach (string name in AppInstallers)
				Install(holder, FindType(name), container);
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

		// A scene or popup loaded by name: its root holds the controller named after it (or the one the
		// table names). A name with folders is a root of the first folder's name holding the rest, as
		// the engine finds such a path.
		static GameObject BuildScene(string name)
		{
			string[] path = name.Split('/');
			string leaf = path[path.Length - 1];
			string named;
			Type controller = FindType(ScreenControllers.TryGetValue(leaf, out named) ? named : leaf + "Controller");
			Console.WriteLine("[scene] " + name + (controller == null ? " (no controller)" : ""));
			lastScene = Now;
			GameObject root = BuildRoot(leaf, controller);
			built.Add(root);
			unshown.Add(root.name + "(Clone)");
			for (int i = path.Length - 2; i >= 0; i--)
			{
				var folder = new GameObject(path[i]);
				root.transform.SetParent(folder.transform);
				root = folder;
			}
			return root;
		}

		static GameObject BuildRoot(string name, Type controller)
		{
			// As a scene file loads: fields are filled and the scene's objects injected before they wake.
			var root = new GameObject(name);
			root.SetActive(false);
			var sceneContainer = new DiContainer(container);
			root.AddComponent<CompositionRoot>().Container = sceneContainer;
			string[] installers;
			if (SceneInstallers.TryGetValue(name, out installers))
				foreach (string installer in installers)
					Install(root, FindType(installer), sceneContainer);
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
			// A popup's prefab is saved inactive: its scripts wake in its clones alone.
			root.SetActive(controller == null || !typeof(BridaFen.MVP.Popups.Base.IPopupController).IsAssignableFrom(controller));
			return root;
		}

		// Serialized object fields left empty get a blank object of their type: lists and arrays first,
		// so that a field of an abstract type can hold one of the objects listed.
		static void GivePlaceholders(Component component, int depth = 0)
		{
			var fields = new List<KeyValuePair<Type, FieldInfo>>();
			for (Type t = component.GetType(); t != null && t.Assembly == game; t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && !field.IsDefined(typeof(InjectAttribute), false))
						fields.Add(new KeyValuePair<Type, FieldInfo>(t, field));
				}
			}
			// Arrays laid out beside an array of keys (a serialized dictionary) have one entry per key.
			FieldInfo keys = fields.Select(f => f.Value).FirstOrDefault(f => f.FieldType.IsArray && f.FieldType.GetElementType().IsEnum);
			int count = keys == null ? 4 : Enum.GetValues(keys.FieldType.GetElementType()).Length;
			var listed = new List<object>();
			foreach (KeyValuePair<Type, FieldInfo> entry in fields.OrderBy(f => IsList(f.Value.FieldType) ? 0 : 1))
			{
				FieldInfo field = entry.Value;
				object value = field.GetValue(component);
				string[][] cells;
				if (CellPrefabs.TryGetValue(component.GetType().Name + "." + field.Name, out cells))
				{
					if (value == null || ((System.Collections.IList)value).Count == 0)
						field.SetValue(component, CellPrefabList(field.FieldType, cells));
					continue;
				}
				if (value != null)
					continue;
				if (OwnObjectParts.Contains(entry.Key.Name + "." + field.Name))
				{
					field.SetValue(component, component.GetComponent(field.FieldType) ?? component.gameObject.AddComponent(field.FieldType));
					continue;
				}
				if (IsList(field.FieldType) && !field.FieldType.IsArray && IsObject(field.FieldType.GetGenericArguments()[0])
					&& !FilledLists.Contains(entry.Key.Name.Split('`')[0] + "." + field.Name))
				{
					field.SetValue(component, Activator.CreateInstance(field.FieldType));
					continue;
				}
				// A scene keeps a string it was not given as an empty one.
				if (field.FieldType == typeof(string))
				{
					field.SetValue(component, string.Empty);
					continue;
				}
				object placeholder = field.FieldType.IsAbstract ? listed.FirstOrDefault(field.FieldType.IsInstanceOfType) : null;
				placeholder = placeholder ?? Placeholder(field.FieldType, field.Name, component.transform, depth, count);
				if (placeholder is System.Collections.IEnumerable items && !(placeholder is string) && !(placeholder is Component))
					listed.AddRange(items.Cast<object>().Where(item => item != null));
				if (placeholder != null)
					field.SetValue(component, placeholder);
			}
			string[] parts;
			if (CarriedParts.TryGetValue(component.GetType().Name, out parts))
			{
				foreach (string part in parts)
					component.gameObject.AddComponent(typeof(Canvas).Assembly.GetTypes().First(t => t.Name == part && typeof(Component).IsAssignableFrom(t)));
			}
			Action<Component> arrange;
			if (Arrangements.TryGetValue(component.GetType().Name, out arrange))
				arrange(component);
		}

		static bool IsObject(Type type)
		{
			return type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
		}

		static bool IsList(Type type)
		{
			return type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>));
		}

		// The cell prefabs of a scroller, each a blank prefab holding its cell view and identifier.
		static object CellPrefabList(Type listType, string[][] cells)
		{
			var list = (System.Collections.IList)Activator.CreateInstance(listType);
			foreach (string[] cell in cells)
				list.Add(CellPrefab(cell[1], cell[0]));
			return list;
		}

		// A component placeholder gets its own fields filled (ten levels deep; the engine's own components
		// at any depth) before it wakes.
		static object Placeholder(Type type, string name, Transform parent, int depth, int count = 4)
		{
			// A prefab held by its transform is the prefab's.
			if (type == typeof(Transform) && name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0)
				return ((GameObject)Placeholder(typeof(GameObject), name, parent, depth)).transform;
			// A state controller that presentation states force is the screen's one of its type, on the screen.
			if (Forced.Contains(type) && parent != parent.root)
				return parent.root.gameObject.GetComponentsInChildren(type, true).FirstOrDefault() ?? Placeholder(type, name, parent.root, 1);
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
				type = Kinds(type).FirstOrDefault() ?? type;
			if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && (depth < 10 || (type.Namespace ?? "").StartsWith("UnityEngine")))
			{
				// The game's objects are UI objects, laid out by a RectTransform.
				var go = new GameObject(name);
				go.transform.SetParent(parent);
				RectTransform rect = go.AddComponent<RectTransform>();
				if (type == typeof(Transform) || type == typeof(RectTransform))
					return rect;
				go.SetActive(false);
				Component placeholder = go.AddComponent(type);
				// A button shows a label and is laid out in its row.
				if (placeholder is Button)
				{
					go.AddComponent<LayoutElement>();
					var label = new GameObject("Text");
					label.transform.SetParent(go.transform);
					label.AddComponent<RectTransform>();
					label.AddComponent<Text>();
				}
				// The components it requires are on the object too, their fields as filled.
				foreach (Component component in go.GetComponents<Component>())
					GivePlaceholders(component, depth + 1);
				go.SetActive(true);
				return placeholder;
			}
			// A serialized class of the game's is an object of its own in a scene, its fields filled.
			if (type.IsClass && type.IsSerializable && type.Assembly == game && !typeof(UnityEngine.Object).IsAssignableFrom(type) && !IsList(type)
				&& type.GetConstructor(Type.EmptyTypes) != null && depth < 10)
			{
				object item = Activator.CreateInstance(type);
				foreach (FieldInfo field in type.GetFields().Where(f => f.GetValue(item) == null))
					field.SetValue(item, Placeholder(field.FieldType, field.Name, parent, depth + 1));
				return item;
			}
			// Lists and arrays, as a scene lays them out: one entry per value of an enum; a few defaults of
			// an engine value (colours, positions); one object of each kind of an abstract component; a few
			// blank objects, with as many plain values beside them; and for serialized classes keyed by an
			// enum field, one entry per value.
			if (IsList(type))
			{
				Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				var items = new List<object>();
				FieldInfo key = element.IsClass && element.IsSerializable && element.Assembly == game
					? element.GetFields().FirstOrDefault(f => f.FieldType.IsEnum) : null;
				// Deeper than a layout goes, a list is there but empty.
				if (depth >= 10)
				{
				}
				else if (element.IsEnum)
					items.AddRange(Enum.GetValues(element).Cast<object>());
				else if (element.IsValueType && (element.Namespace == "UnityEngine" || element.IsPrimitive))
					items.AddRange(Enumerable.Repeat(Activator.CreateInstance(element), count));
				else if (typeof(Component).IsAssignableFrom(element) && element.IsAbstract && element.Assembly == game)
					items.AddRange(Kinds(element).Select((kind, i) => Placeholder(kind, kind.Name, parent, depth + 1)));
				else if (element == typeof(GameObject) || (typeof(Component).IsAssignableFrom(element) && !element.IsAbstract))
					items.AddRange(Enumerable.Range(0, count).Select(i => Placeholder(element, name + i, parent, depth + 1)));
				else if (key != null)
				{
					foreach (object value in Enum.GetValues(key.FieldType))
					{
						object item = Activator.CreateInstance(element, true);
						key.SetValue(item, value);
						foreach (FieldInfo field in element.GetFields().Where(f => f != key && f.GetValue(item) == null))
							field.SetValue(item, Placeholder(field.FieldType, field.Name + value, parent, depth + 1));
						items.Add(item);
					}
				}
				items.RemoveAll(item => item == null);
				if (type.IsArray)
				{
					Array array = Array.CreateInstance(element, items.Count);
					for (int i = 0; i < items.Count; i++)
						array.SetValue(items[i], i);
					return array;
				}
				var list = (System.Collections.IList)Activator.CreateInstance(type);
				items.ForEach(item => list.Add(item));
				return list;
			}
			return null;
		}

		// The state controllers that presentation states force (a tab, a timer, a highlight).
		static HashSet<Type> forced;
		static HashSet<Type> Forced => forced ?? (forced = new HashSet<Type>(Kinds(typeof(BridaFen.PresentationStates.States.BasePresentationState))
			.Select(kind => kind.BaseType).Where(parent => parent.IsGenericType && parent.GetGenericTypeDefinition() == typeof(BridaFen.PresentationStates.States.ForcePresentationStateControllerPresentationState<,>))
			.Select(parent => parent.GetGenericArguments()[0])));

		// The concrete kinds of an abstract component type, by name.
		static IEnumerable<Type> Kinds(Type type)
		{
			return game.GetTypes().Where(t => type.IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters).OrderBy(t => t.Name);
		}

		// A popup is shown as a clone of the one built, the first clone with the built one's [scene] line; a
		// popup shown again is a new screen too (a loading overlay is none).
		static void ShowClones()
		{
			foreach (GameObject clone in UnityEngine.Object.FindObjectsOfType<GameObject>().Where(go => go.transform.parent == null && go.name.EndsWith("(Clone)")
				&& go.GetComponent<BridaFen.MVP.Popups.Base.IPopupController>() is Component popup && !(popup is BridaFen.Pulse.App.Controllers.PopupControllers.Loading.BaseLoadingPopupController) && clones.Add(go)))
			{
				if (unshown.Remove(clone.name))
					continue;
				Console.WriteLine("[scene] " + clone.name.Replace("(Clone)", ""));
				lastScene = Now;
			}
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
					lastScene = Now;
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
