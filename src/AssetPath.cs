/*
 * Builds the string names used to load assets: asset bundle names (mostly "category~id"), asset
 * names inside a bundle (mostly ending in "_ab"), and sprite sub-asset names such as "full".
 * Several methods extend enums and use the member name from ToString(); others read mapping
 * dictionaries in CharacterConstants and EventConstants. Callers usually combine three results for
 * one load: a bundle name, an asset within it, and sometimes a sprite. The class holds only
 * constants, with no mutable state, so the methods can be called in any order.
 */
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.EventModule.Constants;

using System.Collections.Generic;
using System.Text;

public static class AssetPath
{
    const string DEFAULT_NOTIFICATION_ICON_NAME = "deckstorm_notification";
    /// <summary>
    /// Attribute icons are named from this prefix, then the mapped stat name, then the optional
    /// enhanced suffix.
    /// </summary>
    const string STAT_ICON_PREFIX = "IconStats_";
    const string STAT_ICON_ENHANCED_SUFFIX = "_Enhanced";
    const string RARITY_REQUIREMENT_ICON_PREFIX = "RarityRequirement_";
    const string ENERGY_ICON_PREFIX = "ENERGY_";
    const string DECK_SIZE_ICON_PREFIX = "Icon_Deck_";
    const string ICON_DEFAULT_NAME = "Icon_affinity_none_0";
    const string GACHA_EXTRA_PREFIX = "ItemGachaBonus";
    /// <summary>
    /// Has no leading underscore, unlike STAT_ICON_ENHANCED_SUFFIX, so sprite-collection names are
    /// joined directly to "Enhanced".
    /// </summary>
    const string STAT_SPRITECOLLECTION_ICON_ENHANCED_SUFFIX = "Enhanced";

    public static string DefaultProxyAssetName { get { return "Proxy/default_proxy"; } }
    public static string DefaultNotificationIconName { get { return DEFAULT_NOTIFICATION_ICON_NAME; } }

    // Bank Currency
    public static string GetCurrencyIconName(this BankConstants.ProductType productType, long itemId)
    {
        // Enum ToString() gives the member name, so ESSENCE with id 5 becomes "ESSENCE_5".
        var assetFileName = productType.ToString() + "_" + itemId;
        return assetFileName;
    }

    // Event Reward
    public static string GetPveEventRewardIconName(this EventConstants.PveEventRewardType rewardType)
    {
        // The dictionary indexer throws KeyNotFoundException for a reward type that has no entry.
        return EventConstants.pveEventRewardNameIconNames[rewardType];
    }

    // Gacha extra
    public static string GetGachaExtraIconName(this BankConstants.ProductType productType, long itemId)
    {
        // Only ESSENCE keeps a per-item icon; every other product type shares the icon for id 1.
        if (productType != BankConstants.ProductType.ESSENCE)
        {
            itemId = 1;
        }

        // Gives names such as "ItemGachaBonusESSENCE_5", or "ItemGachaBonus" + type + "_1" for any
        // other type.
        var assetFileName = GACHA_EXTRA_PREFIX + productType.ToString() + "_" + itemId;
        return assetFileName;
    }

    // Attributes
    // FilePath /Assets/AssetBundles/Icons/AttributeIcon/Atlas_AttributeIcon.spriteatlas
    public static string GetAttributeIconName(this CharacterConstants.StatsType attribute, bool enhanced = false)
    {
        // Uses the indexer, so an unmapped stat type throws KeyNotFoundException, whereas
        // GetStatSpriteCollectionIconAssetName returns null in that case.
        string prefab = STAT_ICON_PREFIX + CharacterConstants.statTypeAssetName[attribute];
        if (enhanced)
        {
            // Produces names such as "IconStats_" + mapped name + "_Enhanced".
            prefab = prefab + STAT_ICON_ENHANCED_SUFFIX;
        }
        return prefab;
    }

    //FilePath /Assets/AssetBundles/Icons/Stats/Atlas_Stats.spriteatlas
    public static string GetStatSpriteCollectionIconAssetName(CharacterConstants.StatsType statType, bool enhanced = false)
    {
        // Only mapped stat types get a name; any other type returns null, so callers must check
        // the result.
        if (CharacterConstants.smallStatIconSpriteCollectionAssetName.ContainsKey(statType))
        {
            StringBuilder sb = new StringBuilder(CharacterConstants.smallStatIconSpriteCollectionAssetName[statType]);

            if (enhanced)
            {
                // With no separator, a mapped name "X" becomes "XEnhanced".
                sb.Append(STAT_SPRITECOLLECTION_ICON_ENHANCED_SUFFIX);
            }

            return sb.ToString();
        }

        return null;
    }

