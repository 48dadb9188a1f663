/*
 * Bundles a load request with the response returned to its caller.
 */
namespace BridaFen.MVP.ResourceLoader.Messages
{
	public class LoadPair
    {
        public ProcessRequest LoadRequest;
        public LoadResponse LoadResponse;
    }
}
