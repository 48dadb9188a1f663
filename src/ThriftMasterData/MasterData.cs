/*
 * Holds one snapshot of game master data as 79 Thrift fields, each either a list of structs or a
 * dictionary from a long or string key to a struct, and moves it to and from a Thrift protocol.
 * Read loops over incoming fields until the Stop marker, picks a branch by numeric field ID,
 * builds the matching collection through its property and lets each element struct read itself.
 * Write emits only collections that are non-null and have their __isset flag raised, in ascending
 * ID order, with each element struct writing itself. Property setters are the only code in the
 * class that raise those flags, so anything assigned, whether by Read or by a caller, counts as
 * present. Field IDs in Read's cases and Write's blocks must agree for data to survive a Write
 * followed by a Read. Warning 1591, about public members without XML documentation, is switched
 * off for the rest of the file.
 */
#pragma warning disable 1591

namespace ThriftMasterData
{

  /// <summary>
  /// Marked Serializable so .NET serializers that honor the attribute can copy its private
  /// collections and the public __isset struct, which carries the same attribute. The Thrift wire
  /// format comes only from Read and Write below, the two methods that satisfy the TBase contract.
  /// </summary>
  [System.Serializable]
  public class MasterData : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Backing stores for the 79 wire fields: 27 lists, 49 long-keyed dictionaries and 3
    /// string-keyed dictionaries. Each starts null, and null is not the same as empty. Write skips
    /// a null collection, but still writes an empty one with a zero count.
    /// </summary>
    private global::System.Collections.Generic.List<KeyValue> _keyValue;
    private global::System.Collections.Generic.List<Achievement> _achievement;
    private global::System.Collections.Generic.Dictionary<long, Banner> _banner;
    private global::System.Collections.Generic.Dictionary<long, World> _world;
    private global::System.Collections.Generic.Dictionary<long, Region> _region;
    private global::System.Collections.Generic.Dictionary<long, Stage> _stage;
    private global::System.Collections.Generic.List<StageInfo> _stageInfo;
    private global::System.Collections.Generic.List<StageWaves> _stageWaves;
    private global::System.Collections.Generic.Dictionary<long, StageAltMode> _stageAltMode;
    private global::System.Collections.Generic.Dictionary<long, Character> _character;
    private global::System.Collections.Generic.Dictionary<long, Rarity> _rarity;
    private global::System.Collections.Generic.List<CharacterLevel> _characterLevel;
    private global::System.Collections.Generic.Dictionary<long, TrainingCost> _trainingCost;
    private global::System.Collections.Generic.Dictionary<long, ActiveSkill> _activeSkill;
    private global::System.Collections.Generic.Dictionary<long, ActiveSkillLevelUpCondition> _activeSkillLevelUpCondition;
    private global::System.Collections.Generic.Dictionary<long, PrimitiveSkill> _primitiveSkill;
    /// <summary>
    /// The first of the three tables keyed by string rather than long. Its wire map uses
    /// TType.String keys, so Read calls ReadString and Write calls WriteString for this field.
    /// </summary>
    private global::System.Collections.Generic.Dictionary<string, BattleBuffEffect> _battleBuffEffect;
    private global::System.Collections.Generic.Dictionary<long, BattleVisualEffect> _battleVisualEffect;
    private global::System.Collections.Generic.Dictionary<long, LeaderSkill> _leaderSkill;
    private global::System.Collections.Generic.Dictionary<long, CardBacks> _cardBacks;
    private global::System.Collections.Generic.Dictionary<long, Gear> _gear;
    private global::System.Collections.Generic.Dictionary<long, Souls> _souls;
    private global::System.Collections.Generic.Dictionary<long, SoulFusion> _soulFusion;
    /// <summary>
    /// A plain list, so rewards are identified only by position. Nothing deduplicates them on the
    /// way in or out.
    /// </summary>
    private global::System.Collections.Generic.List<Reward> _reward;
    private global::System.Collections.Generic.Dictionary<long, Item> _item;
    private global::System.Collections.Generic.Dictionary<long, Currency> _currency;
    private global::System.Collections.Generic.Dictionary<long, Purchase> _purchase;
    private global::System.Collections.Generic.Dictionary<long, Difficulty> _difficulty;
    private global::System.Collections.Generic.Dictionary<long, GachaOffer> _gachaOffer;
    private global::System.Collections.Generic.List<GachaBucket> _gachaBucket;
    private global::System.Collections.Generic.Dictionary<long, GachaDetail> _gachaDetail;
    private global::System.Collections.Generic.Dictionary<long, GachaOfferDetail> _gachaOfferDetail;
    private global::System.Collections.Generic.Dictionary<long, GachaGroup> _gachaGroup;
    private global::System.Collections.Generic.List<GachaFeatured> _gachaFeatured;
    private global::System.Collections.Generic.List<DailyBonusReward> _dailyBonusReward;
    private global::System.Collections.Generic.List<DailyBonusCampaign> _dailyBonusCampaign;
    private global::System.Collections.Generic.Dictionary<long, RewardCampaign> _rewardCampaign;
    private global::System.Collections.Generic.Dictionary<long, PlayerData> _playerData;
    private global::System.Collections.Generic.Dictionary<long, ChatAnnouncement> _chatAnnouncement;
    private global::System.Collections.Generic.Dictionary<long, News> _news;
    private global::System.Collections.Generic.Dictionary<long, ResearchTree> _researchTree;
    private global::System.Collections.Generic.Dictionary<long, Research> _research;
    private global::System.Collections.Generic.List<ResearchRarity> _researchRarity;
    private global::System.Collections.Generic.List<ResearchTimeCost> _researchTimeCost;
    private global::System.Collections.Generic.Dictionary<long, LoadingTips> _loadingTips;
    private global::System.Collections.Generic.Dictionary<long, Cutin> _cutin;
    private global::System.Collections.Generic.Dictionary<long, Notification> _notification;
    private global::System.Collections.Generic.Dictionary<long, NotificationPopup> _notificationPopup;
    private global::System.Collections.Generic.Dictionary<long, PuzzleBoard> _puzzleBoard;
    private global::System.Collections.Generic.Dictionary<long, PvpEmotion> _pvpEmotion;
    private global::System.Collections.Generic.Dictionary<long, PvpSeason> _pvpSeason;
    private global::System.Collections.Generic.List<PvpSeasonReward> _pvpSeasonReward;
    private global::System.Collections.Generic.Dictionary<long, PvpTiers> _pvpTiers;
    private global::System.Collections.Generic.Dictionary<long, SuddenDeath> _suddenDeath;
    private global::System.Collections.Generic.List<TutorialAction> _tutorialAction;
    private global::System.Collections.Generic.List<TutorialCondition> _tutorialCondition;
    private global::System.Collections.Generic.List<TutorialSequence> _tutorialSequence;
    private global::System.Collections.Generic.Dictionary<long, TutorialStep> _tutorialStep;
    private global::System.Collections.Generic.Dictionary<long, Dialog> _dialog;
    /// <summary>
    /// String-keyed like the buff-effect table. A Dictionary rejects a null key by throwing, so
    /// every key stored here must be a non-null string.
    /// </summary>
    private global::System.Collections.Generic.Dictionary<string, LocalizeText> _localizeText;
    private global::System.Collections.Generic.List<Errors> _errors;
    private global::System.Collections.Generic.List<BundleShop> _bundleShop;
    private global::System.Collections.Generic.List<EvberaShop> _evberaShop;
    private global::System.Collections.Generic.List<GoldShop> _goldShop;
    private global::System.Collections.Generic.List<EventGroup> _eventGroup;
    private global::System.Collections.Generic.Dictionary<long, EventDetail> _eventDetail;
    private global::System.Collections.Generic.Dictionary<long, ItemShop> _itemShop;
    private global::System.Collections.Generic.List<GuildPrivilege> _guildPrivilege;
    private global::System.Collections.Generic.Dictionary<long, GuildIcon> _guildIcon;
    private global::System.Collections.Generic.List<StoreAchievement> _storeAchievement;
    private global::System.Collections.Generic.Dictionary<long, PinBoard> _pinBoard;
    /// <summary>
    /// The third string-keyed table. Like fields 17 and 60, it goes through the string-key branches
    /// of Read and Write instead of the I64 ones.
    /// </summary>
    private global::System.Collections.Generic.Dictionary<string, ActiveSkillDescriptors> _activeSkillDescriptors;
    private global::System.Collections.Generic.Dictionary<long, EventReward> _eventReward;
    private global::System.Collections.Generic.List<ClassBoost> _classBoost;
    private global::System.Collections.Generic.List<PulseChatChannel> _pulseChatChannel;
    private global::System.Collections.Generic.Dictionary<long, HelpContents> _helpContents;
    private global::System.Collections.Generic.List<HelpItems> _helpItems;
    private global::System.Collections.Generic.List<GuildWarReward> _guildWarReward;
    /// <summary>
    /// The last backing field, for the highest wire ID, 79.
    /// </summary>
    private global::System.Collections.Generic.Dictionary<long, EnemyCharacterStats> _enemyCharacterStats;

    /// <summary>
    /// Wire field 1, a list. The setter raises __isset.keyValue even when given null, but Write
    /// still omits the field because it also requires a non-null value.
    /// </summary>
    public global::System.Collections.Generic.List<KeyValue> KeyValue
    {
      get
      {
        return _keyValue;
      }
      set
      {
        __isset.keyValue = true;
        this._keyValue = value;
      }
    }

    /// <summary>
    /// Wire field 2, a list of Achievement structs. Order is kept on the wire, so index positions
    /// survive a Write followed by a Read.
    /// </summary>
    public global::System.Collections.Generic.List<Achievement> Achievement
    {
      get
      {
        return _achievement;
      }
      set
      {
        __isset.achievement = true;
        this._achievement = value;
      }
    }

    /// <summary>
    /// Wire field 3, a map from long id to Banner. Assigning replaces the whole dictionary
    /// reference; existing entries are not merged.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, Banner> Banner
    {
      get
      {
        return _banner;
      }
      set
      {
        __isset.banner = true;
        this._banner = value;
      }
    }

    /// <summary>
    /// Wire field 4. Entries added through the returned dictionary need no new assignment, because
    /// the flag was already raised when the dictionary itself was assigned.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, World> World
    {
      get
      {
        return _world;
      }
      set
      {
        __isset.world = true;
        this._world = value;
      }
    }

    /// <summary>
    /// Wire field 5, a long-keyed Region map. Until Read or a caller assigns it, the getter returns
    /// null, so callers must check before adding entries.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, Region> Region
    {
      get
      {
        return _region;
      }
      set
      {
        __isset.region = true;
        this._region = value;
      }
    }

    /// <summary>
    /// Wire field 6, a long-keyed Stage map. When field 6 arrives, Read replaces any existing
    /// dictionary here with a new one.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, Stage> Stage
    {
      get
      {
        return _stage;
      }
      set
      {
        __isset.stage = true;
        this._stage = value;
      }
    }

    /// <summary>
    /// Wire field 7, a list rather than a map. StageInfo entries carry no key on the wire, and
    /// duplicate entries are kept as separate items.
    /// </summary>
    public global::System.Collections.Generic.List<StageInfo> StageInfo
    {
      get
      {
        return _stageInfo;
      }
      set
      {
        __isset.stageInfo = true;
        this._stageInfo = value;
      }
    }

    /// <summary>
    /// Wire field 8, a list of StageWaves. An empty list still raises the flag and is written as a
    /// list header with count 0.
    /// </summary>
    public global::System.Collections.Generic.List<StageWaves> StageWaves
    {
      get
      {
        return _stageWaves;
      }
      set
      {
        __isset.stageWaves = true;
        this._stageWaves = value;
      }
    }

    /// <summary>
    /// Wire field 9, keyed by long. A key can appear only once, so if Read sees the same key twice,
    /// the second value overwrites the first.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, StageAltMode> StageAltMode
    {
      get
      {
        return _stageAltMode;
      }
      set
      {
        __isset.stageAltMode = true;
        this._stageAltMode = value;
      }
    }

    /// <summary>
    /// Wire field 10, Character by long key. Its flag is the public __isset.character; lowering it
    /// stops Write from emitting the map while the data stays in place.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, Character> Character
    {
      get
      {
        return _character;
      }
      set
      {
        __isset.character = true;
        this._character = value;
      }
    }

    /// <summary>
    /// Wire field 11, Rarity by long key. The setter does no validation of keys or values; it only
    /// stores the reference and raises the flag.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, Rarity> Rarity
    {
      get
      {
        return _rarity;
      }
      set
      {
        __isset.rarity = true;
        this._rarity = value;
      }
    }

    /// <summary>
    /// Wire field 12, a list of CharacterLevel. Entries are identified by position, not by key, and
    /// keep their order across Write and Read.
    /// </summary>
    public global::System.Collections.Generic.List<CharacterLevel> CharacterLevel
    {
      get
      {
        return _characterLevel;
      }
      set
      {
        __isset.characterLevel = true;
        this._characterLevel = value;
      }
    }

    /// <summary>
    /// Wire field 13. Write emits this map with an I64 key header, so keys are full 64-bit values,
    /// negative ones included.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, TrainingCost> TrainingCost
    {
      get
      {
        return _trainingCost;
      }
      set
      {
        __isset.trainingCost = true;
        this._trainingCost = value;
      }
    }

    /// <summary>
    /// Wire field 14, ActiveSkill by long key. The getter has no side effects, so reading it never
    /// marks the field as set.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, ActiveSkill> ActiveSkill
    {
      get
      {
        return _activeSkill;
      }
      set
      {
        __isset.activeSkill = true;
        this._activeSkill = value;
      }
    }

    /// <summary>
    /// Wire field 15. Setting a new dictionary drops every previous entry, because the property
    /// stores only the reference it is given.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, ActiveSkillLevelUpCondition> ActiveSkillLevelUpCondition
    {
      get
      {
        return _activeSkillLevelUpCondition;
      }
      set
      {
        __isset.activeSkillLevelUpCondition = true;
        this._activeSkillLevelUpCondition = value;
      }
    }

    /// <summary>
    /// Wire field 16, PrimitiveSkill by long key. Once raised, its flag is lowered only by editing
    /// __isset directly; no property does it.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, PrimitiveSkill> PrimitiveSkill
    {
      get
      {
        return _primitiveSkill;
      }
      set
      {
        __isset.primitiveSkill = true;
        this._primitiveSkill = value;
      }
    }

    /// <summary>
    /// Wire field 17, keyed by string. Read fills it using ReadString for keys, and Write sends a
    /// TType.String key header.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<string, BattleBuffEffect> BattleBuffEffect
    {
      get
      {
        return _battleBuffEffect;
      }
      set
      {
        __isset.battleBuffEffect = true;
        this._battleBuffEffect = value;
      }
    }

