// Stand-in for the ModestTree utilities shipped with Zenject: the assertion helper.
using System;

namespace ModestTree
{
	public static class Assert
	{
		public static void That(bool condition)
		{
			if (!condition)
			{
				throw new InvalidOperationException("Assert hit");
			}
		}
	}
}
