/*
 * Bit flags for swipe directions; HORIZONTAL and VERTICAL combine each opposite pair.
 */
using System;

namespace UnityEngine.UI
{
	[Flags]
	public enum SwipeDirection
	{
		NONE = 0,
		LEFT = 1,
		RIGHT = 2,
		UP = 4,
		DOWN = 8,
		HORIZONTAL = LEFT | RIGHT,
		VERTICAL = UP | DOWN
	}
}
