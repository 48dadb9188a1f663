/*
 * Master data model of a shop item, read from and written to Thrift. It carries an item id,
 * Android, iOS and Unity SKUs, optional localization keys for promo and highlight text, and a
 * banner id. Price, value, detail and display price come from an attached EVBERABundle, which is
 * not part of the Thrift fields. Without a bundle, these fall back to 0 or null. Read requires
 * fields 1 to 4 and 7 and throws otherwise. Write emits the optional fields 5 and 6 only when
 * their __isset flags are true.
 */
using BridaFen.Pulse.Domain.Models;
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;

namespace ThriftMasterData
{

    [Serializable]
    public class EvberaShop : LocalizedDataModel, IEvberaShop, TBase
    {
        /// <summary>
        /// Backing fields let the setters mark __isset, which Write uses to decide whether to emit
        /// fields 5 and 6.
        /// </summary>
        private string _promoTextLK;

        private string _highlightTextLK;

        public long EvberaId { get; set; }

        public string AndroidSKU { get; set; }

        public string IosSKU { get; set; }

        public string UnitySKU { get; set; }

        /// <summary>
        /// Any assignment marks the key as set, including a null assignment and the one made by
        /// Read.
        /// </summary>
        public string PromoTextLK
        {
            get
            {
                return this._promoTextLK;
            }
            set
            {
                this.__isset.promoTextLK = true;
                this._promoTextLK = value;
            }
        }


        private string localizedPromoText;

        /// <summary>
        /// Looks the key up through the inherited localizationService on first use and caches the
        /// result. An empty lookup result is looked up again next time. A later change to
        /// PromoTextLK does not replace a cached non-empty text.
        /// </summary>
        public string LocalizedPromoText
        {
            get 
            {
                if (string.IsNullOrEmpty(localizedPromoText) && !string.IsNullOrEmpty(this.PromoTextLK))
                {
                    localizedPromoText = localizationService.GetStringForKey(this.PromoTextLK);
                }
                return localizedPromoText; 
            }
        }


        /// <summary>
        /// Like PromoTextLK, every assignment sets __isset.highlightTextLK.
        /// </summary>
        public string HighlightTextLK
        {
            get
            {
                return this._highlightTextLK;
            }
            set
            {
                this.__isset.highlightTextLK = true;
                this._highlightTextLK = value;
            }
        }


        private string localizedHighlightText;

        /// <summary>
        /// Same lazy lookup and caching as LocalizedPromoText, keyed by HighlightTextLK.
        /// </summary>
        public string LocalizedHighlightText
        {
            get 
            {
                if (string.IsNullOrEmpty(localizedHighlightText) && !string.IsNullOrEmpty(this.HighlightTextLK))
                {
                    localizedHighlightText = localizationService.GetStringForKey(this.HighlightTextLK);
                }        
                return localizedHighlightText; 
            }
        }

        public long BannerId { get; set; }



        /// <summary>
        /// Always returns the Android SKU; IosSKU and UnitySKU are not considered here.
        /// </summary>
        public string SKU
        {
            get { return this.AndroidSKU; }
        }

        /// <summary>
        /// Not read or written by the Thrift methods, so it must be attached separately before
        /// price values are available.
        /// </summary>
        public LCD.Bank.VCBundle EVBERABundle { get; set; }

        public bool IsInviteItem
        {
            // The item with EvberaId 1000 counts as the invite item and is shown as free.
            get { return this.EvberaId == 1000; }
        }

        /// <summary>
        /// 0.0 while no bundle is attached.
        /// </summary>
        public double UsdPrice
        {
            get
            {
                if (this.EVBERABundle == null)
                {
                    return 0.0;
                }
                return this.EVBERABundle.usdPrice;
            }
        }

        /// <summary>
        /// Same fallback as UsdPrice: 0.0 without a bundle.
        /// </summary>
        public double Price
        {
            get
            {
                if (this.EVBERABundle == null)
                {
                    return 0.0;
                }
                return this.EVBERABundle.price;
            }
        }

