// Stand-in for the Zenject dependency injection library: the [Inject] and [PostInject] markers.
using System;

namespace Zenject
{
	[AttributeUsage(AttributeTargets.Field)]
	public class InjectAttribute : Attribute
	{
		public InjectAttribute()
		{
		}

		public InjectAttribute(string identifier)
		{
			Identifier = identifier;
		}

		public string Identifier { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class PostInjectAttribute : Attribute
	{
	}
}
