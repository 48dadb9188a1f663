/*
 * Gamer service contract exposing the repository's state getters, some under new names
 * (GetCurrentGamer, GetCurrentGamerSub, GetCurrentGamerDecks, GetCurrentGamerDeckWithIndex). It
 * adds character ownership checks and affordability checks.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.Services
{
    public interface IGamerService
    {
        IGamer SaveGamer<T>(T gamerData) where T : IGamerResponse;
        IGamer GetCurrentGamer();
        int GetGamerCurrentEnergy();
        int GetEnergyFullRecoverAt();
        int GetGamerCurrentBattleEnergy();
        int GetBattleEnergyFullRecoverAt();
        int GetGamerMaxEnergy();
        int GetGamerMaxBattleEnergy();
        IGamerCurrentStage GetCurrentStage();
        IGamerSub GetCurrentGamerSub();
        /// <summary>
        /// GetGamerCharacterById resolves an id to an IGamerCharacter, while GamerHasCharacter only
        /// answers true or false for that id.
        /// </summary>
        IGamerCharacter GetGamerCharacterById(long characterId);
        bool GamerHasCharacter(long characterId);
        List<long> GetGamerCharacterIdsList();
        IGamerDeck[] GetCurrentGamerDecks();
        /// <summary>
        /// Three affordability checks: a full item price, a quantity of one item id, and an amount
        /// of hard currency.
        /// </summary>
        bool CanAfford(IItemPrice itemPrice);
        bool CanAffordItem(long itemId, long quantity);
        bool CanAffordHardCurrency(int quantity);
        IGamerDeck GetCurrentGamerDeckWithIndex(int index);
        IGamerProgress GetGamerProgress();
        IGamerCollection GetGamerCollection();
        IGamerChat GetGamerChat();
        /// <summary>
        /// The callback parameters here are named successCallback and errorCallback, unlike those
        /// of VisitPageWithCount and of the repository.
        /// </summary>
        void VisitWebPage<T>(GamerConstants.PageVisitType pageType, Action<T> successCallback, Action<IErrors> errorCallback) where T : BaseResponse, new();
        void VisitPageWithCount<T>(GamerConstants.PageVisitType pageType, long count, Action<T> onSuccessCallback,
            Action<IErrors> onErrorCallback) where T : BaseResponse, new();
    }
}
