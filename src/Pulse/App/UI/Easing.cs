namespace BridaFen.Pulse.App.UI
{
	/// <summary>
	/// Easing equations over time t from start value b by change c in duration d.
	/// </summary>
	public static class Easing
	{
		public static double CubicEaseOut(double t, double b, double c, double d)
		{
			t = t / d - 1;
			return c * (t * t * t + 1) + b;
		}
	}
}
