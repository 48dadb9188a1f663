/*
 * Defines two Thrift-serializable master-data records, GoldShop and GuildIcon, each with a Read
 * that parses fields by numeric ID and a Write that emits them in ascending ID order. Read skips
 * unknown IDs and fields with the wrong wire type, then throws INVALID_DATA if a required long
 * field never arrived. GoldShop fills its linked purchase and localized texts on first property
 * access and caches them in private fields. GuildIcon builds its asset bundle descriptor on first
 * access from its Id. The __isset flags decide whether the optional string keys are written.
 */
#pragma warning disable 1591

namespace ThriftMasterData {
  [global::System.Serializable]
  public class GoldShop : BridaFen.Pulse.Domain.Models.LocalizedDataModel, BridaFen.Pulse.Domain.Models.IDataModel, BridaFen.Pulse.Domain.Models.ILocalizedDataModel, BridaFen.Pulse.Domain.Models.IMasterDataModel, BridaFen.Pulse.Domain.Models.IGoldShop, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    /// <summary>
    /// Cache for the purchase looked up by PurchaseId; it stays null until Purchase is first read.
    /// </summary>
    private global::BridaFen.Pulse.Domain.Models.IPurchase purchase;
    private string localizedPromoText;
    private string localizedHighlightText;
    public BridaFen.Pulse.Domain.Models.IPurchase Purchase {
      get {
        // The lookup runs only while the cache is null, so a null result is retried on every
        // access. Changing PurchaseId later does not refresh an already cached purchase.
        if(this.purchase == null)
        {
          this.purchase = DataModelService.GetMasterDataModelEntryById<BridaFen.Pulse.Domain.Models.IPurchase>(this.PurchaseId);
        }
        
        return this.purchase;
      }
      
    }
    public string LocalizedPromoText {
      get {
        // Only a non-empty result sticks, so an empty translation is looked up again on each
        // access. A null or empty key returns whatever is cached, which starts as null. A key
        // changed after caching keeps the old text.
        if (string.IsNullOrEmpty(this.localizedPromoText) && !string.IsNullOrEmpty(this.PromoTextLK))
        {
          // An empty argument array means the localized string is fetched with no format values.
          this.localizedPromoText = this.localizationService.GetStringForKey(this.PromoTextLK, new object[0]);
        }
        return this.localizedPromoText;
      }
      
    }
    public string LocalizedHighlightText {
      get {
        // Same caching rule as LocalizedPromoText, keyed on HighlightTextLK.
        if (string.IsNullOrEmpty(this.localizedHighlightText) && !string.IsNullOrEmpty(this.HighlightTextLK))
        {
          this.localizedHighlightText = this.localizationService.GetStringForKey(this.HighlightTextLK, new object[0]);
        }
        return this.localizedHighlightText;
      }
      
    }
    public long PurchaseId { get; set; }
    
    private string _promoTextLK;
    /// <summary>
    /// Localization Key for Promo Text
    /// </summary>
    public string PromoTextLK {
      get {
        return _promoTextLK;
      }
      set {
        // Any assignment sets the flag, including null, so Write also checks the value itself.
        __isset.promoTextLK = true;
        this._promoTextLK = value;
      }
    }
    
    private string _highlightTextLK;
    /// <summary>
    /// Localization Key for Additional Highlight Text
    /// </summary>
    public string HighlightTextLK {
      get {
        return _highlightTextLK;
      }
      set {
        __isset.highlightTextLK = true;
        this._highlightTextLK = value;
      }
    }
    
    public long BannerId { get; set; }
    
    /// <summary>
    /// Records which optional string keys were assigned. PurchaseId and BannerId have no flags
    /// because Write always emits them.
    /// </summary>
    public Isset __isset;
    [global::System.Serializable]
    public struct Isset {
      public bool promoTextLK;
      public bool highlightTextLK;
    }
    
    public GoldShop() {
    }
    