    // Energy type
    public static string GetEnergyIconName(this Const.EnergyType energy)
    {
        // Uses the member name, not its number: Stamina gives "ENERGY_Stamina".
        string prefab = ENERGY_ICON_PREFIX + energy.ToString();
        return prefab;
    }

    // DeckSize type
    public static string GetDeckSizeIconName(this Const.DeckSize deckSize)
    {
        // Uses the member name, so DeckSize.Small, whose value is 10, gives "Icon_Deck_Small", not
        // "Icon_Deck_10".
        string prefab = DECK_SIZE_ICON_PREFIX + deckSize.ToString();
        return prefab;
    }

    /// <summary>
    /// Returns the enum member name unchanged.
    /// </summary>
    public static string GetSpriteAtlasTagStringName(this SpriteAtlasTag atlasTag)
    {
        return atlasTag.ToString();
    }

    /// <summary>
    /// This method and the two mastery methods after it format their input the same way, appending
    /// "_ab": "Node1" becomes "Node1_ab".
    /// </summary>
    public static string GetMasteryIconAssetPath(string prefabName)
    {
        return string.Format("{0}_ab", prefabName);
    }

    public static string GetMasteryTreeIconAssetPath(string prefabName)
    {
        return string.Format("{0}_ab", prefabName);
    }

    public static string GetMasteryTreeBGAssetPath(string prefabName)
    {
        return string.Format("{0}_ab", prefabName);
    }

    // Asset path for card image texture
    public static string GetCharacterAssetBundleName(long id, CharacterConstants.CardResolution assetResolution)
    {
        // With id 42 and High_Res, the result is "characters~42~high_res".
        string path = string.Format("characters~{0}~", id);

        switch (assetResolution)
        {
            case CharacterConstants.CardResolution.High_Res:
                path += "high_res";
                break;
            case CharacterConstants.CardResolution.Low_Res:
                path += "low_res";
                break;
            // Any resolution value besides the two named cases falls back to the high-res bundle.
            default:
                path += "high_res";
                break;
        }

        return path;
    }

    /// <summary>
    /// Returns "high_res_ab" or "low_res_ab". The switch mirrors GetCharacterAssetBundleName, so a
    /// bundle and its file name chosen with the same resolution agree.
    /// </summary>
    public static string GetCharacterAssetPathByResolution(CharacterConstants.CardResolution assetResolution)
    {
        string path = null;

        switch (assetResolution)
        {
            case CharacterConstants.CardResolution.High_Res:
                path = highResCharacterFile;
                break;
            case CharacterConstants.CardResolution.Low_Res:
                path = lowResCharacterFile;
                break;
            default:
                path = highResCharacterFile;
                break;
        }

        return path;
    }

    /// <summary>
    /// Types not listed in the switch return an empty string, not null.
    /// </summary>
    public static string GetCharacterAssetName(CharacterConstants.CharacterAssetType type)
    {
        string path = string.Empty;

        switch (type)
        {
            case CharacterConstants.CharacterAssetType.Face:
                path = "face";
                break;
            case CharacterConstants.CharacterAssetType.Portrait:
                path = "portrait";
                break;
            case CharacterConstants.CharacterAssetType.Full:
                path = "full";
                break;
            case CharacterConstants.CharacterAssetType.Battle_Prep_Enemy:
                path = "battle_prep_enemy";
                break;
            case CharacterConstants.CharacterAssetType.Battle_Prep_Player:
                path = "battle_prep_player";
                break;
            default:
                break;
        }
        return path;
    }

    public static string GetCardBackAssetBundlePath(long id, CharacterConstants.CardbackResolution assetResolution)
    {
        // For id 7 the result is "CardBacks~7".
        string path = string.Format("CardBacks~{0}", id);
        return path;
    }

    public static string GetCardbackAssetName(CharacterConstants.CardbackResolution assetResolution)
    {
        return cardBackFile;
    }

    public static string GetCardbackSubAssetName(CharacterConstants.CardbackAssetType type)
    {
        return cardBackSpriteName;
    }

    // Character asset path within asset bundle
    public const string skillAnimationPath = "Assets/AssetBundles/Battle/Effect/Attack/{0}_ab.prefab";
    public const string skillEffectAnimationPath = "Assets/AssetBundles/Battle/Effect/Damage/{0}_ab.prefab";

