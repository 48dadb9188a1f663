/*
 * Request for the card selection endpoint. The constructor's int is sent as "selected" and its
 * bool as "skill", so one request carries a unit choice together with the skill flag.
 */
using BridaFen.Infrastructure;
using BridaFen.Supernova.Client;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class SelectCardRequest : BaseRequest
    {
        public SelectCardRequest(int selectedUnitCmd, bool selectedSkillCmd)
        {
            this.SelectedUnit = selectedUnitCmd;
            this.UseSkill = selectedSkillCmd;
        }

        public override string Path { get { return "/battle/selectCard"; } }

        [JsonProperty("selected")]
        public int SelectedUnit { get; private set; }

        [JsonProperty("skill")]
        public bool UseSkill { get; private set; }
    }
}
