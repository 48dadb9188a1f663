namespace Com.Google.Android.Gms.Common.Api
{
	/// <summary>
	/// The outcome of a Google Play services call; a status is itself a result.
	/// </summary>
	public class Status : Result
	{
		public Status getStatus()
		{
			return this;
		}
	}
}