    public const string spineCharacterPath = "Assets/AssetBundles/Characters/{0}/full_ab.prefab";

    public const string highResCharacterFile = "high_res_ab";
    /// <summary>
    /// Takes three format arguments.
    /// </summary>
    public const string battleSoldierPath = "Assets/AssetBundles/Battle/Soldier/{0}/{1}/{2}_ab.prefab";

    public const string lowResCharacterFile = "low_res_ab";

    public const string cardBackFile = "card_back_ab";
    public const string cardBackSpriteName = "CardBack";

    public const string soulOverlayPath = "Assets/AssetBundles/Soul/overlay_{0}_ab.png";

    public const string newsPrefabPath = "Assets/AssetBundles/News/UGui/{0}/news_ab.prefab";

    public const string pvpRankIconBadgePath = "Assets/AssetBundles/PvP/PvPRankIcon/Badge{0}_ab.prefab";
    public const string pvpRankIconBadgeAltPath = "Assets/AssetBundles/PvP/PvPRankIcon/Badge_Alt_{0}_ab.prefab";
    public const string pvpListBannerPath = "Assets/AssetBundles/Research/bg_research_list_tier{0}_ab.png";
    public const string LegacyPvpRankIconBadgePath = "Assets/AssetBundles/PvP/LegacyPvPRankIcon/Badge{0}_ab.prefab";

    public const string eventHelpPrefabPath = "Assets/AssetBundles/Event/Help/UGui/{0}_ab.prefab";
    /// <summary>
    /// Takes two format arguments.
    /// </summary>
    public const string regionListPath = "Assets/AssetBundles/Region/List/{0}/{1}_ab.prefab";

    public const string stageListPath = "Assets/AssetBundles/Stage/List/{0}_ab.prefab";

    /// <summary>
    /// These are lookup keys, not paths.
    /// </summary>
    public const string skillAnimationKey = "skillAnimation";
    public const string skillEffectAnimationKey = "effectAnimation";
    public const string spineCharacterKey = "spineCharacter";
    public const string stageBGKey = "stageBG";
    public const string battleBGKey = "battleBG";
    public const string characterBGKey = "characterBG";
    public const string characterFaceKey = "characterFace";
    public const string characterPortraitKey = "characterPortrait";
    public const string battleIconLibraryPath = "Assets/AssetBundles/Battle/BuffIcons/buffIconLibrary_ab.prefab";

    public const string itemPopupPrefabPath = "Assets/AssetBundles/ItemPopup/{0}_ab.prefab";

    #region World Prefab and Story Map Nodes
    /// <summary>
    /// For world 3 the bundle is "world~3" and the asset within it is "World3_ab".
    /// </summary>
    const string worldBundleFormat = "world~{0}";
    const string worldAssetNameFormat = "World{0}_ab";

    const string regionNodesBundleFormat = "regionnodes~{0}";
    const string regionAssetNameFormat = "RegionNode{0}_ab";

    /// <summary>
    /// Stage maps use the "regions~" prefix with a region id: region 5 gives bundle "regions~5" and
    /// asset "Region5_ab".
    /// </summary>
    const string stageMapBundleFormat = "regions~{0}";
    const string stageMapAssetNameFormat = "Region{0}_ab";

    const string regionNodeIconsBundleFormat = "regionicons~{0}";

    public static string GetWorldPrefabBundleName(long worldId)
    {
        return string.Format(worldBundleFormat, worldId);
    }

    public static string GetWorldPrefabAssetName(long worldId)
    {
        return string.Format(worldAssetNameFormat, worldId);
    }

    public static string GetRegionNodePrefabBundleName(long regionId)
    {
        return string.Format(regionNodesBundleFormat, regionId);
    }

    public static string GetRegionNodePrefabAssetName(long regionId)
    {
        return string.Format(regionAssetNameFormat, regionId);
    }

    public static string GetStageMapPrefabBundleName(long regionId)
    {
        return string.Format(stageMapBundleFormat, regionId);
    }

    public static string GetStageMapPrefabAssetName(long regionId)
    {
        return string.Format(stageMapAssetNameFormat, regionId);
    }

    /// <summary>
    /// There is one icon bundle per region, while the asset and sprite names below are the same for
    /// every region.
    /// </summary>
    public static string GetRegionIconBundleName(long regionId)
    {
        return string.Format(regionNodeIconsBundleFormat, regionId);
    }

    public const string regionIconAssetName = "Region_Icon_ab";
    public const string regionIconSubAssetName = "Region_Icon";
    #endregion

