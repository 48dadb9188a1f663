// Stand-in for the account/bank SDK: the error its calls answer with.
namespace LCD
{
	public class LCDError
	{
		public enum ErrorType
		{
			ERROR,
			FAILED,
			CANCEL,
			HTTP,
			NETWORK,
			User,
			Disconnected,
			UnsupportedDevice
		}

		public ErrorType errorType;
		public int errorCode;
		public string errorMessage;

		public LCDError(ErrorType errorType, string errorMessage)
		{
			this.errorType = errorType;
			this.errorMessage = errorMessage;
		}

		internal static LCDError NotAvailable()
		{
			return new LCDError(ErrorType.UnsupportedDevice, "The account service is not available here");
		}
	}
}
