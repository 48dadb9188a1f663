namespace BridaFen.Pulse.Domain.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BridaFen.Common;
    using BridaFen.Pulse.Domain.BankModule.Constants;
    using BridaFen.Pulse.Domain.BankModule.Services;
    using BridaFen.Pulse.Domain.GamerModule;
    using BridaFen.Pulse.Domain.GamerModule.Constants;
    using BridaFen.Pulse.Domain.GamerModule.Factories;
    using BridaFen.Pulse.Domain.KeyValueModule.Services;
    using BridaFen.Pulse.Domain.MasterDataModule.Services;
    using BridaFen.Pulse.Domain.Models;
    using BridaFen.Pulse.Domain.Network.Services;
    using BridaFen.Pulse.Domain.Networking.Requests;
    using BridaFen.Pulse.Domain.Networking.Responses;
    using BridaFen.Supernova.Client;

    /// <summary>
    /// In charge of making calls to retrieve and update information about the Gamer model.
    /// </summary>
    public class GamerRepository : IGamerRepository
    {
        /// <summary>
        /// Holds the server models written by SaveGamer; every getter in this class reads back
        /// through it.
        /// </summary>
        private IDataModelService _dataModelService;

        private IKeyValueService _keyValueService;

        private ISupernovaModelHandler _modelHandler;

        private IBankService _bankService;

        private IGamerRequestFactory _gamerRequestFactory;

        private IServerCommunicationService _serverCommunicationService;

        /// <summary>
        /// Energy and default values stay zero until SaveGamer has run once; max energy is then
        /// only the gamer's extra energy.
        /// </summary>
        private float energyRecoverRate;
        
        private float battleEnergyRecoveryRate;

        private int defaultMaxEnergy;

        private int defaultMaxBattleEnergy;

        /// <summary>
        /// Initializes a new instance of the <see cref="GamerRepository"/> class.
        /// </summary>
        /// <param name="dataModelService">IDataModel Service used to access the service</param>
        /// <param name="modelHandler">IGamer model handled to manage models in the repository</param>
        /// <param name="keyValueService">IKeyValue service used to obtain values from the key_value master data file</param>
        /// <param name="bankService">IBank service used when requesting if the player can afford certain product types</param>
        /// <param name="gamerRequestFactory">IGamerRequest factory used to construct requests to the server</param>
        /// <param name="serverCommunicationService">IServerCommunication service used to make calls to the server</param>
        public GamerRepository(IDataModelService dataModelService, ISupernovaModelHandler modelHandler, 
            IKeyValueService keyValueService, IBankService bankService, IGamerRequestFactory gamerRequestFactory,
            IServerCommunicationService serverCommunicationService)
        {
            this._dataModelService = dataModelService;
            this._keyValueService = keyValueService;
            this._modelHandler = modelHandler;
            this._bankService = bankService;
            this._gamerRequestFactory = gamerRequestFactory;
            this._serverCommunicationService = serverCommunicationService;

            // Registers this repository's handler with the static model manager, so building a
            // second repository replaces the handler for everyone.
            SuperNovaModelManager.SetModelHandler(this._modelHandler);
        }

        private int ExtraEnergy
        {
            get
            {
                // Reads as 0 while no gamer has been saved yet, so max energy falls back to the
                // default.
                return GetGamer()?.ExtraEnergy ?? 0;
            }
        }

        /// <summary>
        /// Gets when all energy will be recovered.
        /// </summary>
        public int EnergyRecoverAt
        {
            get
            {
                return GetGamer()?.EnergyRecoverAt ?? 0;
            }
        }

        private int EnergyOvercharge
        {
            get
            {
                // Stats is not null-guarded here: a saved gamer with no Stats throws instead of
                // returning 0.
                return GetGamer()?.Stats.EnergyOvercharge ?? 0;
            }
        }

        private int ExtraBattleEnergy
        {
            get
            {
                return GetGamer()?.ExtraBattleEnergy ?? 0;
            }
        }

        private int BattleEnergyRecoverAt
        {
            get
            {
                return GetGamer()?.BattleEnergyRecoverAt ?? 0;
            }
        }

        private int PVPOvercharge
        {
            get
            {
                return GetGamer()?.Stats.PVPOvercharge ?? 0;
            }
        }

        /// <summary>
        /// Save the gamer data obtained in a server response to local memory.
        /// </summary>
        /// <param name="gamerData">Gamer response data received from the server</param>
        /// <typeparam name="T">Type of gamer response received from the server</typeparam>
        /// <returns>Returns the gamer model that is saved to local memory.</returns>
        public IGamer SaveGamer<T>(T gamerData) where T: IGamerResponse
        {
            // Every model is overwritten on each save, including with null values when the
            // response leaves a part out.
            _dataModelService.SetServerDataModel<IGamer>(gamerData.Gamer);
            _dataModelService.SetServerDataModel<IGamerSub>(gamerData.GamerSub);
            _dataModelService.SetServerDataModel<IGamerProgress>(gamerData.GamerProgress);
            _dataModelService.SetServerDataModel<IGamerCurrentStage>(gamerData.GamerCurrentStage);
            _dataModelService.SetServerDataModel<IGamerCollection>(gamerData.GamerCollection);
            _dataModelService.SetServerDataModel<IGamerChat>(gamerData.GamerChat);
            _dataModelService.SetServerDataModel<IEventStatus>(gamerData.EventStatus);
            _dataModelService.SetServerDataModel<IGamerPersuade>(gamerData.GamerPersuade);

            // Read back through the data model service rather than taken from gamerData, so
            // callers get whatever the service now holds.
            var gamer = GetGamer();

            // Config values are re-read on every save; energy math before the first save uses
            // zeros for rate and defaults.
            this.energyRecoverRate = _keyValueService.GetFloatValue("energy_recover_rate");
            this.battleEnergyRecoveryRate = _keyValueService.GetFloatValue("battle_energy_recover_rate");
            this.defaultMaxEnergy = _keyValueService.GetIntValue("default_energy");
            this.defaultMaxBattleEnergy = _keyValueService.GetIntValue("default_battle_energy");

            return gamer;
        }

        /// <summary>
        /// Get the Gamer model from the IDataModel Service manager.
        /// </summary>
        /// <returns>Returns the IGamer model obtained from the data model service.</returns>
        public IGamer GetGamer()
        {
            return _dataModelService.GetServerDataModel<IGamer>();
        }

        /// <summary>
        /// Gets the gamer's current energy value.
        /// </summary>
        /// <returns>Returns the gamer's current energy value.</returns>
        public int GetGamerCurrentEnergy()
        {
            var maxEnergy = GetGamerMaxEnergy();
            var currentEnergy = CalculateEnergy(this.EnergyRecoverAt, maxEnergy, this.energyRecoverRate);

            var overcharge = this.EnergyOvercharge;
            // current Energy includes overcharge (can be greater than the MAX energy)
            currentEnergy += overcharge;

            return currentEnergy;
        }

        /// <summary>
        /// Returns the timestamp for when all energy is recovered.
        /// </summary>
        /// <returns>The timestamp/unixtime for when all energy will be recovered</returns>
        public int GetEnergyFullRecoverAt()
        {
            return this.EnergyRecoverAt;
        }

        /// <summary>
        /// Gets the gamers current battle energy.
        /// </summary>
        /// <returns>Gamer's current battle energy</returns>
        public int GetGamerCurrentBattleEnergy()
        {
            var maxBattleEnergy = GetGamerMaxBattleEnergy();
            var currentBattleEnergy = CalculateEnergy(this.BattleEnergyRecoverAt, maxBattleEnergy, this.battleEnergyRecoveryRate);

            var overcharge = this.PVPOvercharge;
            // current Battle energy includes overcharge (can be greater than the MAX energy)
            currentBattleEnergy += overcharge;

            return currentBattleEnergy;
        }

        /// <summary>
        /// Returns the timestamp for when all battle energy is recovered.
        /// </summary>
        /// <returns>The timestamp/unixtime for when all battle energy will be recovered</returns>
        public int GetBattleEnergyFullRecoverAt()
        {
            return this.BattleEnergyRecoverAt;
        }

        /// <summary>
        /// Gets the maximum energy the gamer can use.
        /// </summary>
        /// <returns>Gamer's maximum energy level</returns>
        public int GetGamerMaxEnergy()
        {
            var maxEnergy = this.defaultMaxEnergy + this.ExtraEnergy;

            return maxEnergy;
        }

        /// <summary>
        /// Gets the Gamer's maximum amount of battle energy.
        /// </summary>
        /// <returns>Gamer's maximum battle energy</returns>
        public int GetGamerMaxBattleEnergy()
        {
            var max = this.defaultMaxBattleEnergy + this.ExtraBattleEnergy;

            return max;
        }

        /// <summary>
        /// Calculates the gamer's energy level.
        /// </summary>
        /// <param name="recoverAt">The unix timestamp for when all energy is recovered</param>
        /// <param name="maxEnergy">The maximum energy a gamer has.</param>
        /// <param name="recoverRate">The rate at which energy is recovered per second</param>
        /// <returns>Returns the gamer's current energy/battle energy value.</returns>
        private int CalculateEnergy(int recoverAt, int maxEnergy, float recoverRate)
        {
            var nowUnix = ServerTime.CurrentServerUnixTime;

            // when the recover time is set in the past, energy has fully recovered
            if (recoverAt <= nowUnix)
            {
                return maxEnergy;
            }
            else
            {
                // Seconds left divided by seconds per point, rounded up so a partly recovered
                // point is not counted. Example: 125 seconds left at rate 60 gives ceil(2.08) = 3
                // missing points; max 50 gives 47.
                var energyDeficit = (int)Math.Ceiling((recoverAt - nowUnix) / recoverRate);
                var currentEnergy = (maxEnergy - energyDeficit);

                // ensure the value doesn't go negative and is between 0 and MAX energy
                if (currentEnergy < 0)
                {
                    currentEnergy = 0;
                }
                else if (currentEnergy > maxEnergy)
                {
                    currentEnergy = maxEnergy;
                }

                return currentEnergy;
            }
        }
        
        /// <summary>
        /// Get a gamer's current stage.
        /// </summary>
        /// <returns>The gamer's current stage</returns>
        public IGamerCurrentStage GetCurrentStage()
        {
            return _dataModelService.GetServerDataModel<IGamerCurrentStage>();
        }

        /// <summary>
        /// Gets the Gamer Sub. Includes information about the gamer character.
        /// </summary>
        /// <returns>Returns the Gamer Sub model</returns>
        public IGamerSub GetGamerSub()
        {
            return _dataModelService.GetServerDataModel<IGamerSub>();
        }

        /// <summary>
        /// Get the gamer's character ids.
        /// </summary>
        /// <returns>Returns a list of character ids</returns>
        public List<long> GetGamerCharacterIdsList()
        {
            // Throws when no gamer is saved; unlike the energy properties there is no null check.
            return GetGamer().Characters.Keys.ToList();
        }

        /// <summary>
        /// Get the gamer's decks.
        /// </summary>
        /// <returns>Returns a list of decks</returns>
        public IGamerDeck[] GetCurrentDecks()
        {
            return GetGamer().Decks;
        }

        /// <summary>
        /// Return's the gamer's chat.
        /// </summary>
        /// <returns>Returns the gamer's chat</returns>
        public IGamerChat GetGamerChat()
        {
            return _dataModelService.GetServerDataModel<IGamerChat>();
        }

        /// <summary>
        /// Gets the gamer's deck with index.
        /// </summary>
        /// <param name="index">Index of Gamer Deck.</param>
        /// <returns>Gamer deck</returns>
        public IGamerDeck GetCurrentDeckWithIndex(int index)
        {
            // Out-of-range indexes return null instead of throwing; a missing gamer or null Decks
            // still throws.
            var capacity = GetGamer().Decks.Length;
            if (index < 0 || index >= capacity)
            {
                return null;
            }

            var gamerDecks = GetCurrentDecks();
            return gamerDecks[index];
        }

        /// <summary>
        /// Checks if the gamer can afford a product type.
        /// </summary>
        /// <param name="quantity">Cost for item</param>
        /// <returns>Returns true if the player can buy, false if not</returns>
        public bool CanAffordHardCurrency(int quantity)
        {
            return this._bankService.CanAffordEVBERA(quantity);
        }

        /// <summary>
        /// Gets the gamer progress.
        /// </summary>
        /// <returns>Returns the gamer's progress</returns>
        public IGamerProgress GetGamerProgress()
        {
            return _dataModelService.GetServerDataModel<IGamerProgress>();
        }

        /// <summary>
        /// Gets the gamer collection.
        /// </summary>
        /// <returns>Returns the gamer collection</returns>
        public IGamerCollection GetGamerCollection()
        {
            return _dataModelService.GetServerDataModel<IGamerCollection>();
        }

        /// <summary>
        /// Calls on the server visit API.
        /// </summary>
        /// <param name="pageType">Page type.</param>
        /// <param name="onSuccessCallback">On success callback.</param>
        /// <param name="onErrorCallback">On error callback.</param>
        /// <typeparam name="T">Server response type deriving from IBaseResponse</typeparam>
        public void VisitWebPage<T>(GamerConstants.PageVisitType pageType, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T: BaseResponse, new()
        {
            // A null count marks a plain visit; VisitPageWithCount passes the count through the
            // same factory call.
            var gamerEntry = _gamerRequestFactory.CreateGamerVisitRequest<GamerVisitRequest>(pageType, null);
            _serverCommunicationService.SupernovaPostRequest<T>(gamerEntry, onSuccessCallback, onErrorCallback);
        }

        public void VisitPageWithCount<T>(GamerConstants.PageVisitType pageType, long count, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T: BaseResponse, new()
        {
            var gamerLogInRequest = _gamerRequestFactory.CreateGamerVisitRequest<GamerVisitRequest>(pageType, count);
            _serverCommunicationService.SupernovaPostRequest<T>(gamerLogInRequest, onSuccessCallback, onErrorCallback);
        }
    }
}
