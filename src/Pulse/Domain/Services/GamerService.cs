namespace BridaFen.Pulse.Domain.Services
{
    using System;
    using System.Collections.Generic;
    using BridaFen.Pulse.Domain.BankModule.Constants;
    using BridaFen.Pulse.Domain.GamerModule;
    using BridaFen.Pulse.Domain.GamerModule.Constants;
    using BridaFen.Pulse.Domain.Models;
    using BridaFen.Pulse.Domain.Networking.Responses;
    using BridaFen.Pulse.Domain.Repositories;

    /// <summary>
    /// In-charge of retrieving information and calling server API's regarding gamers
    /// </summary>
    public class GamerService : IGamerService
    {
        /// <summary>
        /// The gamer repository.
        /// </summary>
        private IGamerRepository _gamerRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="GamerService"/> class.
        /// </summary>
        public GamerService(IGamerRepository gamerRepository)
        {
            // Rejects null early so later calls do not fail with a less clear null reference.
            if (gamerRepository == null)
            {
                throw new ArgumentNullException("IGamerRepository == null");
            }
            this._gamerRepository = gamerRepository;
        }

        /// <summary>
        /// Save the gamer data obtained in a server response to local memory.
        /// </summary>
        /// <param name="gamerData">Gamer response data received from the server</param>
        /// <typeparam name="T">Type of gamer response received from the server</typeparam>
        /// <returns>Returns the resulting gamer model saved to local memory</returns>
        public IGamer SaveGamer<T>(T gamerData) where T: IGamerResponse
        {
            var gamer = _gamerRepository.SaveGamer<T>(gamerData);

            return gamer;
        }

        /// <summary>
        /// Gets the gamer from local memory.
        /// </summary>
        /// <returns>Returns a gamer model from local memory</returns>
        public IGamer GetCurrentGamer()
        {
            return _gamerRepository.GetGamer();
        }

        /// <summary>
        /// Gets the gamer's current energy value.
        /// </summary>
        /// <returns>Returns the gamer's current energy value</returns>
        public int GetGamerCurrentEnergy()
        {
            return _gamerRepository.GetGamerCurrentEnergy();
        }

        /// <summary>
        /// Returns the timestamp for when all energy is recovered.
        /// </summary>
        /// <returns>The timestamp/unixtime for when all energy will be recovered</returns>
        public int GetEnergyFullRecoverAt()
        {
            return this._gamerRepository.GetEnergyFullRecoverAt();
        }

        /// <summary>
        /// Gets the gamers current battle energy.
        /// </summary>
        /// <returns>Gamer's current battle energy</returns>
        public int GetGamerCurrentBattleEnergy()
        {
            return _gamerRepository.GetGamerCurrentBattleEnergy();
        }

        /// <summary>
        /// Returns the timestamp for when all battle energy is recovered.
        /// </summary>
        /// <returns>The timestamp/unixtime for when all battle energy will be recovered</returns>
        public int GetBattleEnergyFullRecoverAt()
        {
            return this._gamerRepository.GetBattleEnergyFullRecoverAt();
        }

        /// <summary>
        /// Gets the maximum energy the gamer can use.
        /// </summary>
        /// <returns>Gamer's maximum energy level</returns>
        public int GetGamerMaxEnergy()
        {
            return _gamerRepository.GetGamerMaxEnergy();
        }

        /// <summary>
        /// Gets the Gamer's maximum amount of battle energy.
        /// </summary>
        /// <returns>Gamer's maximum battle energy</returns>
        public int GetGamerMaxBattleEnergy()
        {
            return this._gamerRepository.GetGamerMaxBattleEnergy();
        }

        /// <summary>
        /// Get the gamer's current stage.
        /// </summary>
        /// <returns>The progress for the gamer's current stages</returns>
        public IGamerCurrentStage GetCurrentStage()
        {
            return this._gamerRepository.GetCurrentStage();
        }

        /// <summary>
        /// Gets the Gamer Sub from local memory.
        /// </summary>
        /// <returns>The Gamer Sub</returns>
        public IGamerSub GetCurrentGamerSub()
        {
            return _gamerRepository.GetGamerSub();
        }

        /// <summary>
        /// Gets the decks belonging to a gamer obtained from local memory.
        /// </summary>
        /// <returns>The decks belonging to a gamer</returns>
        public IGamerDeck[] GetCurrentGamerDecks()
        {
            return _gamerRepository.GetCurrentDecks();
        }

        /// <summary>
        /// Gets the gamers avatar, title and background profile.
        /// </summary>
        /// <returns>The profile for a gamer's avatar, title and background</returns>
        public IGamerChat GetGamerChat()
        {
            return _gamerRepository.GetGamerChat();
        }

        /// <summary>
        /// Checks if gamer can afford specified item price.
        /// </summary>
        /// <returns>Returns true if the gamer can buy the item/product, false if not</returns>
        /// <param name="itemPrice">item price being checked if the gamer can buy</param>
        public bool CanAfford(IItemPrice itemPrice)
        {
            if (itemPrice != null)
            {
                // Product types other than ITEM and EVBERA fall through to false, as does a null
                // price.
                switch (itemPrice.ProductType)
                {
                    case BankConstants.ProductType.ITEM:
                        {
                            return CanAffordItem(itemPrice.ItemId, itemPrice.Quantity);
                        }
                    case BankConstants.ProductType.EVBERA:
                        {
                            // Quantity is passed on unchanged; only the bank service decides
                            // affordability.
                            return CanAffordHardCurrency(itemPrice.Quantity);
                        }
                }
            }
            
            return false;
        }

        /// <summary>
        /// Checks if the Gamer can afford a hard currency.
        /// </summary>
        /// <returns>Returns true if the product/item can be purchased, false if not</returns>
        /// <param name="quantity">quantity of the product/item to check</param>
        public bool CanAffordHardCurrency(int quantity)
        {
            return _gamerRepository.CanAffordHardCurrency(quantity);
        }

        /// <summary>
        /// Checks if the gamer can afford a quantity of an item.
        /// </summary>
        /// <returns>Returns true if a product/item can be purchased, false if not</returns>
        /// <param name="itemId">the item/product id</param>
        /// <param name="quantity">quantity of the item to purchase</param>
        public bool CanAffordItem(long itemId, long quantity)
        {
            IGamer gamer = _gamerRepository.GetGamer();
            // The quantity held must be at least the price, so holding exactly the price is
            // affordable.
            return gamer.GetItemQuantity(itemId) >= quantity;
        }

        /// <summary>
        /// Gets the gamer's current decks
        /// </summary>
        /// <returns>The current gamer decks.</returns>
        public IGamerDeck GetCurrentGamerDeckWithIndex(int index)
        {
            return _gamerRepository.GetCurrentDeckWithIndex(index);
        }

        /// <summary>
        /// Gets the gamers character with the specified id.
        /// </summary>
        /// <returns>The gamer character with id.</returns>
        /// <param name="characterId">Character identifier.</param>
        public IGamerCharacter GetGamerCharacterById(long characterId)
        {
            var gamer = _gamerRepository.GetGamer();
            // The ownership check also rejects id 0 before the dictionary is indexed.
            if (!GamerHasCharacter(characterId))
            {
                return null;
            }
            return gamer.Characters[characterId];
        }

        /// <summary>
        /// Get the gamer's character ids.
        /// </summary>
        /// <returns>The gamer character ids.</returns>
        public List<long> GetGamerCharacterIdsList()
        {
            return _gamerRepository.GetGamerCharacterIdsList();
        }


        /// <summary>
        /// Checks if the gamer has character.
        /// </summary>
        /// <returns><c>true</c>, if character exists, <c>false</c> otherwise.</returns>
        /// <param name="characterId">Character identifier.</param>
        public bool GamerHasCharacter(long characterId)
        {
            // Id 0 is never owned, which stops a lookup on an unset id.
            if (characterId.Equals(0L))
            {
                return false;
            }
            IGamer gamer = _gamerRepository.GetGamer();
            return gamer.Characters.ContainsKey(characterId);
        }

        /// <summary>
        /// Gets the gamer progress.
        /// </summary>
        /// <returns>The gamer's progress</returns>
        public IGamerProgress GetGamerProgress()
        {
            return _gamerRepository.GetGamerProgress();
        }

        /// <summary>
        /// Gets the gamer collection.
        /// </summary>
        /// <returns>The gamer's collection.</returns>
        public IGamerCollection GetGamerCollection()
        {
            return _gamerRepository.GetGamerCollection();
        }

        /// <summary>
        /// Calls on the server to visit a page specified by a type.
        /// </summary>
        /// <param name="pageType">Page type to visit.</param>
        /// <param name="successCallback">On success callback.</param>
        /// <param name="errorCallback">On error callback.</param>
        /// <typeparam name="T">Expects an IBaseResponse from the server upon request</typeparam>
        public void VisitWebPage<T>(GamerConstants.PageVisitType pageType, Action<T> successCallback, Action<IErrors> errorCallback) where T: BaseResponse, new()
        {
            _gamerRepository.VisitWebPage<T>(pageType, successCallback, errorCallback);
        }

        /// <summary>
        /// Calls on the server to visit a page specified by a type with some extra fields filled out in the visitGamer request
        /// </summary>
        /// <param name="pageType">Page type.</param>
        /// <param name="count">Count used in certain visit types to disambiguate the request.</param>
        /// <param name="onSuccessCallback">On success callback.</param>
        /// <param name="onErrorCallback">On error callback.</param>
        /// <typeparam name="T">Expects an IBaseResponse from the server upon request</typeparam>
        public void VisitPageWithCount<T>(GamerConstants.PageVisitType pageType, long count, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T: BaseResponse, new()
        {
            _gamerRepository.VisitPageWithCount<T>(pageType, count, onSuccessCallback, onErrorCallback);
        }
    }
}