        /// <summary>
        /// 0 without a bundle.
        /// </summary>
        public int Value
        {
            get
            {
                if (this.EVBERABundle == null)
                {
                    return 0;
                }
                return this.EVBERABundle.value;
            }
        }

        /// <summary>
        /// Null without a bundle.
        /// </summary>
        public string Detail
        {
            get
            {
                if (this.EVBERABundle == null)
                {
                    return null;
                }
                return this.EVBERABundle.detail;
            }
        }

        /// <summary>
        /// The invite check comes first, so item 1000 shows the localized "loc_ui_free" text even
        /// without a bundle. Other items show the bundle's display price, or null without one.
        /// </summary>
        public string DisplayPrice
        {
            get
            {
                if (this.IsInviteItem)
                {
                    return localizationService.GetStringForKey("loc_ui_free");

                }
                if (this.EVBERABundle == null)
                {
                    return null;
                }
                return this.EVBERABundle.displayPrice;
            }
        }      


        public EvberaShop()
        {
        }

        /// <summary>
        /// Fills the five required fields only. The __isset flags stay false, so Write omits both
        /// optional text keys until they are assigned.
        /// </summary>
        public EvberaShop(long evberaId, string androidSKU, string iosSKU, string unitySKU, long bannerId) : this()
        {
            this.EvberaId = evberaId;
            this.AndroidSKU = androidSKU;
            this.IosSKU = iosSKU;
            this.UnitySKU = unitySKU;
            this.BannerId = bannerId;
        }