    /// <summary>
    /// Wire field 18, BattleVisualEffect keyed by long. This differs from field 17 beside it, which
    /// uses string keys.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, BattleVisualEffect> BattleVisualEffect
    {
      get
      {
        return _battleVisualEffect;
      }
      set
      {
        __isset.battleVisualEffect = true;
        this._battleVisualEffect = value;
      }
    }

    /// <summary>
    /// Wire field 19. A null assignment leaves the flag raised, yet Write skips the field because
    /// both conditions must hold.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, LeaderSkill> LeaderSkill
    {
      get
      {
        return _leaderSkill;
      }
      set
      {
        __isset.leaderSkill = true;
        this._leaderSkill = value;
      }
    }

    /// <summary>
    /// Wire field 20, CardBacks by long key. The collection is held by reference, so later changes
    /// the caller makes to it are what Write sends.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, CardBacks> CardBacks
    {
      get
      {
        return _cardBacks;
      }
      set
      {
        __isset.cardBacks = true;
        this._cardBacks = value;
      }
    }

    /// <summary>
    /// Wire field 21, Gear by long key. Empty and null differ on the wire: empty sends a map header
    /// of size 0, while null sends nothing.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, Gear> Gear
    {
      get
      {
        return _gear;
      }
      set
      {
        __isset.gear = true;
        this._gear = value;
      }
    }

    /// <summary>
    /// Wire field 22, Souls by long key. Read assigns through this setter, so receiving field 22
    /// raises __isset.souls.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, Souls> Souls
    {
      get
      {
        return _souls;
      }
      set
      {
        __isset.souls = true;
        this._souls = value;
      }
    }

    /// <summary>
    /// Wire field 23, SoulFusion by long key. Read accepts it only if it arrives as TType.Map; any
    /// other type is skipped and this property is left untouched.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, SoulFusion> SoulFusion
    {
      get
      {
        return _soulFusion;
      }
      set
      {
        __isset.soulFusion = true;
        this._soulFusion = value;
      }
    }

    /// <summary>
    /// Wire field 24, a list of Reward structs. They are kept in arrival order, with no key to look
    /// them up by.
    /// </summary>
    public global::System.Collections.Generic.List<Reward> Reward
    {
      get
      {
        return _reward;
      }
      set
      {
        __isset.reward = true;
        this._reward = value;
      }
    }

    /// <summary>
    /// Wire field 25, Item by long key. Each key is written just before its value, which is what
    /// lets Read rebuild id-to-item lookups.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, Item> Item
    {
      get
      {
        return _item;
      }
      set
      {
        __isset.item = true;
        this._item = value;
      }
    }

    /// <summary>
    /// Wire field 26, Currency by long key. The flag it raises, __isset.currency, is the same one
    /// Write tests before emitting field 26.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, Currency> Currency
    {
      get
      {
        return _currency;
      }
      set
      {
        __isset.currency = true;
        this._currency = value;
      }
    }

    /// <summary>
    /// Wire field 27, Purchase by long key. Write sends pairs in whatever order the Dictionary
    /// enumerates them, not sorted by key.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, Purchase> Purchase
    {
      get
      {
        return _purchase;
      }
      set
      {
        __isset.purchase = true;
        this._purchase = value;
      }
    }

    /// <summary>
    /// Wire field 28, Difficulty by long key. ID 28 and the name literal are fixed in Read and
    /// Write, so renaming this property would not change the format.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, Difficulty> Difficulty
    {
      get
      {
        return _difficulty;
      }
      set
      {
        __isset.difficulty = true;
        this._difficulty = value;
      }
    }

    /// <summary>
    /// Wire field 29, GachaOffer by long key. It is the first of the gacha fields 29 to 34, which
    /// mix maps and lists.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, GachaOffer> GachaOffer
    {
      get
      {
        return _gachaOffer;
      }
      set
      {
        __isset.gachaOffer = true;
        this._gachaOffer = value;
      }
    }

    /// <summary>
    /// Wire field 30, a list of GachaBucket with no key, placed between the keyed fields 29 and 31.
    /// </summary>
    public global::System.Collections.Generic.List<GachaBucket> GachaBucket
    {
      get
      {
        return _gachaBucket;
      }
      set
      {
        __isset.gachaBucket = true;
        this._gachaBucket = value;
      }
    }

    /// <summary>
    /// Wire field 31, GachaDetail. Keys are 64-bit values from ReadI64, so any long is accepted,
    /// zero and negatives included.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, GachaDetail> GachaDetail
    {
      get
      {
        return _gachaDetail;
      }
      set
      {
        __isset.gachaDetail = true;
        this._gachaDetail = value;
      }
    }

    /// <summary>
    /// Wire field 32, GachaOfferDetail by long key. It is separate from field 29, with its own flag
    /// and its own wire slot.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, GachaOfferDetail> GachaOfferDetail
    {
      get
      {
        return _gachaOfferDetail;
      }
      set
      {
        __isset.gachaOfferDetail = true;
        this._gachaOfferDetail = value;
      }
    }

    /// <summary>
    /// Wire field 33, GachaGroup by long key. It appears on the wire only after it has been
    /// assigned a non-null value.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, GachaGroup> GachaGroup
    {
      get
      {
        return _gachaGroup;
      }
      set
      {
        __isset.gachaGroup = true;
        this._gachaGroup = value;
      }
    }

    /// <summary>
    /// Wire field 34, a GachaFeatured list. Each element writes itself, so a null element would
    /// throw NullReferenceException during Write.
    /// </summary>
    public global::System.Collections.Generic.List<GachaFeatured> GachaFeatured
    {
      get
      {
        return _gachaFeatured;
      }
      set
      {
        __isset.gachaFeatured = true;
        this._gachaFeatured = value;
      }
    }

    /// <summary>
    /// Wire field 35, a DailyBonusReward list. It sits next to field 36 in numbering, but this
    /// class links neither one to the other.
    /// </summary>
    public global::System.Collections.Generic.List<DailyBonusReward> DailyBonusReward
    {
      get
      {
        return _dailyBonusReward;
      }
      set
      {
        __isset.dailyBonusReward = true;
        this._dailyBonusReward = value;
      }
    }

    /// <summary>
    /// Wire field 36, a DailyBonusCampaign list. Read builds a new list each time field 36 arrives,
    /// so if the field repeats, only its last copy is kept.
    /// </summary>
    public global::System.Collections.Generic.List<DailyBonusCampaign> DailyBonusCampaign
    {
      get
      {
        return _dailyBonusCampaign;
      }
      set
      {
        __isset.dailyBonusCampaign = true;
        this._dailyBonusCampaign = value;
      }
    }

    /// <summary>
    /// Wire field 37, RewardCampaign by long key, unlike the two list-based fields just before it.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, RewardCampaign> RewardCampaign
    {
      get
      {
        return _rewardCampaign;
      }
      set
      {
        __isset.rewardCampaign = true;
        this._rewardCampaign = value;
      }
    }

    /// <summary>
    /// Wire field 38, PlayerData by long key. Read and Write handle it exactly like every other
    /// long-keyed table.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, PlayerData> PlayerData
    {
      get
      {
        return _playerData;
      }
      set
      {
        __isset.playerData = true;
        this._playerData = value;
      }
    }

    /// <summary>
    /// Wire field 39, ChatAnnouncement by long key. The setter neither validates nor copies the
    /// dictionary it receives.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, ChatAnnouncement> ChatAnnouncement
    {
      get
      {
        return _chatAnnouncement;
      }
      set
      {
        __isset.chatAnnouncement = true;
        this._chatAnnouncement = value;
      }
    }

    /// <summary>
    /// Wire field 40, News by long key. A Read whose stream lacks field 40 leaves any earlier value
    /// here unchanged.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, News> News
    {
      get
      {
        return _news;
      }
      set
      {
        __isset.news = true;
        this._news = value;
      }
    }

    /// <summary>
    /// Wire field 41, ResearchTree by long key. It starts the research run of fields 41 to 44: two
    /// maps, then two lists.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, ResearchTree> ResearchTree
    {
      get
      {
        return _researchTree;
      }
      set
      {
        __isset.researchTree = true;
        this._researchTree = value;
      }
    }

    /// <summary>
    /// Wire field 42, Research by long key. It is held separately from the tree table at field 41,
    /// with its own flag.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, Research> Research
    {
      get
      {
        return _research;
      }
      set
      {
        __isset.research = true;
        this._research = value;
      }
    }

    /// <summary>
    /// Wire field 43, a ResearchRarity list. Unlike the Rarity map at field 11, its entries carry
    /// no key.
    /// </summary>
    public global::System.Collections.Generic.List<ResearchRarity> ResearchRarity
    {
      get
      {
        return _researchRarity;
      }
      set
      {
        __isset.researchRarity = true;
        this._researchRarity = value;
      }
    }

    /// <summary>
    /// Wire field 44, a ResearchTimeCost list. Write takes its count header from List.Count at the
    /// moment of writing.
    /// </summary>
    public global::System.Collections.Generic.List<ResearchTimeCost> ResearchTimeCost
    {
      get
      {
        return _researchTimeCost;
      }
      set
      {
        __isset.researchTimeCost = true;
        this._researchTimeCost = value;
      }
    }

    /// <summary>
    /// Wire field 45, LoadingTips by long key. Replacing the dictionary does not reset the flag; it
    /// stays raised.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, LoadingTips> LoadingTips
    {
      get
      {
        return _loadingTips;
      }
      set
      {
        __isset.loadingTips = true;
        this._loadingTips = value;
      }
    }

    /// <summary>
    /// Wire field 46, Cutin by long key. Write sends the lowercase name literal cutin with ID 46.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, Cutin> Cutin
    {
      get
      {
        return _cutin;
      }
      set
      {
        __isset.cutin = true;
        this._cutin = value;
      }
    }

    /// <summary>
    /// Wire field 47, Notification by long key. The popup table at field 48 is a separate
    /// collection with its own flag.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, Notification> Notification
    {
      get
      {
        return _notification;
      }
      set
      {
        __isset.notification = true;
        this._notification = value;
      }
    }

    /// <summary>
    /// Wire field 48, NotificationPopup by long key. Nothing ties its keys to those of field 47
    /// within this class.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, NotificationPopup> NotificationPopup
    {
      get
      {
        return _notificationPopup;
      }
      set
      {
        __isset.notificationPopup = true;
        this._notificationPopup = value;
      }
    }

    /// <summary>
    /// Wire field 49, PuzzleBoard by long key. Read rebuilds it from scratch, so stale boards from
    /// an earlier Read do not survive a new field 49.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, PuzzleBoard> PuzzleBoard
    {
      get
      {
        return _puzzleBoard;
      }
      set
      {
        __isset.puzzleBoard = true;
        this._puzzleBoard = value;
      }
    }

    /// <summary>
    /// Wire field 50, PvpEmotion by long key. It starts the PvP run of fields 50 to 54, which are
    /// maps apart from the list at 52.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, PvpEmotion> PvpEmotion
    {
      get
      {
        return _pvpEmotion;
      }
      set
      {
        __isset.pvpEmotion = true;
        this._pvpEmotion = value;
      }
    }

    /// <summary>
    /// Wire field 51, PvpSeason by long key. Like every map here, it keeps one value per key.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, PvpSeason> PvpSeason
    {
      get
      {
        return _pvpSeason;
      }
      set
      {
        __isset.pvpSeason = true;
        this._pvpSeason = value;
      }
    }

    /// <summary>
    /// Wire field 52, a PvpSeasonReward list. It is the only list among the PvP fields, so its
    /// entries have no keys.
    /// </summary>
    public global::System.Collections.Generic.List<PvpSeasonReward> PvpSeasonReward
    {
      get
      {
        return _pvpSeasonReward;
      }
      set
      {
        __isset.pvpSeasonReward = true;
        this._pvpSeasonReward = value;
      }
    }

    /// <summary>
    /// Wire field 53, PvpTiers by long key. If this field repeats on the wire, the later copy
    /// replaces the earlier one entirely.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, PvpTiers> PvpTiers
    {
      get
      {
        return _pvpTiers;
      }
      set
      {
        __isset.pvpTiers = true;
        this._pvpTiers = value;
      }
    }

    /// <summary>
    /// Wire field 54, SuddenDeath by long key. It is set and written under the same null-plus-flag
    /// rule as the rest.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, SuddenDeath> SuddenDeath
    {
      get
      {
        return _suddenDeath;
      }
      set
      {
        __isset.suddenDeath = true;
        this._suddenDeath = value;
      }
    }

    /// <summary>
    /// Wire field 55, a TutorialAction list. Fields 55 to 57 are lists, and the step table at 58 is
    /// a map.
    /// </summary>
    public global::System.Collections.Generic.List<TutorialAction> TutorialAction
    {
      get
      {
        return _tutorialAction;
      }
      set
      {
        __isset.tutorialAction = true;
        this._tutorialAction = value;
      }
    }

    /// <summary>
    /// Wire field 56, a TutorialCondition list. Element order is preserved exactly as received.
    /// </summary>
    public global::System.Collections.Generic.List<TutorialCondition> TutorialCondition
    {
      get
      {
        return _tutorialCondition;
      }
      set
      {
        __isset.tutorialCondition = true;
        this._tutorialCondition = value;
      }
    }

    /// <summary>
    /// Wire field 57, a TutorialSequence list. Write sends its elements in list order, one nested
    /// struct each.
    /// </summary>
    public global::System.Collections.Generic.List<TutorialSequence> TutorialSequence
    {
      get
      {
        return _tutorialSequence;
      }
      set
      {
        __isset.tutorialSequence = true;
        this._tutorialSequence = value;
      }
    }

    /// <summary>
    /// Wire field 58, TutorialStep by long key. It follows three unkeyed tutorial lists.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, TutorialStep> TutorialStep
    {
      get
      {
        return _tutorialStep;
      }
      set
      {
        __isset.tutorialStep = true;
        this._tutorialStep = value;
      }
    }

    /// <summary>
    /// Wire field 59, Dialog by long key. Assigning an empty dictionary still makes Write emit a
    /// map header with count 0.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, Dialog> Dialog
    {
      get
      {
        return _dialog;
      }
      set
      {
        __isset.dialog = true;
        this._dialog = value;
      }
    }

    /// <summary>
    /// Wire field 60, the second string-keyed table. Keys go through ReadString and WriteString,
    /// never I64.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<string, LocalizeText> LocalizeText
    {
      get
      {
        return _localizeText;
      }
      set
      {
        __isset.localizeText = true;
        this._localizeText = value;
      }
    }

    /// <summary>
    /// Wire field 61, an Errors list. Elements are looked up by position only, since the list
    /// carries no keys.
    /// </summary>
    public global::System.Collections.Generic.List<Errors> Errors
    {
      get
      {
        return _errors;
      }
      set
      {
        __isset.errors = true;
        this._errors = value;
      }
    }

    /// <summary>
    /// Wire field 62, a BundleShop list. It begins the shop and event run of fields 62 to 67.
    /// </summary>
    public global::System.Collections.Generic.List<BundleShop> BundleShop
    {
      get
      {
        return _bundleShop;
      }
      set
      {
        __isset.bundleShop = true;
        this._bundleShop = value;
      }
    }