    /// <summary>
    /// Takes the two fields that Read treats as required.
    /// </summary>
    public GoldShop(long purchaseId, long bannerId) : this() {
      this.PurchaseId = purchaseId;
      this.BannerId = bannerId;
    }
    
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Local flags for the required fields; they are checked only after the whole struct is
      // consumed.
      bool isset_purchaseId = false;
      bool isset_bannerId = false;
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // A Stop field ends the struct, matching the WriteFieldStop call in Write.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Field 1 with any type other than I64 is skipped and does not count. Unless a later
            // I64 field 1 appears, Read then throws after the loop.
            if (field.Type == Thrift.Protocol.TType.I64) {
              PurchaseId = iprot.ReadI64();
              isset_purchaseId = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              PromoTextLK = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              HighlightTextLK = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I64) {
              BannerId = iprot.ReadI64();
              isset_bannerId = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Skipping unknown IDs lets data with extra fields still be read.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The check runs after ReadStructEnd, so any fields already read stay assigned on this
      // object when the exception is thrown.
      if (!isset_purchaseId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_bannerId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }
    
    public void Write(Thrift.Protocol.TProtocol oprot) {
      // A single TField is reused and overwritten for each field written.
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GoldShop");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "purchaseId";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(PurchaseId);
      oprot.WriteFieldEnd();
      // Both tests must pass. A key set to "promo" writes field 2, while a key never assigned or
      // assigned null is omitted.
      if (PromoTextLK != null && __isset.promoTextLK) {
        field.Name = "promoTextLK";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PromoTextLK);
        oprot.WriteFieldEnd();
      }
      if (HighlightTextLK != null && __isset.highlightTextLK) {
        field.Name = "highlightTextLK";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(HighlightTextLK);
        oprot.WriteFieldEnd();
      }
      // BannerId is written unconditionally, even when it is 0.
      field.Name = "bannerId";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(BannerId);
      oprot.WriteFieldEnd();
      // Ends the field list so that Read's loop stops here.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
    
    /// <summary>
    /// Prints the raw keys rather than the localized properties, so no localization lookup is
    /// triggered.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder sb = new System.Text.StringBuilder("GoldShop(");
      sb.Append("PurchaseId: ");
      sb.Append(PurchaseId);
      sb.Append(",PromoTextLK: ");
      sb.Append(PromoTextLK);
      sb.Append(",HighlightTextLK: ");
      sb.Append(HighlightTextLK);
      sb.Append(",BannerId: ");
      sb.Append(BannerId);
      sb.Append(")");
      return sb.ToString();
    }
    
  }

  [global::System.Serializable]
  public class GuildIcon : BridaFen.Pulse.Domain.Models.MasterDataModel, BridaFen.Pulse.Domain.Models.IDataModel, BridaFen.Pulse.Domain.Models.IMasterDataModel, BridaFen.GuildModule.Models.MasterData.IGuildIcon, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    /// <summary>
    /// Descriptor cache, built on first access.
    /// </summary>
    private global::BridaFen.Pulse.App.Tools.AssetBundleLoadInfo.AssetBundleLoadInfo assetBundleLoadInfo;
    
    public BridaFen.Pulse.App.Tools.AssetBundleLoadInfo.AssetBundleLoadInfo AssetBundleLoadInfo {
      get {
        if(this.assetBundleLoadInfo == null)
        {
          // Bundle and sub-asset names come from AssetPath, and only the asset name depends on Id.
          // The result is built once, so a later change to Id is not reflected.
          this.assetBundleLoadInfo = new BridaFen.Pulse.App.Tools.AssetBundleLoadInfo.AssetBundleLoadInfo(AssetPath.GetGuildBannerAssetBundleName(), AssetPath.GetGuildBannerAssetName(this.Id), AssetPath.GetGuildBannerSubAssetName());
        }
        
        return this.assetBundleLoadInfo;
      }
      
    }
    public long Id { get; set; }
    
    public GuildIcon() {
    }
    
    public GuildIcon(long id) : this() {
      this.Id = id;
    }
    
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_id = false;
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
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Id is the only field and it is required, so a struct without an I64 field 1 fails here.
      if (!isset_id)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }
    
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GuildIcon");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "id";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Id);
      oprot.WriteFieldEnd();
      // Writes only Id and then the stop marker, which is the same shape Read expects.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
    
    public override string ToString() {
      System.Text.StringBuilder sb = new System.Text.StringBuilder("GuildIcon(");
      sb.Append("Id: ");
      sb.Append(Id);
      sb.Append(")");
      return sb.ToString();
    }
    
  }

}
#pragma warning restore 1591
