/*
 * Response carrying an optional GamerSync under key "GamerSync" and applying it after injection.
 */
using BridaFen.Pulse.Domain.GamerModule;
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class SyncResponse : DataModelResponse
    {
        private IGamerSync gamerSync;

        public SyncResponse()
        {
            
        }

        [JsonProperty("GamerSync")]
        public GamerSync GamerSync
        {
            get { return gamerSync as GamerSync; }
            set { gamerSync = value; }
        }

        public override void OnPostInject()
        {
            base.OnPostInject();

            // The stored server model is first synced with the incoming value. Only when a value
            // arrived is the received object then stored as the new server model.
            IGamerSync gamerSyncServerDataModel = DataModelService.GetServerDataModel<IGamerSync>();
            gamerSyncServerDataModel.Sync(GamerSync);

            if (gamerSync != null)
            {
                DataModelService.SetServerDataModel<IGamerSync>(gamerSync);
            }
        }

    }
}