    /// <summary>
    /// Wire field 63, an EvberaShop list. The name is kept as written, and Write sends it as
    /// evberaShop.
    /// </summary>
    public global::System.Collections.Generic.List<EvberaShop> EvberaShop
    {
      get
      {
        return _evberaShop;
      }
      set
      {
        __isset.evberaShop = true;
        this._evberaShop = value;
      }
    }

    /// <summary>
    /// Wire field 64, a GoldShop list. Like the other shop lists, it is written in list order.
    /// </summary>
    public global::System.Collections.Generic.List<GoldShop> GoldShop
    {
      get
      {
        return _goldShop;
      }
      set
      {
        __isset.goldShop = true;
        this._goldShop = value;
      }
    }

    /// <summary>
    /// Wire field 65, an EventGroup list. It pairs with the EventDetail map at field 66 only by
    /// number.
    /// </summary>
    public global::System.Collections.Generic.List<EventGroup> EventGroup
    {
      get
      {
        return _eventGroup;
      }
      set
      {
        __isset.eventGroup = true;
        this._eventGroup = value;
      }
    }

    /// <summary>
    /// Wire field 66, EventDetail by long key. It is read and written independently of the list at
    /// field 65.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, EventDetail> EventDetail
    {
      get
      {
        return _eventDetail;
      }
      set
      {
        __isset.eventDetail = true;
        this._eventDetail = value;
      }
    }

    /// <summary>
    /// Wire field 67, ItemShop by long key. It is the only keyed table among the shop fields.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, ItemShop> ItemShop
    {
      get
      {
        return _itemShop;
      }
      set
      {
        __isset.itemShop = true;
        this._itemShop = value;
      }
    }

    /// <summary>
    /// Wire field 68, a GuildPrivilege list. The entries carry no keys on the wire.
    /// </summary>
    public global::System.Collections.Generic.List<GuildPrivilege> GuildPrivilege
    {
      get
      {
        return _guildPrivilege;
      }
      set
      {
        __isset.guildPrivilege = true;
        this._guildPrivilege = value;
      }
    }

    /// <summary>
    /// Wire field 69, GuildIcon by long key. The setter stores whatever dictionary it is given,
    /// null included.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, GuildIcon> GuildIcon
    {
      get
      {
        return _guildIcon;
      }
      set
      {
        __isset.guildIcon = true;
        this._guildIcon = value;
      }
    }

    /// <summary>
    /// Wire field 70, a StoreAchievement list. It is separate from the Achievement list at field 2.
    /// </summary>
    public global::System.Collections.Generic.List<StoreAchievement> StoreAchievement
    {
      get
      {
        return _storeAchievement;
      }
      set
      {
        __isset.storeAchievement = true;
        this._storeAchievement = value;
      }
    }

    /// <summary>
    /// Wire field 71, PinBoard by long key. Its flag is raised on assignment, whether by a caller
    /// or by Read.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, PinBoard> PinBoard
    {
      get
      {
        return _pinBoard;
      }
      set
      {
        __isset.pinBoard = true;
        this._pinBoard = value;
      }
    }

    /// <summary>
    /// Wire field 72, the third string-keyed table. It is read with ReadString keys and written
    /// with a TType.String key header.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<string, ActiveSkillDescriptors> ActiveSkillDescriptors
    {
      get
      {
        return _activeSkillDescriptors;
      }
      set
      {
        __isset.activeSkillDescriptors = true;
        this._activeSkillDescriptors = value;
      }
    }

    /// <summary>
    /// Wire field 73, EventReward by long key. A repeated key on the wire keeps only its last
    /// value.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, EventReward> EventReward
    {
      get
      {
        return _eventReward;
      }
      set
      {
        __isset.eventReward = true;
        this._eventReward = value;
      }
    }

    /// <summary>
    /// Wire field 74, a ClassBoost list. Entries stay in the order they arrived.
    /// </summary>
    public global::System.Collections.Generic.List<ClassBoost> ClassBoost
    {
      get
      {
        return _classBoost;
      }
      set
      {
        __isset.classBoost = true;
        this._classBoost = value;
      }
    }

    /// <summary>
    /// Wire field 75, a PulseChatChannel list. The entries carry no keys on the wire.
    /// </summary>
    public global::System.Collections.Generic.List<PulseChatChannel> PulseChatChannel
    {
      get
      {
        return _pulseChatChannel;
      }
      set
      {
        __isset.pulseChatChannel = true;
        this._pulseChatChannel = value;
      }
    }

    /// <summary>
    /// Wire field 76, HelpContents by long key. The list at field 77 is a separate collection.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, HelpContents> HelpContents
    {
      get
      {
        return _helpContents;
      }
      set
      {
        __isset.helpContents = true;
        this._helpContents = value;
      }
    }

    /// <summary>
    /// Wire field 77, a HelpItems list. It is read and written independently of the HelpContents
    /// map.
    /// </summary>
    public global::System.Collections.Generic.List<HelpItems> HelpItems
    {
      get
      {
        return _helpItems;
      }
      set
      {
        __isset.helpItems = true;
        this._helpItems = value;
      }
    }

    /// <summary>
    /// Wire field 78, a GuildWarReward list. An empty list is still written, with count 0.
    /// </summary>
    public global::System.Collections.Generic.List<GuildWarReward> GuildWarReward
    {
      get
      {
        return _guildWarReward;
      }
      set
      {
        __isset.guildWarReward = true;
        this._guildWarReward = value;
      }
    }

    /// <summary>
    /// Wire field 79, EnemyCharacterStats by long key. This is the highest ID handled, so any
    /// incoming ID above 79 falls to Read's default branch.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<long, EnemyCharacterStats> EnemyCharacterStats
    {
      get
      {
        return _enemyCharacterStats;
      }
      set
      {
        __isset.enemyCharacterStats = true;
        this._enemyCharacterStats = value;
      }
    }


    /// <summary>
    /// Public, so callers can see which fields have been assigned or read, and can lower a flag to
    /// make Write omit that field without clearing its data.
    /// </summary>
    public Isset __isset;
    /// <summary>
    /// Being a struct, __isset lives inline in each MasterData instance, and every flag starts
    /// false. Copying the struct gives an independent snapshot of the flags.
    /// </summary>
    [System.Serializable]
    public struct Isset {
      /// <summary>
      /// There is one flag per wire field, named after the field-name literal Write sends; the 79
      /// flags match the 79 collections.
      /// </summary>
      public bool keyValue;
      public bool achievement;
      public bool banner;
      public bool world;
      public bool region;
      public bool stage;
      public bool stageInfo;
      public bool stageWaves;
      public bool stageAltMode;
      public bool character;
      public bool rarity;
      public bool characterLevel;
      public bool trainingCost;
      public bool activeSkill;
      public bool activeSkillLevelUpCondition;
      public bool primitiveSkill;
      public bool battleBuffEffect;
      public bool battleVisualEffect;
      public bool leaderSkill;
      public bool cardBacks;
      public bool gear;
      public bool souls;
      public bool soulFusion;
      public bool reward;
      public bool item;
      public bool currency;
      public bool purchase;
      public bool difficulty;
      public bool gachaOffer;
      public bool gachaBucket;
      public bool gachaDetail;
      public bool gachaOfferDetail;
      public bool gachaGroup;
      public bool gachaFeatured;
      public bool dailyBonusReward;
      public bool dailyBonusCampaign;
      public bool rewardCampaign;
      public bool playerData;
      public bool chatAnnouncement;
      public bool news;
      public bool researchTree;
      public bool research;
      public bool researchRarity;
      public bool researchTimeCost;
      public bool loadingTips;
      public bool cutin;
      public bool notification;
      public bool notificationPopup;
      public bool puzzleBoard;
      public bool pvpEmotion;
      public bool pvpSeason;
      public bool pvpSeasonReward;
      public bool pvpTiers;
      public bool suddenDeath;
      public bool tutorialAction;
      public bool tutorialCondition;
      public bool tutorialSequence;
      public bool tutorialStep;
      public bool dialog;
      public bool localizeText;
      public bool errors;
      public bool bundleShop;
      public bool evberaShop;
      public bool goldShop;
      public bool eventGroup;
      public bool eventDetail;
      public bool itemShop;
      public bool guildPrivilege;
      public bool guildIcon;
      public bool storeAchievement;
      public bool pinBoard;
      public bool activeSkillDescriptors;
      public bool eventReward;
      public bool classBoost;
      public bool pulseChatChannel;
      public bool helpContents;
      public bool helpItems;
      public bool guildWarReward;
      public bool enemyCharacterStats;
    }

    /// <summary>
    /// Leaves every collection null and every flag false, so a fresh instance writes an empty
    /// struct holding only the Stop marker.
    /// </summary>
    public MasterData() {
    }

