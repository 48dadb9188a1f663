/*
 * A PvP emotion record holding only an id, read from the JSON field "emotion".
 */
namespace BridaFen.Pulse.Domain.PvpModule
{
    using Newtonsoft.Json;

    public class PvpEmotion : IPvpEmotion
    {
        #region Constructor

        public PvpEmotion ()
        {
        }

        #endregion


        #region IPvpEmotion

        [JsonProperty ("emotion")] public long Id { get; set; }

        #endregion
    }
}
