/*
 * Unity component that runs coroutines for a concurrency context and removes itself on disposal.
 */
using System;
using System.Collections;

using UnityEngine;


namespace BridaFen.Concurrency.Unity.Internal
{
	[Inspect]
	public class UnityConcurrencyContext : MonoBehaviour, IConcurrencyContext
	{
		[Inspect]
		public string Name { get; internal set; }


		public UnityConcurrencyContext()
		{
		}


		void IConcurrencyContext.StartCoroutine(IEnumerator coroutine, Action<Exception> callback)
		{
			var decorator = new CoroutineDecorator(coroutine, (e, c) =>
			{
				// Only the first argument reaches callback, and a null callback is ignored.
				if( callback != null ) {
					callback(e);
				}
			});

			StartCoroutine(decorator);
		}


		void IDisposable.Dispose()
		{
			// Destroys this component only, not the GameObject it sits on.
			Destroy(this);
		}

	}

}
