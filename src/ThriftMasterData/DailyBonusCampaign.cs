/*
 * Holds one master-data record made of a campaign id, two strings (DbType and Group) and two int
 * values, StartAt and EndAt, and moves it to and from a Thrift protocol. All five fields are
 * required. Read stores each field as it arrives and throws INVALID_DATA after the struct ends if
 * any field is missing. Write always emits all five in ID order 1 to 5. There are no optional
 * fields, so the record keeps no presence flags.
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
  [Serializable]
  public class DailyBonusCampaign : BridaFen.Pulse.Domain.Models.MasterDataModel, BridaFen.Pulse.Domain.Models.IDailyBonusCampaign, BridaFen.Pulse.Domain.Models.IDataModel, BridaFen.Pulse.Domain.Models.IMasterDataModel, TBase
  {

    public long CampaignId { get; set; }

    /// <summary>
    /// 毎日ボーナスDBで使われているキャンペーンのDB_Type
    /// </summary>
    public string DbType { get; set; }

    /// <summary>
    /// 同一DB_Typeのうちどれが使われているかの情報
    /// </summary>
    public string Group { get; set; }

    /// <summary>
    /// StartAt and EndAt are 32-bit both in memory and on the wire; nothing here checks that
    /// StartAt is at most EndAt.
    /// </summary>
    public int StartAt { get; set; }

    public int EndAt { get; set; }

    public DailyBonusCampaign() {
    }

    /// <summary>
    /// Sets every field, so an object built here has everything Write emits; string arguments are
    /// not checked for null.
    /// </summary>
    public DailyBonusCampaign(long campaignId, string dbType, string group, int startAt, int endAt) : this() {
      this.CampaignId = campaignId;
      this.DbType = dbType;
      this.Group = group;
      this.StartAt = startAt;
      this.EndAt = endAt;
    }

    /// <summary>
    /// Reads headers until Stop, stores fields whose ID and wire type match, and skips the rest. A
    /// field with the wrong type counts as missing: for example, campaignId sent as I32 is skipped,
    /// isset_campaignId1 stays false and the first check below throws.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      bool isset_campaignId1 = false;
      bool isset_dbType2 = false;
      bool isset_group3 = false;
      bool isset_startAt4 = false;
      bool isset_endAt5 = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64)
            {
              CampaignId = iprot.ReadI64();
              isset_campaignId1 = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String)
            {
              DbType = iprot.ReadString();
              isset_dbType2 = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              Group = iprot.ReadString();
              isset_group3 = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              StartAt = iprot.ReadI32();
              isset_startAt4 = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32)
            {
              EndAt = iprot.ReadI32();
              isset_endAt5 = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped, so additional fields in the stream do not break parsing.
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Checks run in ID order after the whole struct has been consumed; fields that did arrive
      // stay assigned even when one of these throws.
      if (!isset_campaignId1)
      {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_dbType2)
      {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_group3)
      {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_startAt4)
      {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_endAt5)
      {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
    }

    /// <summary>
    /// Writes all five fields unconditionally in ascending ID order with one reused TField, then
    /// the Stop marker that ends Read's loop.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("DailyBonusCampaign");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "campaignId";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(CampaignId);
      oprot.WriteFieldEnd();
      field.Name = "dbType";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(DbType);
      oprot.WriteFieldEnd();
      field.Name = "group";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Group);
      oprot.WriteFieldEnd();
      field.Name = "startAt";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(StartAt);
      oprot.WriteFieldEnd();
      field.Name = "endAt";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EndAt);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists every field by name in declaration order; a null DbType or Group adds nothing after
    /// its label.
    /// </summary>
    public override string ToString()
    {
      StringBuilder __sb = new StringBuilder("DailyBonusCampaign(");
      __sb.Append("CampaignId: ");
      __sb.Append(CampaignId);
      __sb.Append(",DbType: ");
      __sb.Append(DbType);
      __sb.Append(",Group: ");
      __sb.Append(Group);
      __sb.Append(",StartAt: ");
      __sb.Append(StartAt);
      __sb.Append(",EndAt: ");
      __sb.Append(EndAt);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
