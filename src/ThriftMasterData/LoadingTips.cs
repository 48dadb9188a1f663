/*
 * Holds one loading tip record and moves it to and from a Thrift protocol stream: Read fills the
 * properties from incoming fields, and Write emits them back in field-ID order. Four fields are
 * required and always written: id, message, messageLK and isDefeatPopup. The four popup button
 * fields are optional and tracked by the public __isset flags, which their setters raise. Read
 * assigns the optional fields through those same setters, so a record that is read and then
 * written again keeps exactly the optional fields that arrived. ToString gives a one-line dump of
 * every property.
 */
#pragma warning disable Thrift.SourceGenerator

using BridaFen.Pulse.Domain.HintModule.Constants;
using BridaFen.Pulse.Domain.Models;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace ThriftMasterData
{
  [System.Serializable]
  public class LoadingTips : MasterDataModel,  IDataModel, IMasterDataModel, ILoadingTips, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public LoadingTips()
    {
    }

    /// <summary>
    /// Sets only the four required fields. The optional popup fields keep their defaults with their
    /// __isset flags false, so Write leaves them out until a setter is used.
    /// </summary>
    public LoadingTips(
      long id,
      string message,
      string messageLK,
      bool isDefeatPopup
      ) : this()
    {
      this.Id = id;
      this.Message = message;
      this.MessageLK = messageLK;
      this.IsDefeatPopup = isDefeatPopup;
    }

    /// <summary>
    /// Reinterprets the raw PopupButtonLinkType integer as a HintActionType. A C# enum cast keeps
    /// any integer, so a value with no named member passes through unchanged. An absent field reads
    /// as 0.
    /// </summary>
    public HintConstants.HintActionType PopupButtonLinkTypeEnum => (HintConstants.HintActionType)this.PopupButtonLinkType;

    public long Id { get; set; }

    public string Message { get; set; }

    public string MessageLK { get; set; }

    public bool IsDefeatPopup { get; set; }

    /// <summary>
    /// Each optional setter raises its __isset flag even when the value assigned is null or a
    /// default. Write relies on that flag to decide whether the field goes out.
    /// </summary>
    public string PopupButtonText
    {
      get
      {
        return this._popupButtonText;
      }
      set
      {
        __isset.popupButtonText = true;
        this._popupButtonText = value;
      }
    }

    public string PopupButtonTextLK
    {
      get
      {
        return this._popupButtonTextLK;
      }
      set
      {
        __isset.popupButtonTextLK = true;
        this._popupButtonTextLK = value;
      }
    }

    public string PopupButtonLink
    {
      get
      {
        return this._popupButtonLink;
      }
      set
      {
        __isset.popupButtonLink = true;
        this._popupButtonLink = value;
      }
    }

    /// <summary>
    /// Because this is a value type, its presence is known only from __isset.popupButtonLinkType.
    /// Through the getter, a stored 0 and a field that never arrived look the same.
    /// </summary>
    public int PopupButtonLinkType
    {
      get
      {
        return this._popupButtonLinkType;
      }
      set
      {
        __isset.popupButtonLinkType = true;
        this._popupButtonLinkType = value;
      }
    }

    /// <summary>
    /// Consumes one struct from iprot field by field until the Stop marker. A known ID arriving
    /// with a different wire type is skipped rather than read, and unknown IDs are skipped too. If
    /// the same ID appears twice, the later value overwrites the earlier one.
    /// </summary>
    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      // Local flags for the required fields. They are checked only after the whole struct,
      // including its end, has been consumed.
      bool isset_id = false;
      bool isset_message = false;
      bool isset_messageLK = false;
      bool isset_isDefeatPopup = false;
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I64) {
              Id = iprot.ReadI64();
              isset_id = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Message = iprot.ReadString();
              isset_message = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              MessageLK = iprot.ReadString();
              isset_messageLK = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsDefeatPopup = iprot.ReadBool();
              isset_isDefeatPopup = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              // Assigned through the property so that the matching __isset flag is raised and
              // Write will emit the field again.
              PopupButtonText = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              PopupButtonTextLK = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              PopupButtonLink = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              PopupButtonLinkType = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // A required field that was absent, or that arrived with the wrong type and was skipped,
      // fails the whole read with INVALID_DATA. Properties already assigned keep their new values
      // on this instance.
      if (!isset_id)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_message)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_messageLK)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_isDefeatPopup)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes required fields 1 to 4 unconditionally, then each optional field in ID order when its
    /// flag allows. It closes with the Stop marker that Read looks for.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LoadingTips");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "id";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Id);
      oprot.WriteFieldEnd();
      field.Name = "message";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Message);
      oprot.WriteFieldEnd();
      field.Name = "messageLK";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(MessageLK);
      oprot.WriteFieldEnd();
      field.Name = "isDefeatPopup";
      field.Type = Thrift.Protocol.TType.Bool;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsDefeatPopup);
      oprot.WriteFieldEnd();
      // An optional string goes out only if it is both non-null and flagged. Setting
      // PopupButtonText to null raises the flag but still omits the field.
      if ((PopupButtonText != null) && __isset.popupButtonText) {
        field.Name = "popupButtonText";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PopupButtonText);
        oprot.WriteFieldEnd();
      }
      if ((PopupButtonTextLK != null) && __isset.popupButtonTextLK) {
        field.Name = "popupButtonTextLK";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PopupButtonTextLK);
        oprot.WriteFieldEnd();
      }
      if ((PopupButtonLink != null) && __isset.popupButtonLink) {
        field.Name = "popupButtonLink";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PopupButtonLink);
        oprot.WriteFieldEnd();
      }
      // The integer field has no null to test, so the flag alone decides, and a flagged 0 is
      // written as 0.
      if (__isset.popupButtonLinkType) {
        field.Name = "popupButtonLinkType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PopupButtonLinkType);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists all eight properties whether or not they are set. An unset PopupButtonLinkType shows
    /// as 0, and a null string shows as nothing after its label, because StringBuilder.Append
    /// ignores a null string.
    /// </summary>
    public override string ToString()
    {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("LoadingTips(");
      __sb.Append("Id: ");
      __sb.Append(Id);
      __sb.Append(",Message: ");
      __sb.Append(Message);
      __sb.Append(",MessageLK: ");
      __sb.Append(MessageLK);
      __sb.Append(",IsDefeatPopup: ");
      __sb.Append(IsDefeatPopup);
      __sb.Append(",PopupButtonText: ");
      __sb.Append(PopupButtonText);
      __sb.Append(",PopupButtonTextLK: ");
      __sb.Append(PopupButtonTextLK);
      __sb.Append(",PopupButtonLink: ");
      __sb.Append(PopupButtonLink);
      __sb.Append(",PopupButtonLinkType: ");
      __sb.Append(PopupButtonLinkType);
      __sb.Append(")");
      return __sb.ToString();
    }

    // Isset struct
    [System.Serializable]
    public struct Isset {
      public bool popupButtonText;
      public bool popupButtonTextLK;
      public bool popupButtonLink;
      public bool popupButtonLinkType;
    }
    /// <summary>
    /// Public and mutable, so clearing a flag here directly hides that field from Write without
    /// touching the stored value.
    /// </summary>
    public Isset __isset;

    private string _popupButtonText;

    private string _popupButtonTextLK;

    private string _popupButtonLink;

    private int _popupButtonLinkType;
  }
}
