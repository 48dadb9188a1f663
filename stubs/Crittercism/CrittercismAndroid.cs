// Stand-in for the Crittercism crash reporting SDK: there is no reporting service here, so reports go to the console.
using System;
using UnityEngine;

public static class CrittercismAndroid
{
	/// <summary>
	/// The appId is ignored and nothing is sent anywhere, unlike the SDK, which registers the app
	/// with its reporting service.
	/// </summary>
	public static void Init(string appId)
	{
		Debug.Log("Crittercism init");
	}

	public static void SetUsername(string username)
	{
		Debug.Log("Crittercism user " + username);
	}

	public static void LeaveBreadcrumb(string breadcrumb)
	{
		Debug.Log("Crittercism breadcrumb " + breadcrumb);
	}

	public static void LogHandledException(Exception e)
	{
		Debug.Log("Crittercism handled exception " + e);
	}

	public static void SetLogUnhandledExceptionAsCrash(bool value)
	{
		Debug.Log("Crittercism unhandled exceptions as crashes: " + value);
	}

	public static void BeginTransaction(string name)
	{
		Debug.Log("Crittercism begin " + name);
	}

	public static void FailTransaction(string name)
	{
		Debug.Log("Crittercism fail " + name);
	}

	public static void EndTransaction(string name)
	{
		Debug.Log("Crittercism end " + name);
	}

	public static void SetValue(string key, string value)
	{
		Debug.Log("Crittercism value " + key + " = " + value);
	}

	public static void SetMetadata(string[] keys, string[] values)
	{
		Debug.Log("Crittercism metadata " + string.Join(", ", keys) + " = " + string.Join(", ", values));
	}
}
