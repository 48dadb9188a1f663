namespace BridaFen.Utils
{
	/// <summary>
	/// A pair whose two values can be read and changed in place.
	/// </summary>
	public class Tuple<T1, T2>
	{
		public T1 First;
		public T2 Second;

		public Tuple(T1 first, T2 second)
		{
			First = first;
			Second = second;
		}
	}
}
