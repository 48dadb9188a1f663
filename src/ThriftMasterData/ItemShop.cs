/*
 * Holds one shop item record, with an id, a display-name localization key and an optional
 * highlight-text key, and moves it to and from a Thrift protocol. Read walks the incoming fields
 * by id, checks each wire type and skips mismatched or unknown fields, then throws if field 1 or 2
 * never arrived. Write always emits fields 1 and 2, and emits field 3 only when its isset flag is
 * on and the value is non-null. Setting HighlightTextLK, including through Read, turns that flag
 * on. The two Localized properties resolve their keys through localizationService on first use and
 * cache the result.
 */
#region Using Statements
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
#endregion

namespace ThriftMasterData
{
  [Serializable]
  public class ItemShop : BridaFen.Pulse.Domain.Models.LocalizedDataModel, BridaFen.Pulse.Domain.Models.IDataModel, BridaFen.Pulse.Domain.Models.ILocalizedDataModel, BridaFen.Pulse.Domain.Models.IMasterDataModel, BridaFen.Pulse.Domain.Models.IItemShop, TAbstractBase, TBase
  {
    /// <summary>
    /// Nested type for isset flags.
    /// </summary>
    [Serializable]
    public struct Isset {
      /// <summary>
      /// The HighlightTextLK setter turns this on. Write checks it so field 3 is sent only after an
      /// explicit assignment, and even then not when the assigned value is null.
      /// </summary>
      public bool highlightTextLK;
    }

    private string localizedHighlightText;

    public string LocalizedHighlightText
    {
      get
      {
        // A null or empty cached string counts as unresolved, so the lookup repeats on every call
        // while the service keeps returning empty. With a null or empty key, the cached value is
        // returned as it is.
        if( string.IsNullOrEmpty(this.localizedHighlightText) )
        {
          if( !string.IsNullOrEmpty( this.HighlightTextLK ) )
          {
            this.localizedHighlightText =
              this.localizationService.GetStringForKey(this.HighlightTextLK);
          }
        }

        return this.localizedHighlightText;
      }
    }

    private string localizedDisplayName;

    public string LocalizedDisplayName
    {
      get
      {
        if( string.IsNullOrEmpty(this.localizedDisplayName) )
        {
          if( !string.IsNullOrEmpty( this.DisplayNameLK ) )
          {
            this.localizedDisplayName =
              this.localizationService.GetStringForKey(this.DisplayNameLK);
          }
        }

        return this.localizedDisplayName;
      }
    }

    public ItemShop() {
    }

    /// <summary>
    /// Sets the two fields Read requires. HighlightTextLK stays unset, so Write omits field 3 for
    /// an item built this way.
    /// </summary>
    public ItemShop(long shopItemId, string displayNameLK) : this() {
      this.ShopItemId = shopItemId;
      this.DisplayNameLK = displayNameLK;
    }

    public long ShopItemId { get; set; }

    public string DisplayNameLK { get; set; }

    private string _highlightTextLK;
    public string HighlightTextLK
    {
      get
      {
        return _highlightTextLK;
      }
      set
      {
        __isset.highlightTextLK = true;
        this._highlightTextLK = value;
      }
    }

    public Isset __isset;

    public void Read (TProtocol iprot)
    {
      // These local flags track the required fields. Unlike HighlightTextLK, they have no entry in
      // the Isset struct.
      bool isset_shopItemId = false;
      bool isset_displayNameLK = false;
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
            // A field whose id matches but whose wire type differs is skipped. Its property keeps
            // its old value, and for fields 1 and 2 the required flag stays false, so the check
            // after the loop throws.
            if (field.Type == TType.I64) {
              ShopItemId = iprot.ReadI64();
              isset_shopItemId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              DisplayNameLK = iprot.ReadString();
              isset_displayNameLK = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              HighlightTextLK = iprot.ReadString();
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
      // This check runs only after ReadStructEnd, so the whole struct has already been consumed
      // when the exception is thrown.
      if (!isset_shopItemId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_displayNameLK)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ItemShop");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field, with its name, type and id overwritten
      // before each WriteFieldBegin.
      TField field = new TField();
      field.Name = "shopItemId";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(ShopItemId);
      oprot.WriteFieldEnd();
      field.Name = "displayNameLK";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(DisplayNameLK);
      oprot.WriteFieldEnd();
      if (HighlightTextLK != null && __isset.highlightTextLK) {
        field.Name = "highlightTextLK";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(HighlightTextLK);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the field list, and Read's loop exits when it reaches it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints only the raw keys and the id, not the localized text. A null key appends nothing
    /// after its label.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ItemShop(");
      __sb.Append("ShopItemId: ");
      __sb.Append(ShopItemId);
      __sb.Append(",DisplayNameLK: ");
      __sb.Append(DisplayNameLK);
      __sb.Append(",HighlightTextLK: ");
      __sb.Append(HighlightTextLK);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
