// Stand-in for the Unity engine: the bridge to Java objects; there is no Java here, so calls are logged and give defaults.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string javaName;

		public AndroidJavaObject(string className)
		{
			javaName = className;
		}

		protected static T Answer<T>(string what)
		{
			Debug.Log("AndroidJava: " + what + " (no Java here)");
			if (typeof(T) == typeof(AndroidJavaObject))
			{
				return (T)(object)new AndroidJavaObject(what);
			}
			return default(T);
		}

		public void Call(string methodName, params object[] args)
		{
			Answer<object>(javaName + "." + methodName + "(" + args.Length + " args)");
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return Answer<T>(javaName + "." + methodName + "(" + args.Length + " args)");
		}

		public T GetStatic<T>(string fieldName)
		{
			return Answer<T>(javaName + "." + fieldName);
		}
	}
}
