/*
 * Request sending a turn's choice to "/pvp/selectCard": the turn is always serialized, while the
 * selected unit and the skill flag are nullable.
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class PvpSelectCardRequest : BaseRequest
    {
        public PvpSelectCardRequest(int turn, int? selectedUnit, bool? useSkill)
        {
            this.Turn = turn;
            this.SelectedUnit = selectedUnit;
            this.UseSkill = useSkill;
        }

        public override string Path
        {
            get { return "/pvp/selectCard"; }
        }

        [JsonProperty("turn")]
        public int Turn { get; private set; }

        /// <summary>
        /// NullValueHandling.Ignore omits the key when the value is null, so passing null for
        /// selectedUnit sends only "turn" and any skill flag.
        /// </summary>
        [JsonProperty("selected", NullValueHandling = NullValueHandling.Ignore)]
        public int? SelectedUnit { get; private set; }

        [JsonProperty("skill", NullValueHandling = NullValueHandling.Ignore)]
        public bool? UseSkill { get; private set; }
    }
}
