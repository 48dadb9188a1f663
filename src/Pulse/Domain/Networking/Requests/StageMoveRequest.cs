/*
 * Request for "/stage/move" naming a tile id and a unit id in public fields serialized as
 * snake_case "tile_id" and "unit_id".
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class StageMoveRequest : BaseRequest
    {
        [JsonProperty("tile_id")]
        public int TileId;

        [JsonProperty("unit_id")]
        public int UnitId;

        public StageMoveRequest(int tileId, int unitId)
        {
            TileId = tileId;
            UnitId = unitId;
        }

        public override string Path
        {
            get { return "/stage/move"; }
        }
    }
}
