/*
 * Declares the domain contracts for battle flow, test responses, card backs and card art names,
 * chat settings, class boosts, collections, daily rewards, data streams, decks, dialogs,
 * emoticons, errors, essences and events, with no implementations. Many modules come as a
 * repository and service pair with matching or near-matching members, so a service can hand calls
 * through to a repository of the same shape. Members that take a success callback and an
 * Action<IErrors> report their outcome through those delegates instead of a return value. Where
 * the success type is generic, the BaseResponse and new() constraints let an implementation build
 * the response object itself.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.ClassBoostModule.Constants;
using BridaFen.Pulse.Domain.Emoticons.Model;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using LCD;

namespace BridaFen.Pulse.Domain.BattleModule.Services {
	/// <summary>
	/// Handlers are registered per BattleConstants.BattleType as factories returning the concrete
	/// BaseBattleHandler, while GetCurrentBattleHandler exposes only the IBaseBattleHandler
	/// interface to callers.
	/// </summary>
	public interface IBattleService {
		bool HasBattleStarted { get; }

		bool IsCurrentBattlePvp { get; }

		/// <summary>
		/// Unlike the generic battle calls further down, success here is a plain Action with no
		/// response payload, so any data must be read afterwards through the query members.
		/// </summary>
		void StartBattle(Action successCallback, Action<IErrors> onErrorCallback);

		/// <summary>
		/// The bool result is the only feedback this contract gives about setup for the requested
		/// type.
		/// </summary>
		bool SetupBattleWithType(BattleConstants.BattleType battleType);

		IBaseBattleHandler GetCurrentBattleHandler();

		/// <summary>
		/// A delegate is stored rather than an instance, so a handler object is produced when the
		/// delegate is invoked, not at registration.
		/// </summary>
		void Register(BattleConstants.BattleType battleType, Func<BaseBattleHandler> creationFunction);

		void AddNextBattleRound();

		IBattleState GetCurrentBattleState();

		/// <summary>
		/// Initial and current team lookups share the same BattleConstants.Team key, so code
		/// comparing a team's start against its present state reads both members.
		/// </summary>
		IGamerBattleTeam GetInitialTeamWithTeamType(BattleConstants.Team team);

		IGamerBattleTeam GetCurrentTeamWithTeamType(BattleConstants.Team team);

		IGamerStageDeck GetCurrentDeckWithTeamType(BattleConstants.Team team);

		/// <summary>
		/// Records a selection by hand index with no callbacks; SendPlayerSelection is the
		/// callback-based variant and identifies the unit by battle character id instead.
		/// </summary>
		void AddPlayerSelection(int unitIndex, bool useSkill);

		void AddOpponentSelection(int unitIndex, bool useSkill);

		int GetPlayerActionIndex();

		int GetOpponentActionIndex();

		int GetLastPlayerSelection();

		int GetLastOpponentSelection();

		bool GetLastPlayerSkillSelection();

		bool GetLastOpponentSkillSelection();

		/// <summary>
		/// Carries the turn number alongside the character id and skill flag; the outcome arrives
		/// only through the two callbacks.
		/// </summary>
		void SendPlayerSelection(int battleCharacterId, bool skillUsed, int turn, Action successCallback, Action<IErrors> onErrorCallback);

		/// <summary>
		/// Discarded cards are passed as an int array in one call rather than one call per card.
		/// </summary>
		void DoMulligan(int[] discards, Action successCallback, Action<IErrors> onErrorCallback);

		List<int> GetMulliganDynamicCardIndexes();

		void SetRoundReady(int turn, Action successCallback, Action<IErrors> onErrorCallback);

		void UpdateHand(Action successCallback, Action<IErrors> onErrorCallback);

		int GetCurrentTurn();

		int GetCurrentBattleRoundsCount();

		IBattleAction[] GetCurrentRoundActions();

		bool IsCurrentRoundSuddenDeath();

		bool IsCurrentRoundPureDominance(BattleConstants.Team teamType);

		bool ArePlayerAndEnemyInSync();

		bool IsRoundFinished();

		bool IsBattleFinished();

		bool IsLastWave();

		/// <summary>
		/// Returns an int rather than BattleConstants.Team, so comparing the result with the enum
		/// needs a cast.
		/// </summary>
		int GetTeamType(string teamName);

		/// <summary>
		/// Bridges the two ways units are identified in this contract: battle character ids, as
		/// sent by SendPlayerSelection, and hand indexes, as taken by AddPlayerSelection.
		/// </summary>
		int GetUnitHandIndexWithTeamTypeAndCharId(BattleConstants.Team team, int battleCharacterId);

		bool IsRoundResultAvailable();

		bool DidBattleEnd();

		void SyncClientRoundIndex();

		Dictionary<int, int> GetCardsReplacements(BattleConstants.Team team);

		/// <summary>
		/// Takes arrays of IGamerBattleBuffEffect grouped under string keys and returns a
		/// dictionary holding a single IBuffEffectData per string key.
		/// </summary>
		Dictionary<string, IBuffEffectData> GetBuffEffectData(Dictionary<string, IGamerBattleBuffEffect[]> gamerBattleBuffEffects);

		/// <summary>
		/// Synchronous, with no callbacks, unlike the other state refresh members that take success
		/// and error delegates.
		/// </summary>
		void UpdateBattleState(IGamerBattleSessionLong gamerBattleSessionLong);

		void CompleteBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();

		void RefreshBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();

		void RefreshBattleState<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();

		void ForfeitBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();

		/// <summary>
		/// difficulty is a long while stage, deck and alternate mode are ints, so callers must not
		/// narrow it.
		/// </summary>
		void LoadStage<T>(int stageId, int deckId, long difficulty, bool raiding, int stageAltMode, Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();

		void ContinueStage<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
	}

	/// <summary>
	/// Animation handlers are keyed by a long id and produced from a factory; controller and actor
	/// are typed object, so their types are not checked at compile time.
	/// </summary>
	public interface IHandlersService {
		void RegisterNewAnimationHandler(long animationHandlerId, Func<BaseAnimationHandler> function);

		BaseAnimationHandler GetAnimationHandlerById(long animationHandlerId, object controller, object actor, IEffectAnimationData dataObject);

		void ClearRegisteredHandlers();
	}

	/// <summary>
	/// Phases are keyed by int phase types rather than an enum.
	/// </summary>
	public interface IPhaseService {
		int GetCurrentPhaseType();

		AbstractBattlePhase GetCurrentPhase();

		int GetNextPhaseType(int currentPhaseType);

		void RegisterPhase(int phaseType, AbstractBattlePhase phaseInstance, object parentController);

		/// <summary>
		/// A transition is a Func&lt;int&gt;, so the next phase type is computed each time the
		/// delegate runs rather than fixed at registration.
		/// </summary>
		void RegisterPhaseTransition(int phaseType, Func<int> nextPhase);

		void SwitchPhase(int newPhaseType);

		void Reset();
	}
}

namespace BridaFen.Pulse.Domain.BattleTestModule.Factories {
	/// <summary>
	/// The result type only needs to derive from BaseResponse; there is no new() constraint here,
	/// unlike the callback-based calls.
	/// </summary>
	public interface IBattleTestFactory {
		T CreateResponseFromJSON<T>(string json) where T : BaseResponse;
	}
}

namespace BridaFen.Pulse.Domain.BattleTestModule.Repositories {
	public interface IBattleTestRepository {
		T CreateResponseFromJSON<T>(string json) where T : BaseResponse;

		/// <summary>
		/// Takes a string-to-string token map alongside the JSON text.
		/// </summary>
		T CreateResponseFromJSONWithTokenDictionary<T>(string json, Dictionary<string, string> tokens) where T : BaseResponse;
	}
}

namespace BridaFen.Pulse.Domain.BattleTestModule.Services {
	public interface IBattleTestService {
		T CreateResponseFromJSON<T>(string json) where T : BaseResponse;

		T CreateResponseFromJSONWithTokenDictionary<T>(string json, Dictionary<string, string> tokens) where T : BaseResponse;
	}
}

namespace BridaFen.Pulse.Domain.CardBackModule.Repositories {
	public interface ICardBackRepository {
		/// <summary>
		/// Selling accepts an array of ids, so several card backs go in one call, while equipping
		/// takes a single id.
		/// </summary>
		void SellCardBacks<T>(long[] cardBackIds, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();

		void EquipCardBack<T>(long id, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
	}
}

namespace BridaFen.Pulse.Domain.CardBackModule.Services {
	public interface ICardBackService {
		void SellCardBacks<T>(long[] cardBackIds, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();

		void EquipCardBack<T>(long id, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
	}
}

namespace BridaFen.Pulse.Domain.CardResourcesModel.Repositories {
	public interface ICardMaterialNamesRepository {
		string GetCardAffinityMaterialName(CharacterConstants.Affinity affinity);

		/// <summary>
		/// Besides the card class, the material name takes a rarity folder as a free string.
		/// </summary>
		string GetCardClassRarityMaterialName(CharacterConstants.CardClass cardClass, string cardRarityFolder);

		string GetCardSkillStrategyMaterialName(CharacterConstants.SkillStrategy skillStrategy);
	}

	/// <summary>
	/// The four rarity frame getters take no arguments; every other member derives a sprite name
	/// from a character or battle enum.
	/// </summary>
	public interface ICardSpriteNamesRepository {
		string GetRarityTopFrameName();

		string GetRarityBottomFrameName();

		string GetRarityEvolutionFrameName();

		string GetRarity3DFrame();

		string GetClassIconName(CharacterConstants.CardClass cardClass);

		string GetSkillStrategyIconName(CharacterConstants.SkillStrategy skillStrategy);

		string GetBuffEffectIconName(BattleConstants.BuffEffectType buffEffect);

		string GetAffinityIconName(CharacterConstants.Affinity affinity);

		string GetAffinityGlowName(CharacterConstants.Affinity affinity);

		string GetAffinityLineName(CharacterConstants.Affinity affinity);

		string GetAffinityRarityEvolutionFrameName(CharacterConstants.Affinity affinity);

		string GetAffinityRarityBottomFrameName(CharacterConstants.Affinity affinity);

		string GetEvolutionStateSpriteName(CharacterConstants.EvolutionState evolutionState);
	}
}

namespace BridaFen.Pulse.Domain.CardResourcesModel.Services {
	public interface ICardMaterialNamesService {
		string GetCardAffinityMaterialName(CharacterConstants.Affinity affinity);

		string GetCardClassRarityMaterialName(CharacterConstants.CardClass cardClass, string cardRarityFolder);

		string GetCardSkillStrategyMaterialName(CharacterConstants.SkillStrategy skillStrategy);
	}

	public interface ICardSpriteNamesService {
		string GetRarityTopFrameName();

		string GetRarityBottomFrameName();

		string GetRarityEvolutionFrameName();

		string GetRarity3DFrame();

		string GetClassIconName(CharacterConstants.CardClass cardClass);

		string GetSkillStrategyIconName(CharacterConstants.SkillStrategy skillStrategy);

		string GetBuffEffectIconName(BattleConstants.BuffEffectType buffEffect);

		string GetAffinityIconName(CharacterConstants.Affinity affinity);

		string GetAffinityGlowName(CharacterConstants.Affinity affinity);

		string GetAffinityLineName(CharacterConstants.Affinity affinity);

		string GetAffinityRarityEvolutionFrameName(CharacterConstants.Affinity affinity);

		string GetAffinityRarityBottomFrameName(CharacterConstants.Affinity affinity);

		string GetEvolutionStateSpriteName(CharacterConstants.EvolutionState evolutionState);
	}
}

namespace BridaFen.Pulse.Domain.ChatModule.Repositories {
	public interface IChatSpecsRepository {
		string ChatAppId { get; }

		string DefaultGeneralChannelUrl { get; }

		string Username { get; }

		string UserId { get; }

		bool UserIsInGuild { get; }

		string GuildChannelUrl { get; }

		bool IsActive { get; }

		/// <summary>
		/// Flood control is expressed as an int message count, a float time window and a float
		/// penalty duration.
		/// </summary>
		int FloodMsgeLimit { get; }

		float FloodTimeFrameLimit { get; }

		float FloodPenaltyTime { get; }
	}
}

namespace BridaFen.Pulse.Domain.ChatModule.Services {
	public interface IChatSpecsService {
		string ChatAppId { get; }

		string DefaultGeneralChannelUrl { get; }

		string Username { get; }

		string UserId { get; }

		bool UserIsInGuild { get; }

		string GuildChannelUrl { get; }

		bool IsActive { get; }

		int FloodMsgeLimit { get; }

		float FloodTimeFrameLimit { get; }

		float FloodPenaltyTime { get; }
	}
}

namespace BridaFen.Pulse.Domain.ClassBoostModule.Repositories {
	/// <summary>
	/// The repository lists the active boosts and fetches by id, while the service selects one from
	/// a world id plus a game type.
	/// </summary>
	public interface IClassBoostRepository {
		List<IClassBoost> GetActiveClassBoosts();

		IClassBoost GetClassBoostById(long id);
	}
}

namespace BridaFen.Pulse.Domain.ClassBoostModule.Services {
	public interface IClassBoostService {
		IClassBoost GetClassBoost(long worldID, ClassBoostConstants.GameType gameType);

		IClassBoost GetClassBoostById(long id);
	}
}

namespace BridaFen.Pulse.Domain.CollectionModule.Factories {
	public interface ICollectionRequestFactory {
		/// <summary>
		/// The request type is constrained only to BaseRequest, with no new() constraint.
		/// </summary>
		T CreateClaimPuzzleRewardRequest<T>(int puzzleId, int rewardId) where T : BaseRequest;
	}
}

namespace BridaFen.Pulse.Domain.CollectionModule.Model {
	/// <summary>
	/// Both properties have setters, so a sell result can be filled in after construction.
	/// </summary>
	public interface ICharacterSellResult {
		long CharacterId { get; set; }

		int Gold { get; set; }
	}
}

namespace BridaFen.Pulse.Domain.CollectionModule.Repositories {
	public interface ICollectionRepository {
		/// <summary>
		/// Both callbacks default to null, so callers may omit either one.
		/// </summary>
		void ClaimPuzzleReward<T>(int puzzleId, int rewardId, Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new();
	}

	public interface ICollectionRequestsRepository {
		/// <summary>
		/// A non-generic variant fixed to CollectionClaimRewardResponse as its success payload.
		/// </summary>
		void ClaimPuzzleReward(int puzzleId, int cardId, Action<CollectionClaimRewardResponse> onCompleteSuccess = null, Action<IErrors> onCompleteError = null);
	}
}

namespace BridaFen.Pulse.Domain.CollectionModule.Services {
	public interface ICollectionService {
		void ClaimPuzzleReward<T>(int puzzleId, int rewardId, Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null) where T : BaseResponse, new();
	}
}

namespace BridaFen.Pulse.Domain.DailyReward.Repositories {
	public interface IDailyRewardRepository {
		IDailyBonusCampaign GetCurrentDailyBonusCampaign();

		List<IDailyBonusCampaign> GetAllDailyBonusCampaigns();

		List<IDailyBonusReward> GetCampaignDailyBonusRewards(long campaignID);

		List<IDailyBonusReward> GetAllDailyBonusRewards();

		/// <summary>
		/// Daily bonuses are returned keyed by an int.
		/// </summary>
		Dictionary<int, IDailyBonus> GetGamerSubDailyBonus();
	}
}

namespace BridaFen.Pulse.Domain.DailyReward.Services {
	public interface IDailyRewardService {
		List<IDailyBonusReward> GetCurrentDailyRewards();

		int GetLastBonusRewardDay();

		/// <summary>
		/// Rewards for one day come back as the general IReward type rather than IDailyBonusReward.
		/// </summary>
		List<IReward> GetDailyBonusRewardsByDay(int day);
	}
}

namespace BridaFen.Pulse.Domain.DataStreamModule.Responses {
	/// <summary>
	/// Result is held as object; GetResult&lt;T&gt; gives typed access to it.
	/// </summary>
	public interface IPvpMessage {
		string Event { get; set; }

		object Result { get; set; }

		T GetResult<T>();
	}
}

namespace BridaFen.Pulse.Domain.DataStreamModule.Services {
	public interface IDataStreamService {
		/// <summary>
		/// The payload type must be a reference type; the error handler receives a string and an
		/// int, and is optional.
		/// </summary>
		DataStreamTracker Subscribe<T>(string channel, Action<string, T> messageHandler, Action<string, int> errorHandler = null) where T : class;

		/// <summary>
		/// Unsubscribing takes only the channel string, not a handler or the returned tracker.
		/// </summary>
		void Unsubscribe(string channel);
	}
}

namespace BridaFen.Pulse.Domain.DeckModule.Factories {
	public interface IDeckFactory {
		/// <summary>
		/// The clone target must be a class implementing both IGamerDeck and ICloneable.
		/// </summary>
		T CloneDeck<T>(IGamerDeck sourceDeck) where T : class, IGamerDeck, ICloneable;

		T[] CloneDecks<T>(IGamerDeck[] srcDecks) where T : class, IGamerDeck, ICloneable;

		/// <summary>
		/// Returns an IGamerDeck, so callers should use the returned deck.
		/// </summary>
		IGamerDeck ClearDeck(IGamerDeck deck);

		IGamerDeck AutoDeck(List<ICharacterProfileStats> characters, DeckConstants.AutoDeckOptions option);

		IGamerDeck FillDeck(IGamerDeck gamerDeck, List<ICharacterProfileStats> characters, DeckConstants.AutoDeckOptions option);
	}
}

namespace BridaFen.Pulse.Domain.DeckModule.Repositories {
	public interface IDeckRepository {
		int GetCurrentDeckIndex();

		/// <summary>
		/// saveInStorage is required here, while the service version defaults it to true.
		/// </summary>
		void SetCurrentDeckIndex(int deckIndex, bool saveInStorage);

		/// <summary>
		/// Settable on the repository but read-only on the service contract.
		/// </summary>
		IGamerDeck[] GamerDecks { get; set; }

		IGamerDeck CurrentDeck { get; }

		void SetupDecksFromGamer();

		void SaveDecks(Action onSuccessCallback = null, Action<IErrors> onErrorCallback = null);

		T CloneDeck<T>(IGamerDeck deck) where T : class, IGamerDeck, ICloneable;

		T[] CloneDecks<T>(IGamerDeck[] decks) where T : class, IGamerDeck, ICloneable;

		void ClearDeck();

		/// <summary>
		/// Generic on a BaseResponse type, yet it takes no callback through which a response could
		/// reach the caller.
		/// </summary>
		void ResizeDeck<T>(int newSize) where T : BaseResponse, new();

		void AutoDeck(int deckSize);

		/// <summary>
		/// Overload that works from an auto-deck option and a class boost instead of a target deck
		/// size.
		/// </summary>
		void AutoDeck(DeckConstants.AutoDeckOptions option, IClassBoost classBoost);

		void FillDeck(DeckConstants.AutoDeckOptions option, IClassBoost classBoost);

		int GetMaxSkillPoints();

		void ClearSkillPoints();

		void AutoAssignSkillPoints(DeckConstants.AutoSkillPointsOptions option);

		void ResetCurrentDeck();
	}
}

namespace BridaFen.Pulse.Domain.DeckModule.Services {
	public interface IDeckService {
		int GetCurrentDeckIndex();

		void SetCurrentDeckIndex(int deckIndex, bool saveInStorage = true);

		IGamerDeck[] GamerDecks { get; }

		IGamerDeck CurrentDeck { get; }

		long GetCharacterIdByDeckAndIndex(IGamerDeck deck, int slotIndex);

		bool IsCharacterLeaderWithDeck(long leaderCandidateId, IGamerDeck deck);

		/// <summary>
		/// Non-generic, returning the IGamerDeck interface, unlike the repository and factory clone
		/// methods that take the concrete type as a parameter.
		/// </summary>
		IGamerDeck CloneDeck(IGamerDeck deck);

		IGamerDeck[] CloneDecks(IGamerDeck[] decks);

		void ClearDeck();

		void SetupDecksFromGamer();

		void ResizeDeck<T>(int newSize) where T : BaseResponse, new();

		void AutoDeck(int deckSize);

		void AutoDeck(DeckConstants.AutoDeckOptions option, IClassBoost classBoost);

		void FillDeck(DeckConstants.AutoDeckOptions option, IClassBoost classBoost);

		void SaveDecks(Action onSuccessCallback = null, Action<IErrors> onErrorCallback = null);

		int GetMaxSkillPoints();

		void ClearSkillPoints();

		void AutoAssignSkillPoints(DeckConstants.AutoSkillPointsOptions option);

		void ResetCurrentDeck();
	}
}

namespace BridaFen.Pulse.Domain.DialogModule.Enums {
	/// <summary>
	/// Without explicit values the members number from zero in declaration order, so reordering
	/// them changes any stored or compared numeric value.
	/// </summary>
	public enum DialogDismissalType {
		TapAnywhere,
		TapSpecificButton,
		TapAnyButton,
		TapToDismiss,
	}

	/// <summary>
	/// Numbered from zero in declaration order like the dismissal enum, so the same care applies
	/// when reordering.
	/// </summary>
	public enum DialogPosition {
		Top,
		Middle,
		Bottom,
	}
}

namespace BridaFen.Pulse.Domain.DialogModule.Repositories {
	public interface IDialogRepository {
		IDialog GetDialog(long id);

		/// <summary>
		/// Looked up by a string pointer target rather than a numeric dialog id.
		/// </summary>
		IDialog GetForcedArrowDialog(string pointerTarget);
	}
}

namespace BridaFen.Pulse.Domain.DialogModule.Services {
	public interface IDialogService {
		IDialog GetDialog(long id);

		IDialog GetForcedArrowDialog(string pointerTarget);
	}
}

namespace BridaFen.Pulse.Domain.Emoticons.Model {
	/// <summary>
	/// Pairs an emoticon with the side it came from; as a struct it is copied into each subscriber
	/// call, so changing isPlayerSide in one handler does not reach another.
	/// </summary>
	public struct SentEmoticon {
		public Emoticon emoticon;
		public bool isPlayerSide;
	}
}

namespace BridaFen.Pulse.Domain.Emoticons.Repositories {
	public interface IEmoticonRepository {
		/// <summary>
		/// Only the repository exposes whether any subscribers are registered; the service contract
		/// has no such member.
		/// </summary>
		bool AreSubscribersRegistered { get; }

		Emoticon[] GetAvailableEmoticons();

		void SendEmoticon(Emoticon emoticon);

		/// <summary>
		/// Sending takes an Emoticon object, while a received notification carries only a long id
		/// and a flag for the sending side.
		/// </summary>
		void NotifyEmoticonReceived(long id, bool isPlayerSent);

		void Subscribe(Action<SentEmoticon> action);

		void Unsubscribe(Action<SentEmoticon> action);
	}
}

namespace BridaFen.Pulse.Domain.Emoticons.Services {
	public interface IEmoticonService {
		Emoticon[] GetAvailableEmoticons();

		void SendEmoticon(Emoticon emoticon);

		void NotifyEmoticonReceived(long id, bool isPlayerSent);

		void Subscribe(Action<SentEmoticon> action);

		void Unsubscribe(Action<SentEmoticon> action);
	}
}

namespace BridaFen.Pulse.Domain.ErrorModule.Factories {
	public interface IErrorFactory {
		/// <summary>
		/// The localization service is passed in per call rather than held by the factory.
		/// </summary>
		IErrors CreateError(int errorCode, string message, ErrorConstants.ErrorAction action, ILocalizationService localizationService);

		IErrors CreateNoActionError();
	}
}

namespace BridaFen.Pulse.Domain.ErrorModule.Repositories {
	public interface IErrorRepository {
		IErrors GetErrorByCode(int errorCode, string message);

		/// <summary>
		/// Looks up by code alone, with no message argument.
		/// </summary>
		IErrors GetDebugErrorByCode(int errorCode);

		IErrors GetStartError(string message);

		/// <summary>
		/// Invite, transaction and wallet-sync errors are each built from an LCDError.
		/// </summary>
		IErrors GetInviteError(LCDError lcdError);

		IErrors GetTransactionError(LCDError lcdError);

		IErrors GetWalletSyncError(LCDError lcdError);

		IErrors GetLoadDataError();

		IErrors GetNotEnoughFoundsError();
	}
}

namespace BridaFen.Pulse.Domain.ErrorModule.Services {
	public interface IErrorService {
		/// <summary>
		/// message is optional here but required on the repository's GetErrorByCode.
		/// </summary>
		IErrors GetErrorByCode(int errorCode, string message = "");

		IErrors GetStartError(string message);

		IErrors GetInviteError(LCDError lcdError);

		IErrors GetTransactionError(LCDError lcdError);

		IErrors GetWalletSyncError(LCDError lcdError);

		IErrors GetLoadDataError();

		IErrors GetDebugErrorByCode(int errorCode);

		IErrors GetNotEnoughFoundsError();

		/// <summary>
		/// Returns a delegate of (int, string), the same shape as the code and message pair
		/// GetErrorByCode takes, built from an IErrors callback and a done callback.
		/// </summary>
		Action<int, string> CreateSupernovaErrorCallback(Action<IErrors> errorCallback, Action doneCallback);
	}
}

namespace BridaFen.Pulse.Domain.EssenceModule.Interfaces {
	public interface IEssenceComparable {
		IGamerSoul GamerSoul { get; }
	}
}

namespace BridaFen.Pulse.Domain.EssenceModule.Repository {
	public interface IEssenceRepository {
		List<IGamerSoul> PlayerEssences { get; }

		/// <summary>
		/// As a dictionary keyed by stat type, it holds at most one selected uuid per stat.
		/// </summary>
		Dictionary<CharacterConstants.StatsType, long> SelectedEssenceUUIDs { get; }

		void InitializePlayerEssences();

		ISouls GetEssenceModelById(long essenceId);

		IGamerSoul GetGamerSoulById(long essenceId);

		void SellEssences<T>(long[] essenceIds, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();

		/// <summary>
		/// Insertion targets a character id and takes no essence argument, so the essences involved
		/// are not named in this call.
		/// </summary>
		void InsertEssence<T>(long charId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();

		void ClearSelectedUUIDs();

		/// <summary>
		/// Selection and unselection both take the stat and the uuid.
		/// </summary>
		void SelectEssence(CharacterConstants.StatsType stat, long uuid);

		void UnSelectEssence(CharacterConstants.StatsType stat, long uuid);
	}
}

namespace BridaFen.Pulse.Domain.EssenceModule.Service {
	public interface IEssenceService {
		List<IGamerSoul> PlayerEssences { get; }

		Dictionary<CharacterConstants.StatsType, long> SelectedEssenceUUIDs { get; }

		void InitializePlayerEssences();

		ISouls GetEssenceModelById(long essenceId);

		IGamerSoul GetGamerSoulById(long essenceId);

		void SellEssences<T>(long[] essenceIds, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();

		void InsertEssence<T>(long charId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();

		void SelectEssence(CharacterConstants.StatsType stat, long uuid);

		void UnSelectEssence(CharacterConstants.StatsType stat, long uuid);
		void ClearSelectedUUIDs();
	}
}

namespace BridaFen.Pulse.Domain.EventModule.Repositories {
	public interface IEventRepository {
		IEventStatus EventStatus { get; }

		List<IEventGroup> EventGroups { get; }

		/// <summary>
		/// Event types are plain strings rather than an enum, so lookups depend on exact string
		/// matches.
		/// </summary>
		List<IEvent> GetLiveEventsOfType(string type);

		List<IEvent> LiveEventsForGroupOfType(IEventGroup eventGroup, string type);

		bool IsEventRegion(long regionId);

		IEventReward GetActiveEventRewardByWorldId(long worldId);

		IEventReward GetAnyActiveSpecialCampaignEventReward();

		/// <summary>
		/// Takes the original energy cost along with the world id and returns an int cost.
		/// </summary>
		int GetEnergyCost(long worldId, int originalEnergyCost);

		/// <summary>
		/// Arena lookups come in three forms: any active event, active by type, and live by type,
		/// with active and live as separate queries.
		/// </summary>
		IEvent GetAnyActiveArenaEvent();

		IEvent GetActiveArenaEventByType(string eventType);

		IEvent GetLiveArenaEventByType(string eventType);

		bool IsGuildWarActive();
	}
}
