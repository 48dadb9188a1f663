/*
 * Defines a Thrift-serializable event banner record with three required fields (Id, BannerSize,
 * EventGroupId) and four optional ones whose setters raise flags in __isset. Read parses fields by
 * numeric ID from a TProtocol, skips unknown IDs or mismatched wire types, and throws if a
 * required field never arrived. Write emits the required fields unconditionally and each optional
 * field only when its flag is set. IsLarge, BannerTitle and BannerSubText derive display values,
 * the last two by resolving the stored keys through localizationService.
 */
namespace ThriftMasterData {
  using System;
  using Thrift;
  using Thrift.Collections;
  using Thrift.Protocol;
  using Thrift.Transport;

  [Serializable]
  public class EventDetail : BridaFen.Pulse.Domain.Models.LocalizedDataModel, BridaFen.Pulse.Domain.Models.IDataModel, BridaFen.Pulse.Domain.Models.ILocalizedDataModel, BridaFen.Pulse.Domain.Models.IMasterDataModel, BridaFen.Pulse.Domain.Models.IEventDetail, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
    public EventDetail() {
    }

    /// <summary>
    /// Only the required fields are assigned, so all optional flags stay false and Write omits
    /// fields 4 to 7 until their setters run.
    /// </summary>
    public EventDetail(long id, string bannerSize, long eventGroupId) : this() {
      this.Id = id;
      this.BannerSize = bannerSize;
      this.EventGroupId = eventGroupId;
    }

    public bool IsLarge {
      get {
        // Exact, case-sensitive comparison, so "Large" or a null BannerSize gives false.
        return BannerSize == "large";
      }
    }

    public string BannerTitle {
      get {
        // The key is passed as stored, and it may be null if field 5 was never set or read.
        return localizationService.GetStringForKey(BannerTitleLK);
      }
    }

    public string BannerSubText {
      get {
        return localizationService.GetStringForKey(BannerSubTextLK);
      }
    }

    /// <summary>
    /// Required fields have no isset tracking; Read checks their presence with its own local flags
    /// instead.
    /// </summary>
    public long Id { get; set; }

    public string BannerSize { get; set; }

    public long EventGroupId { get; set; }

    private int _orderInGroup;
    public int OrderInGroup {
      get {
        return _orderInGroup;
      }
      set {
        // The flag is raised on any assignment, so OrderInGroup = 0 is still written as field 4
        // even though it equals the default.
        __isset.orderInGroup = true;
        this._orderInGroup = value;
      }
    }

    private string _bannerTitleLK;
    public string BannerTitleLK {
      get {
        return _bannerTitleLK;
      }
      set {
        __isset.bannerTitleLK = true;
        this._bannerTitleLK = value;
      }
    }

    private string _bannerSubTextLK;
    public string BannerSubTextLK {
      get {
        return _bannerSubTextLK;
      }
      set {
        __isset.bannerSubTextLK = true;
        this._bannerSubTextLK = value;
      }
    }

    private bool _showTimer;
    public bool ShowTimer {
      get {
        return _showTimer;
      }
      set {
        __isset.showTimer = true;
        this._showTimer = value;
      }
    }


    /// <summary>
    /// Public and mutable: callers can set or clear flags directly, which changes what Write emits
    /// without touching the values.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool orderInGroup;
      public bool bannerTitleLK;
      public bool bannerSubTextLK;
      public bool showTimer;
    }

    public void Read(TProtocol iprot) {
      // These locals cover only this call, so a required field must appear in this particular
      // input for the check at the end to pass.
      bool isset_id = false;
      bool isset_bannerSize = false;
      bool isset_eventGroupId = false;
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
            // A field with the right ID but the wrong wire type is skipped and counts as absent;
            // for ID 1 this makes the final check throw.
            if (field.Type == TType.I64) {
              Id = iprot.ReadI64();
              isset_id = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              BannerSize = iprot.ReadString();
              isset_bannerSize = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              EventGroupId = iprot.ReadI64();
              isset_eventGroupId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              OrderInGroup = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              BannerTitleLK = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              BannerSubTextLK = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              ShowTimer = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unrecognised IDs are skipped, so input carrying extra field IDs still parses.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Optional fields missing from the input keep whatever values and flags the instance already
      // had, because Read never resets them.
      if (!isset_id || !isset_bannerSize || !isset_eventGroupId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EventDetail");
      oprot.WriteStructBegin(struc);
      // One TField is reused, with Name, Type and ID overwritten before each WriteFieldBegin.
      TField field = new TField();
      field.Name = "id";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Id);
      oprot.WriteFieldEnd();
      field.Name = "bannerSize";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(BannerSize);
      oprot.WriteFieldEnd();
      field.Name = "eventGroupId";
      field.Type = TType.I64;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(EventGroupId);
      oprot.WriteFieldEnd();
      if (__isset.orderInGroup) {
        field.Name = "orderInGroup";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OrderInGroup);
        oprot.WriteFieldEnd();
      }
      // A string needs both a non-null value and its flag, so assigning null raises the flag but
      // the field is still left out.
      if (BannerTitleLK != null) {
        if (__isset.bannerTitleLK) {
          field.Name = "bannerTitleLK";
          field.Type = TType.String;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(BannerTitleLK);
          oprot.WriteFieldEnd();
        }
      }
      if (BannerSubTextLK != null) {
        if (__isset.bannerSubTextLK) {
          field.Name = "bannerSubTextLK";
          field.Type = TType.String;
          field.ID = 6;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(BannerSubTextLK);
          oprot.WriteFieldEnd();
        }
      }
      if (__isset.showTimer) {
        field.Name = "showTimer";
        field.Type = TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ShowTimer);
        oprot.WriteFieldEnd();
      }
      // This stop marker is what ends the field loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("EventDetail(");
      __sb.Append("Id: ");
      __sb.Append(Id);
      __sb.Append(",BannerSize: ");
      __sb.Append(BannerSize);
      __sb.Append(",EventGroupId: ");
      __sb.Append(EventGroupId);
      __sb.Append(",OrderInGroup: ");
      // ToString prints optional values whether or not their flags are set, so unset ones show as
      // 0, false or empty.
      __sb.Append(OrderInGroup);
      __sb.Append(",BannerTitleLK: ");
      __sb.Append(BannerTitleLK);
      __sb.Append(",BannerSubTextLK: ");
      __sb.Append(BannerSubTextLK);
      __sb.Append(",ShowTimer: ");
      __sb.Append(ShowTimer);
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
