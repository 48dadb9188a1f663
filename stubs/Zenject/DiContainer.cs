// Stand-in for the Zenject dependency injection library: the container that holds the bindings, builds and injects objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace Zenject
{
	/// <summary>
	/// Keeps, per container, lists of provider functions keyed by contract type and identifier,
	/// looks them up along the parent chain, and builds objects by reflection, sharing one instance
	/// per concrete type for single bindings. Only the bindings, attributes and resolve paths
	/// written here exist, so a test that uses other Zenject features meets a missing member or a
	/// ZenjectResolveException rather than Zenject's behaviour.
	/// </summary>
	public class DiContainer
	{
		const BindingFlags MemberFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		readonly DiContainer parent;
		readonly Dictionary<(Type, string), List<Func<InjectContext, object>>> providers = new Dictionary<(Type, string), List<Func<InjectContext, object>>>();
		readonly Dictionary<(Type, string), Single> singles = new Dictionary<(Type, string), Single>();

		public DiContainer() : this(null)
		{
		}

		// A child container resolves what it does not bind itself from its parent.
		public DiContainer(DiContainer parent)
		{
			this.parent = parent;
			AddProvider(typeof(DiContainer), null, ctx => this);
		}

		// Game objects the container creates are placed under this transform when it is set.
		public Transform RootTransform { get; set; }

		public Binder<TContract> Bind<TContract>()
		{
			return new Binder<TContract>(this, null);
		}

		public Binder<TContract> Bind<TContract>(string identifier)
		{
			return new Binder<TContract>(this, identifier);
		}

		public Binder<TContract> Rebind<TContract>()
		{
			providers.Remove((typeof(TContract), null));
			return Bind<TContract>();
		}

		public void BindAllInterfacesToSingle<TConcrete>()
		{
			foreach (Type contract in typeof(TConcrete).GetInterfaces())
			{
				AddSingle(contract, null, typeof(TConcrete), null, null);
			}
		}

		public void BindGameObjectFactory<TFactory>(GameObject prefab) where TFactory : class
		{
			object factory = null;
			AddProvider(typeof(TFactory), null, ctx => factory ?? (factory = Instantiate(typeof(TFactory), new List<TypeValuePair> { InstantiateUtil.CreateTypePair(prefab) }, ctx, made => factory = made)));
		}

		public TContract Resolve<TContract>()
		{
			return (TContract)Resolve(new InjectContext(this, typeof(TContract), null));
		}

		public TContract Resolve<TContract>(string identifier)
		{
			return (TContract)Resolve(new InjectContext(this, typeof(TContract), identifier));
		}

		public object Resolve(Type contract)
		{
			return Resolve(new InjectContext(this, contract, null));
		}

		public T InstantiateExplicit<T>(List<TypeValuePair> extraArgs)
		{
			return (T)Instantiate(typeof(T), new List<TypeValuePair>(extraArgs), new InjectContext(this, typeof(T), null), made => { });
		}

		public void Inject(object injectable)
		{
			Inject(injectable, Enumerable.Empty<object>(), false);
		}

		public void Inject(object injectable, IEnumerable<object> extraArgs, bool shouldUseAll)
		{
			List<TypeValuePair> args = extraArgs.Select(a => new TypeValuePair(a.GetType(), a)).ToList();
			InjectMembers(injectable, args, null);
			if (shouldUseAll && args.Count > 0)
			{
				throw new ZenjectResolveException("Arguments of type " + string.Join(", ", args.Select(a => a.Type.Name)) + " were not used injecting " + injectable.GetType().FullName);
			}
		}

		public void InjectGameObject(GameObject gameObject, bool recursive, bool includeInactive)
		{
			InjectGameObject(gameObject, recursive, includeInactive, Enumerable.Empty<object>(), null);
		}

		// Injects every MonoBehaviour on the object, and on its children when recursive: bottom up, as Zenject
		// does, so a parent's [PostInject] finds its children injected.
		public void InjectGameObject(GameObject gameObject, bool recursive, bool includeInactive, IEnumerable<object> extraArgs, InjectContext context)
		{
			MonoBehaviour[] behaviours = recursive ? gameObject.GetComponentsInChildren<MonoBehaviour>(includeInactive).OrderByDescending(b => Depth(b.transform)).ToArray() : gameObject.GetComponents<MonoBehaviour>();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				InjectMembers(behaviour, extraArgs.Select(a => new TypeValuePair(a.GetType(), a)).ToList(), context);
			}
		}

		static int Depth(Transform transform)
		{
			int depth = 0;
			for (Transform t = transform.parent; t != null; t = t.parent)
			{
				depth++;
			}
			return depth;
		}

		public TComponent InstantiatePrefabForComponent<TComponent>(GameObject prefab) where TComponent : Component
		{
			return (TComponent)InstantiatePrefab(typeof(TComponent), prefab, null, made => { });
		}

		internal void AddProvider(Type contract, string identifier, Func<InjectContext, object> provider)
		{
			List<Func<InjectContext, object>> list;
			if (!providers.TryGetValue((contract, identifier), out list))
			{
				providers[(contract, identifier)] = list = new List<Func<InjectContext, object>>();
			}
			list.Add(provider);
		}

		// Every single binding of one concrete type (and id) in this container shares one instance; the first
		// binding decides how it is made: by constructor, on a new game object, or from a prefab.
		internal void AddSingle(Type contract, string identifier, Type concrete, string concreteId, Func<InjectContext, Action<object>, object> create)
		{
			Single single;
			if (!singles.TryGetValue((concrete, concreteId), out single))
			{
				singles[(concrete, concreteId)] = single = new Single(concrete, create ?? ((ctx, made) => CreateSingle(concrete, ctx, made)));
			}
			AddProvider(contract, identifier, single.Get);
		}

		object CreateSingle(Type concrete, InjectContext context, Action<object> made)
		{
			if (typeof(Component).IsAssignableFrom(concrete))
			{
				return NewGameObject(concrete, concrete.Name, context, made);
			}
			return Instantiate(concrete, new List<TypeValuePair>(), context, made);
		}

		// The made callback gets the object before it is injected, so fields that lead back to it are filled.
		internal object NewGameObject(Type concrete, string name, InjectContext context, Action<object> made)
		{
			var gameObject = new GameObject(name);
			if (RootTransform != null)
			{
				gameObject.transform.SetParent(RootTransform, false);
			}
			Component component = gameObject.AddComponent(concrete);
			made(component);
			InjectMembers(component, new List<TypeValuePair>(), context);
			return component;
		}

		internal object InstantiatePrefab(Type concrete, GameObject prefab, InjectContext context, Action<object> made)
		{
			if (prefab == null)
			{
				throw new ZenjectResolveException("No prefab was given to build " + concrete.FullName + " for " + (context == null ? "the caller" : context.Describe()));
			}
			GameObject gameObject = UnityEngine.Object.Instantiate(prefab, RootTransform);
			// The instance is injected before it wakes. A blank prefab's instance holds the component
			// it is bound for, as the engine's blank prefabs hold what the code asks of them.
			bool active = gameObject.activeSelf;
			gameObject.SetActive(false);
			Component component = gameObject.GetComponentInChildren(concrete, true) ?? gameObject.GetComponent(concrete) ?? gameObject.AddComponent(concrete);
			made(component);
			InjectGameObject(gameObject, true, true, Enumerable.Empty<object>(), context);
			gameObject.SetActive(active);
			return component;
		}

		internal object Resolve(InjectContext context)
		{
			Func<InjectContext, object> provider = FindProvider(context);
			if (provider == null)
			{
				string id = context.Identifier == null ? "" : " with id '" + context.Identifier + "'";
				throw new ZenjectResolveException("Unable to resolve type " + context.MemberType.FullName + id + " for " + context.Describe());
			}
			return provider(context);
		}

		Func<InjectContext, object> FindProvider(InjectContext context)
		{
			for (DiContainer container = this; container != null; container = container.parent)
			{
				List<Func<InjectContext, object>> list;
				if (container.providers.TryGetValue((context.MemberType, context.Identifier), out list) && list.Count > 0)
				{
					if (list.Count > 1)
					{
						throw new ZenjectResolveException("Found " + list.Count + " bindings for " + context.MemberType.FullName + " in one container, resolving for " + context.Describe());
					}
					return list[0];
				}
			}
			return null;
		}

		// Builds through the constructor (the only public one, else the one with the fewest parameters), then
		// injects the fields.
		object Instantiate(Type concrete, List<TypeValuePair> args, InjectContext context, Action<object> made)
		{
			object instance = Construct(concrete, args, context);
			made(instance);
			InjectMembers(instance, args, context);
			return instance;
		}

		internal object Construct(Type concrete, List<TypeValuePair> args, InjectContext context)
		{
			ConstructorInfo[] constructors = concrete.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			ConstructorInfo[] publicOnes = constructors.Where(c => c.IsPublic).ToArray();
			ConstructorInfo constructor = publicOnes.Length == 1 ? publicOnes[0] : constructors.OrderBy(c => c.GetParameters().Length).FirstOrDefault();
			if (constructor == null)
			{
				throw new ZenjectResolveException("Type " + concrete.FullName + " has no constructor to build it for " + (context == null ? "the caller" : context.Describe()));
			}
			var values = new List<object>();
			foreach (ParameterInfo parameter in constructor.GetParameters())
			{
				var parameterContext = new InjectContext(this, parameter.ParameterType, null) { ObjectType = concrete, MemberName = parameter.Name, ParentContext = context };
				object value;
				if (TakeArg(args, parameter.ParameterType, out value))
				{
					values.Add(value);
				}
				else if (parameter.HasDefaultValue && FindProvider(parameterContext) == null)
				{
					values.Add(parameter.DefaultValue);
				}
				else
				{
					values.Add(Resolve(parameterContext));
				}
			}
			return Invoke(() => constructor.Invoke(values.ToArray()));
		}

		// Fills the [Inject] fields, private ones and those of base classes included, then calls the
		// [PostInject] methods, base classes first.
		internal void InjectMembers(object injectable, List<TypeValuePair> args, InjectContext context)
		{
			var hierarchy = new List<Type>();
			for (Type type = injectable.GetType(); type != null && type != typeof(object); type = type.BaseType)
			{
				hierarchy.Insert(0, type);
			}
			foreach (Type type in hierarchy)
			{
				// Only fields are looked at here; Zenject also fills properties marked [Inject],
				// which this stub leaves unset.
				foreach (FieldInfo field in type.GetFields(MemberFlags))
				{
					var inject = field.GetCustomAttribute<InjectAttribute>();
					if (inject == null)
					{
						continue;
					}
					object value;
					if (inject.Identifier != null || !TakeArg(args, field.FieldType, out value))
					{
						value = Resolve(new InjectContext(this, field.FieldType, inject.Identifier) { ObjectType = injectable.GetType(), MemberName = field.Name, ParentContext = context });
					}
					field.SetValue(injectable, value);
				}
			}
			var called = new HashSet<MethodInfo>();
			foreach (Type type in hierarchy)
			{
				foreach (MethodInfo method in type.GetMethods(MemberFlags))
				{
					if (method.IsDefined(typeof(PostInjectAttribute), true) && called.Add(method.GetBaseDefinition()))
					{
						Invoke(() => method.Invoke(injectable, null));
					}
				}
			}
		}

		static bool TakeArg(List<TypeValuePair> args, Type type, out object value)
		{
			int index = args.FindIndex(a => type.IsAssignableFrom(a.Type));
			value = index < 0 ? null : args[index].Value;
			if (index >= 0)
			{
				args.RemoveAt(index);
			}
			return index >= 0;
		}

		static object Invoke(Func<object> call)
		{
			try
			{
				return call();
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		sealed class Single
		{
			readonly Type concrete;
			readonly Func<InjectContext, Action<object>, object> create;
			object instance;
			bool creating;

			public Single(Type concrete, Func<InjectContext, Action<object>, object> create)
			{
				this.concrete = concrete;
				this.create = create;
			}

			public object Get(InjectContext context)
			{
				if (instance == null)
				{
					if (creating)
					{
						throw new ZenjectResolveException("Circular dependency building " + concrete.FullName + " for " + context.Describe());
					}
					creating = true;
					try
					{
						create(context, made => instance = made);
					}
					catch
					{
						instance = null;
						throw;
					}
					finally
					{
						creating = false;
					}
				}
				return instance;
			}
		}
	}
}
