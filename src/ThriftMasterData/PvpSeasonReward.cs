/*
 * Holds one season-reward row that links a season reward group and a tier to a reward ID, and
 * converts it to and from Thrift. PvpSeason's reward lookups filter rows of this interface by
 * SeasonRewardId and then TierId, and follow RewardId to the reward rows.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using BridaFen.Pulse.Domain.Models;


namespace ThriftMasterData
{
  /// <summary>
  /// masterdata.pvp_season_reward テーブルのモデル。
  /// </summary>
  [Serializable]
  public class PvpSeasonReward : MasterDataModel, IPvpSeasonReward, TBase
  {

    /// <summary>
    /// All three IDs start at 0 until they are assigned or read.
    /// </summary>
    public PvpSeasonReward() {
    }

    public PvpSeasonReward(long seasonRewardId, long tierId, long rewardId) : this() {
      this.SeasonRewardId = seasonRewardId;
      this.TierId = tierId;
      this.RewardId = rewardId;
    }

    public long SeasonRewardId { get; set; }

    public long TierId { get; set; }

    public long RewardId { get; set; }

    /// <summary>
    /// All three fields are mandatory. Each is skipped if it arrives with a type other than I64,
    /// unknown IDs are skipped, and after the struct ends any missing field throws
    /// TProtocolException with INVALID_DATA.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      bool isset_seasonRewardId = false;
      bool isset_tierId = false;
      bool isset_rewardId = false;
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
            if (field.Type == TType.I64) {
              SeasonRewardId = iprot.ReadI64();
              isset_seasonRewardId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              TierId = iprot.ReadI64();
              isset_tierId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              RewardId = iprot.ReadI64();
              isset_rewardId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      if (!isset_seasonRewardId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_tierId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_rewardId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes all three IDs unconditionally, with the same IDs and types Read expects, then the
    /// Stop marker that ends Read's loop.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PvpSeasonReward");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "seasonRewardId";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(SeasonRewardId);
      oprot.WriteFieldEnd();
      field.Name = "tierId";
      field.Type = TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(TierId);
      oprot.WriteFieldEnd();
      field.Name = "rewardId";
      field.Type = TType.I64;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(RewardId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Produces a one-line summary such as PvpSeasonReward(SeasonRewardId: 5,TierId: 2,RewardId:
    /// 40).
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PvpSeasonReward(");
      __sb.Append("SeasonRewardId: ");
      __sb.Append(SeasonRewardId);
      __sb.Append(",TierId: ");
      __sb.Append(TierId);
      __sb.Append(",RewardId: ");
      __sb.Append(RewardId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
