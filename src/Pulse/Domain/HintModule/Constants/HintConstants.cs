/*
 * Declares the kinds of hint action, a scene or a URL.
 */
namespace BridaFen.Pulse.Domain.HintModule.Constants
{
	public class HintConstants
	{
		public HintConstants ()
		{
		}
		
		public enum HintActionType
		{
			Scene,
			URL,
		}
	}
}
