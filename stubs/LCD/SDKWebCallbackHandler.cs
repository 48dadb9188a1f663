// Stand-in for the account/bank SDK: the receiver of an account web call's answer.
namespace BridaFen.Users.Model
{
	public interface SDKWebCallbackHandler
	{
		void onSuccess(string message);
		void onFailure(string message);
	}
}
