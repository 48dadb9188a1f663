/*
 * Models the player's in-progress stage as sent by the server: state, wave, queue, battle and
 * modal contexts, deck and characters. Each interface-typed public property is paired with a
 * private concrete-typed property that carries the JSON attribute, so Json.NET reads into the
 * concrete classes. The stage id, stage and region are not stored here but looked up on every
 * access, first from the player model through DataModelService and then from master data.
 * PropagateDependencies runs the base first and then hands this model's dependencies to each stage
 * character.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class GamerCurrentStage : ServerDataModel, IGamerCurrentStage
    {
        /// <summary>
        /// The numeric values match the integer held in State, which IsInResult compares against.
        /// </summary>
        public enum StageState
        {
            OPEN = 0,
            WIN = 1,
            LOSE = 2
        }
        
        public GamerCurrentStage()
        {
        }

        [JsonProperty("_id")]
        public long Id { get; set; }
        
        [JsonProperty("state")]
        public int State { get; set; }
        
        [JsonProperty("wave")]
        public int Wave { get; set; }
        
        [JsonProperty("startAt")]
        public int StartAt { get; set; }
        
        [JsonProperty("ep")]
        public int Ep { get; set; }
        
        [JsonProperty("contNum")]
        public int ContNum { get; set; }
        
        [JsonProperty("difficulty")]
        public long Difficulty { get; set; }
        
        [JsonProperty("altModeId")]
        public int AltModeId { get; set; }
        
        [JsonProperty("rounds")]
        public int Rounds { get; set; }
        
        [JsonProperty("domination")]
        public int Domination { get; set; }
        
        [JsonProperty("captured")]
        public int[] Captured { get; set; }
        
        /// <summary>
        /// Array bridge through CastToArray between the JSON element type and the interface array
        /// Queue.
        /// </summary>
        [JsonProperty("queue")]
        private GamerCurrentStageQueue[] queue
        {
            set => Queue = value.CastToArray<IGamerCurrentStageQueue, GamerCurrentStageQueue>();
            get => Queue.CastToArray<GamerCurrentStageQueue, IGamerCurrentStageQueue>();
        }
        public IGamerCurrentStageQueue[] Queue { get; set; }
        
        [JsonProperty("eventRecords")]
        public int[] EventRecords { get; set; }
        
        [JsonProperty("contextModal")]
        private GamerCurrentStageContextModal contextModal
        {
            set => ContextModal = value;
            // The as cast yields null when ContextModal holds some other
            // IGamerCurrentStageContextModal implementation, so only GamerCurrentStageContextModal
            // instances are written back out.
            get => ContextModal as GamerCurrentStageContextModal;
        }
        public IGamerCurrentStageContextModal ContextModal { get; set; }
        
        [JsonProperty("contextBattle")]
        private GamerCurrentStageContextBattle contextBattle
        {
            set => ContextBattle = value;
            get => ContextBattle as GamerCurrentStageContextBattle;
        }
        public IGamerCurrentStageContextBattle ContextBattle { get; set; }

        [JsonProperty("deck")]
        private GamerStageDeck deck
        {
            set => Deck = value;
            get => Deck as GamerStageDeck;
        }
        public IGamerStageDeck Deck { get; set; }
        
        [JsonProperty("chars")]
        private Dictionary<string, GamerStageCharacter> units
        {
            set => Units = value.CastToDictionary<string, IGamerStageCharacter, string, GamerStageCharacter>();
            get => Units.CastToDictionary<string, GamerStageCharacter, string, IGamerStageCharacter>();
        }
        public Dictionary<string, IGamerStageCharacter> Units { get; set; }

        public override void PropagateDependencies()
        {
            base.PropagateDependencies();

            // Reads the JSON-shaped units view, which is rebuilt from Units through
            // CastToDictionary on each access.
            foreach (var unit in units.Values)
            {
                unit.CloneDependencies(this);
            }
        }
        
        public long StageId
        {
            get
            {
                // The id comes from the player's Stage entry rather than from this object's own
                // Id.
                var gamerData = DataModelService.GetServerDataModel<IGamer>();
                return gamerData.Stage.StageId;
            }
        }

        public IStage StageModel
        {
            get
            {
                IStage stageModel = DataModelService.GetMasterDataModelEntryById<IStage>(StageId);
                return stageModel;
            }
        }

        public IRegion RegionModel
        {
            get
            {
                // StageModel is resolved again below for RegionId, so this getter performs the
                // stage lookup twice.
                if (StageModel == null)
                {
                    return null;
                }
                IRegion regionModel = DataModelService.GetMasterDataModelEntryById<IRegion>(StageModel.RegionId);
                return regionModel;
            }
        }

        /// <summary>
        /// Zero or a negative stage id on the player model means no stage is in progress.
        /// </summary>
        public bool IsActive => StageId > 0;

        public bool IsInBattle
        {
            // True only when a battle context exists and its WaveId is non-zero; a missing context
            // counts as not in battle.
            get { return ContextBattle != null ? ContextBattle.WaveId != 0 : false; }
        }

        public bool IsInResult
        {
            // OPEN (0), or any value outside the enum, gives false.
            get { return State == (int)StageState.LOSE || State == (int)StageState.WIN; }
        }
    }
}
