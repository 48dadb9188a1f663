// Stand-in for the Unity engine: renderers, camera, animator, particles, canvas, audio and 2D physics components; nothing is drawn, they keep their state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] materialList = new Material[0];

		public bool enabled { get; set; } = true;

		/// <summary>
		/// The getter returns the stored material itself, whereas Unity's material getter
		/// instantiates a copy of the shared material on first access.
		/// </summary>
		public Material material
		{
			get { return materialList.Length > 0 ? materialList[0] : null; }
			set { materialList = new[] { value }; }
		}

		public Material[] materials
		{
			get { return materialList; }
			set { materialList = value ?? new Material[0]; }
		}

		public string sortingLayerName { get; set; } = "Default";

		public int sortingOrder { get; set; }
	}

	public class MeshRenderer : Renderer
	{
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }

		public Color color { get; set; } = Color.white;
	}

	public struct Ray
	{
		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 origin { get; }

		public Vector3 direction { get; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>
		/// This always reports no hit with a default RaycastHit, whereas Unity tests the ray
		/// against the scene's colliders.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			return false;
		}
	}

	public struct LayerMask
	{
		/// <summary>
		/// Only the built-in layers 0 to 5 have names here, whereas Unity also returns the names of
		/// user layers set up in the project.
		/// </summary>
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		public static string LayerToName(int layer)
		{
			return layer >= 0 && layer < names.Length ? names[layer] : "";
		}
	}

	public sealed class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
			}
		}

		public static Camera current
		{
			get { return null; }
		}

		public float fieldOfView { get; set; } = 60f;

		public bool orthographic { get; set; }

		public float orthographicSize { get; set; } = 5f;

		/// <summary>
		/// For a perspective camera, the scale comes from the camera's own distance to z = 0 and is
		/// the same for every point, whereas Unity divides by each point's depth.
		/// </summary>
		float UnitsPerPixel
		{
			get
			{
				float halfHeight = orthographic ? orthographicSize : Mathf.Abs(transform.position.z) * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
				if (halfHeight <= 0f)
				{
					halfHeight = orthographicSize;
				}
				return halfHeight * 2f / Screen.height;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float unit = UnitsPerPixel;
			return new Vector3(local.x / unit + Screen.width / 2f, local.y / unit + Screen.height / 2f, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = UnitsPerPixel;
			Vector3 local = new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 screen = WorldToScreenPoint(position);
			return new Vector3(screen.x / Screen.width, screen.y / Screen.height, screen.z);
		}

		/// <summary>
		/// The ray always runs along the camera's forward axis, whereas Unity's perspective rays
		/// fan out through each pixel.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), transform.forward);
		}
	}

	public enum AnimatorUpdateMode
	{
		Normal = 0,
		AnimatePhysics = 1,
		UnscaledTime = 2
	}

	// An animator controller asset: for each trigger (by its hash), the methods that the animation events
	// of the clip it plays call on the animator's object.
	public class RuntimeAnimatorController : Object
	{
		public readonly Dictionary<int, string[]> clipEvents = new Dictionary<int, string[]>();
	}

	public struct AnimatorStateInfo
	{
		internal string stateName;

		public bool IsName(string name)
		{
			return stateName == name || (stateName != null && name != null && name.EndsWith("." + stateName));
		}
	}

	public class Animator : Behaviour
	{
		readonly HashSet<string> triggers = new HashSet<string>();
		readonly HashSet<int> triggerIds = new HashSet<int>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		string state;

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		public AnimatorUpdateMode updateMode { get; set; }

		public bool isInitialized
		{
			get { return isActiveAndEnabled; }
		}

		public static int StringToHash(string name)
		{
			int hash = 0;
			foreach (char c in name)
			{
				hash = hash * 31 + c;
			}
			return hash;
		}

		public void SetTrigger(string name)
		{
			triggers.Add(name);
			PlayClipEvents(StringToHash(name));
		}

		public void SetTrigger(int id)
		{
			triggerIds.Add(id);
			PlayClipEvents(id);
		}

		// The clip a trigger plays calls its animation events on a later frame.
		void PlayClipEvents(int id)
		{
			string[] methods;
			if (runtimeAnimatorController == null || !runtimeAnimatorController.clipEvents.TryGetValue(id, out methods))
			{
				return;
			}
			EngineLoop.Post(() =>
			{
				if (this != null)
				{
					foreach (string method in methods)
					{
						gameObject.SendMessage(method, SendMessageOptions.DontRequireReceiver);
					}
				}
			});
		}

		public void ResetTrigger(string name)
		{
			triggers.Remove(name);
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools.TryGetValue(name, out bool value) && value;
		}

		public void Play(string stateName, int layer, float normalizedTime)
		{
			state = stateName;
		}

		public void Play(string stateName)
		{
			state = stateName;
		}

		public void Stop()
		{
			state = null;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { stateName = state };
		}
	}

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}
	}

	public sealed class ParticleSystem : Component
	{
		bool playing;

		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}

		public void Clear()
		{
		}

		/// <summary>
		/// This reports only the playing flag, whereas Unity stays alive while emitted particles
		/// remain after Stop and checks children when asked.
		/// </summary>
		public bool IsAlive(bool withChildren)
		{
			return playing;
		}
	}

	public enum RenderMode
	{
		ScreenSpaceOverlay = 0,
		ScreenSpaceCamera = 1,
		WorldSpace = 2
	}

	public sealed class Canvas : Behaviour
	{
		public static void ForceUpdateCanvases()
		{
		}

		public Camera worldCamera { get; set; }

		public RenderMode renderMode { get; set; }

		public float scaleFactor { get; set; } = 1f;

		public bool overrideSorting { get; set; }

		public string sortingLayerName { get; set; } = "Default";

		public int sortingOrder { get; set; }
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;

		public bool interactable { get; set; } = true;

		public bool blocksRaycasts { get; set; } = true;
	}

	public sealed class CanvasRenderer : Component
	{
		private float alpha = 1f;

		public void SetAlpha(float value)
		{
			alpha = value;
		}
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }

		public float volume { get; set; } = 1f;

		public bool loop { get; set; }

		public bool isPlaying { get; private set; }

		/// <summary>
		/// Playback never ends on its own here, whereas in Unity a non-looping clip stops at its
		/// end and clears isPlaying.
		/// </summary>
		public void Play()
		{
			isPlaying = clip != null;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public sealed class Rigidbody2D : Component
	{
	}

	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}

		public static void DrawSphere(Vector3 center, float radius)
		{
		}
	}

	public static class RectTransformUtility
	{
		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
		{
			return cam == null ? (Vector2)worldPoint : (Vector2)cam.WorldToScreenPoint(worldPoint);
		}

		static Vector3 ScreenToWorld(Camera cam, Vector2 screenPoint)
		{
			return cam == null ? (Vector3)screenPoint : cam.ScreenToWorldPoint(screenPoint);
		}

		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = rect.InverseTransformPoint(ScreenToWorld(cam, screenPoint));
			return true;
		}

		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
		{
			return rect.rect.Contains(rect.InverseTransformPoint(ScreenToWorld(cam, screenPoint)));
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		A = 97
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public struct Touch
	{
		public TouchPhase phase { get; set; }

		public Vector2 position { get; set; }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; set; }

		public static bool multiTouchEnabled { get; set; } = true;

		public static Touch[] touches { get; set; } = new Touch[0];

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();

		public static readonly HashSet<KeyCode> KeysUp = new HashSet<KeyCode>();

		public static readonly HashSet<int> MouseButtonsDown = new HashSet<int>();

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return KeysDown.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return KeysUp.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return MouseButtonsDown.Contains(button);
		}
	}

	public enum FullScreenMovieControlMode
	{
		Full = 0,
		Minimal = 1,
		CancelOnInput = 2,
		Hidden = 3
	}

	public enum FullScreenMovieScalingMode
	{
		None = 0,
		AspectFit = 1,
		AspectFill = 2,
		Fill = 3
	}

	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Debug.Log("PlayFullScreenMovie: " + path);
			return true;
		}
	}

	public class RectOffset
	{
		public int left { get; set; }

		public int right { get; set; }

		public int top { get; set; }

		public int bottom { get; set; }
	}

	public enum TextAnchor
	{
		UpperLeft = 0,
		UpperCenter = 1,
		UpperRight = 2,
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5,
		LowerLeft = 6,
		LowerCenter = 7,
		LowerRight = 8
	}
}
