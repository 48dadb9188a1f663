/*
 * Contract for stored gamer state. SaveGamer takes a gamer response and returns the resulting
 * IGamer. The getters expose energy, battle energy, stage, decks, chat, progress and collection.
 * The page-visit methods report asynchronously through callbacks typed by the caller.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.Repositories
{
    public interface IGamerRepository
    {
        /// <summary>
        /// Accepts any IGamerResponse implementation, so callers can pass a concrete response type
        /// without casting it to the interface.
        /// </summary>
        IGamer SaveGamer<T>(T gamerData) where T : IGamerResponse;
        IGamer GetGamer();
        int GetGamerCurrentEnergy();
        int GetEnergyFullRecoverAt();
        int GetGamerCurrentBattleEnergy();
        int GetBattleEnergyFullRecoverAt();
        int GetGamerMaxEnergy();
        int GetGamerMaxBattleEnergy();
        IGamerCurrentStage GetCurrentStage();
        IGamerSub GetGamerSub();
        List<long> GetGamerCharacterIdsList();
        IGamerDeck[] GetCurrentDecks();
        /// <summary>
        /// Single-deck counterpart of GetCurrentDecks, selected by index.
        /// </summary>
        IGamerDeck GetCurrentDeckWithIndex(int index);
        IGamerChat GetGamerChat();
        IGamerProgress GetGamerProgress();
        IGamerCollection GetGamerCollection();
        bool CanAffordHardCurrency(int quantity);
        void VisitWebPage<T>(GamerConstants.PageVisitType pageType, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void VisitPageWithCount<T>(GamerConstants.PageVisitType pageType, long count, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
    }
}
