/*
 * Request type with no fields that only sets Path to "/gear/unequipAll".
 */
namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class RuneRemoveAllRequest : BaseRequest
    {
        public RuneRemoveAllRequest() { }

        public override string Path
        {
            get { return "/gear/unequipAll"; }
        }
    }
}
