// Stand-in for the Zenject dependency injection library: what is being resolved, where, and for whom.
using System;
using System.Collections.Generic;

namespace Zenject
{
	/// <summary>
	/// Describe follows ParentContext and joins each requester's type and member with " &lt;- ", or
	/// gives "the caller" when none names a type.
	/// </summary>
	public class InjectContext
	{
		public InjectContext(DiContainer container, Type memberType, string identifier)
		{
			Container = container;
			MemberType = memberType;
			Identifier = identifier;
		}

		public DiContainer Container { get; private set; }

		public Type MemberType { get; private set; }

		public string Identifier { get; private set; }

		public Type ObjectType { get; set; }

		public string MemberName { get; set; }

		public InjectContext ParentContext { get; set; }

		internal string Describe()
		{
			var chain = new List<string>();
			for (InjectContext c = this; c != null; c = c.ParentContext)
			{
				if (c.ObjectType != null)
				{
					chain.Add(c.MemberName == null ? c.ObjectType.FullName : c.ObjectType.FullName + "." + c.MemberName);
				}
			}
			return chain.Count == 0 ? "the caller" : string.Join(" <- ", chain);
		}
	}

	public class TypeValuePair
	{
		public TypeValuePair(Type type, object value)
		{
			Type = type;
			Value = value;
		}

		public Type Type { get; private set; }

		public object Value { get; private set; }
	}

	public static class InstantiateUtil
	{
		public static TypeValuePair CreateTypePair<T>(T value)
		{
			return new TypeValuePair(typeof(T), value);
		}
	}

	public class ZenjectResolveException : Exception
	{
		public ZenjectResolveException(string message) : base(message)
		{
		}
	}
}
