using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines for classes that are not components, on a game object of its own that
/// survives scene loads.
/// </summary>
public class CoroutineFactory
{
	readonly CoroutineRunner _runner;

	public CoroutineFactory()
	{
		var gameObject = new GameObject("CoroutineFactory");
		Object.DontDestroyOnLoad(gameObject);
		_runner = gameObject.AddComponent<CoroutineRunner>();
	}

	public Coroutine StartCoroutine(IEnumerator routine)
	{
		return _runner.StartCoroutine(routine);
	}

	public void StopCoroutine(Coroutine routine)
	{
		_runner.StopCoroutine(routine);
	}

	public void StopCoroutine(IEnumerator routine)
	{
		_runner.StopCoroutine(routine);
	}

	public class CoroutineRunner : MonoBehaviour
	{
	}
}
