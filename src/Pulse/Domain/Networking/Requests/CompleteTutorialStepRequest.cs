/*
 * Request carrying a tutorial step under JSON key "step", with Path "tutorial/step".
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class CompleteTutorialStepRequest : BaseRequest
    {
        public CompleteTutorialStepRequest(long step)
        {
            // Unchecked narrowing, so a step outside int range wraps.
            this.Step = (int)step;
        }

        [JsonProperty("step")]
        public int Step { get; set; }

        public override string Path
        {
            get { return "tutorial/step"; }
        }
    }
}
