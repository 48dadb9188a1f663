using System;

namespace BridaFen.Pulse.Domain.Models
{
	/// <summary>
	/// Names the dotted path of reply keys a model property is read from.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class KeyPathAttribute : Attribute
	{
		public KeyPathAttribute(string keyPath)
		{
			KeyPath = keyPath;
		}

		public string KeyPath { get; private set; }
	}
}
