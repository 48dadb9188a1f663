/*
 * Holds one PvP season master-data row, converts it to and from the Thrift wire format, and
 * derives the values exposed through IPvpSeason. Read fills the properties field by field. Fields
 * 1–9 are mandatory and fields 10–15 are optional. Optional values go through property setters
 * that raise matching __isset flags, and Write emits an optional field only when its flag is
 * raised. The IPvpSeason members work on the loaded values: reward lookups query the data model
 * service for season-reward rows and then reward rows, IsActive compares the start/end window with
 * server time, and the event-reward members pick one of three multipliers by a fixed priority.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using BridaFen.Pulse.Domain;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.EventModule.Constants;
using BridaFen.Pulse.App.Tools;
using BridaFen.Supernova.Client;
using AssetBundleLoadInfo = BridaFen.Pulse.App.Tools.AssetBundleLoadInfo;


namespace ThriftMasterData
{
  /// <summary>
  /// masterdata.pvp_season テーブルのモデル。
  /// </summary>
  [Serializable]
  public class PvpSeason : LocalizedDataModel, IPvpSeason, TBase
  {
    /// <summary>
    /// Backing fields for the six optional columns. They are only assigned through the matching
    /// property setters, so every assignment also raises its __isset flag.
    /// </summary>
    private double _playRewardMult;
    private string _playRewardIcon;
    private double _seasonRewardMult;
    private string _seasonRewardIcon;
    private double _playGoldMult;
    private string _overworldButtonAsset;

    /// <summary>
    /// Presence flags for the optional columns, consulted by Write. A flag goes true on any
    /// assignment through the setter, including assigning 0 or null, and nothing in this class
    /// resets it.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Leaves every property at its default and every presence flag false, which is the state Read
    /// starts from.
    /// </summary>
    public PvpSeason() {
    }

    /// <summary>
    /// Sets only the nine columns that Read requires. The optional multipliers and icons stay
    /// unset, so Write omits them until they are assigned.
    /// </summary>
    public PvpSeason(long id, long lastSeason, string name, string nameLK, int requiredPvpCount, int seasonRewardId, int startAt, int endAt, bool hasEventReward) : this() {
      this.Id = id;
      this.LastSeason = lastSeason;
      this.Name = name;
      this.NameLK = nameLK;
      this.RequiredPvpCount = requiredPvpCount;
      this.SeasonRewardId = seasonRewardId;
      this.StartAt = startAt;
      this.EndAt = endAt;
      this.HasEventReward = hasEventReward;
    }

    public long Id { get; set; }

    public long LastSeason { get; set; }

    public string Name { get; set; }

    public string NameLK { get; set; }

    public int RequiredPvpCount { get; set; }

    public int SeasonRewardId { get; set; }

    public int StartAt { get; set; }

    public int EndAt { get; set; }

    public bool HasEventReward { get; set; }

    public double PlayRewardMult {
      get {
        return _playRewardMult;
      }
      set {
        // Marking the field present is what makes Write emit field 10. A setter that skipped this
        // would leave the value out of serialized output.
        __isset.playRewardMult = true;
        this._playRewardMult = value;
      }
    }

    public string PlayRewardIcon {
      get {
        return _playRewardIcon;
      }
      set {
        __isset.playRewardIcon = true;
        this._playRewardIcon = value;
      }
    }

    public double SeasonRewardMult {
      get {
        return _seasonRewardMult;
      }
      set {
        __isset.seasonRewardMult = true;
        this._seasonRewardMult = value;
      }
    }

    public string SeasonRewardIcon {
      get {
        return _seasonRewardIcon;
      }
      set {
        __isset.seasonRewardIcon = true;
        this._seasonRewardIcon = value;
      }
    }

    public double PlayGoldMult {
      get {
        return _playGoldMult;
      }
      set {
        __isset.playGoldMult = true;
        this._playGoldMult = value;
      }
    }

    public string OverworldButtonAsset {
      get {
        return _overworldButtonAsset;
      }
      set {
        __isset.overworldButtonAsset = true;
        this._overworldButtonAsset = value;
      }
    }

    /// <summary>
    /// One flag per optional column, named after the wire field it guards. The nine required
    /// columns need no flag because Read rejects a row that lacks any of them.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool playRewardMult;
      public bool playRewardIcon;
      public bool seasonRewardMult;
      public bool seasonRewardIcon;
      public bool playGoldMult;
      public bool overworldButtonAsset;
    }

    /// <summary>
    /// Loops over incoming fields until the Stop marker, dispatching on field ID. A field whose
    /// wire type does not match the expected one, or whose ID is unknown, is skipped rather than
    /// rejected, so extra fields in the input do not stop the read.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // Local presence flags for mandatory fields 1–9. They are checked only after the whole
      // struct has been consumed.
      bool isset_id = false;
      bool isset_lastSeason = false;
      bool isset_name = false;
      bool isset_nameLK = false;
      bool isset_requiredPvpCount = false;
      bool isset_seasonRewardId = false;
      bool isset_startAt = false;
      bool isset_endAt = false;
      bool isset_hasEventReward = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A required field sent with the wrong type is skipped here, leaving its flag false,
            // so the row still fails the check after ReadStructEnd.
            if (field.Type == TType.I64) {
              Id = iprot.ReadI64();
              isset_id = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              LastSeason = iprot.ReadI64();
              isset_lastSeason = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
              isset_name = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              NameLK = iprot.ReadString();
              isset_nameLK = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              RequiredPvpCount = iprot.ReadI32();
              isset_requiredPvpCount = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              SeasonRewardId = iprot.ReadI32();
              isset_seasonRewardId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              StartAt = iprot.ReadI32();
              isset_startAt = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              EndAt = iprot.ReadI32();
              isset_endAt = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Bool) {
              HasEventReward = iprot.ReadBool();
              isset_hasEventReward = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Double) {
              // Optional fields are assigned through their properties, so the setter raises the
              // __isset flag and a later Write emits the value again.
              PlayRewardMult = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              PlayRewardIcon = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Double) {
              SeasonRewardMult = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.String) {
              SeasonRewardIcon = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Double) {
              PlayGoldMult = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.String) {
              OverworldButtonAsset = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs for every field, skipped ones included, so the protocol stays
        // positioned at the next field header.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Missing any mandatory field throws TProtocolException with INVALID_DATA. Properties
      // already filled from earlier fields keep the values that were read.
      if (!isset_id)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_lastSeason)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_name)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_nameLK)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_requiredPvpCount)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_seasonRewardId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_startAt)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_endAt)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_hasEventReward)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes fields 1–9 unconditionally, then each optional field only when it is present. Field
    /// IDs and types mirror the ones Read accepts.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PvpSeason");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for every field, and its name, type and ID are overwritten
      // before each WriteFieldBegin.
      TField field = new TField();
      field.Name = "id";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Id);
      oprot.WriteFieldEnd();
      field.Name = "lastSeason";
      field.Type = TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(LastSeason);
      oprot.WriteFieldEnd();
      field.Name = "name";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Name);
      oprot.WriteFieldEnd();
      field.Name = "nameLK";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(NameLK);
      oprot.WriteFieldEnd();
      field.Name = "requiredPvpCount";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RequiredPvpCount);
      oprot.WriteFieldEnd();
      field.Name = "seasonRewardId";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SeasonRewardId);
      oprot.WriteFieldEnd();
      field.Name = "startAt";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(StartAt);
      oprot.WriteFieldEnd();
      field.Name = "endAt";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EndAt);
      oprot.WriteFieldEnd();
      field.Name = "hasEventReward";
      field.Type = TType.Bool;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(HasEventReward);
      oprot.WriteFieldEnd();
      // Doubles are gated only by their flag. An explicitly assigned 0.0 is still written, while a
      // never-assigned multiplier is omitted even though it also reads as 0.
      if (__isset.playRewardMult) {
        field.Name = "playRewardMult";
        field.Type = TType.Double;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(PlayRewardMult);
        oprot.WriteFieldEnd();
      }
      // Strings need both a raised flag and a non-null value. For example, assigning
      // PlayRewardIcon = null sets the flag, but the field is still left out.
      if (PlayRewardIcon != null && __isset.playRewardIcon) {
        field.Name = "playRewardIcon";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PlayRewardIcon);
        oprot.WriteFieldEnd();
      }
      if (__isset.seasonRewardMult) {
        field.Name = "seasonRewardMult";
        field.Type = TType.Double;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(SeasonRewardMult);
        oprot.WriteFieldEnd();
      }
      if (SeasonRewardIcon != null && __isset.seasonRewardIcon) {
        field.Name = "seasonRewardIcon";
        field.Type = TType.String;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SeasonRewardIcon);
        oprot.WriteFieldEnd();
      }
      if (__isset.playGoldMult) {
        field.Name = "playGoldMult";
        field.Type = TType.Double;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(PlayGoldMult);
        oprot.WriteFieldEnd();
      }
      if (OverworldButtonAsset != null && __isset.overworldButtonAsset) {
        field.Name = "overworldButtonAsset";
        field.Type = TType.String;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OverworldButtonAsset);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the field loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every column, including optional ones that were never set. An unset multiplier shows
    /// as 0, and an unset icon leaves nothing after its label.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PvpSeason(");
      __sb.Append("Id: ");
      __sb.Append(Id);
      __sb.Append(",LastSeason: ");
      __sb.Append(LastSeason);
      __sb.Append(",Name: ");
      __sb.Append(Name);
      __sb.Append(",NameLK: ");
      __sb.Append(NameLK);
      __sb.Append(",RequiredPvpCount: ");
      __sb.Append(RequiredPvpCount);
      __sb.Append(",SeasonRewardId: ");
      __sb.Append(SeasonRewardId);
      __sb.Append(",StartAt: ");
      __sb.Append(StartAt);
      __sb.Append(",EndAt: ");
      __sb.Append(EndAt);
      __sb.Append(",HasEventReward: ");
      __sb.Append(HasEventReward);
      __sb.Append(",PlayRewardMult: ");
      __sb.Append(PlayRewardMult);
      __sb.Append(",PlayRewardIcon: ");
      __sb.Append(PlayRewardIcon);
      __sb.Append(",SeasonRewardMult: ");
      __sb.Append(SeasonRewardMult);
      __sb.Append(",SeasonRewardIcon: ");
      __sb.Append(SeasonRewardIcon);
      __sb.Append(",PlayGoldMult: ");
      __sb.Append(PlayGoldMult);
      __sb.Append(",OverworldButtonAsset: ");
      __sb.Append(OverworldButtonAsset);
      __sb.Append(")");
      return __sb.ToString();
    }

    #region IPvpSeason member

    /// <summary>
    /// Re-queries the data model service on every access and returns all season-reward rows whose
    /// SeasonRewardId matches this season's.
    /// </summary>
    List<IPvpSeasonReward> SeasonRewards => DataModelService.GetListMasterDataModelWithPredicate<IPvpSeasonReward>(x => x.SeasonRewardId == this.SeasonRewardId);

    /// <summary>
    /// Resolves the display text through the localization key in NameLK rather than using Name.
    /// </summary>
    public string LocalizedName => localizationService.GetStringForKey(NameLK);

    /// <summary>
    /// Two-step lookup: the first season-reward row for this season with the given tier supplies a
    /// RewardId, and every reward row with that RewardId is returned. With no matching tier the
    /// result is an empty list, not null. Example: with SeasonRewardId 5, tier 2 maps to a row with
    /// RewardId 40, so all rewards with RewardId 40 come back.
    /// </summary>
    public List<IReward> GetRewardsModelByTier(long tierId) {
        // List.Find returns the first match, so if several rows share the tier, only the earliest
        // one in the returned list is used.
        var seasonReward = SeasonRewards.Find(sr => sr.TierId == tierId);
        if (seasonReward == null)
        {
          return new List<IReward>();
        }
        return DataModelService.GetListMasterDataModelWithPredicate<IReward>(r => r.RewardId == seasonReward.RewardId);
    }

    /// <summary>
    /// Takes the first element of GetRewardsModelByTier, so it needs at least one reward for the
    /// tier. On an empty list the indexer throws ArgumentOutOfRangeException.
    /// </summary>
    public IReward GetMainRewardModelByTier(long tierId) {
        return GetRewardsModelByTier(tierId)[0];
    }

    /// <summary>
    /// Half-open window: with StartAt 100 and EndAt 200, a server time of 100 or 199 is active and
    /// 200 is not. If EndAt is not greater than StartAt, the season is never active.
    /// </summary>
    public bool IsActive {
        get {
            long now = ServerTime.CurrentServerUnixTime;
            return StartAt <= now && now < EndAt;
        }
    }

    /// <summary>
    /// Chooses one reward kind by fixed priority. Without HasEventReward it is NONE; otherwise the
    /// first positive value among PlayRewardMult, PlayGoldMult and SeasonRewardMult wins. Example:
    /// 0, 1.5, 2.0 gives GOLD_PER_PLAY_REWARD. Only the values are tested, not the __isset flags,
    /// so an unset multiplier counts as 0.
    /// </summary>
    public EventConstants.PvpEventRewardType EventRewardType {
        get {
            if (!HasEventReward)
            {
              return EventConstants.PvpEventRewardType.NONE;
            }
            else if (PlayRewardMult > 0)
            {
              return EventConstants.PvpEventRewardType.PER_PLAY_REWARD;
            }
            else if (PlayGoldMult > 0)
            {
              return EventConstants.PvpEventRewardType.GOLD_PER_PLAY_REWARD;
            }
            else if (SeasonRewardMult > 0)
            {
              return EventConstants.PvpEventRewardType.PER_SEASON_REWARD;
            }
            else
            {
              // Reached when HasEventReward is true but every multiplier is 0 or negative.
              return EventConstants.PvpEventRewardType.NONE;
            }
        }
    }

    /// <summary>
    /// Returns the multiplier that decided EventRewardType, or 0 for NONE. With the 0, 1.5, 2.0
    /// example it is 1.5. The type is recomputed on each access, so the value follows the current
    /// multipliers.
    /// </summary>
    public double EventRewardValue {
        get {
            double rewardValue = 0;
            switch (EventRewardType) {
                case EventConstants.PvpEventRewardType.PER_PLAY_REWARD:
                    rewardValue = PlayRewardMult;
                    break;
                case EventConstants.PvpEventRewardType.GOLD_PER_PLAY_REWARD:
                    rewardValue = PlayGoldMult;
                    break;
                case EventConstants.PvpEventRewardType.PER_SEASON_REWARD:
                    rewardValue = SeasonRewardMult;
                    break;
            }
            return rewardValue;
        }
    }

    /// <summary>
    /// Branches the same way as EventRewardValue. The per-play and per-season types use this row's
    /// icon strings, the gold type ignores the row and takes a fixed name from
    /// EventConstants.pvpEventRewardNameIconNames, and NONE yields null.
    /// </summary>
    public string EventRewardIcon {
        get {
            string rewardIcon = null;
            switch (EventRewardType) {
                case EventConstants.PvpEventRewardType.PER_PLAY_REWARD:
                    rewardIcon = PlayRewardIcon;
                    break;
                case EventConstants.PvpEventRewardType.GOLD_PER_PLAY_REWARD:
                    rewardIcon = EventConstants.pvpEventRewardNameIconNames[EventConstants.PvpEventRewardType.GOLD_PER_PLAY_REWARD];
                    break;
                case EventConstants.PvpEventRewardType.PER_SEASON_REWARD:
                    rewardIcon = SeasonRewardIcon;
                    break;
                default:
                    break;
            }
            return rewardIcon;
        }
    }

    /// <summary>
    /// Null when no asset name is set, including the empty string. Otherwise it builds a new load
    /// descriptor on each access, for the world~buttonbanners bundle, with the asset name mapped
    /// through AssetPath.GetSpecialArenaButtonAssetName.
    /// </summary>
    public AssetBundleLoadInfo.AssetBundleLoadInfo OverworldBannerAssetBundleLoadInfo =>
      string.IsNullOrEmpty(OverworldButtonAsset) ? null : (new AssetBundleLoadInfo.AssetBundleLoadInfo(
        "world~buttonbanners",
        AssetPath.GetSpecialArenaButtonAssetName(OverworldButtonAsset),
        "full"));

    #endregion
  }

}
