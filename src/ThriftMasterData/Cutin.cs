/*
 * Holds one master-data record of the cut-in kind and moves it to and from a Thrift protocol. Ten
 * fields are required and kept in plain auto-properties. Ten are optional: a background image id
 * and three choice slots, each with a text, an LK text and a list of long outcome ids. The
 * optional fields go through setters that raise a matching flag in __isset. Read fills the object
 * field by field and rejects it when a required field never arrived. Write emits required fields
 * unconditionally and optional ones only when flagged and non-null, so an optional field absent on
 * the way in stays absent on the way out when read into a new object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
  /// <summary>
  /// [Serializable] on this class and on the nested Isset struct lets runtime serializers that
  /// require the attribute carry the presence flags along with the properties.
  /// </summary>
  [Serializable]
  public class Cutin : BridaFen.Pulse.Domain.Models.MasterDataModel, ICutin, BridaFen.Pulse.Domain.Models.IDataModel, BridaFen.Pulse.Domain.Models.IMasterDataModel, TBase
  {

    /// <summary>
    /// Records which optional fields have been assigned through their setters, and Write checks it
    /// together with a null test. As a struct field it starts with every flag false. Nothing in
    /// this class clears a flag, so once a value is assigned (even null) its flag stays true for
    /// the life of the object.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Required fields such as this one are plain auto-properties with no flag: Write always emits
    /// them, and Read tracks whether they arrived only in its own local variables.
    /// </summary>
    public long Id { get; set; }

    public long CutinId { get; set; }

    public int Order { get; set; }

    public string TemplateType { get; set; }

    /// <summary>
    /// Assigns only the ten required fields and leaves all optional fields null with their flags
    /// false, so Write on such an object emits fields 1-4, 6-9, 19 and 20 and nothing else.
    /// </summary>
    public Cutin(long id, long cutinId, int order, string templateType, long charId, string text, string textLK, int numChoices, bool skippable, int team) : this()
    {
      this.Id = id;
      this.CutinId = cutinId;
      this.Order = order;
      this.TemplateType = templateType;
      this.CharId = charId;
      this.Text = text;
      this.TextLK = textLK;
      this.NumChoices = numChoices;
      this.Skippable = skippable;
      this.Team = team;
    }

    /// <summary>
    /// Backing field for an optional value; only the property setter assigns it, so a null here
    /// with a false flag means it was never given.
    /// </summary>
    private string _cutinBgImageId;

    /// <summary>
    /// カットイン背景画像ID （共通枠の画像を使う場合はnull）
    /// </summary>
    public string CutinBgImageId
    {
      get
      {
        return _cutinBgImageId;
      }
      // Raises the flag on every assignment, including null; Write still leaves a null value off
      // the wire because it tests both the flag and the value.
      set
      {
        __isset.cutinBgImageId = true;
        this._cutinBgImageId = value;
      }
    }

    public long CharId { get; set; }

    public string Text { get; set; }

    public string TextLK { get; set; }

    public int NumChoices { get; set; }

    private string _choiceText1;

    public string ChoiceText1
    {
      get
      {
        return _choiceText1;
      }
      set
      {
        __isset.choiceText1 = true;
        this._choiceText1 = value;
      }
    }

    private string _choiceText1LK;

    public string ChoiceText1LK
    {
      get
      {
        return _choiceText1LK;
      }
      set
      {
        __isset.choiceText1LK = true;
        this._choiceText1LK = value;
      }
    }

    /// <summary>
    /// The setter keeps the list reference it is given, so later changes the caller makes to that
    /// same list show up in what Write emits.
    /// </summary>
    private List<long> _outcomeId1;

    public List<long> OutcomeId1
    {
      get
      {
        return _outcomeId1;
      }
      set
      {
        __isset.outcomeId1 = true;
        this._outcomeId1 = value;
      }
    }

    private string _choiceText2;

    public string ChoiceText2
    {
      get
      {
        return _choiceText2;
      }
      set
      {
        __isset.choiceText2 = true;
        this._choiceText2 = value;
      }
    }

    private string _choiceText2LK;

    public string ChoiceText2LK
    {
      get
      {
        return _choiceText2LK;
      }
      set
      {
        __isset.choiceText2LK = true;
        this._choiceText2LK = value;
      }
    }

    private List<long> _outcomeId2;

    public List<long> OutcomeId2
    {
      get
      {
        return _outcomeId2;
      }
      set
      {
        __isset.outcomeId2 = true;
        this._outcomeId2 = value;
      }
    }

    private string _choiceText3;

    public string ChoiceText3
    {
      get
      {
        return _choiceText3;
      }
      set
      {
        __isset.choiceText3 = true;
        this._choiceText3 = value;
      }
    }

    private string _choiceText3LK;

    public string ChoiceText3LK
    {
      get
      {
        return _choiceText3LK;
      }
      set
      {
        __isset.choiceText3LK = true;
        this._choiceText3LK = value;
      }
    }

    private List<long> _outcomeId3;

    public List<long> OutcomeId3
    {
      get
      {
        return _outcomeId3;
      }
      set
      {
        __isset.outcomeId3 = true;
        this._outcomeId3 = value;
      }
    }

    /// <summary>
    /// 「選択肢を選ぶ」時の演出中でも、タップでスキップ可能などうか
    /// </summary>
    public bool Skippable { get; set; }

    /// <summary>
    /// 文章を表示する吹き出し位置
    /// </summary>
    public int Team { get; set; }

    /// <summary>
    /// One flag per optional field, named after the field it guards; required fields have no entry
    /// here.
    /// </summary>
    [Serializable]
    public struct Isset
    {
      public bool cutinBgImageId;
      public bool choiceText1;
      public bool choiceText1LK;
      public bool outcomeId1;
      public bool choiceText2;
      public bool choiceText2LK;
      public bool outcomeId2;
      public bool choiceText3;
      public bool choiceText3LK;
      public bool outcomeId3;
    }

    /// <summary>
    /// Leaves every property at its default: zero numbers, false Skippable, null strings and lists,
    /// and every __isset flag false.
    /// </summary>
    public Cutin()
    {
    }

    /// <summary>
    /// Reads one struct by looping over field headers until a Stop header and dispatching on field
    /// ID. A known ID with the expected wire type is stored. A known ID with another type, or an
    /// unknown ID, is skipped so the stream stays aligned. Optional fields go through their setters
    /// and so raise their flags, while required ones are tracked in the local flags below and
    /// checked only after ReadStructEnd. Fields absent from the stream keep whatever value the
    /// object already had.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      // One local flag per required field. For example, a stream carrying every field except team
      // (20) is read to its end and then throws INVALID_DATA at the last check.
      bool isset_id_1 = false;
      bool isset_cutinId2 = false;
      bool isset_order3 = false;
      bool isset_templateType4 = false;
      bool isset_charId6 = false;
      bool isset_text7 = false;
      bool isset_textLK8 = false;
      bool isset_numChoices9 = false;
      bool isset_skippable19 = false;
      bool isset_team20 = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        // These IDs must match the ones Write uses; a field repeated in the stream simply
        // overwrites the earlier value.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64)
            {
              Id = iprot.ReadI64();
              isset_id_1 = true;
            }
            else
            {
              // Skip consumes the whole value of the mismatched type. For example, an id sent as
              // I32 is dropped, isset_id_1 stays false and the checks after the loop throw
              // INVALID_DATA.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64)
            {
              CutinId = iprot.ReadI64();
              isset_cutinId2 = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              Order = iprot.ReadI32();
              isset_order3 = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              TemplateType = iprot.ReadString();
              isset_templateType4 = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String)
            {
              // Optional field: assigned through the property so __isset.cutinBgImageId becomes
              // true. It has no local flag, so its absence is not an error.
              CutinBgImageId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I64)
            {
              CharId = iprot.ReadI64();
              isset_charId6 = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String)
            {
              Text = iprot.ReadString();
              isset_text7 = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String)
            {
              TextLK = iprot.ReadString();
              isset_textLK8 = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32)
            {
              // NumChoices is stored as sent; nothing here checks it against which of the choice
              // fields 10-18 arrived.
              NumChoices = iprot.ReadI32();
              isset_numChoices9 = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String)
            {
              ChoiceText1 = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String)
            {
              ChoiceText1LK = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.List)
            {
              {
                // A fresh list replaces any earlier one, so a repeated field 12 keeps only its
                // last occurrence. A header with count 0 still yields an empty, flagged list,
                // which Write then emits as an empty list.
                OutcomeId1 = new List<long>();
                TList _list10 = iprot.ReadListBegin();
                // Reads exactly as many I64 values as the list header announces.
                for (int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  long _elem12 = 0;
                  _elem12 = iprot.ReadI64();
                  OutcomeId1.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.String)
            {
              ChoiceText2 = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.String)
            {
              ChoiceText2LK = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.List)
            {
              {
                // Same pattern as field 12, for the second choice's outcome list.
                OutcomeId2 = new List<long>();
                TList _list13 = iprot.ReadListBegin();
                for (int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  long _elem15 = 0;
                  _elem15 = iprot.ReadI64();
                  OutcomeId2.Add(_elem15);
                }
                iprot.ReadListEnd();
              }
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.String)
            {
              ChoiceText3 = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.String)
            {
              ChoiceText3LK = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.List)
            {
              {
                // Same pattern as field 12, for the third choice's outcome list.
                OutcomeId3 = new List<long>();
                TList _list16 = iprot.ReadListBegin();
                for (int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  long _elem18 = 0;
                  _elem18 = iprot.ReadI64();
                  OutcomeId3.Add(_elem18);
                }
                iprot.ReadListEnd();
              }
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Bool)
            {
              Skippable = iprot.ReadBool();
              isset_skippable19 = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32)
            {
              Team = iprot.ReadI32();
              isset_team20 = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped, so streams carrying extra fields still parse.
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Closes every field, skipped ones included, before the next header is read.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run only after the whole struct has been consumed, and the first missing
      // field in this order throws. Properties already assigned from the stream remain set on the
      // object even when one of these throws.
      if (!isset_id_1)
      {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_cutinId2)
      {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_order3)
      {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_templateType4)
      {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_charId6)
      {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_text7)
      {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_textLK8)
      {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_numChoices9)
      {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_skippable19)
      {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_team20)
      {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
    }

    /// <summary>
    /// Writes fields in ascending ID order and reuses one TField whose name, type and ID are
    /// overwritten before each header. Required fields are written whatever their value; optional
    /// ones need both a non-null value and a raised flag.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("Cutin");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "id";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Id);
      oprot.WriteFieldEnd();
      field.Name = "cutinId";
      field.Type = TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(CutinId);
      oprot.WriteFieldEnd();
      field.Name = "order";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Order);
      oprot.WriteFieldEnd();
      field.Name = "templateType";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(TemplateType);
      oprot.WriteFieldEnd();
      // A null assigned through the setter still raises the flag, so the null test is what keeps
      // such a field off the wire.
      if (CutinBgImageId != null && __isset.cutinBgImageId)
      {
        field.Name = "cutinBgImageId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CutinBgImageId);
        oprot.WriteFieldEnd();
      }
      field.Name = "charId";
      field.Type = TType.I64;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(CharId);
      oprot.WriteFieldEnd();
      field.Name = "text";
      field.Type = TType.String;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Text);
      oprot.WriteFieldEnd();
      field.Name = "textLK";
      field.Type = TType.String;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(TextLK);
      oprot.WriteFieldEnd();
      field.Name = "numChoices";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NumChoices);
      oprot.WriteFieldEnd();
      if (ChoiceText1 != null && __isset.choiceText1)
      {
        field.Name = "choiceText1";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ChoiceText1);
        oprot.WriteFieldEnd();
      }
      if (ChoiceText1LK != null && __isset.choiceText1LK)
      {
        field.Name = "choiceText1LK";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ChoiceText1LK);
        oprot.WriteFieldEnd();
      }
      // A flagged list that is empty is still written, with a count of 0, so Read on the other
      // side gets an empty list rather than null.
      if (OutcomeId1 != null && __isset.outcomeId1)
      {
        field.Name = "outcomeId1";
        field.Type = TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries element type I64 and the current Count, followed by each
          // element in list order.
          oprot.WriteListBegin(new TList(TType.I64, OutcomeId1.Count));
          foreach (long _iter19 in OutcomeId1)
          {
            oprot.WriteI64(_iter19);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ChoiceText2 != null && __isset.choiceText2)
      {
        field.Name = "choiceText2";
        field.Type = TType.String;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ChoiceText2);
        oprot.WriteFieldEnd();
      }
      if (ChoiceText2LK != null && __isset.choiceText2LK)
      {
        field.Name = "choiceText2LK";
        field.Type = TType.String;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ChoiceText2LK);
        oprot.WriteFieldEnd();
      }
      if (OutcomeId2 != null && __isset.outcomeId2)
      {
        field.Name = "outcomeId2";
        field.Type = TType.List;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I64, OutcomeId2.Count));
          foreach (long _iter20 in OutcomeId2)
          {
            oprot.WriteI64(_iter20);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ChoiceText3 != null && __isset.choiceText3)
      {
        field.Name = "choiceText3";
        field.Type = TType.String;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ChoiceText3);
        oprot.WriteFieldEnd();
      }
      if (ChoiceText3LK != null && __isset.choiceText3LK)
      {
        field.Name = "choiceText3LK";
        field.Type = TType.String;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ChoiceText3LK);
        oprot.WriteFieldEnd();
      }
      if (OutcomeId3 != null && __isset.outcomeId3)
      {
        field.Name = "outcomeId3";
        field.Type = TType.List;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I64, OutcomeId3.Count));
          foreach (long _iter21 in OutcomeId3)
          {
            oprot.WriteI64(_iter21);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Skippable and Team close the struct as required fields 19 and 20, after all optional
      // choice fields.
      field.Name = "skippable";
      field.Type = TType.Bool;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Skippable);
      oprot.WriteFieldEnd();
      field.Name = "team";
      field.Type = TType.I32;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Team);
      oprot.WriteFieldEnd();
      // The Stop marker ends the field sequence, and Read's loop exits when it sees it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a one-line dump of every field, optional or not, whatever its flag; a null string
    /// adds nothing after its label.
    /// </summary>
    public override string ToString()
    {
      StringBuilder __sb = new StringBuilder("Cutin(");
      __sb.Append("Id: ");
      __sb.Append(Id);
      __sb.Append(",CutinId: ");
      __sb.Append(CutinId);
      __sb.Append(",Order: ");
      __sb.Append(Order);
      __sb.Append(",TemplateType: ");
      __sb.Append(TemplateType);
      __sb.Append(",CutinBgImageId: ");
      __sb.Append(CutinBgImageId);
      __sb.Append(",CharId: ");
      __sb.Append(CharId);
      __sb.Append(",Text: ");
      __sb.Append(Text);
      __sb.Append(",TextLK: ");
      __sb.Append(TextLK);
      __sb.Append(",NumChoices: ");
      __sb.Append(NumChoices);
      __sb.Append(",ChoiceText1: ");
      __sb.Append(ChoiceText1);
      __sb.Append(",ChoiceText1LK: ");
      __sb.Append(ChoiceText1LK);
      __sb.Append(",OutcomeId1: ");
      __sb.Append(OutcomeId1);
      __sb.Append(",ChoiceText2: ");
      __sb.Append(ChoiceText2);
      __sb.Append(",ChoiceText2LK: ");
      __sb.Append(ChoiceText2LK);
      __sb.Append(",OutcomeId2: ");
      __sb.Append(OutcomeId2);
      __sb.Append(",ChoiceText3: ");
      __sb.Append(ChoiceText3);
      __sb.Append(",ChoiceText3LK: ");
      __sb.Append(ChoiceText3LK);
      __sb.Append(",OutcomeId3: ");
      __sb.Append(OutcomeId3);
      __sb.Append(",Skippable: ");
      __sb.Append(Skippable);
      __sb.Append(",Team: ");
      __sb.Append(Team);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
