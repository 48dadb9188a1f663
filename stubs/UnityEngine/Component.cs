// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour with their lifecycle messages, coroutines and invokes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		GameObject owner;

		internal virtual void Attach(GameObject go)
		{
			owner = go;
		}

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public override string name
		{
			get { return owner != null ? owner.name : base.name; }
			set
			{
				if (owner != null)
				{
					owner.name = value;
				}
				else
				{
					base.name = value;
				}
			}
		}

		public string tag
		{
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return owner.GetComponent(type);
		}

		public T[] GetComponents<T>()
		{
			return owner.GetComponents<T>();
		}

		public Component[] GetComponents(Type type)
		{
			return owner.GetComponents(type);
		}

		public T GetComponentInChildren<T>()
		{
			return owner.GetComponentInChildren<T>();
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			return owner.GetComponentInChildren<T>(includeInactive);
		}

		public Component GetComponentInChildren(Type type)
		{
			return owner.GetComponentInChildren(type);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return owner.GetComponentsInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return owner.GetComponentsInChildren<T>(includeInactive);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			return owner.GetComponentsInChildren(type, includeInactive);
		}

		public T GetComponentInParent<T>()
		{
			return owner.GetComponentInParent<T>();
		}

		public T[] GetComponentsInParent<T>()
		{
			return owner.GetComponentsInParent<T>();
		}

		public T[] GetComponentsInParent<T>(bool includeInactive)
		{
			return owner.GetComponentsInParent<T>(includeInactive);
		}

		public void SendMessage(string methodName)
		{
			owner.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			owner.SendMessage(methodName, value);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			owner.SendMessage(methodName, value, options);
		}

		public void BroadcastMessage(string methodName)
		{
			owner.BroadcastMessage(methodName);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			owner.BroadcastMessage(methodName, options);
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			owner.BroadcastMessage(methodName, parameter, options);
		}

		internal override void DestroyNow()
		{
			if (destroyed)
			{
				return;
			}
			if (owner == null)
			{
				destroyed = true;
				return;
			}
			// In this stub, destroying a Transform destroys its whole GameObject, whereas Unity
			// refuses and logs an error.
			if (this is Transform)
			{
				owner.DestroyNow();
				return;
			}
			if (this is MonoBehaviour mb)
			{
				mb.Teardown();
			}
			destroyed = true;
			owner.RemoveComponent(this);
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledState = true;

		public bool enabled
		{
			get { return enabledState; }
			set
			{
				if (enabledState == value)
				{
					return;
				}
				enabledState = value;
				if (this is MonoBehaviour mb)
				{
					mb.RefreshState();
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return enabledState && gameObject != null && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		sealed class Messages
		{
			public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy;
		}

		static readonly Dictionary<Type, Messages> messageCache = new Dictionary<Type, Messages>();

		internal bool awoken;
		internal bool started;
		bool live;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal readonly List<EngineLoop.InvokeTimer> invokes = new List<EngineLoop.InvokeTimer>();

		static Messages MessagesOf(Type type)
		{
			lock (messageCache)
			{
				if (!messageCache.TryGetValue(type, out Messages m))
				{
					m = new Messages
					{
						Awake = FindMessage(type, "Awake"),
						OnEnable = FindMessage(type, "OnEnable"),
						Start = FindMessage(type, "Start"),
						Update = FindMessage(type, "Update"),
						LateUpdate = FindMessage(type, "LateUpdate"),
						OnDisable = FindMessage(type, "OnDisable"),
						OnDestroy = FindMessage(type, "OnDestroy")
					};
					messageCache[type] = m;
				}
				return m;
			}
		}

		internal static MethodInfo FindMessage(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null)
				{
					return method;
				}
			}
			return null;
		}

		void Call(MethodInfo method)
		{
			if (method == null)
			{
				return;
			}
			try
			{
				object result = method.Invoke(this, null);
				if (result is IEnumerator routine)
				{
					StartCoroutine(routine);
				}
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
		}

		internal bool HasUpdate
		{
			get { return MessagesOf(GetType()).Update != null; }
		}

		internal bool HasLateUpdate
		{
			get { return MessagesOf(GetType()).LateUpdate != null; }
		}

		internal bool Live
		{
			get { return live; }
		}

		internal void RefreshState()
		{
			if (destroyed || gameObject == null)
			{
				return;
			}
			bool activeGo = gameObject.activeInHierarchy;
			if (activeGo && !awoken)
			{
				awoken = true;
				Call(MessagesOf(GetType()).Awake);
				if (destroyed)
				{
					return;
				}
			}
			bool shouldLive = activeGo && enabledState;
			if (shouldLive && !live)
			{
				live = true;
				Call(MessagesOf(GetType()).OnEnable);
				if (!started)
				{
					EngineLoop.PendingStart(this);
				}
				EngineLoop.Track(this);
			}
			else if (!shouldLive && live)
			{
				live = false;
				Call(MessagesOf(GetType()).OnDisable);
				if (!activeGo)
				{
					StopAllCoroutines();
				}
			}
		}

		internal void RunStart()
		{
			if (started || !live || destroyed)
			{
				return;
			}
			started = true;
			Call(MessagesOf(GetType()).Start);
		}

		internal void RunUpdate()
		{
			Call(MessagesOf(GetType()).Update);
		}

		internal void RunLateUpdate()
		{
			Call(MessagesOf(GetType()).LateUpdate);
		}

		internal void Teardown()
		{
			if (live)
			{
				live = false;
				Call(MessagesOf(GetType()).OnDisable);
			}
			StopAllCoroutines();
			CancelInvoke();
			if (awoken)
			{
				Call(MessagesOf(GetType()).OnDestroy);
			}
		}

		internal bool ReceiveMessage(string methodName, object value)
		{
			bool received = false;
			for (Type t = GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (method.Name != methodName)
					{
						continue;
					}
					ParameterInfo[] ps = method.GetParameters();
					object[] args;
					if (ps.Length == 0)
					{
						args = null;
					}
					else if (ps.Length == 1 && (value == null || ps[0].ParameterType.IsInstanceOfType(value)))
					{
						args = new[] { value };
					}
					else
					{
						continue;
					}
					try
					{
						object result = method.Invoke(this, args);
						if (result is IEnumerator routine)
						{
							StartCoroutine(routine);
						}
					}
					catch (TargetInvocationException e)
					{
						Debug.LogException(e.InnerException ?? e);
					}
					return true;
				}
			}
			return received;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null)
			{
				throw new NullReferenceException("routine is null");
			}
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine(this, routine, null);
			coroutines.Add(coroutine);
			EngineLoop.Track(this);
			coroutine.Advance();
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo method = null;
			for (Type t = GetType(); t != null && method == null; t = t.BaseType)
			{
				method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (value == null ? 0 : 1));
			}
			if (method == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine = (IEnumerator)method.Invoke(this, value == null ? null : new[] { value });
			Coroutine coroutine = StartCoroutine(routine);
			if (coroutine != null)
			{
				coroutine.methodName = methodName;
			}
			return coroutine;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.Root == routine)
				{
					c.Stop();
				}
			}
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null && coroutines.Contains(routine))
			{
				routine.Stop();
			}
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.methodName == methodName)
				{
					c.Stop();
				}
			}
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				c.Stop();
			}
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			MethodInfo method = FindMessage(GetType(), methodName);
			if (method == null)
			{
				Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			EngineLoop.InvokeTimer timer = new EngineLoop.InvokeTimer(this, method, Time.time + time, repeatRate);
			invokes.Add(timer);
			EngineLoop.Track(this);
		}

		public void CancelInvoke()
		{
			invokes.Clear();
		}

		public void CancelInvoke(string methodName)
		{
			invokes.RemoveAll(i => i.Method.Name == methodName);
		}
	}
}
