/*
 * Request for "/stage/useAbility" carrying an ability id and a tile id; the HabilityId field
 * serializes as "stage_ability_id" and TileId as "tile_id".
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class StageUseHabilityRequest : BaseRequest
    {
        [JsonProperty("stage_ability_id")]
        public int HabilityId;

        [JsonProperty("tile_id")]
        public int TileId;

        public StageUseHabilityRequest(int habilityId, int tileId)
        {
            HabilityId = habilityId;
            TileId = tileId;
        }

        public override string Path
        {
            get { return "/stage/useAbility"; }
        }
    }
}
