using System;
using System.Collections;

namespace BridaFen.Concurrency {
	/// <summary>
	/// A place coroutines run in; the callback gets the exception that ended one, or null.
	/// </summary>
	public interface IConcurrencyContext : IDisposable {
		void StartCoroutine (IEnumerator coroutine, Action<Exception> callback);
	}
}
