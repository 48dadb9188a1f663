/*
 * True when the array is null or has zero length.
 */
namespace System
{
	public static class ArrayExtensions
	{
		public static bool IsNullOrEmpty<T>(this T[] array)
		{
			return (array == null || array.Length <= 0);
		}
	}
}
