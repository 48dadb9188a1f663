/*
 * Relays each flood-protection on or off status it is given to every handler combined in its
 * public delegate field, which callers attach to and detach from directly.
 */
namespace BridaFen.Chat.Domain
{
	public class ChatFloodControlSubscriber
	{
		public delegate void FloodControlActivationHandling(bool activate);
		public FloodControlActivationHandling FloodControlActivationDelegate;

		public ChatFloodControlSubscriber()
		{
		}

		public void SetFloodControlActive(bool floodProtectionStatus)
		{
			// Invoked only when a handler is attached.
			FloodControlActivationDelegate?.Invoke(floodProtectionStatus);
		}
	}
}
