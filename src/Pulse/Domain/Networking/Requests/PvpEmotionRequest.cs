/*
 * Request carrying one emotion id under JSON key "emotion", settable only through the constructor;
 * Path is "/pvp/emotion".
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class PvpEmotionRequest : BaseRequest
    {
        public PvpEmotionRequest(long emotionId)
        {
            this.Emotion = emotionId;
        }

        public override string Path
        {
            get { return "/pvp/emotion"; }
        }

        [JsonProperty("emotion")]
        public long Emotion { get; private set; }
    }
}
