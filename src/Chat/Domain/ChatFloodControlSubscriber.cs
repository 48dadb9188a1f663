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
			// Invoked with no null check; throws if no handler is attached.
			FloodControlActivationDelegate(floodProtectionStatus);
		}
	}
}