    #region Event Banners
    const string eventBannerSpriteBundleName = "eventbanners~{0}";
    public const string eventBannerSpriteName = "banner";
    const string eventBannerSpriteAssetNameFormat = "banner_{0}_ab";

    public static string GetEventBannerSpriteBundleName(IEvent e)
    {
        // Reads e.Id, so a null event throws NullReferenceException; an event with Id 12 gives
        // "eventbanners~12".
        return string.Format(eventBannerSpriteBundleName, e.Id);
    }

    public static string GetEventBannerSpriteAssetName(IEvent e)
    {
        return string.Format(eventBannerSpriteAssetNameFormat, e.EventDetail.BannerSize, e.Id);
    }

    #endregion

    /// <summary>
    /// Shop, gold, EVBERA, guild and emoticon sprites share the sub-asset name "full", so each asset
    /// is found within its bundle by its own "_ab" name.
    /// </summary>
    public const string worldButtonBannersAssetBundleName = "world~buttonbanners";
    public const string worldButtonsBannerAssetSpriteName = "full";
    public const string specialArenaButtonNoEventBannerAssetName = "NoArenaEventBanner_ab";
    public const string specialDungeonButtonNoEventBannerAssetName = "NoSDEventBanner_ab";
    public const string pvpButtonNoEventBannerAssetName = "NoPVPEventBanner_ab";

    /// <summary>
    /// Appends "_ab" to the file name, as the other in-bundle asset names do.
    /// </summary>
    public static string GetSpecialArenaButtonAssetName(string fileName)
    {
        return string.Format("{0}_ab", fileName);
    }

    #region Shop Banners
    // Gold banners
    public const string shopGoldBannersAssetBundleName = "shop~goldbanners";
    public const string shopGoldBannersSpriteName = "full";

    /// <summary>
    /// The asset name is only the numeric id, e.g. "12_ab", so gold and EVBERA banners are told apart
    /// solely by their bundle.
    /// </summary>
    public static string GetShopGoldBannerAssetName(long id)
    {
        return string.Format("{0}_ab", id);
    }

    // EVBERA banners
    public const string shopEvberaBannersAssetBundleName = "shop~ascbanners";
    public const string shopEvberaBannersSpriteName = "full";

    public static string GetShopEVBERABannerAssetName(long id)
    {
        return string.Format("{0}_ab", id);
    }

    // Release Bundle banners
    const string shopBundleBannersAssetBundleName = "bundlebanners~{0}";
    const string shopBundleWidgetAssetBundleName = "bundlewidgets~{0}";

    public static string GetShopBundleBannerBundleName(long id)
    {
        return string.Format(shopBundleBannersAssetBundleName, id);
    }

    public static string GetShopBundleWidgetBundleName(long id)
    {
        return string.Format(shopBundleWidgetAssetBundleName, id);
    }

    public const string shopBundleBannersAssetName = "banner_ab";
    public const string shopBundleWidgetAssetName = "widget_ab";
    public const string shopBundleBannersSpriteName = "full";
    public const string shopBundleWidgetsSpriteName = "full";
    #endregion

    #region Mastery
    // PrefabPath
    // Mastery learn prefab
    public static string GetMasteryHubAssetBundleName()
    {
        // The mastery and puzzle bundles have fixed names with no id.
        return "masteries~hub";
    }

    // Mastery tree node prefab
    public static string GetMasteryTreeNodeAssetBundleName()
    {
        return "masteries~treenodes";
    }

    // Mastery tree background prefab
    public static string GetMasteryTreeBackgroundAssetBundleName()
    {
        return "masteries~treebackgrounds";
    }

    // Puzzle Cell Background, temp solution for background of puzzle
    public static string GetPuzzleCellBackgroundAssetBundleName()
    {
        return "collection~puzzle";
    }

    #endregion

    #region Rune
    public static string GetRuneAssetBundleName(long id)
    {
        // For id 3 the result is "runes~3".
        string assetBundleName = string.Format("runes~{0}", id);

        return assetBundleName;
    }

    // FilePath /Assets/AssetBundles/Sprites/Rune/rune_icon.asset
    public static string GetRuneIconAssetPath()
    {
        // string.Format with no arguments returns the literal as it is.
        return string.Format("rune_icon_ab");
    }

    // FilePath /Assets/AssetBundles/Sprites/Rune/essence_icon.asset
    public static string GetEssenceIconAssetPath()
    {
        return string.Format("essence_icon_ab");
    }
    #endregion

