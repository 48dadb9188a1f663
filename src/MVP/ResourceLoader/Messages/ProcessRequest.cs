namespace BridaFen.MVP.ResourceLoader.Messages
{
	/// <summary>
	/// Names one resource and the kind of loader that handles it.
	/// </summary>
	public class ProcessRequest
	{
		public ProcessRequest(string resourceName, ResourceType resourceType)
		{
			ResourceName = resourceName;
			ResourceType = resourceType;
		}

		public string ResourceName { get; private set; }

		public ResourceType ResourceType { get; private set; }
	}
}