        /// <summary>
        /// Reads fields until a Stop marker. Unknown IDs, and known IDs with an unexpected wire
        /// type, are skipped, not rejected. A field seen twice keeps its last value. The required
        /// fields are checked only after ReadStructEnd, so the whole struct is consumed before any
        /// exception.
        /// </summary>
        public void Read(TProtocol iprot)
        {
            // One flag per required field: acquired, acquired2 and acquired3 track IDs 1 to 3,
            // flag tracks ID 4 and flag2 tracks ID 7.
            bool acquired = false;
            bool acquired2 = false;
            bool acquired3 = false;
            bool flag = false;
            bool flag2 = false;
            iprot.ReadStructBegin();
            for (;;)
            {
                TField tfield = iprot.ReadFieldBegin();
                if (tfield.Type == TType.Stop)
                {
                    break;
                }
                switch (tfield.ID)
                {
                    case 1:
                        // A required field sent with the wrong type is skipped, so its flag stays
                        // false and the check below throws.
                        if (tfield.Type == TType.I64)
                        {
                            this.EvberaId = iprot.ReadI64();
                            acquired = true;
                        }
                        else
                        {
                            TProtocolUtil.Skip(iprot, tfield.Type);
                        }
                        break;
                    case 2:
                        if (tfield.Type == TType.String)
                        {
                            this.AndroidSKU = iprot.ReadString();
                            acquired2 = true;
                        }
                        else
                        {
                            TProtocolUtil.Skip(iprot, tfield.Type);
                        }
                        break;
                    case 3:
                        if (tfield.Type == TType.String)
                        {
                            this.IosSKU = iprot.ReadString();
                            acquired3 = true;
                        }
                        else
                        {
                            TProtocolUtil.Skip(iprot, tfield.Type);
                        }
                        break;
                    case 4:
                        if (tfield.Type == TType.String)
                        {
                            this.UnitySKU = iprot.ReadString();
                            flag = true;
                        }
                        else
                        {
                            TProtocolUtil.Skip(iprot, tfield.Type);
                        }
                        break;
                    case 5:
                        if (tfield.Type == TType.String)
                        {
                            // Optional: assigning through the property marks __isset.promoTextLK
                            // for a later Write.
                            this.PromoTextLK = iprot.ReadString();
                        }
                        else
                        {
                            TProtocolUtil.Skip(iprot, tfield.Type);
                        }
                        break;
                    case 6:
                        if (tfield.Type == TType.String)
                        {
                            this.HighlightTextLK = iprot.ReadString();
                        }
                        else
                        {
                            TProtocolUtil.Skip(iprot, tfield.Type);
                        }
                        break;
                    case 7:
                        if (tfield.Type == TType.I64)
                        {
                            this.BannerId = iprot.ReadI64();
                            flag2 = true;
                        }
                        else
                        {
                            TProtocolUtil.Skip(iprot, tfield.Type);
                        }
                        break;
                    default:
                        TProtocolUtil.Skip(iprot, tfield.Type);
                        break;
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
            // Any missing field among IDs 1 to 4 and 7 raises INVALID_DATA; fields 5 and 6 may be
            // absent.
            if (!acquired)
            {
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            }
            if (!acquired2)
            {
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            }
            if (!acquired3)
            {
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            }
            if (!flag)
            {
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            }
            if (!flag2)
            {
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            }
        }

        /// <summary>
        /// Writes IDs 1 to 4 and 7 every time, in ID order, then a Stop marker. The single TField
        /// value is reused, so Name, Type and ID are all reassigned before each WriteFieldBegin.
        /// </summary>
        public void Write(TProtocol oprot)
        {
            TStruct struc = new TStruct("EvberaShop");
            oprot.WriteStructBegin(struc);
            TField field = default(TField);
            field.Name = "evberaId";
            field.Type = TType.I64;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteI64(this.EvberaId);
            oprot.WriteFieldEnd();
            field.Name = "androidSKU";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(this.AndroidSKU);
            oprot.WriteFieldEnd();
            field.Name = "iosSKU";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(this.IosSKU);
            oprot.WriteFieldEnd();
            field.Name = "unitySKU";
            field.Type = TType.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(this.UnitySKU);
            oprot.WriteFieldEnd();
            // The key is written only when it is non-null and its setter has run. A value assigned
            // through the constructor alone is never written.
            if (this.PromoTextLK != null && this.__isset.promoTextLK)
            {
                field.Name = "promoTextLK";
                field.Type = TType.String;
                field.ID = 5;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(this.PromoTextLK);
                oprot.WriteFieldEnd();
            }
            if (this.HighlightTextLK != null && this.__isset.highlightTextLK)
            {
                field.Name = "highlightTextLK";
                field.Type = TType.String;
                field.ID = 6;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(this.HighlightTextLK);
                oprot.WriteFieldEnd();
            }
            field.Name = "bannerId";
            field.Type = TType.I64;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            oprot.WriteI64(this.BannerId);
            oprot.WriteFieldEnd();
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Lists every Thrift field, including unset optional keys, which appear as empty text. The
        /// bundle and localized texts are left out.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder("EvberaShop(");
            stringBuilder.Append("EvberaId: ");
            stringBuilder.Append(this.EvberaId);
            stringBuilder.Append(",AndroidSKU: ");
            stringBuilder.Append(this.AndroidSKU);
            stringBuilder.Append(",IosSKU: ");
            stringBuilder.Append(this.IosSKU);
            stringBuilder.Append(",UnitySKU: ");
            stringBuilder.Append(this.UnitySKU);
            stringBuilder.Append(",PromoTextLK: ");
            stringBuilder.Append(this.PromoTextLK);
            stringBuilder.Append(",HighlightTextLK: ");
            stringBuilder.Append(this.HighlightTextLK);
            stringBuilder.Append(",BannerId: ");
            stringBuilder.Append(this.BannerId);
            stringBuilder.Append(")");
            return stringBuilder.ToString();
        }
        /// <summary>
        /// Starts with both flags false, because a struct field defaults to all-false values.
        /// </summary>
        public EvberaShop.Isset __isset;

        [Serializable]
        public struct Isset
        {
             public bool promoTextLK;

             public bool highlightTextLK;
        }
    }
}