    /// <summary>
    /// Fills this instance in place from iprot without resetting collections first, so on a reused
    /// instance any field the stream omits keeps its old value. Fields may arrive in any order, and
    /// IDs this class does not handle are skipped rather than rejected.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Pairs with the ReadStructEnd after the loop, so the protocol sees balanced begin and end
      // calls around the fields.
      iprot.ReadStructBegin();
      // Leaves only through the Stop break. An exception from a protocol read propagates out and
      // leaves the fields read so far already assigned.
      while (true)
      {
        // Each pass consumes one field header carrying a type and a numeric ID. Dispatch uses only
        // those two values, never the field name.
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // Stop ends this struct's field sequence, so the loop breaks before ReadFieldEnd; nothing
        // of this struct follows it.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        // IDs 1 to 79 each lead to one collection. Every case checks the wire type before reading
        // any elements.
        switch (field.ID)
        {
          // Field 1 must be a list. A list header with count 2 leads to two KeyValue reads,
          // appended in order.
          case 1:
            // A type mismatch means the sender's schema differs. The else branch skips the value
            // so the stream stays aligned for the next field.
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // Assigning through the property raises __isset.keyValue before any element is
                // read, so even a zero-length list counts as present.
                KeyValue = new global::System.Collections.Generic.List<KeyValue>();
                // The header gives an element type and a count. The element type is not compared
                // with Struct; every element is read as a KeyValue.
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                // With a count of 3 this calls Read three times. A count of 0 or below runs no
                // iterations and yields an empty list.
                for(int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  KeyValue _elem2;
                  _elem2 = new KeyValue();
                  _elem2 = new KeyValue();
                  // The element's Read takes over the stream here, and the next element or
                  // ReadListEnd is read from wherever it stops.
                  _elem2.Read(iprot);
                  // Appends to the list just assigned, keeping wire order.
                  KeyValue.Add(_elem2);
                }
                // Closes the list after all Count nested reads, balancing ReadListBegin.
                iprot.ReadListEnd();
              }
            } else { 
              // TProtocolUtil.Skip consumes one value of the announced type, nested contents
              // included, without storing it. KeyValue keeps whatever it held before.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 2, the Achievement list, takes the same list path as field 1: header, Count
          // element reads, then ReadListEnd.
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Achievement = new global::System.Collections.Generic.List<Achievement>();
                Thrift.Protocol.TList _list3 = iprot.ReadListBegin();
                for(int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  Achievement _elem5;
                  _elem5 = new Achievement();
                  _elem5 = new Achievement();
                  _elem5.Read(iprot);
                  Achievement.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 3 must be a map. Each of the Count iterations reads one long key and then one
          // Banner struct.
          case 3:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                Banner = new global::System.Collections.Generic.Dictionary<long, Banner>();
                // The map header carries key type, value type and count. The key and value types
                // are not checked against I64 and Struct.
                Thrift.Protocol.TMap _map6 = iprot.ReadMapBegin();
                for(int _i7 = 0; _i7 < _map6.Count; ++_i7)
                {
                  long _key8;
                  Banner _val9;
                  // Keys come before values on the wire, so the key has to be read first.
                  _key8 = iprot.ReadI64();
                  _val9 = new Banner();
                  _val9.Read(iprot);
                  // Uses the indexer, not Add, so a repeated key overwrites instead of throwing.
                  // With keys 5, 7, 5 under a count of 3, two entries remain and key 5 holds the
                  // third value.
                  Banner[_key8] = _val9;
                }
                // Closes the map once exactly Count pairs have been read.
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 4, the World map keyed by long. A non-map type here is skipped, and World keeps
          // its prior value.
          case 4:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                World = new global::System.Collections.Generic.Dictionary<long, World>();
                Thrift.Protocol.TMap _map10 = iprot.ReadMapBegin();
                for(int _i11 = 0; _i11 < _map10.Count; ++_i11)
                {
                  long _key12;
                  World _val13;
                  _key12 = iprot.ReadI64();
                  _val13 = new World();
                  _val13.Read(iprot);
                  World[_key12] = _val13;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 5, the Region map. A header count of 4 means four key reads and four Region
          // reads, alternating.
          case 5:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                Region = new global::System.Collections.Generic.Dictionary<long, Region>();
                Thrift.Protocol.TMap _map14 = iprot.ReadMapBegin();
                for(int _i15 = 0; _i15 < _map14.Count; ++_i15)
                {
                  long _key16;
                  Region _val17;
                  _key16 = iprot.ReadI64();
                  _val17 = new Region();
                  _val17.Read(iprot);
                  Region[_key16] = _val17;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 6, the Stage map. A fresh dictionary is assigned before the header is read, so
          // earlier stages are discarded.
          case 6:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                Stage = new global::System.Collections.Generic.Dictionary<long, Stage>();
                Thrift.Protocol.TMap _map18 = iprot.ReadMapBegin();
                for(int _i19 = 0; _i19 < _map18.Count; ++_i19)
                {
                  long _key20;
                  Stage _val21;
                  _key20 = iprot.ReadI64();
                  _val21 = new Stage();
                  _val21.Read(iprot);
                  Stage[_key20] = _val21;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 7 is a list, so no keys are read. Each StageInfo is appended in arrival order.
          case 7:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                StageInfo = new global::System.Collections.Generic.List<StageInfo>();
                Thrift.Protocol.TList _list22 = iprot.ReadListBegin();
                for(int _i23 = 0; _i23 < _list22.Count; ++_i23)
                {
                  StageInfo _elem24;
                  _elem24 = new StageInfo();
                  _elem24 = new StageInfo();
                  _elem24.Read(iprot);
                  StageInfo.Add(_elem24);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 8, the StageWaves list. A count of 0 still assigns an empty list and raises the
          // flag.
          case 8:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                StageWaves = new global::System.Collections.Generic.List<StageWaves>();
                Thrift.Protocol.TList _list25 = iprot.ReadListBegin();
                for(int _i26 = 0; _i26 < _list25.Count; ++_i26)
                {
                  StageWaves _elem27;
                  _elem27 = new StageWaves();
                  _elem27 = new StageWaves();
                  _elem27.Read(iprot);
                  StageWaves.Add(_elem27);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 9, the StageAltMode map keyed by long. A repeated key keeps only the later
          // value.
          case 9:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                StageAltMode = new global::System.Collections.Generic.Dictionary<long, StageAltMode>();
                Thrift.Protocol.TMap _map28 = iprot.ReadMapBegin();
                for(int _i29 = 0; _i29 < _map28.Count; ++_i29)
                {
                  long _key30;
                  StageAltMode _val31;
                  _key30 = iprot.ReadI64();
                  _val31 = new StageAltMode();
                  _val31.Read(iprot);
                  StageAltMode[_key30] = _val31;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 10, the Character map. The pairs fill the dictionary in wire order, but lookups
          // go by key.
          case 10:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                Character = new global::System.Collections.Generic.Dictionary<long, Character>();
                Thrift.Protocol.TMap _map32 = iprot.ReadMapBegin();
                for(int _i33 = 0; _i33 < _map32.Count; ++_i33)
                {
                  long _key34;
                  Character _val35;
                  _key34 = iprot.ReadI64();
                  _val35 = new Character();
                  _val35.Read(iprot);
                  Character[_key34] = _val35;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 11, the Rarity map keyed by long. A list arriving under ID 11 would be skipped
          // here rather than read.
          case 11:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                Rarity = new global::System.Collections.Generic.Dictionary<long, Rarity>();
                Thrift.Protocol.TMap _map36 = iprot.ReadMapBegin();
                for(int _i37 = 0; _i37 < _map36.Count; ++_i37)
                {
                  long _key38;
                  Rarity _val39;
                  _key38 = iprot.ReadI64();
                  _val39 = new Rarity();
                  _val39.Read(iprot);
                  Rarity[_key38] = _val39;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 12, the CharacterLevel list. Elements are appended in order, and duplicates are
          // kept.
          case 12:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                CharacterLevel = new global::System.Collections.Generic.List<CharacterLevel>();
                Thrift.Protocol.TList _list40 = iprot.ReadListBegin();
                for(int _i41 = 0; _i41 < _list40.Count; ++_i41)
                {
                  CharacterLevel _elem42;
                  _elem42 = new CharacterLevel();
                  _elem42 = new CharacterLevel();
                  _elem42.Read(iprot);
                  CharacterLevel.Add(_elem42);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 13, the TrainingCost map. Each key is read with ReadI64 before its value struct.
          case 13:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                TrainingCost = new global::System.Collections.Generic.Dictionary<long, TrainingCost>();
                Thrift.Protocol.TMap _map43 = iprot.ReadMapBegin();
                for(int _i44 = 0; _i44 < _map43.Count; ++_i44)
                {
                  long _key45;
                  TrainingCost _val46;
                  _key45 = iprot.ReadI64();
                  _val46 = new TrainingCost();
                  _val46.Read(iprot);
                  TrainingCost[_key45] = _val46;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 14, the ActiveSkill map. Three pairs in the header mean three keyed entries,
          // unless a key repeats.
          case 14:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                ActiveSkill = new global::System.Collections.Generic.Dictionary<long, ActiveSkill>();
                Thrift.Protocol.TMap _map47 = iprot.ReadMapBegin();
                for(int _i48 = 0; _i48 < _map47.Count; ++_i48)
                {
                  long _key49;
                  ActiveSkill _val50;
                  _key49 = iprot.ReadI64();
                  _val50 = new ActiveSkill();
                  _val50.Read(iprot);
                  ActiveSkill[_key49] = _val50;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 15, the ActiveSkillLevelUpCondition map keyed by long. It follows the same map
          // path as field 14.
          case 15:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                ActiveSkillLevelUpCondition = new global::System.Collections.Generic.Dictionary<long, ActiveSkillLevelUpCondition>();
                Thrift.Protocol.TMap _map51 = iprot.ReadMapBegin();
                for(int _i52 = 0; _i52 < _map51.Count; ++_i52)
                {
                  long _key53;
                  ActiveSkillLevelUpCondition _val54;
                  _key53 = iprot.ReadI64();
                  _val54 = new ActiveSkillLevelUpCondition();
                  _val54.Read(iprot);
                  ActiveSkillLevelUpCondition[_key53] = _val54;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 16, the PrimitiveSkill map. A type mismatch skips the value and leaves the flag
          // as it was.
          case 16:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                PrimitiveSkill = new global::System.Collections.Generic.Dictionary<long, PrimitiveSkill>();
                Thrift.Protocol.TMap _map55 = iprot.ReadMapBegin();
                for(int _i56 = 0; _i56 < _map55.Count; ++_i56)
                {
                  long _key57;
                  PrimitiveSkill _val58;
                  _key57 = iprot.ReadI64();
                  _val58 = new PrimitiveSkill();
                  _val58.Read(iprot);
                  PrimitiveSkill[_key57] = _val58;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 17 uses string keys. The header's key type is still not checked, and ReadString
          // is called for every key.
          case 17:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                BattleBuffEffect = new global::System.Collections.Generic.Dictionary<string, BattleBuffEffect>();
                Thrift.Protocol.TMap _map59 = iprot.ReadMapBegin();
                for(int _i60 = 0; _i60 < _map59.Count; ++_i60)
                {
                  string _key61;
                  BattleBuffEffect _val62;
                  // The string key is read before its value, just as long keys are in the other
                  // maps.
                  _key61 = iprot.ReadString();
                  _val62 = new BattleBuffEffect();
                  _val62.Read(iprot);
                  // A repeated string key overwrites the earlier value. Matching is ordinal,
                  // because the dictionary uses the default string comparer.
                  BattleBuffEffect[_key61] = _val62;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 18, the BattleVisualEffect map, goes back to long keys.
          case 18:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                BattleVisualEffect = new global::System.Collections.Generic.Dictionary<long, BattleVisualEffect>();
                Thrift.Protocol.TMap _map63 = iprot.ReadMapBegin();
                for(int _i64 = 0; _i64 < _map63.Count; ++_i64)
                {
                  long _key65;
                  BattleVisualEffect _val66;
                  _key65 = iprot.ReadI64();
                  _val66 = new BattleVisualEffect();
                  _val66.Read(iprot);
                  BattleVisualEffect[_key65] = _val66;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 19, the LeaderSkill map. Entries are stored by key, and any key repeated on the
          // wire keeps its last value.
          case 19:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                LeaderSkill = new global::System.Collections.Generic.Dictionary<long, LeaderSkill>();
                Thrift.Protocol.TMap _map67 = iprot.ReadMapBegin();
                for(int _i68 = 0; _i68 < _map67.Count; ++_i68)
                {
                  long _key69;
                  LeaderSkill _val70;
                  _key69 = iprot.ReadI64();
                  _val70 = new LeaderSkill();
                  _val70.Read(iprot);
                  LeaderSkill[_key69] = _val70;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 20, the CardBacks map keyed by long. It follows the same read path as the other
          // long-keyed maps.
          case 20:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                CardBacks = new global::System.Collections.Generic.Dictionary<long, CardBacks>();
                Thrift.Protocol.TMap _map71 = iprot.ReadMapBegin();
                for(int _i72 = 0; _i72 < _map71.Count; ++_i72)
                {
                  long _key73;
                  CardBacks _val74;
                  _key73 = iprot.ReadI64();
                  _val74 = new CardBacks();
                  _val74.Read(iprot);
                  CardBacks[_key73] = _val74;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 21, the Gear map. A header count of 0 leaves an empty dictionary, which still
          // counts as set.
          case 21:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                Gear = new global::System.Collections.Generic.Dictionary<long, Gear>();
                Thrift.Protocol.TMap _map75 = iprot.ReadMapBegin();
                for(int _i76 = 0; _i76 < _map75.Count; ++_i76)
                {
                  long _key77;
                  Gear _val78;
                  _key77 = iprot.ReadI64();
                  _val78 = new Gear();
                  _val78.Read(iprot);
                  Gear[_key77] = _val78;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 22, the Souls map keyed by long. Read assigns through the property, raising
          // __isset.souls.
          case 22:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                Souls = new global::System.Collections.Generic.Dictionary<long, Souls>();
                Thrift.Protocol.TMap _map79 = iprot.ReadMapBegin();
                for(int _i80 = 0; _i80 < _map79.Count; ++_i80)
                {
                  long _key81;
                  Souls _val82;
                  _key81 = iprot.ReadI64();
                  _val82 = new Souls();
                  _val82.Read(iprot);
                  Souls[_key81] = _val82;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 23, the SoulFusion map. If the field arrives as another type, it is discarded
          // whole by Skip.
          case 23:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                SoulFusion = new global::System.Collections.Generic.Dictionary<long, SoulFusion>();
                Thrift.Protocol.TMap _map83 = iprot.ReadMapBegin();
                for(int _i84 = 0; _i84 < _map83.Count; ++_i84)
                {
                  long _key85;
                  SoulFusion _val86;
                  _key85 = iprot.ReadI64();
                  _val86 = new SoulFusion();
                  _val86.Read(iprot);
                  SoulFusion[_key85] = _val86;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 24 is the Reward list. With a count of 5, five Reward structs are read and
          // appended in order.
          case 24:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Reward = new global::System.Collections.Generic.List<Reward>();
                Thrift.Protocol.TList _list87 = iprot.ReadListBegin();
                for(int _i88 = 0; _i88 < _list87.Count; ++_i88)
                {
                  Reward _elem89;
                  _elem89 = new Reward();
                  _elem89 = new Reward();
                  _elem89.Read(iprot);
                  Reward.Add(_elem89);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 25, the Item map keyed by long. Each iteration reads exactly one key and then
          // one Item.
          case 25:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                Item = new global::System.Collections.Generic.Dictionary<long, Item>();
                Thrift.Protocol.TMap _map90 = iprot.ReadMapBegin();
                for(int _i91 = 0; _i91 < _map90.Count; ++_i91)
                {
                  long _key92;
                  Item _val93;
                  _key92 = iprot.ReadI64();
                  _val93 = new Item();
                  _val93.Read(iprot);
                  Item[_key92] = _val93;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 26, the Currency map. It is rebuilt from scratch whenever field 26 appears.
          case 26:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                Currency = new global::System.Collections.Generic.Dictionary<long, Currency>();
                Thrift.Protocol.TMap _map94 = iprot.ReadMapBegin();
                for(int _i95 = 0; _i95 < _map94.Count; ++_i95)
                {
                  long _key96;
                  Currency _val97;
                  _key96 = iprot.ReadI64();
                  _val97 = new Currency();
                  _val97.Read(iprot);
                  Currency[_key96] = _val97;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 27, the Purchase map. A repeated key is not an error here; the later pair wins.
          case 27:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                Purchase = new global::System.Collections.Generic.Dictionary<long, Purchase>();
                Thrift.Protocol.TMap _map98 = iprot.ReadMapBegin();
                for(int _i99 = 0; _i99 < _map98.Count; ++_i99)
                {
                  long _key100;
                  Purchase _val101;
                  _key100 = iprot.ReadI64();
                  _val101 = new Purchase();
                  _val101.Read(iprot);
                  Purchase[_key100] = _val101;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 28, the Difficulty map keyed by long. A non-map type is skipped so the following
          // fields still parse.
          case 28:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                Difficulty = new global::System.Collections.Generic.Dictionary<long, Difficulty>();
                Thrift.Protocol.TMap _map102 = iprot.ReadMapBegin();
                for(int _i103 = 0; _i103 < _map102.Count; ++_i103)
                {
                  long _key104;
                  Difficulty _val105;
                  _key104 = iprot.ReadI64();
                  _val105 = new Difficulty();
                  _val105.Read(iprot);
                  Difficulty[_key104] = _val105;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 29, the GachaOffer map. Values are read with GachaOffer.Read after each ReadI64
          // key.
          case 29:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                GachaOffer = new global::System.Collections.Generic.Dictionary<long, GachaOffer>();
                Thrift.Protocol.TMap _map106 = iprot.ReadMapBegin();
                for(int _i107 = 0; _i107 < _map106.Count; ++_i107)
                {
                  long _key108;
                  GachaOffer _val109;
                  _key108 = iprot.ReadI64();
                  _val109 = new GachaOffer();
                  _val109.Read(iprot);
                  GachaOffer[_key108] = _val109;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 30 is a list, so no keys are read. GachaBucket entries keep their order.
          case 30:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                GachaBucket = new global::System.Collections.Generic.List<GachaBucket>();
                Thrift.Protocol.TList _list110 = iprot.ReadListBegin();
                for(int _i111 = 0; _i111 < _list110.Count; ++_i111)
                {
                  GachaBucket _elem112;
                  _elem112 = new GachaBucket();
                  _elem112 = new GachaBucket();
                  _elem112.Read(iprot);
                  GachaBucket.Add(_elem112);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 31, the GachaDetail map. The header count sets how many key and value pairs are
          // consumed.
          case 31:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                GachaDetail = new global::System.Collections.Generic.Dictionary<long, GachaDetail>();
                Thrift.Protocol.TMap _map113 = iprot.ReadMapBegin();
                for(int _i114 = 0; _i114 < _map113.Count; ++_i114)
                {
                  long _key115;
                  GachaDetail _val116;
                  _key115 = iprot.ReadI64();
                  _val116 = new GachaDetail();
                  _val116.Read(iprot);
                  GachaDetail[_key115] = _val116;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 32, the GachaOfferDetail map keyed by long. It is independent of field 29.
          case 32:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                GachaOfferDetail = new global::System.Collections.Generic.Dictionary<long, GachaOfferDetail>();
                Thrift.Protocol.TMap _map117 = iprot.ReadMapBegin();
                for(int _i118 = 0; _i118 < _map117.Count; ++_i118)
                {
                  long _key119;
                  GachaOfferDetail _val120;
                  _key119 = iprot.ReadI64();
                  _val120 = new GachaOfferDetail();
                  _val120.Read(iprot);
                  GachaOfferDetail[_key119] = _val120;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 33, the GachaGroup map. A fresh dictionary replaces any previous one before the
          // pairs are read.
          case 33:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                GachaGroup = new global::System.Collections.Generic.Dictionary<long, GachaGroup>();
                Thrift.Protocol.TMap _map121 = iprot.ReadMapBegin();
                for(int _i122 = 0; _i122 < _map121.Count; ++_i122)
                {
                  long _key123;
                  GachaGroup _val124;
                  _key123 = iprot.ReadI64();
                  _val124 = new GachaGroup();
                  _val124.Read(iprot);
                  GachaGroup[_key123] = _val124;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 34, the GachaFeatured list. Elements are read and appended one per count.
          case 34:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                GachaFeatured = new global::System.Collections.Generic.List<GachaFeatured>();
                Thrift.Protocol.TList _list125 = iprot.ReadListBegin();
                for(int _i126 = 0; _i126 < _list125.Count; ++_i126)
                {
                  GachaFeatured _elem127;
                  _elem127 = new GachaFeatured();
                  _elem127 = new GachaFeatured();
                  _elem127.Read(iprot);
                  GachaFeatured.Add(_elem127);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 35, the DailyBonusReward list. It must arrive as TType.List, or it is skipped.
          case 35:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                DailyBonusReward = new global::System.Collections.Generic.List<DailyBonusReward>();
                Thrift.Protocol.TList _list128 = iprot.ReadListBegin();
                for(int _i129 = 0; _i129 < _list128.Count; ++_i129)
                {
                  DailyBonusReward _elem130;
                  _elem130 = new DailyBonusReward();
                  _elem130 = new DailyBonusReward();
                  _elem130.Read(iprot);
                  DailyBonusReward.Add(_elem130);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 36, the DailyBonusCampaign list. If it repeats on the wire, the later list
          // replaces the earlier one.
          case 36:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                DailyBonusCampaign = new global::System.Collections.Generic.List<DailyBonusCampaign>();
                Thrift.Protocol.TList _list131 = iprot.ReadListBegin();
                for(int _i132 = 0; _i132 < _list131.Count; ++_i132)
                {
                  DailyBonusCampaign _elem133;
                  _elem133 = new DailyBonusCampaign();
                  _elem133 = new DailyBonusCampaign();
                  _elem133.Read(iprot);
                  DailyBonusCampaign.Add(_elem133);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 37, the RewardCampaign map keyed by long. Pairs with repeated keys collapse to
          // the last value.
          case 37:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                RewardCampaign = new global::System.Collections.Generic.Dictionary<long, RewardCampaign>();
                Thrift.Protocol.TMap _map134 = iprot.ReadMapBegin();
                for(int _i135 = 0; _i135 < _map134.Count; ++_i135)
                {
                  long _key136;
                  RewardCampaign _val137;
                  _key136 = iprot.ReadI64();
                  _val137 = new RewardCampaign();
                  _val137.Read(iprot);
                  RewardCampaign[_key136] = _val137;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 38, the PlayerData map. Each entry is a long key followed by a PlayerData
          // struct.
          case 38:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                PlayerData = new global::System.Collections.Generic.Dictionary<long, PlayerData>();
                Thrift.Protocol.TMap _map138 = iprot.ReadMapBegin();
                for(int _i139 = 0; _i139 < _map138.Count; ++_i139)
                {
                  long _key140;
                  PlayerData _val141;
                  _key140 = iprot.ReadI64();
                  _val141 = new PlayerData();
                  _val141.Read(iprot);
                  PlayerData[_key140] = _val141;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 39, the ChatAnnouncement map. If a list arrives under this ID, it is skipped
          // whole.
          case 39:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                ChatAnnouncement = new global::System.Collections.Generic.Dictionary<long, ChatAnnouncement>();
                Thrift.Protocol.TMap _map142 = iprot.ReadMapBegin();
                for(int _i143 = 0; _i143 < _map142.Count; ++_i143)
                {
                  long _key144;
                  ChatAnnouncement _val145;
                  _key144 = iprot.ReadI64();
                  _val145 = new ChatAnnouncement();
                  _val145.Read(iprot);
                  ChatAnnouncement[_key144] = _val145;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 40, the News map keyed by long. A count of 2 reads two keys and two News
          // structs.
          case 40:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                News = new global::System.Collections.Generic.Dictionary<long, News>();
                Thrift.Protocol.TMap _map146 = iprot.ReadMapBegin();
                for(int _i147 = 0; _i147 < _map146.Count; ++_i147)
                {
                  long _key148;
                  News _val149;
                  _key148 = iprot.ReadI64();
                  _val149 = new News();
                  _val149.Read(iprot);
                  News[_key148] = _val149;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 41, the ResearchTree map. It is read independently of the Research map at field
          // 42.
          case 41:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                ResearchTree = new global::System.Collections.Generic.Dictionary<long, ResearchTree>();
                Thrift.Protocol.TMap _map150 = iprot.ReadMapBegin();
                for(int _i151 = 0; _i151 < _map150.Count; ++_i151)
                {
                  long _key152;
                  ResearchTree _val153;
                  _key152 = iprot.ReadI64();
                  _val153 = new ResearchTree();
                  _val153.Read(iprot);
                  ResearchTree[_key152] = _val153;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 42, the Research map keyed by long. It follows the same pair-by-pair path as the
          // other maps.
          case 42:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                Research = new global::System.Collections.Generic.Dictionary<long, Research>();
                Thrift.Protocol.TMap _map154 = iprot.ReadMapBegin();
                for(int _i155 = 0; _i155 < _map154.Count; ++_i155)
                {
                  long _key156;
                  Research _val157;
                  _key156 = iprot.ReadI64();
                  _val157 = new Research();
                  _val157.Read(iprot);
                  Research[_key156] = _val157;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 43, the ResearchRarity list. Entries are appended without keys, in wire order.
          case 43:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                ResearchRarity = new global::System.Collections.Generic.List<ResearchRarity>();
                Thrift.Protocol.TList _list158 = iprot.ReadListBegin();
                for(int _i159 = 0; _i159 < _list158.Count; ++_i159)
                {
                  ResearchRarity _elem160;
                  _elem160 = new ResearchRarity();
                  _elem160 = new ResearchRarity();
                  _elem160.Read(iprot);
                  ResearchRarity.Add(_elem160);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 44, the ResearchTimeCost list. The loop bound comes from the header, not from
          // any end marker.
          case 44:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                ResearchTimeCost = new global::System.Collections.Generic.List<ResearchTimeCost>();
                Thrift.Protocol.TList _list161 = iprot.ReadListBegin();
                for(int _i162 = 0; _i162 < _list161.Count; ++_i162)
                {
                  ResearchTimeCost _elem163;
                  _elem163 = new ResearchTimeCost();
                  _elem163 = new ResearchTimeCost();
                  _elem163.Read(iprot);
                  ResearchTimeCost.Add(_elem163);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 45, the LoadingTips map. A type mismatch leaves the earlier LoadingTips value in
          // place.
          case 45:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                LoadingTips = new global::System.Collections.Generic.Dictionary<long, LoadingTips>();
                Thrift.Protocol.TMap _map164 = iprot.ReadMapBegin();
                for(int _i165 = 0; _i165 < _map164.Count; ++_i165)
                {
                  long _key166;
                  LoadingTips _val167;
                  _key166 = iprot.ReadI64();
                  _val167 = new LoadingTips();
                  _val167.Read(iprot);
                  LoadingTips[_key166] = _val167;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 46, the Cutin map keyed by long. It is rebuilt whenever field 46 arrives.
          case 46:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                Cutin = new global::System.Collections.Generic.Dictionary<long, Cutin>();
                Thrift.Protocol.TMap _map168 = iprot.ReadMapBegin();
                for(int _i169 = 0; _i169 < _map168.Count; ++_i169)
                {
                  long _key170;
                  Cutin _val171;
                  _key170 = iprot.ReadI64();
                  _val171 = new Cutin();
                  _val171.Read(iprot);
                  Cutin[_key170] = _val171;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 47, the Notification map. Each key is read before its Notification value.
          case 47:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                Notification = new global::System.Collections.Generic.Dictionary<long, Notification>();
                Thrift.Protocol.TMap _map172 = iprot.ReadMapBegin();
                for(int _i173 = 0; _i173 < _map172.Count; ++_i173)
                {
                  long _key174;
                  Notification _val175;
                  _key174 = iprot.ReadI64();
                  _val175 = new Notification();
                  _val175.Read(iprot);
                  Notification[_key174] = _val175;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 48, the NotificationPopup map. A repeated key keeps its last value.
          case 48:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                NotificationPopup = new global::System.Collections.Generic.Dictionary<long, NotificationPopup>();
                Thrift.Protocol.TMap _map176 = iprot.ReadMapBegin();
                for(int _i177 = 0; _i177 < _map176.Count; ++_i177)
                {
                  long _key178;
                  NotificationPopup _val179;
                  _key178 = iprot.ReadI64();
                  _val179 = new NotificationPopup();
                  _val179.Read(iprot);
                  NotificationPopup[_key178] = _val179;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 49, the PuzzleBoard map keyed by long. A header count of 0 yields an empty,
          // flagged dictionary.
          case 49:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                PuzzleBoard = new global::System.Collections.Generic.Dictionary<long, PuzzleBoard>();
                Thrift.Protocol.TMap _map180 = iprot.ReadMapBegin();
                for(int _i181 = 0; _i181 < _map180.Count; ++_i181)
                {
                  long _key182;
                  PuzzleBoard _val183;
                  _key182 = iprot.ReadI64();
                  _val183 = new PuzzleBoard();
                  _val183.Read(iprot);
                  PuzzleBoard[_key182] = _val183;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 50, the PvpEmotion map. It uses the standard I64-key path.
          case 50:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                PvpEmotion = new global::System.Collections.Generic.Dictionary<long, PvpEmotion>();
                Thrift.Protocol.TMap _map184 = iprot.ReadMapBegin();
                for(int _i185 = 0; _i185 < _map184.Count; ++_i185)
                {
                  long _key186;
                  PvpEmotion _val187;
                  _key186 = iprot.ReadI64();
                  _val187 = new PvpEmotion();
                  _val187.Read(iprot);
                  PvpEmotion[_key186] = _val187;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 51, the PvpSeason map. A fresh dictionary is assigned before any pair is read.
          case 51:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                PvpSeason = new global::System.Collections.Generic.Dictionary<long, PvpSeason>();
                Thrift.Protocol.TMap _map188 = iprot.ReadMapBegin();
                for(int _i189 = 0; _i189 < _map188.Count; ++_i189)
                {
                  long _key190;
                  PvpSeason _val191;
                  _key190 = iprot.ReadI64();
                  _val191 = new PvpSeason();
                  _val191.Read(iprot);
                  PvpSeason[_key190] = _val191;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 52, the PvpSeasonReward list. It is read as a list even though its neighbours
          // are maps.
          case 52:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                PvpSeasonReward = new global::System.Collections.Generic.List<PvpSeasonReward>();
                Thrift.Protocol.TList _list192 = iprot.ReadListBegin();
                for(int _i193 = 0; _i193 < _list192.Count; ++_i193)
                {
                  PvpSeasonReward _elem194;
                  _elem194 = new PvpSeasonReward();
                  _elem194 = new PvpSeasonReward();
                  _elem194.Read(iprot);
                  PvpSeasonReward.Add(_elem194);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 53, the PvpTiers map keyed by long. Anything other than TType.Map is skipped.
          case 53:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                PvpTiers = new global::System.Collections.Generic.Dictionary<long, PvpTiers>();
                Thrift.Protocol.TMap _map195 = iprot.ReadMapBegin();
                for(int _i196 = 0; _i196 < _map195.Count; ++_i196)
                {
                  long _key197;
                  PvpTiers _val198;
                  _key197 = iprot.ReadI64();
                  _val198 = new PvpTiers();
                  _val198.Read(iprot);
                  PvpTiers[_key197] = _val198;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 54, the SuddenDeath map. Each iteration reads one long key and one SuddenDeath
          // struct.
          case 54:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                SuddenDeath = new global::System.Collections.Generic.Dictionary<long, SuddenDeath>();
                Thrift.Protocol.TMap _map199 = iprot.ReadMapBegin();
                for(int _i200 = 0; _i200 < _map199.Count; ++_i200)
                {
                  long _key201;
                  SuddenDeath _val202;
                  _key201 = iprot.ReadI64();
                  _val202 = new SuddenDeath();
                  _val202.Read(iprot);
                  SuddenDeath[_key201] = _val202;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 55, the TutorialAction list. With a count of 6, six actions are appended in
          // order.
          case 55:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                TutorialAction = new global::System.Collections.Generic.List<TutorialAction>();
                Thrift.Protocol.TList _list203 = iprot.ReadListBegin();
                for(int _i204 = 0; _i204 < _list203.Count; ++_i204)
                {
                  TutorialAction _elem205;
                  _elem205 = new TutorialAction();
                  _elem205 = new TutorialAction();
                  _elem205.Read(iprot);
                  TutorialAction.Add(_elem205);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 56, the TutorialCondition list. Elements keep their wire order, and duplicates
          // are kept.
          case 56:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                TutorialCondition = new global::System.Collections.Generic.List<TutorialCondition>();
                Thrift.Protocol.TList _list206 = iprot.ReadListBegin();
                for(int _i207 = 0; _i207 < _list206.Count; ++_i207)
                {
                  TutorialCondition _elem208;
                  _elem208 = new TutorialCondition();
                  _elem208 = new TutorialCondition();
                  _elem208.Read(iprot);
                  TutorialCondition.Add(_elem208);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 57, the TutorialSequence list. It is rebuilt from scratch whenever field 57
          // appears.
          case 57:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                TutorialSequence = new global::System.Collections.Generic.List<TutorialSequence>();
                Thrift.Protocol.TList _list209 = iprot.ReadListBegin();
                for(int _i210 = 0; _i210 < _list209.Count; ++_i210)
                {
                  TutorialSequence _elem211;
                  _elem211 = new TutorialSequence();
                  _elem211 = new TutorialSequence();
                  _elem211.Read(iprot);
                  TutorialSequence.Add(_elem211);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 58, the TutorialStep map keyed by long. A repeated step key keeps the later
          // step.
          case 58:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                TutorialStep = new global::System.Collections.Generic.Dictionary<long, TutorialStep>();
                Thrift.Protocol.TMap _map212 = iprot.ReadMapBegin();
                for(int _i213 = 0; _i213 < _map212.Count; ++_i213)
                {
                  long _key214;
                  TutorialStep _val215;
                  _key214 = iprot.ReadI64();
                  _val215 = new TutorialStep();
                  _val215.Read(iprot);
                  TutorialStep[_key214] = _val215;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 59, the Dialog map. A non-map type is discarded by Skip, leaving Dialog
          // unchanged.
          case 59:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                Dialog = new global::System.Collections.Generic.Dictionary<long, Dialog>();
                Thrift.Protocol.TMap _map216 = iprot.ReadMapBegin();
                for(int _i217 = 0; _i217 < _map216.Count; ++_i217)
                {
                  long _key218;
                  Dialog _val219;
                  _key218 = iprot.ReadI64();
                  _val219 = new Dialog();
                  _val219.Read(iprot);
                  Dialog[_key218] = _val219;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 60, the LocalizeText map with string keys. ReadString supplies each key before
          // its value struct.
          case 60:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                LocalizeText = new global::System.Collections.Generic.Dictionary<string, LocalizeText>();
                Thrift.Protocol.TMap _map220 = iprot.ReadMapBegin();
                for(int _i221 = 0; _i221 < _map220.Count; ++_i221)
                {
                  string _key222;
                  LocalizeText _val223;
                  // The key is read first; each of the Count pairs consumes one string and then
                  // one LocalizeText.
                  _key222 = iprot.ReadString();
                  _val223 = new LocalizeText();
                  _val223.Read(iprot);
                  // A repeated text key overwrites the earlier entry instead of throwing, because
                  // the indexer is used.
                  LocalizeText[_key222] = _val223;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 61, the Errors list. A count of 0 produces an empty but flagged list.
          case 61:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Errors = new global::System.Collections.Generic.List<Errors>();
                Thrift.Protocol.TList _list224 = iprot.ReadListBegin();
                for(int _i225 = 0; _i225 < _list224.Count; ++_i225)
                {
                  Errors _elem226;
                  _elem226 = new Errors();
                  _elem226 = new Errors();
                  _elem226.Read(iprot);
                  Errors.Add(_elem226);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 62, the BundleShop list. Elements are appended in the order they arrive.
          case 62:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                BundleShop = new global::System.Collections.Generic.List<BundleShop>();
                Thrift.Protocol.TList _list227 = iprot.ReadListBegin();
                for(int _i228 = 0; _i228 < _list227.Count; ++_i228)
                {
                  BundleShop _elem229;
                  _elem229 = new BundleShop();
                  _elem229 = new BundleShop();
                  _elem229.Read(iprot);
                  BundleShop.Add(_elem229);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 63, the EvberaShop list. It must arrive as TType.List, or it is skipped whole.
          case 63:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                EvberaShop = new global::System.Collections.Generic.List<EvberaShop>();
                Thrift.Protocol.TList _list230 = iprot.ReadListBegin();
                for(int _i231 = 0; _i231 < _list230.Count; ++_i231)
                {
                  EvberaShop _elem232;
                  _elem232 = new EvberaShop();
                  _elem232 = new EvberaShop();
                  _elem232.Read(iprot);
                  EvberaShop.Add(_elem232);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 64, the GoldShop list. A new list replaces any previous one before elements are
          // read.
          case 64:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                GoldShop = new global::System.Collections.Generic.List<GoldShop>();
                Thrift.Protocol.TList _list233 = iprot.ReadListBegin();
                for(int _i234 = 0; _i234 < _list233.Count; ++_i234)
                {
                  GoldShop _elem235;
                  _elem235 = new GoldShop();
                  _elem235 = new GoldShop();
                  _elem235.Read(iprot);
                  GoldShop.Add(_elem235);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 65, the EventGroup list. It is read independently of the EventDetail map at
          // field 66.
          case 65:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                EventGroup = new global::System.Collections.Generic.List<EventGroup>();
                Thrift.Protocol.TList _list236 = iprot.ReadListBegin();
                for(int _i237 = 0; _i237 < _list236.Count; ++_i237)
                {
                  EventGroup _elem238;
                  _elem238 = new EventGroup();
                  _elem238 = new EventGroup();
                  _elem238.Read(iprot);
                  EventGroup.Add(_elem238);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 66, the EventDetail map keyed by long. A repeated key keeps its last value.
          case 66:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                EventDetail = new global::System.Collections.Generic.Dictionary<long, EventDetail>();
                Thrift.Protocol.TMap _map239 = iprot.ReadMapBegin();
                for(int _i240 = 0; _i240 < _map239.Count; ++_i240)
                {
                  long _key241;
                  EventDetail _val242;
                  _key241 = iprot.ReadI64();
                  _val242 = new EventDetail();
                  _val242.Read(iprot);
                  EventDetail[_key241] = _val242;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 67, the ItemShop map. Each entry is an I64 key followed by an ItemShop struct.
          case 67:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                ItemShop = new global::System.Collections.Generic.Dictionary<long, ItemShop>();
                Thrift.Protocol.TMap _map243 = iprot.ReadMapBegin();
                for(int _i244 = 0; _i244 < _map243.Count; ++_i244)
                {
                  long _key245;
                  ItemShop _val246;
                  _key245 = iprot.ReadI64();
                  _val246 = new ItemShop();
                  _val246.Read(iprot);
                  ItemShop[_key245] = _val246;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 68, the GuildPrivilege list. Elements are appended in order, with no keys.
          case 68:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                GuildPrivilege = new global::System.Collections.Generic.List<GuildPrivilege>();
                Thrift.Protocol.TList _list247 = iprot.ReadListBegin();
                for(int _i248 = 0; _i248 < _list247.Count; ++_i248)
                {
                  GuildPrivilege _elem249;
                  _elem249 = new GuildPrivilege();
                  _elem249 = new GuildPrivilege();
                  _elem249.Read(iprot);
                  GuildPrivilege.Add(_elem249);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 69, the GuildIcon map keyed by long. If another type arrives, it is skipped.
          case 69:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                GuildIcon = new global::System.Collections.Generic.Dictionary<long, GuildIcon>();
                Thrift.Protocol.TMap _map250 = iprot.ReadMapBegin();
                for(int _i251 = 0; _i251 < _map250.Count; ++_i251)
                {
                  long _key252;
                  GuildIcon _val253;
                  _key252 = iprot.ReadI64();
                  _val253 = new GuildIcon();
                  _val253.Read(iprot);
                  GuildIcon[_key252] = _val253;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 70, the StoreAchievement list. It is separate from the Achievement list read at
          // case 2.
          case 70:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                StoreAchievement = new global::System.Collections.Generic.List<StoreAchievement>();
                Thrift.Protocol.TList _list254 = iprot.ReadListBegin();
                for(int _i255 = 0; _i255 < _list254.Count; ++_i255)
                {
                  StoreAchievement _elem256;
                  _elem256 = new StoreAchievement();
                  _elem256 = new StoreAchievement();
                  _elem256.Read(iprot);
                  StoreAchievement.Add(_elem256);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 71, the PinBoard map. A header count of 3 reads three key and value pairs.
          case 71:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                PinBoard = new global::System.Collections.Generic.Dictionary<long, PinBoard>();
                Thrift.Protocol.TMap _map257 = iprot.ReadMapBegin();
                for(int _i258 = 0; _i258 < _map257.Count; ++_i258)
                {
                  long _key259;
                  PinBoard _val260;
                  _key259 = iprot.ReadI64();
                  _val260 = new PinBoard();
                  _val260.Read(iprot);
                  PinBoard[_key259] = _val260;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 72, the ActiveSkillDescriptors map, the last string-keyed field.
          case 72:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                ActiveSkillDescriptors = new global::System.Collections.Generic.Dictionary<string, ActiveSkillDescriptors>();
                Thrift.Protocol.TMap _map261 = iprot.ReadMapBegin();
                for(int _i262 = 0; _i262 < _map261.Count; ++_i262)
                {
                  string _key263;
                  ActiveSkillDescriptors _val264;
                  // String keys precede values here, matching Write's WriteString followed by the
                  // value's Write.
                  _key263 = iprot.ReadString();
                  _val264 = new ActiveSkillDescriptors();
                  _val264.Read(iprot);
                  // A repeated descriptor key replaces the earlier value; the header count may
                  // then exceed the final entry count.
                  ActiveSkillDescriptors[_key263] = _val264;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 73, the EventReward map keyed by long. It follows the standard pair loop.
          case 73:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                EventReward = new global::System.Collections.Generic.Dictionary<long, EventReward>();
                Thrift.Protocol.TMap _map265 = iprot.ReadMapBegin();
                for(int _i266 = 0; _i266 < _map265.Count; ++_i266)
                {
                  long _key267;
                  EventReward _val268;
                  _key267 = iprot.ReadI64();
                  _val268 = new EventReward();
                  _val268.Read(iprot);
                  EventReward[_key267] = _val268;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 74, the ClassBoost list. Elements are appended one per count.
          case 74:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                ClassBoost = new global::System.Collections.Generic.List<ClassBoost>();
                Thrift.Protocol.TList _list269 = iprot.ReadListBegin();
                for(int _i270 = 0; _i270 < _list269.Count; ++_i270)
                {
                  ClassBoost _elem271;
                  _elem271 = new ClassBoost();
                  _elem271 = new ClassBoost();
                  _elem271.Read(iprot);
                  ClassBoost.Add(_elem271);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 75, the PulseChatChannel list. A type mismatch skips the value and leaves the
          // list as it was.
          case 75:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                PulseChatChannel = new global::System.Collections.Generic.List<PulseChatChannel>();
                Thrift.Protocol.TList _list272 = iprot.ReadListBegin();
                for(int _i273 = 0; _i273 < _list272.Count; ++_i273)
                {
                  PulseChatChannel _elem274;
                  _elem274 = new PulseChatChannel();
                  _elem274 = new PulseChatChannel();
                  _elem274.Read(iprot);
                  PulseChatChannel.Add(_elem274);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 76, the HelpContents map keyed by long. It is rebuilt whenever field 76 arrives.
          case 76:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                HelpContents = new global::System.Collections.Generic.Dictionary<long, HelpContents>();
                Thrift.Protocol.TMap _map275 = iprot.ReadMapBegin();
                for(int _i276 = 0; _i276 < _map275.Count; ++_i276)
                {
                  long _key277;
                  HelpContents _val278;
                  _key277 = iprot.ReadI64();
                  _val278 = new HelpContents();
                  _val278.Read(iprot);
                  HelpContents[_key277] = _val278;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 77, the HelpItems list. Entries keep their wire order.
          case 77:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                HelpItems = new global::System.Collections.Generic.List<HelpItems>();
                Thrift.Protocol.TList _list279 = iprot.ReadListBegin();
                for(int _i280 = 0; _i280 < _list279.Count; ++_i280)
                {
                  HelpItems _elem281;
                  _elem281 = new HelpItems();
                  _elem281 = new HelpItems();
                  _elem281.Read(iprot);
                  HelpItems.Add(_elem281);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 78, the GuildWarReward list. A count of 0 still assigns an empty list.
          case 78:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                GuildWarReward = new global::System.Collections.Generic.List<GuildWarReward>();
                Thrift.Protocol.TList _list282 = iprot.ReadListBegin();
                for(int _i283 = 0; _i283 < _list282.Count; ++_i283)
                {
                  GuildWarReward _elem284;
                  _elem284 = new GuildWarReward();
                  _elem284 = new GuildWarReward();
                  _elem284.Read(iprot);
                  GuildWarReward.Add(_elem284);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 79, the EnemyCharacterStats map, the last handled ID. Each pair is a long key
          // and then a struct.
          case 79:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                EnemyCharacterStats = new global::System.Collections.Generic.Dictionary<long, EnemyCharacterStats>();
                Thrift.Protocol.TMap _map285 = iprot.ReadMapBegin();
                for(int _i286 = 0; _i286 < _map285.Count; ++_i286)
                {
                  long _key287;
                  EnemyCharacterStats _val288;
                  _key287 = iprot.ReadI64();
                  _val288 = new EnemyCharacterStats();
                  _val288.Read(iprot);
                  EnemyCharacterStats[_key287] = _val288;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Any ID outside 1 to 79 is consumed and dropped, so data from a sender with extra
          // fields still parses.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Runs on every path, skipped fields included, keeping each ReadFieldBegin balanced.
        iprot.ReadFieldEnd();
      }
      // Reached only after Stop. No required-field check follows, so a stream with no fields
      // leaves every collection null.
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Serializes this object to oprot as one struct. Fields come out in ascending ID, each only
    /// when non-null and flagged, and each element struct writes itself.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      // The struct name is handed to the protocol, which decides whether it appears in the output.
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MasterData");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for every field. Name, Type and ID are overwritten before each
      // WriteFieldBegin, so every block must set all three.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Field 1 is written only when the list is non-null and its flag is raised; either condition
      // alone is not enough.
      if (KeyValue != null && __isset.keyValue) {
        field.Name = "keyValue";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header fixes the element type and count up front, so the loop must emit exactly
          // Count items. Changing the list during the loop makes its enumerator throw
          // InvalidOperationException.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, KeyValue.Count));
          // A null element would throw NullReferenceException at its Write call, after the header
          // has already been emitted.
          foreach (KeyValue _iter289 in KeyValue)
          {
            _iter289.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 2: a list of three Achievements produces a list header with count 3, then three
      // nested structs.
      if (Achievement != null && __isset.achievement) {
        field.Name = "achievement";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Achievement.Count));
          foreach (Achievement _iter290 in Achievement)
          {
            _iter290.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 3 is written as an I64-keyed map. ID 3 matches the case in Read, which is what lets
      // the data come back.
      if (Banner != null && __isset.banner) {
        field.Name = "banner";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The map header declares I64 keys, Struct values and the dictionary's current count.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, Banner.Count));
          // Dictionary key order is not guaranteed, so readers must not depend on the order of
          // pairs.
          foreach (long _iter291 in Banner.Keys)
          {
            oprot.WriteI64(_iter291);
            // Looks the value up again by a key taken from Keys, so the lookup always finds it.
            Banner[_iter291].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 4, World. It is skipped entirely when null or unflagged, and Read then leaves it
      // unassigned.
      if (World != null && __isset.world) {
        field.Name = "world";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, World.Count));
          foreach (long _iter292 in World.Keys)
          {
            oprot.WriteI64(_iter292);
            World[_iter292].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 5, Region. Written pairs are always a key followed immediately by its struct,
      // matching Read's order.
      if (Region != null && __isset.region) {
        field.Name = "region";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, Region.Count));
          foreach (long _iter293 in Region.Keys)
          {
            oprot.WriteI64(_iter293);
            Region[_iter293].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 6, Stage. The header count equals Stage.Count, so a map with 10 entries writes 10
      // pairs.
      if (Stage != null && __isset.stage) {
        field.Name = "stage";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, Stage.Count));
          foreach (long _iter294 in Stage.Keys)
          {
            oprot.WriteI64(_iter294);
            Stage[_iter294].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 7, StageInfo, is a list, so no keys are written. Elements go out in list order.
      if (StageInfo != null && __isset.stageInfo) {
        field.Name = "stageInfo";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, StageInfo.Count));
          foreach (StageInfo _iter295 in StageInfo)
          {
            _iter295.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 8, StageWaves. An empty flagged list writes a header with count 0 and no elements.
      if (StageWaves != null && __isset.stageWaves) {
        field.Name = "stageWaves";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, StageWaves.Count));
          foreach (StageWaves _iter296 in StageWaves)
          {
            _iter296.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 9, StageAltMode, is written under the same I64-key map layout as field 6.
      if (StageAltMode != null && __isset.stageAltMode) {
        field.Name = "stageAltMode";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, StageAltMode.Count));
          foreach (long _iter297 in StageAltMode.Keys)
          {
            oprot.WriteI64(_iter297);
            StageAltMode[_iter297].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 10, Character. Lowering __isset.character suppresses this block even when the map
      // has entries.
      if (Character != null && __isset.character) {
        field.Name = "character";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, Character.Count));
          foreach (long _iter298 in Character.Keys)
          {
            oprot.WriteI64(_iter298);
            Character[_iter298].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 11, Rarity. The map header and pairs sit between WriteFieldBegin and WriteFieldEnd.
      if (Rarity != null && __isset.rarity) {
        field.Name = "rarity";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, Rarity.Count));
          foreach (long _iter299 in Rarity.Keys)
          {
            oprot.WriteI64(_iter299);
            Rarity[_iter299].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 12, CharacterLevel. The list is written in index order, so positions survive a round
      // trip.
      if (CharacterLevel != null && __isset.characterLevel) {
        field.Name = "characterLevel";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, CharacterLevel.Count));
          foreach (CharacterLevel _iter300 in CharacterLevel)
          {
            _iter300.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 13, TrainingCost. The ID and type set here must agree with case 13 in Read, which
      // expects TType.Map.
      if (TrainingCost != null && __isset.trainingCost) {
        field.Name = "trainingCost";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, TrainingCost.Count));
          foreach (long _iter301 in TrainingCost.Keys)
          {
            oprot.WriteI64(_iter301);
            TrainingCost[_iter301].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 14, ActiveSkill. Each key is written with WriteI64 before its struct.
      if (ActiveSkill != null && __isset.activeSkill) {
        field.Name = "activeSkill";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, ActiveSkill.Count));
          foreach (long _iter302 in ActiveSkill.Keys)
          {
            oprot.WriteI64(_iter302);
            ActiveSkill[_iter302].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 15, ActiveSkillLevelUpCondition. The long name literal is sent as the field name,
      // and the ID is 15.
      if (ActiveSkillLevelUpCondition != null && __isset.activeSkillLevelUpCondition) {
        field.Name = "activeSkillLevelUpCondition";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, ActiveSkillLevelUpCondition.Count));
          foreach (long _iter303 in ActiveSkillLevelUpCondition.Keys)
          {
            oprot.WriteI64(_iter303);
            ActiveSkillLevelUpCondition[_iter303].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 16, PrimitiveSkill. It is omitted when null, even if the flag is raised.
      if (PrimitiveSkill != null && __isset.primitiveSkill) {
        field.Name = "primitiveSkill";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, PrimitiveSkill.Count));
          foreach (long _iter304 in PrimitiveSkill.Keys)
          {
            oprot.WriteI64(_iter304);
            PrimitiveSkill[_iter304].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 17, BattleBuffEffect. It is written with a String key type in the map header instead
      // of I64.
      if (BattleBuffEffect != null && __isset.battleBuffEffect) {
        field.Name = "battleBuffEffect";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        {
          // The String key type declared here is what tells a reader to expect string keys for
          // this map.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.Struct, BattleBuffEffect.Count));
          foreach (string _iter305 in BattleBuffEffect.Keys)
          {
            // WriteString emits each key just before its value, matching Read's ReadString
            // followed by the value's Read.
            oprot.WriteString(_iter305);
            BattleBuffEffect[_iter305].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 18, BattleVisualEffect, returns to I64 keys.
      if (BattleVisualEffect != null && __isset.battleVisualEffect) {
        field.Name = "battleVisualEffect";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, BattleVisualEffect.Count));
          foreach (long _iter306 in BattleVisualEffect.Keys)
          {
            oprot.WriteI64(_iter306);
            BattleVisualEffect[_iter306].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 19, LeaderSkill. The pair count written equals the dictionary's Count at this
      // moment.
      if (LeaderSkill != null && __isset.leaderSkill) {
        field.Name = "leaderSkill";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, LeaderSkill.Count));
          foreach (long _iter307 in LeaderSkill.Keys)
          {
            oprot.WriteI64(_iter307);
            LeaderSkill[_iter307].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 20, CardBacks. Entries the caller added since assignment are included, since the
      // live dictionary is read here.
      if (CardBacks != null && __isset.cardBacks) {
        field.Name = "cardBacks";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, CardBacks.Count));
          foreach (long _iter308 in CardBacks.Keys)
          {
            oprot.WriteI64(_iter308);
            CardBacks[_iter308].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 21, Gear. An empty map still produces a header with count 0 when flagged.
      if (Gear != null && __isset.gear) {
        field.Name = "gear";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, Gear.Count));
          foreach (long _iter309 in Gear.Keys)
          {
            oprot.WriteI64(_iter309);
            Gear[_iter309].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 22, Souls. It is emitted only when non-null and flagged, like every block in this
      // method.
      if (Souls != null && __isset.souls) {
        field.Name = "souls";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, Souls.Count));
          foreach (long _iter310 in Souls.Keys)
          {
            oprot.WriteI64(_iter310);
            Souls[_iter310].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 23, SoulFusion, uses the I64-key and Struct-value map layout.
      if (SoulFusion != null && __isset.soulFusion) {
        field.Name = "soulFusion";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, SoulFusion.Count));
          foreach (long _iter311 in SoulFusion.Keys)
          {
            oprot.WriteI64(_iter311);
            SoulFusion[_iter311].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 24, Reward. A list of 5 produces a header with count 5 and then five element writes.
      if (Reward != null && __isset.reward) {
        field.Name = "reward";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Reward.Count));
          foreach (Reward _iter312 in Reward)
          {
            _iter312.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 25, Item. The key-then-value order matches case 25 in Read.
      if (Item != null && __isset.item) {
        field.Name = "item";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, Item.Count));
          foreach (long _iter313 in Item.Keys)
          {
            oprot.WriteI64(_iter313);
            Item[_iter313].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 26, Currency. The field name literal currency is sent along with ID 26.
      if (Currency != null && __isset.currency) {
        field.Name = "currency";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, Currency.Count));
          foreach (long _iter314 in Currency.Keys)
          {
            oprot.WriteI64(_iter314);
            Currency[_iter314].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 27, Purchase. Pairs follow the dictionary's enumeration order, not key order.
      if (Purchase != null && __isset.purchase) {
        field.Name = "purchase";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, Purchase.Count));
          foreach (long _iter315 in Purchase.Keys)
          {
            oprot.WriteI64(_iter315);
            Purchase[_iter315].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 28, Difficulty. Its block is skipped when null, so Read then leaves Difficulty
      // unassigned.
      if (Difficulty != null && __isset.difficulty) {
        field.Name = "difficulty";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, Difficulty.Count));
          foreach (long _iter316 in Difficulty.Keys)
          {
            oprot.WriteI64(_iter316);
            Difficulty[_iter316].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 29, GachaOffer. The pair count comes from GachaOffer.Count.
      if (GachaOffer != null && __isset.gachaOffer) {
        field.Name = "gachaOffer";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, GachaOffer.Count));
          foreach (long _iter317 in GachaOffer.Keys)
          {
            oprot.WriteI64(_iter317);
            GachaOffer[_iter317].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 30, GachaBucket, is a list, so elements are written without keys.
      if (GachaBucket != null && __isset.gachaBucket) {
        field.Name = "gachaBucket";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, GachaBucket.Count));
          foreach (GachaBucket _iter318 in GachaBucket)
          {
            _iter318.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 31, GachaDetail. Any long key, negative included, is written as is with WriteI64.
      if (GachaDetail != null && __isset.gachaDetail) {
        field.Name = "gachaDetail";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 31;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, GachaDetail.Count));
          foreach (long _iter319 in GachaDetail.Keys)
          {
            oprot.WriteI64(_iter319);
            GachaDetail[_iter319].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 32, GachaOfferDetail. It is independent of field 29 and has its own condition.
      if (GachaOfferDetail != null && __isset.gachaOfferDetail) {
        field.Name = "gachaOfferDetail";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 32;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, GachaOfferDetail.Count));
          foreach (long _iter320 in GachaOfferDetail.Keys)
          {
            oprot.WriteI64(_iter320);
            GachaOfferDetail[_iter320].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 33, GachaGroup, uses the standard I64-keyed map block.
      if (GachaGroup != null && __isset.gachaGroup) {
        field.Name = "gachaGroup";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 33;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, GachaGroup.Count));
          foreach (long _iter321 in GachaGroup.Keys)
          {
            oprot.WriteI64(_iter321);
            GachaGroup[_iter321].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 34, GachaFeatured. The list is written in index order.
      if (GachaFeatured != null && __isset.gachaFeatured) {
        field.Name = "gachaFeatured";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 34;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, GachaFeatured.Count));
          foreach (GachaFeatured _iter322 in GachaFeatured)
          {
            _iter322.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 35, DailyBonusReward. The header count is the list's Count when writing starts.
      if (DailyBonusReward != null && __isset.dailyBonusReward) {
        field.Name = "dailyBonusReward";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 35;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, DailyBonusReward.Count));
          foreach (DailyBonusReward _iter323 in DailyBonusReward)
          {
            _iter323.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 36, DailyBonusCampaign. It is omitted when its flag is false, even if the list is
      // filled.
      if (DailyBonusCampaign != null && __isset.dailyBonusCampaign) {
        field.Name = "dailyBonusCampaign";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 36;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, DailyBonusCampaign.Count));
          foreach (DailyBonusCampaign _iter324 in DailyBonusCampaign)
          {
            _iter324.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 37, RewardCampaign, is written as a long-keyed map.
      if (RewardCampaign != null && __isset.rewardCampaign) {
        field.Name = "rewardCampaign";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 37;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, RewardCampaign.Count));
          foreach (long _iter325 in RewardCampaign.Keys)
          {
            oprot.WriteI64(_iter325);
            RewardCampaign[_iter325].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 38, PlayerData. Keys are written with WriteI64, one per entry.
      if (PlayerData != null && __isset.playerData) {
        field.Name = "playerData";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 38;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, PlayerData.Count));
          foreach (long _iter326 in PlayerData.Keys)
          {
            oprot.WriteI64(_iter326);
            PlayerData[_iter326].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 39, ChatAnnouncement. ID 39 must stay in step with Read's case 39.
      if (ChatAnnouncement != null && __isset.chatAnnouncement) {
        field.Name = "chatAnnouncement";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 39;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, ChatAnnouncement.Count));
          foreach (long _iter327 in ChatAnnouncement.Keys)
          {
            oprot.WriteI64(_iter327);
            ChatAnnouncement[_iter327].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 40, News. Two entries mean two key and struct pairs inside one map header.
      if (News != null && __isset.news) {
        field.Name = "news";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 40;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, News.Count));
          foreach (long _iter328 in News.Keys)
          {
            oprot.WriteI64(_iter328);
            News[_iter328].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 41, ResearchTree, comes before the Research map at field 42, in ascending-ID order.
      if (ResearchTree != null && __isset.researchTree) {
        field.Name = "researchTree";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 41;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, ResearchTree.Count));
          foreach (long _iter329 in ResearchTree.Keys)
          {
            oprot.WriteI64(_iter329);
            ResearchTree[_iter329].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 42, Research, uses the same map layout as field 41.
      if (Research != null && __isset.research) {
        field.Name = "research";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 42;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, Research.Count));
          foreach (long _iter330 in Research.Keys)
          {
            oprot.WriteI64(_iter330);
            Research[_iter330].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 43, ResearchRarity, is a list with no keys.
      if (ResearchRarity != null && __isset.researchRarity) {
        field.Name = "researchRarity";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 43;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, ResearchRarity.Count));
          foreach (ResearchRarity _iter331 in ResearchRarity)
          {
            _iter331.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 44, ResearchTimeCost. An empty flagged list still writes a zero-count header.
      if (ResearchTimeCost != null && __isset.researchTimeCost) {
        field.Name = "researchTimeCost";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 44;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, ResearchTimeCost.Count));
          foreach (ResearchTimeCost _iter332 in ResearchTimeCost)
          {
            _iter332.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 45, LoadingTips, is written only when non-null and flagged.
      if (LoadingTips != null && __isset.loadingTips) {
        field.Name = "loadingTips";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 45;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, LoadingTips.Count));
          foreach (long _iter333 in LoadingTips.Keys)
          {
            oprot.WriteI64(_iter333);
            LoadingTips[_iter333].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 46, Cutin. It is sent under the name literal cutin with ID 46.
      if (Cutin != null && __isset.cutin) {
        field.Name = "cutin";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 46;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, Cutin.Count));
          foreach (long _iter334 in Cutin.Keys)
          {
            oprot.WriteI64(_iter334);
            Cutin[_iter334].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 47, Notification. Pairs come from enumerating the keys, then indexing each one.
      if (Notification != null && __isset.notification) {
        field.Name = "notification";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 47;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, Notification.Count));
          foreach (long _iter335 in Notification.Keys)
          {
            oprot.WriteI64(_iter335);
            Notification[_iter335].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 48, NotificationPopup. It is independent of field 47 and has its own flag.
      if (NotificationPopup != null && __isset.notificationPopup) {
        field.Name = "notificationPopup";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 48;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, NotificationPopup.Count));
          foreach (long _iter336 in NotificationPopup.Keys)
          {
            oprot.WriteI64(_iter336);
            NotificationPopup[_iter336].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 49, PuzzleBoard. The count written equals the number of keys in the loop.
      if (PuzzleBoard != null && __isset.puzzleBoard) {
        field.Name = "puzzleBoard";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 49;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, PuzzleBoard.Count));
          foreach (long _iter337 in PuzzleBoard.Keys)
          {
            oprot.WriteI64(_iter337);
            PuzzleBoard[_iter337].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 50, PvpEmotion, uses the standard I64-key map layout.
      if (PvpEmotion != null && __isset.pvpEmotion) {
        field.Name = "pvpEmotion";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 50;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, PvpEmotion.Count));
          foreach (long _iter338 in PvpEmotion.Keys)
          {
            oprot.WriteI64(_iter338);
            PvpEmotion[_iter338].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 51, PvpSeason. It is omitted when null, even with its flag raised.
      if (PvpSeason != null && __isset.pvpSeason) {
        field.Name = "pvpSeason";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 51;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, PvpSeason.Count));
          foreach (long _iter339 in PvpSeason.Keys)
          {
            oprot.WriteI64(_iter339);
            PvpSeason[_iter339].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 52, PvpSeasonReward. It is written as a list among map neighbours.
      if (PvpSeasonReward != null && __isset.pvpSeasonReward) {
        field.Name = "pvpSeasonReward";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 52;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, PvpSeasonReward.Count));
          foreach (PvpSeasonReward _iter340 in PvpSeasonReward)
          {
            _iter340.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 53, PvpTiers. The key and value order matches case 53 in Read.
      if (PvpTiers != null && __isset.pvpTiers) {
        field.Name = "pvpTiers";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 53;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, PvpTiers.Count));
          foreach (long _iter341 in PvpTiers.Keys)
          {
            oprot.WriteI64(_iter341);
            PvpTiers[_iter341].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 54, SuddenDeath. The map header holds Count and is followed by that many pairs.
      if (SuddenDeath != null && __isset.suddenDeath) {
        field.Name = "suddenDeath";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 54;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, SuddenDeath.Count));
          foreach (long _iter342 in SuddenDeath.Keys)
          {
            oprot.WriteI64(_iter342);
            SuddenDeath[_iter342].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 55, TutorialAction. Elements are written in index order.
      if (TutorialAction != null && __isset.tutorialAction) {
        field.Name = "tutorialAction";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 55;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, TutorialAction.Count));
          foreach (TutorialAction _iter343 in TutorialAction)
          {
            _iter343.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 56, TutorialCondition. Elements are written in list order, with no keys.
      if (TutorialCondition != null && __isset.tutorialCondition) {
        field.Name = "tutorialCondition";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 56;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, TutorialCondition.Count));
          foreach (TutorialCondition _iter344 in TutorialCondition)
          {
            _iter344.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 57, TutorialSequence. The header count comes from List.Count.
      if (TutorialSequence != null && __isset.tutorialSequence) {
        field.Name = "tutorialSequence";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 57;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, TutorialSequence.Count));
          foreach (TutorialSequence _iter345 in TutorialSequence)
          {
            _iter345.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 58, TutorialStep, is written as an I64-keyed map after the three tutorial lists.
      if (TutorialStep != null && __isset.tutorialStep) {
        field.Name = "tutorialStep";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 58;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, TutorialStep.Count));
          foreach (long _iter346 in TutorialStep.Keys)
          {
            oprot.WriteI64(_iter346);
            TutorialStep[_iter346].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 59, Dialog. An empty flagged map writes a zero-count header.
      if (Dialog != null && __isset.dialog) {
        field.Name = "dialog";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 59;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, Dialog.Count));
          foreach (long _iter347 in Dialog.Keys)
          {
            oprot.WriteI64(_iter347);
            Dialog[_iter347].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 60, LocalizeText. It is written with a String key type, mirroring the string branch
      // in Read.
      if (LocalizeText != null && __isset.localizeText) {
        field.Name = "localizeText";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 60;
        oprot.WriteFieldBegin(field);
        {
          // The String key type here pairs with ReadString in case 60 of Read.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.Struct, LocalizeText.Count));
          foreach (string _iter348 in LocalizeText.Keys)
          {
            // Each text key is written immediately before its value struct.
            oprot.WriteString(_iter348);
            LocalizeText[_iter348].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 61, Errors. The list elements are written without keys.
      if (Errors != null && __isset.errors) {
        field.Name = "errors";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 61;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Errors.Count));
          foreach (Errors _iter349 in Errors)
          {
            _iter349.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 62, BundleShop. A list of 4 writes a header with count 4, then four structs.
      if (BundleShop != null && __isset.bundleShop) {
        field.Name = "bundleShop";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 62;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, BundleShop.Count));
          foreach (BundleShop _iter350 in BundleShop)
          {
            _iter350.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 63, EvberaShop. It is sent with the name literal evberaShop and ID 63.
      if (EvberaShop != null && __isset.evberaShop) {
        field.Name = "evberaShop";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 63;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, EvberaShop.Count));
          foreach (EvberaShop _iter351 in EvberaShop)
          {
            _iter351.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 64, GoldShop, is written only when non-null and flagged.
      if (GoldShop != null && __isset.goldShop) {
        field.Name = "goldShop";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 64;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, GoldShop.Count));
          foreach (GoldShop _iter352 in GoldShop)
          {
            _iter352.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 65, EventGroup, is a list, followed by the EventDetail map at 66.
      if (EventGroup != null && __isset.eventGroup) {
        field.Name = "eventGroup";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 65;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, EventGroup.Count));
          foreach (EventGroup _iter353 in EventGroup)
          {
            _iter353.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 66, EventDetail, uses the I64-keyed map layout.
      if (EventDetail != null && __isset.eventDetail) {
        field.Name = "eventDetail";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 66;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, EventDetail.Count));
          foreach (long _iter354 in EventDetail.Keys)
          {
            oprot.WriteI64(_iter354);
            EventDetail[_iter354].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 67, ItemShop. It is the only map among the shop fields.
      if (ItemShop != null && __isset.itemShop) {
        field.Name = "itemShop";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 67;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, ItemShop.Count));
          foreach (long _iter355 in ItemShop.Keys)
          {
            oprot.WriteI64(_iter355);
            ItemShop[_iter355].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 68, GuildPrivilege. Elements are written in index order.
      if (GuildPrivilege != null && __isset.guildPrivilege) {
        field.Name = "guildPrivilege";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 68;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, GuildPrivilege.Count));
          foreach (GuildPrivilege _iter356 in GuildPrivilege)
          {
            _iter356.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 69, GuildIcon. Its pairs follow the dictionary's enumeration order.
      if (GuildIcon != null && __isset.guildIcon) {
        field.Name = "guildIcon";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 69;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, GuildIcon.Count));
          foreach (long _iter357 in GuildIcon.Keys)
          {
            oprot.WriteI64(_iter357);
            GuildIcon[_iter357].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 70, StoreAchievement, is written separately from the Achievement list at field 2.
      if (StoreAchievement != null && __isset.storeAchievement) {
        field.Name = "storeAchievement";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 70;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, StoreAchievement.Count));
          foreach (StoreAchievement _iter358 in StoreAchievement)
          {
            _iter358.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 71, PinBoard. The count written is PinBoard.Count.
      if (PinBoard != null && __isset.pinBoard) {
        field.Name = "pinBoard";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 71;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, PinBoard.Count));
          foreach (long _iter359 in PinBoard.Keys)
          {
            oprot.WriteI64(_iter359);
            PinBoard[_iter359].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 72, ActiveSkillDescriptors. It is the last string-keyed block.
      if (ActiveSkillDescriptors != null && __isset.activeSkillDescriptors) {
        field.Name = "activeSkillDescriptors";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 72;
        oprot.WriteFieldBegin(field);
        {
          // The String key header matches case 72 in Read, which calls ReadString for each key.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.Struct, ActiveSkillDescriptors.Count));
          foreach (string _iter360 in ActiveSkillDescriptors.Keys)
          {
            // Each descriptor key is written before its struct, the order Read expects.
            oprot.WriteString(_iter360);
            ActiveSkillDescriptors[_iter360].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 73, EventReward, uses the standard I64 map block.
      if (EventReward != null && __isset.eventReward) {
        field.Name = "eventReward";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 73;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, EventReward.Count));
          foreach (long _iter361 in EventReward.Keys)
          {
            oprot.WriteI64(_iter361);
            EventReward[_iter361].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 74, ClassBoost. The list is written without keys.
      if (ClassBoost != null && __isset.classBoost) {
        field.Name = "classBoost";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 74;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, ClassBoost.Count));
          foreach (ClassBoost _iter362 in ClassBoost)
          {
            _iter362.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 75, PulseChatChannel. It is omitted when its flag is false.
      if (PulseChatChannel != null && __isset.pulseChatChannel) {
        field.Name = "pulseChatChannel";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 75;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, PulseChatChannel.Count));
          foreach (PulseChatChannel _iter363 in PulseChatChannel)
          {
            _iter363.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 76, HelpContents, is written as a long-keyed map.
      if (HelpContents != null && __isset.helpContents) {
        field.Name = "helpContents";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 76;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, HelpContents.Count));
          foreach (long _iter364 in HelpContents.Keys)
          {
            oprot.WriteI64(_iter364);
            HelpContents[_iter364].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 77, HelpItems. The elements are written in list order.
      if (HelpItems != null && __isset.helpItems) {
        field.Name = "helpItems";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 77;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, HelpItems.Count));
          foreach (HelpItems _iter365 in HelpItems)
          {
            _iter365.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 78, GuildWarReward. An empty flagged list still writes a header with count 0.
      if (GuildWarReward != null && __isset.guildWarReward) {
        field.Name = "guildWarReward";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 78;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, GuildWarReward.Count));
          foreach (GuildWarReward _iter366 in GuildWarReward)
          {
            _iter366.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 79, EnemyCharacterStats, is the last field block before the Stop marker.
      if (EnemyCharacterStats != null && __isset.enemyCharacterStats) {
        field.Name = "enemyCharacterStats";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 79;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I64, Thrift.Protocol.TType.Struct, EnemyCharacterStats.Count));
          foreach (long _iter367 in EnemyCharacterStats.Keys)
          {
            oprot.WriteI64(_iter367);
            EnemyCharacterStats[_iter367].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends Read's loop; without it a reader would run on into whatever
      // follows.
      oprot.WriteFieldStop();
      // Closes the struct opened by WriteStructBegin at the top.
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists every property by name for debugging. It ignores the flags, and a null collection
    /// shows as an empty value after its label.
    /// </summary>
    public override string ToString() {
      // Starts with the struct name, and each later label begins with a comma.
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("MasterData(");
      __sb.Append("KeyValue: ");
      // StringBuilder.Append(object) calls ToString on the collection, which for List and
      // Dictionary gives the type name, not the contents; a null appends nothing.
      __sb.Append(KeyValue);
      __sb.Append(",Achievement: ");
      __sb.Append(Achievement);
      __sb.Append(",Banner: ");
      __sb.Append(Banner);
      __sb.Append(",World: ");
      __sb.Append(World);
      __sb.Append(",Region: ");
      __sb.Append(Region);
      __sb.Append(",Stage: ");
      __sb.Append(Stage);
      __sb.Append(",StageInfo: ");
      __sb.Append(StageInfo);
      __sb.Append(",StageWaves: ");
      __sb.Append(StageWaves);
      __sb.Append(",StageAltMode: ");
      __sb.Append(StageAltMode);
      __sb.Append(",Character: ");
      __sb.Append(Character);
      __sb.Append(",Rarity: ");
      __sb.Append(Rarity);
      __sb.Append(",CharacterLevel: ");
      __sb.Append(CharacterLevel);
      __sb.Append(",TrainingCost: ");
      __sb.Append(TrainingCost);
      __sb.Append(",ActiveSkill: ");
      __sb.Append(ActiveSkill);
      __sb.Append(",ActiveSkillLevelUpCondition: ");
      __sb.Append(ActiveSkillLevelUpCondition);
      __sb.Append(",PrimitiveSkill: ");
      __sb.Append(PrimitiveSkill);
      __sb.Append(",BattleBuffEffect: ");
      __sb.Append(BattleBuffEffect);
      __sb.Append(",BattleVisualEffect: ");
      __sb.Append(BattleVisualEffect);
      __sb.Append(",LeaderSkill: ");
      __sb.Append(LeaderSkill);
      __sb.Append(",CardBacks: ");
      __sb.Append(CardBacks);
      __sb.Append(",Gear: ");
      __sb.Append(Gear);
      __sb.Append(",Souls: ");
      __sb.Append(Souls);
      __sb.Append(",SoulFusion: ");
      __sb.Append(SoulFusion);
      __sb.Append(",Reward: ");
      __sb.Append(Reward);
      __sb.Append(",Item: ");
      __sb.Append(Item);
      __sb.Append(",Currency: ");
      __sb.Append(Currency);
      __sb.Append(",Purchase: ");
      __sb.Append(Purchase);
      __sb.Append(",Difficulty: ");
      __sb.Append(Difficulty);
      __sb.Append(",GachaOffer: ");
      __sb.Append(GachaOffer);
      __sb.Append(",GachaBucket: ");
      __sb.Append(GachaBucket);
      __sb.Append(",GachaDetail: ");
      __sb.Append(GachaDetail);
      __sb.Append(",GachaOfferDetail: ");
      __sb.Append(GachaOfferDetail);
      __sb.Append(",GachaGroup: ");
      __sb.Append(GachaGroup);
      __sb.Append(",GachaFeatured: ");
      __sb.Append(GachaFeatured);
      __sb.Append(",DailyBonusReward: ");
      __sb.Append(DailyBonusReward);
      __sb.Append(",DailyBonusCampaign: ");
      __sb.Append(DailyBonusCampaign);
      __sb.Append(",RewardCampaign: ");
      __sb.Append(RewardCampaign);
      __sb.Append(",PlayerData: ");
      __sb.Append(PlayerData);
      __sb.Append(",ChatAnnouncement: ");
      __sb.Append(ChatAnnouncement);
      __sb.Append(",News: ");
      __sb.Append(News);
      __sb.Append(",ResearchTree: ");
      __sb.Append(ResearchTree);
      __sb.Append(",Research: ");
      __sb.Append(Research);
      __sb.Append(",ResearchRarity: ");
      __sb.Append(ResearchRarity);
      __sb.Append(",ResearchTimeCost: ");
      __sb.Append(ResearchTimeCost);
      __sb.Append(",LoadingTips: ");
      __sb.Append(LoadingTips);
      __sb.Append(",Cutin: ");
      __sb.Append(Cutin);
      __sb.Append(",Notification: ");
      __sb.Append(Notification);
      __sb.Append(",NotificationPopup: ");
      __sb.Append(NotificationPopup);
      __sb.Append(",PuzzleBoard: ");
      __sb.Append(PuzzleBoard);
      __sb.Append(",PvpEmotion: ");
      __sb.Append(PvpEmotion);
      __sb.Append(",PvpSeason: ");
      __sb.Append(PvpSeason);
      __sb.Append(",PvpSeasonReward: ");
      __sb.Append(PvpSeasonReward);
      __sb.Append(",PvpTiers: ");
      __sb.Append(PvpTiers);
      __sb.Append(",SuddenDeath: ");
      __sb.Append(SuddenDeath);
      __sb.Append(",TutorialAction: ");
      __sb.Append(TutorialAction);
      __sb.Append(",TutorialCondition: ");
      __sb.Append(TutorialCondition);
      __sb.Append(",TutorialSequence: ");
      __sb.Append(TutorialSequence);
      __sb.Append(",TutorialStep: ");
      __sb.Append(TutorialStep);
      __sb.Append(",Dialog: ");
      __sb.Append(Dialog);
      __sb.Append(",LocalizeText: ");
      __sb.Append(LocalizeText);
      __sb.Append(",Errors: ");
      __sb.Append(Errors);
      __sb.Append(",BundleShop: ");
      __sb.Append(BundleShop);
      __sb.Append(",EvberaShop: ");
      __sb.Append(EvberaShop);
      __sb.Append(",GoldShop: ");
      __sb.Append(GoldShop);
      __sb.Append(",EventGroup: ");
      __sb.Append(EventGroup);
      __sb.Append(",EventDetail: ");
      __sb.Append(EventDetail);
      __sb.Append(",ItemShop: ");
      __sb.Append(ItemShop);
      __sb.Append(",GuildPrivilege: ");
      __sb.Append(GuildPrivilege);
      __sb.Append(",GuildIcon: ");
      __sb.Append(GuildIcon);
      __sb.Append(",StoreAchievement: ");
      __sb.Append(StoreAchievement);
      __sb.Append(",PinBoard: ");
      __sb.Append(PinBoard);
      __sb.Append(",ActiveSkillDescriptors: ");
      __sb.Append(ActiveSkillDescriptors);
      __sb.Append(",EventReward: ");
      __sb.Append(EventReward);
      __sb.Append(",ClassBoost: ");
      __sb.Append(ClassBoost);
      __sb.Append(",PulseChatChannel: ");
      __sb.Append(PulseChatChannel);
      __sb.Append(",HelpContents: ");
      __sb.Append(HelpContents);
      __sb.Append(",HelpItems: ");
      __sb.Append(HelpItems);
      __sb.Append(",GuildWarReward: ");
      __sb.Append(GuildWarReward);
      __sb.Append(",EnemyCharacterStats: ");
      __sb.Append(EnemyCharacterStats);
      // Closes the parenthesis opened in the StringBuilder's initial text.
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
