// Stand-in for the Zenject dependency injection library: the ways a contract is bound to what resolves it.
using System;
using UnityEngine;

namespace Zenject
{
	public class Binder<TContract>
	{
		readonly DiContainer container;
		readonly string identifier;

		public Binder(DiContainer container, string identifier)
		{
			this.container = container;
			this.identifier = identifier;
		}

		// One shared instance of TConcrete per container, built on first resolve.
		public void ToSingle<TConcrete>() where TConcrete : TContract
		{
			container.AddSingle(typeof(TContract), identifier, typeof(TConcrete), null, null);
		}

		public void ToSingleInstance(TContract instance)
		{
			container.AddProvider(typeof(TContract), identifier, ctx => instance);
		}

		public void ToSingleInstance(string concreteIdentifier, TContract instance)
		{
			container.AddProvider(typeof(TContract), identifier, ctx => instance);
		}

		public void ToInstance<TConcrete>(TConcrete instance) where TConcrete : TContract
		{
			container.AddProvider(typeof(TContract), identifier, ctx => instance);
		}

		// A new game object holding the component, named after the type unless a name is given.
		public void ToSingleGameObject()
		{
			ToSingleGameObject<TContract>(typeof(TContract).Name);
		}

		public void ToSingleGameObject(string name)
		{
			ToSingleGameObject<TContract>(name);
		}

		public void ToSingleGameObject<TConcrete>(string name) where TConcrete : TContract
		{
			container.AddSingle(typeof(TContract), identifier, typeof(TConcrete), null, (ctx, made) => container.NewGameObject(typeof(TConcrete), name, ctx, made));
		}

		// A copy of the prefab, the component found on it (or added), the whole copy injected.
		public void ToSinglePrefab(GameObject prefab)
		{
			ToSinglePrefab<TContract>(null, prefab);
		}

		public void ToSinglePrefab(string concreteIdentifier, GameObject prefab)
		{
			ToSinglePrefab<TContract>(concreteIdentifier, prefab);
		}

		public void ToSinglePrefab<TConcrete>(GameObject prefab) where TConcrete : TContract
		{
			ToSinglePrefab<TConcrete>(null, prefab);
		}

		void ToSinglePrefab<TConcrete>(string concreteIdentifier, GameObject prefab) where TConcrete : TContract
		{
			container.AddSingle(typeof(TContract), identifier, typeof(TConcrete), concreteIdentifier, (ctx, made) => container.InstantiatePrefab(typeof(TConcrete), prefab, ctx, made));
		}

		// Resolves whatever TConcrete is bound to in the container.
		public void ToLookup<TConcrete>() where TConcrete : TContract
		{
			container.AddProvider(typeof(TContract), identifier, ctx => container.Resolve(new InjectContext(container, typeof(TConcrete), null) { ParentContext = ctx }));
		}

		// Calls the method on every resolve.
		public void ToMethod(Func<InjectContext, TContract> method)
		{
			container.AddProvider(typeof(TContract), identifier, ctx => method(ctx));
		}
	}
}