    #region Gacha List Cell Prefab
    public const string gachaListCellPrefabPath = "Assets/AssetBundles/Gacha/List/{0}/listCell_ab.prefab";
    public const string gachaDetailPrefabPath = "Assets/AssetBundles/Gacha/Detail/{0}_ab.prefab";
    public const string gachaLayoutPrefabPath = "Assets/AssetBundles/Gacha/Layout/{0}/layout_ab.prefab";
    #endregion

    #region Tier icon
    /// <summary>
    /// Follows the bundle/asset/sub-asset pattern: a bundle per id, holding "tier_icon_ab" with
    /// sprite "icon".
    /// </summary>
    public static string GetTierAssetBundleName(long id)
    {
        string assetBundleName = string.Format("tiericons~{0}", id);
        return assetBundleName;
    }

    public static string GetTierAssetName()
    {
        return string.Format("tier_icon_ab");
    }

    public static string GetTierSubAssetName()
    {
        return string.Format("icon");
    }

    #endregion

    #region Help Items
    public static string GetHelpItemAssetBundleName(long id)
    {
        // There is one bundle per id, and each holds the fixed asset "help_content_ab".
        string assetBundleName = string.Format("helpitems~{0}", id);
        return assetBundleName;
    }

    public static string GetHelpItemAssetName()
    {
        return "help_content_ab";
    }
    #endregion

    #region Guild Banner
    /// <summary>
    /// All guild banners share one bundle; each id selects its asset, "{id}_ab", and every asset
    /// exposes sprite "full".
    /// </summary>
    public static string GetGuildBannerAssetBundleName()
    {
        return "guilds~banners";
    }

    public static string GetGuildBannerAssetName(long id)
    {
        return string.Format("{0}_ab", id);
    }

    public static string GetGuildBannerSubAssetName()
    {
        return string.Format("full");
    }
    #endregion

    #region Battle Background
    /// <summary>
    /// Despite its name, this returns the bundle name, e.g. "battlebackgrounds~4"; the asset inside
    /// comes from GetBattleBackgroundFullId, which gives "background_4_ab".
    /// </summary>
    public static string GetBattleBackgroundAssetName(long backgroundId)
    {
        string assetBundleName = string.Format("battlebackgrounds~{0}", backgroundId);
        return assetBundleName;
    }

    public static string GetBattleBackgroundFullId(long backgroundId)
    {
        return string.Format("background_{0}_ab", backgroundId);
    }
    #endregion

    #region Emoticon
    /// <summary>
    /// All standard emoticons share this bundle; GetEmoticonAssetPathByName selects the asset and
    /// GetEmoticonSubAssetName gives the sprite.
    /// </summary>
    public static string GetStandardEmoticonsAssetBundleName()
    {
        return "emoticons~standard";
    }

    public static string GetEmoticonAssetPathByName(string name)
    {
        return string.Format("{0}_ab", name);
    }

    public static string GetEmoticonSubAssetName()
    {
        return "full";
    }
    #endregion

    #region Banner
    public static string GetBannerAssetBundleName(long id)
    {
        // For id 8 the result is "banners~8".
        string assetBundleName = string.Format("banners~{0}", id);
        return assetBundleName;
    }

    public static string GetBannerAssetPath(string filePath)
    {
        return string.Format("{0}_ab", filePath);
    }
    #endregion

    #region Gacha Offer Buttons
    /// <summary>
    /// Gacha banners get a bundle per id. Offer buttons live in four fixed bundles, by button kind,
    /// and each asset exposes sprite "full".
    /// </summary>
    const string gachaBannersAssetBundleName = "gachabanners~{0}";
    public const string gachaBannersAssetName = "banner_ab";
    public const string gachaBannersSpriteName = "banner";
    public const string gachaOfferButtonsCustomAssetBundleName = "purchasebuttons~custom";
    public const string gachaOfferButtonsCardAssetBundleName = "purchasebuttons~cards";
    public const string gachaOfferButtonsAffinityAssetBundleName = "purchasebuttons~affinity";
    public const string gachaOfferButtonsClassAssetBundleName = "purchasebuttons~class";
    public const string gachaOfferButtonsSpriteName = "full";
    public const string gachaOfferButtonsDefaulAssetName = "default_ab";

    public static string GetGachaBannersAssetBundleName(long id)
    {
        return string.Format(gachaBannersAssetBundleName, id);
    }

    /// <summary>
    /// Appends "_ab" to the file name.
    /// </summary>
    public static string GetGachaOfferButtonAssetName(string fileName)
    {
        return string.Format("{0}_ab", fileName);
    }

    #endregion
}
