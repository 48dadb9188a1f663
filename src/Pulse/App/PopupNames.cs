/*
 * Gathers the popup names used as string keys, plus a table from each loading type to the popup
 * that shows it. Some names carry a folder prefix, such as "Nickname/" or "Loading/", which is
 * part of the key. The string value, not the constant's name, is what callers receive.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App
{
    /// <summary>
    /// Holds only constants and one static table, so it is never meant to be instantiated.
    /// </summary>
    public sealed class PopupNames
    {
        public const string StandardPopup = "StandardPopup";
        public const string StandardHelpPopup = "StandardHelpPopup";
        public const string MainMenuPopup = "MainMenuPopup";
        public const string PauseMenuPopup = "PauseMenuPopup";
        public const string CardDetailsPopup = "CardDetailsPopup";
        public const string CardBattleDetailsPopup = "CardBattleDetailsPopup";
        public const string CardRevealCutInPopup = "CardRevealCutInPopup";
        /// <summary>
        /// The value is spelled "Cutin", with a lower-case i, and is compared as an exact string.
        /// The same applies to CardAbsolutionCutInPopup.
        /// </summary>
        public const string CardEvolutionCutInPopup = "CardEvolutionCutinPopup";
        public const string CardAbsolutionCutInPopup = "CardAbsolutionCutinPopup";
        public const string CardVesselActivationCutInPopup = "CardVesselActivationCutInPopup";
        public const string FullVesselActivationCutInPopup = "FullVesselActivationCutInPopup";
        public const string CardFusionCutInPopup = "CardFusionCutInPopup";
        public const string ChatPopup = "ChatPopup";
        public const string ChatChannelsListPopup = "ChatChannelsListPopup";
        /// <summary>
        /// The value is "StageInformationPopup", which differs from the constant's name.
        /// </summary>
        public const string StageInfoPopup = "StageInformationPopup";
        public const string VesselInfoPopup = "VesselInfoPopup";
        public const string PurchasePopup = "PurchasePopup";
        public const string BattleResultPopup = "BattleResultPopup";
        public const string PlayerCollectionPopup = "PlayerCollectionPopup";
        public const string CollectionPopup = "CollectionPopup";
        public const string NewsPopup = "NewsPopup";
        public const string DailyRewardPopup = "DailyRewardPopup";
        public const string RuneSwapConfirmPopup = "RuneSwapConfirmPopup";
        public const string DialogPopup = "DialogPopup";
        /// <summary>
        /// The folder prefix is part of the name that callers receive.
        /// </summary>
        public const string AssignNicknamePopup = "Nickname/AssignNicknamePopup";
        public const string ConfirmNicknamePopup = "Nickname/ConfirmNicknamePopup";
        public const string RewardCutinPopup = "RewardCutinPopup";
        public const string PvpSeasonResultPopup = "PvpSeasonResultPopup";
        public const string RateGamePopup = "RateGamePopup";
        public const string CurrencyInfoPopup = "CurrencyInfoPopup";
        public const string SkillPrepPopup = "SkillPrepPopup";
        public const string DeckBalancePopup = "DeckBalancePopup";
        public const string UnusedSkillPointsPopup = "UnusedSkillPointsPopup";
        public const string LanguagePickerPopup = "LanguagePickerPopup";
        public const string RestartAppPopup = "RestartAppPopup";
        public const string ShopPopup = "ShopPopup";
        public const string ShopBundleDetailPopup = "ShopBundleDetailPopup";
        public const string ShopItemPurchasePopup = "ShopItemPurchasePopup";
        public const string SkillTrainPopup = "SkillTrainPopup";
        public const string SkillTrainCutinPopup = "SkillTrainCutinPopup";
        public const string SimpleDecisionPopup = "SimpleDecisionPopup";
        public const string GridSelectionPopup = "GridSelectionPopup";
        public const string GuildMemberPopup = "GuildMemberPopup";
        public const string GuildInfoPopup = "GuildInfoPopup";
        public const string ActiveSkillDescriptorsPopup = "ActiveSkillDescriptorsPopup";
        public const string PlayerSelectPopup = "PlayerSelectPopup";

        /// <summary>
        /// Every loading popup sits under the "Loading/" prefix.
        /// </summary>
        public const string FullScreenLoadingPopup = "Loading/FullScreenLoadingPopup";
        public const string SpinnerOverlayLoadingPopup = "Loading/SpinnerOverlayLoadingPopup";
        public const string BlockInputLoadingPopup = "Loading/BlockInputLoadingPopup";
        public const string SimpleSpinnerLoadingPopup = "Loading/SimpleSpinnerLoadingPopup";
        public const string SameScreenLoadingPopup = "Loading/SameScreenLoadingPopup";
        /// <summary>
        /// The value points to the login screen popup, and LoginScreen maps to it in LoadingPopups
        /// below.
        /// </summary>
        public const string LoadingScreenLoadingPopup = "Loading/LoginScreenLoadingPopup";
        public const string BlackScreenLoadingPopup = "Loading/BlackScreenLoadingPopup";

        /// <summary>
        /// None maps to an empty string rather than to a popup. SpinnerOverlay and
        /// TimeBasedSpinnerOverlay share one popup. Looking up a LoadingType with no entry throws
        /// KeyNotFoundException. The field is public and writable, so changes made through it
        /// affect every later lookup.
        /// </summary>
        public static Dictionary<LoadingType, string> LoadingPopups = new Dictionary<LoadingType, string>
        {
            {LoadingType.None, string.Empty},
            {LoadingType.FullScreen, FullScreenLoadingPopup},
            {LoadingType.SpinnerOverlay, SpinnerOverlayLoadingPopup},
            {LoadingType.TimeBasedSpinnerOverlay, SpinnerOverlayLoadingPopup},
            {LoadingType.BlockInput, BlockInputLoadingPopup},
            {LoadingType.SimpleSpinner, SimpleSpinnerLoadingPopup},
            {LoadingType.BlackScreen, BlackScreenLoadingPopup},
            {LoadingType.LoginScreen, LoadingScreenLoadingPopup},
            {LoadingType.SameScreen, SameScreenLoadingPopup}
        };
    }
}
