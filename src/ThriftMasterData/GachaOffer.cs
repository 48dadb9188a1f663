using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
  #if !BUILD_GACHA_SERVICE && !BUILD_BATTLE_SERVICE
  [Serializable]
  #endif
  public class GachaOffer : global::BridaFen.Pulse.Domain.Models.MasterDataModel, global::BridaFen.Pulse.Domain.Models.IDataModel, global::BridaFen.Pulse.Domain.Models.IMasterDataModel, global::BridaFen.Pulse.Domain.Models.IGachaOffer, TAbstractBase, TBase
  {

    public IGachaOfferDetail GachaOfferDetails{
      get{
        return DataModelService.GetMasterDataModelEntryById<IGachaOfferDetail>(this.Id);
      }
    }
    public long Id { get; set; }

    private long _gachaWeightId;
    public long GachaWeightId {
      get {
        return _gachaWeightId;
      }
      set {
        __isset.gachaWeightId = true;
        this._gachaWeightId = value;
      }
    }

    public List<long> GachaWeightIds { get; set; }

    public string Name { get; set; }

    public string NameLK { get; set; }

    public long GachaId { get; set; }

    public int PaymentType { get; set; }

    public int CurrencyId { get; set; }

    public int Price { get; set; }

    private int _oldPrice;
    public int OldPrice {
      get {
        return _oldPrice;
      }
      set {
        __isset.oldPrice = true;
        this._oldPrice = value;
      }
    }

    public int SpinCount { get; set; }

    public int MaxBatchOfferClaim { get; set; }

    public int OfferClaimLimit { get; set; }

    public int OfferClaimLimitType { get; set; }

    public long NextOfferId { get; set; }

    public int DisplayOrder { get; set; }

    public int Priority { get; set; }

    public int StartAt { get; set; }

    public int EndAt { get; set; }

    public int ExpireAt { get; set; }

    public int StartHour { get; set; }

    public int EndHour { get; set; }

    private string _templateName;
    public string TemplateName {
      get {
        return _templateName;
      }
      set {
        __isset.templateName = true;
        this._templateName = value;
      }
    }

    private string _prefabFilepath;
    public string PrefabFilepath {
      get {
        return _prefabFilepath;
      }
      set {
        __isset.prefabFilepath = true;
        this._prefabFilepath = value;
      }
    }

    private bool _primary;
    public bool Primary {
      get {
        return _primary;
      }
      set {
        __isset.primary = true;
        this._primary = value;
      }
    }

    public long PreviewsBucket { get; set; }

    private bool _showConfirmationPopup;
    public bool ShowConfirmationPopup {
      get {
        return _showConfirmationPopup;
      }
      set {
        __isset.showConfirmationPopup = true;
        this._showConfirmationPopup = value;
      }
    }

    public Isset __isset;
    #if !BUILD_GACHA_SERVICE && !BUILD_BATTLE_SERVICE
    [Serializable]
    #endif
    public struct Isset {
      public bool gachaWeightId;
      public bool oldPrice;
      public bool templateName;
      public bool prefabFilepath;
      public bool primary;
      public bool showConfirmationPopup;
    }

    public GachaOffer() {
    }

    public GachaOffer(long id, List<long> gachaWeightIds, string name, string nameLK, long gachaId, int paymentType, int currencyId, int price, int spinCount, int maxBatchOfferClaim, int offerClaimLimit, int offerClaimLimitType, long nextOfferId, int displayOrder, int priority, int startAt, int endAt, int expireAt, int startHour, int endHour, long previewsBucket) : this() {
      this.Id = id;
      this.GachaWeightIds = gachaWeightIds;
      this.Name = name;
      this.NameLK = nameLK;
      this.GachaId = gachaId;
      this.PaymentType = paymentType;
      this.CurrencyId = currencyId;
      this.Price = price;
      this.SpinCount = spinCount;
      this.MaxBatchOfferClaim = maxBatchOfferClaim;
      this.OfferClaimLimit = offerClaimLimit;
      this.OfferClaimLimitType = offerClaimLimitType;
      this.NextOfferId = nextOfferId;
      this.DisplayOrder = displayOrder;
      this.Priority = priority;
      this.StartAt = startAt;
      this.EndAt = endAt;
      this.ExpireAt = expireAt;
      this.StartHour = startHour;
      this.EndHour = endHour;
      this.PreviewsBucket = previewsBucket;
    }

    public void Read (TProtocol iprot)
    {
      bool isset_id = false;
      bool isset_gachaWeightIds = false;
      bool isset_name = false;
      bool isset_nameLK = false;
      bool isset_gachaId = false;
      bool isset_paymentType = false;
      bool isset_currencyId = false;
      bool isset_price = false;
      bool isset_spinCount = false;
      bool isset_maxBatchOfferClaim = false;
      bool isset_offerClaimLimit = false;
      bool isset_offerClaimLimitType = false;
      bool isset_nextOfferId = false;
      bool isset_displayOrder = false;
      bool isset_priority = false;
      bool isset_startAt = false;
      bool isset_endAt = false;
      bool isset_expireAt = false;
      bool isset_startHour = false;
      bool isset_endHour = false;
      bool isset_previewsBucket = false;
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
              Id = iprot.ReadI64();
              isset_id = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              GachaWeightId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                GachaWeightIds = new List<long>();
                TList _list236 = iprot.ReadListBegin();
                for( int _i237 = 0; _i237 < _list236.Count; ++_i237)
                {
                  long _elem238 = 0;
                  _elem238 = iprot.ReadI64();
                  GachaWeightIds.Add(_elem238);
                }
                iprot.ReadListEnd();
              }
              isset_gachaWeightIds = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
              isset_name = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              NameLK = iprot.ReadString();
              isset_nameLK = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I64) {
              GachaId = iprot.ReadI64();
              isset_gachaId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              PaymentType = iprot.ReadI32();
              isset_paymentType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              CurrencyId = iprot.ReadI32();
              isset_currencyId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              Price = iprot.ReadI32();
              isset_price = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              OldPrice = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              SpinCount = iprot.ReadI32();
              isset_spinCount = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              MaxBatchOfferClaim = iprot.ReadI32();
              isset_maxBatchOfferClaim = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              OfferClaimLimit = iprot.ReadI32();
              isset_offerClaimLimit = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              OfferClaimLimitType = iprot.ReadI32();
              isset_offerClaimLimitType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I64) {
              NextOfferId = iprot.ReadI64();
              isset_nextOfferId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I32) {
              DisplayOrder = iprot.ReadI32();
              isset_displayOrder = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I32) {
              Priority = iprot.ReadI32();
              isset_priority = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.I32) {
              StartAt = iprot.ReadI32();
              isset_startAt = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.I32) {
              EndAt = iprot.ReadI32();
              isset_endAt = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              ExpireAt = iprot.ReadI32();
              isset_expireAt = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.I32) {
              StartHour = iprot.ReadI32();
              isset_startHour = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.I32) {
              EndHour = iprot.ReadI32();
              isset_endHour = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.String) {
              TemplateName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.String) {
              PrefabFilepath = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.Bool) {
              Primary = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.I64) {
              PreviewsBucket = iprot.ReadI64();
              isset_previewsBucket = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.Bool) {
              ShowConfirmationPopup = iprot.ReadBool();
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
      if (!isset_id) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_gachaWeightIds) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_name) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_nameLK) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_gachaId) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_paymentType) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_currencyId) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_price) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_spinCount) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_maxBatchOfferClaim) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_offerClaimLimit) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_offerClaimLimitType) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_nextOfferId) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_displayOrder) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_priority) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_startAt) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_endAt) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_expireAt) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_startHour) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_endHour) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_previewsBucket) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GachaOffer");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "id";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Id);
      oprot.WriteFieldEnd();
      if (__isset.gachaWeightId) {
        field.Name = "gachaWeightId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(GachaWeightId);
        oprot.WriteFieldEnd();
      }
      field.Name = "gachaWeightIds";
      field.Type = TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.I64, GachaWeightIds.Count));
        foreach (long _iter239 in GachaWeightIds)
        {
          oprot.WriteI64(_iter239);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "name";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Name);
      oprot.WriteFieldEnd();
      field.Name = "nameLK";
      field.Type = TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(NameLK);
      oprot.WriteFieldEnd();
      field.Name = "gachaId";
      field.Type = TType.I64;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(GachaId);
      oprot.WriteFieldEnd();
      field.Name = "paymentType";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(PaymentType);
      oprot.WriteFieldEnd();
      field.Name = "currencyId";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(CurrencyId);
      oprot.WriteFieldEnd();
      field.Name = "price";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Price);
      oprot.WriteFieldEnd();
      if (__isset.oldPrice) {
        field.Name = "oldPrice";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OldPrice);
        oprot.WriteFieldEnd();
      }
      field.Name = "spinCount";
      field.Type = TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SpinCount);
      oprot.WriteFieldEnd();
      field.Name = "maxBatchOfferClaim";
      field.Type = TType.I32;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxBatchOfferClaim);
      oprot.WriteFieldEnd();
      field.Name = "offerClaimLimit";
      field.Type = TType.I32;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(OfferClaimLimit);
      oprot.WriteFieldEnd();
      field.Name = "offerClaimLimitType";
      field.Type = TType.I32;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(OfferClaimLimitType);
      oprot.WriteFieldEnd();
      field.Name = "nextOfferId";
      field.Type = TType.I64;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(NextOfferId);
      oprot.WriteFieldEnd();
      field.Name = "displayOrder";
      field.Type = TType.I32;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(DisplayOrder);
      oprot.WriteFieldEnd();
      field.Name = "priority";
      field.Type = TType.I32;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Priority);
      oprot.WriteFieldEnd();
      field.Name = "startAt";
      field.Type = TType.I32;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(StartAt);
      oprot.WriteFieldEnd();
      field.Name = "endAt";
      field.Type = TType.I32;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EndAt);
      oprot.WriteFieldEnd();
      field.Name = "expireAt";
      field.Type = TType.I32;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ExpireAt);
      oprot.WriteFieldEnd();
      field.Name = "startHour";
      field.Type = TType.I32;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(StartHour);
      oprot.WriteFieldEnd();
      field.Name = "endHour";
      field.Type = TType.I32;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EndHour);
      oprot.WriteFieldEnd();
      if (TemplateName != null && __isset.templateName) {
        field.Name = "templateName";
        field.Type = TType.String;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TemplateName);
        oprot.WriteFieldEnd();
      }
      if (PrefabFilepath != null && __isset.prefabFilepath) {
        field.Name = "prefabFilepath";
        field.Type = TType.String;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PrefabFilepath);
        oprot.WriteFieldEnd();
      }
      if (__isset.primary) {
        field.Name = "primary";
        field.Type = TType.Bool;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Primary);
        oprot.WriteFieldEnd();
      }
      field.Name = "previewsBucket";
      field.Type = TType.I64;
      field.ID = 26;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(PreviewsBucket);
      oprot.WriteFieldEnd();
      if (__isset.showConfirmationPopup) {
        field.Name = "showConfirmationPopup";
        field.Type = TType.Bool;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ShowConfirmationPopup);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GachaOffer(");
      __sb.Append("Id: ");
      __sb.Append(Id);
      __sb.Append(",GachaWeightId: ");
      __sb.Append(GachaWeightId);
      __sb.Append(",GachaWeightIds: ");
      __sb.Append(GachaWeightIds);
      __sb.Append(",Name: ");
      __sb.Append(Name);
      __sb.Append(",NameLK: ");
      __sb.Append(NameLK);
      __sb.Append(",GachaId: ");
      __sb.Append(GachaId);
      __sb.Append(",PaymentType: ");
      __sb.Append(PaymentType);
      __sb.Append(",CurrencyId: ");
      __sb.Append(CurrencyId);
      __sb.Append(",Price: ");
      __sb.Append(Price);
      __sb.Append(",OldPrice: ");
      __sb.Append(OldPrice);
      __sb.Append(",SpinCount: ");
      __sb.Append(SpinCount);
      __sb.Append(",MaxBatchOfferClaim: ");
      __sb.Append(MaxBatchOfferClaim);
      __sb.Append(",OfferClaimLimit: ");
      __sb.Append(OfferClaimLimit);
      __sb.Append(",OfferClaimLimitType: ");
      __sb.Append(OfferClaimLimitType);
      __sb.Append(",NextOfferId: ");
      __sb.Append(NextOfferId);
      __sb.Append(",DisplayOrder: ");
      __sb.Append(DisplayOrder);
      __sb.Append(",Priority: ");
      __sb.Append(Priority);
      __sb.Append(",StartAt: ");
      __sb.Append(StartAt);
      __sb.Append(",EndAt: ");
      __sb.Append(EndAt);
      __sb.Append(",ExpireAt: ");
      __sb.Append(ExpireAt);
      __sb.Append(",StartHour: ");
      __sb.Append(StartHour);
      __sb.Append(",EndHour: ");
      __sb.Append(EndHour);
      __sb.Append(",TemplateName: ");
      __sb.Append(TemplateName);
      __sb.Append(",PrefabFilepath: ");
      __sb.Append(PrefabFilepath);
      __sb.Append(",Primary: ");
      __sb.Append(Primary);
      __sb.Append(",PreviewsBucket: ");
      __sb.Append(PreviewsBucket);
      __sb.Append(",ShowConfirmationPopup: ");
      __sb.Append(ShowConfirmationPopup);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
