/*
 * Request for the hand update endpoint. The constructor's activeCardIndices array is stored as
 * Units and sent under "units".
 */
using BridaFen.Infrastructure;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class UpdateHandRequest : BaseRequest
    {
        public UpdateHandRequest(int[] activeCardIndices)
        {
            this.Units = activeCardIndices;
        }

        public override string Path { get { return "/battle/updateHand"; } }

        [Newtonsoft.Json.JsonProperty("units")]
        public int[] Units { get; private set; }
    }
}
