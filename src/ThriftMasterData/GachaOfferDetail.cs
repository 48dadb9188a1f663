/*
 * Holds the display settings for one gacha offer: five text lines, a background choice, the offer
 * button's header and footer, an information line and two rarity values with prefixes, with most
 * strings paired with a key string. The class converts itself to and from a Thrift protocol
 * stream. Every property setter raises a flag in the nested Isset struct, and Write checks those
 * flags so that it emits only fields that were assigned. Read walks the incoming fields by numeric
 * ID and assigns each one through the same setters, so a decoded instance carries flags for
 * exactly the fields it received, and Write then reproduces them. The offer ID is the only field
 * that Read demands and that Write always emits.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GachaModule.Constants;

namespace ThriftMasterData
{
    /// <summary>
    /// Both the class and the nested Isset struct are marked serializable, so the presence flags
    /// are part of the object's serializable state alongside the values.
    /// </summary>
    [System.Serializable]
    public class GachaOfferDetail : BridaFen.Pulse.Domain.Models.MasterDataModel, BridaFen.Pulse.Domain.Models.IDataModel, BridaFen.Pulse.Domain.Models.IMasterDataModel, BridaFen.Pulse.Domain.Models.IGachaOfferDetail, TAbstractBase, TBase
    {
        /// <summary>
        /// Only the property setters write these backing stores, and each setter also raises the
        /// matching flag in __isset. Assigning one of these fields directly would store the value
        /// without Write noticing it.
        /// </summary>
        private string _text1;
        private string _text1LK;
        private string _text2;
        private string _text2LK;
        private string _text3;
        private string _text3LK;
        private string _text4;
        private string _text4LK;
        private string _text5;
        private string _text5LK;
        /// <summary>
        /// Integer code for the background asset, which BgAssetTypeEnum exposes as the
        /// GachaConstants enum type. Zero is also the default, so Write decides whether to emit it
        /// from the flag alone and never from the value.
        /// </summary>
        private int _bgAssetType;
        /// <summary>
        /// The background parameter is written independently of BgAssetType, so either one can be
        /// present without the other.
        /// </summary>
        private string _bgParam;
        private string _offerButtonHeader;
        private string _offerButtonHeaderLK;
        private string _offerButtonFooter;
        private string _offerButtonFooterLK;
        private string _infoLine;
        private string _infoLineLK;
        /// <summary>
        /// Each rarity pairs a prefix string with an integer. When written, the integers follow the
        /// same flag-only rule as the background type.
        /// </summary>
        private string _firstRarityPrefix;
        private int _firstRarity;
        private string _secondRarityPrefix;
        private int _secondRarity;

        /// <summary>
        /// Every field keeps its default: strings are null, integers and GachaOfferId are zero, and
        /// all flags are false. Write on a fresh instance therefore emits only field 1, with the
        /// value 0.
        /// </summary>
        public GachaOfferDetail()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor, then stores the offer ID. No optional field is
        /// touched, so every presence flag stays false.
        /// </summary>
        public GachaOfferDetail(long gachaOfferId) : this()
        {
            // GachaOfferId is an auto-property with no flag of its own, because Write emits it
            // unconditionally.
            this.GachaOfferId = gachaOfferId;
        }
        /// <summary>
        /// 背景画像の型(Enum)
        /// </summary>
        public GachaConstants.GachaOfferBgAssetType BgAssetTypeEnum
        {
            // Casting an int to an enum never fails in C#. A number with no named member yields an
            // enum value that holds that raw number, so code that switches on this property can
            // receive unnamed values. For example, a BgAssetType of 99 gives
            // (GachaOfferBgAssetType)99.
            get {
                return (GachaConstants.GachaOfferBgAssetType)this.BgAssetType;
            }
        }

        /// <summary>
        /// オファーID
        /// </summary>
        public long GachaOfferId { get; set; }

        /// <summary>
        /// 1行目テキスト
        /// </summary>
        public string Text1
        {
            get
            {
                return _text1;
            }
            set
            {
                // The flag is raised even when value is null. Write still skips a null string, so
                // setting null keeps the field out of the output while leaving the flag true.
                __isset.text1 = true;
                this._text1 = value;
            }
        }

        /// <summary>
        /// 1行目テキスト のローカライズドキー
        /// </summary>
        public string Text1LK
        {
            get
            {
                return _text1LK;
            }
            set
            {
                __isset.text1LK = true;
                this._text1LK = value;
            }
        }

        /// <summary>
        /// 2行目テキスト
        /// </summary>
        public string Text2
        {
            get
            {
                return _text2;
            }
            set
            {
                __isset.text2 = true;
                this._text2 = value;
            }
        }

        /// <summary>
        /// 2行目テキスト のローカライズドキー
        /// </summary>
        public string Text2LK
        {
            get
            {
                return _text2LK;
            }
            set
            {
                __isset.text2LK = true;
                this._text2LK = value;
            }
        }

        /// <summary>
        /// 3行目テキスト
        /// </summary>
        public string Text3
        {
            get
            {
                return _text3;
            }
            set
            {
                __isset.text3 = true;
                this._text3 = value;
            }
        }

        /// <summary>
        /// 3行目テキスト のローカライズドキー
        /// </summary>
        public string Text3LK
        {
            get
            {
                return _text3LK;
            }
            set
            {
                __isset.text3LK = true;
                this._text3LK = value;
            }
        }

        /// <summary>
        /// 4行目テキスト
        /// </summary>
        public string Text4
        {
            get
            {
                return _text4;
            }
            set
            {
                __isset.text4 = true;
                this._text4 = value;
            }
        }

        /// <summary>
        /// 4行目テキスト のローカライズドキー
        /// </summary>
        public string Text4LK
        {
            get
            {
                return _text4LK;
            }
            set
            {
                __isset.text4LK = true;
                this._text4LK = value;
            }
        }

        /// <summary>
        /// 5行目テキスト
        /// </summary>
        public string Text5
        {
            get
            {
                return _text5;
            }
            set
            {
                __isset.text5 = true;
                this._text5 = value;
            }
        }

        /// <summary>
        /// 5行目テキスト のローカライズドキー
        /// </summary>
        public string Text5LK
        {
            get
            {
                return _text5LK;
            }
            set
            {
                __isset.text5LK = true;
                this._text5LK = value;
            }
        }

        /// <summary>
        /// 背景画像の形式
        /// </summary>
        public int BgAssetType
        {
            get
            {
                return _bgAssetType;
            }
            set
            {
                // Any assignment, including 0, marks the field present, so Write emits it. If the
                // property is never set, the field stays off the wire.
                __isset.bgAssetType = true;
                this._bgAssetType = value;
            }
        }

        /// <summary>
        /// 背景指定のパラメータ
        /// </summary>
        public string BgParam
        {
            get
            {
                return _bgParam;
            }
            set
            {
                __isset.bgParam = true;
                this._bgParam = value;
            }
        }

        /// <summary>
        /// ボタン本体上部テキスト
        /// </summary>
        public string OfferButtonHeader
        {
            get
            {
                return _offerButtonHeader;
            }
            set
            {
                __isset.offerButtonHeader = true;
                this._offerButtonHeader = value;
            }
        }

        /// <summary>
        /// ボタン本体上部テキスト のローカライズドキー
        /// </summary>
        public string OfferButtonHeaderLK
        {
            get
            {
                return _offerButtonHeaderLK;
            }
            set
            {
                __isset.offerButtonHeaderLK = true;
                this._offerButtonHeaderLK = value;
            }
        }

        /// <summary>
        /// ボタン本体下部テキスト
        /// </summary>
        public string OfferButtonFooter
        {
            get
            {
                return _offerButtonFooter;
            }
            set
            {
                __isset.offerButtonFooter = true;
                this._offerButtonFooter = value;
            }
        }

        /// <summary>
        /// ボタン本体下部テキスト のローカライズドキー
        /// </summary>
        public string OfferButtonFooterLK
        {
            get
            {
                return _offerButtonFooterLK;
            }
            set
            {
                __isset.offerButtonFooterLK = true;
                this._offerButtonFooterLK = value;
            }
        }

        /// <summary>
        /// お知らせ行
        /// </summary>
        public string InfoLine
        {
            get
            {
                return _infoLine;
            }
            set
            {
                __isset.infoLine = true;
                this._infoLine = value;
            }
        }

        /// <summary>
        /// お知らせ行 のローカライズドキー
        /// </summary>
        public string InfoLineLK
        {
            get
            {
                return _infoLineLK;
            }
            set
            {
                __isset.infoLineLK = true;
                this._infoLineLK = value;
            }
        }

        /// <summary>
        /// 1つ目のレアリティの接頭辞
        /// </summary>
        public string FirstRarityPrefix
        {
            get
            {
                return _firstRarityPrefix;
            }
            set
            {
                __isset.firstRarityPrefix = true;
                this._firstRarityPrefix = value;
            }
        }

        /// <summary>
        /// 1つ目のレアリティ
        /// </summary>
        public int FirstRarity
        {
            get
            {
                return _firstRarity;
            }
            set
            {
                // As with BgAssetType, any assignment, even 0, marks this rarity present and Write
                // will emit it.
                __isset.firstRarity = true;
                this._firstRarity = value;
            }
        }

        /// <summary>
        /// 2つ目のレアリティの接頭辞
        /// </summary>
        public string SecondRarityPrefix
        {
            get
            {
                return _secondRarityPrefix;
            }
            set
            {
                __isset.secondRarityPrefix = true;
                this._secondRarityPrefix = value;
            }
        }

        /// <summary>
        /// 2つ目のレアリティ
        /// </summary>
        public int SecondRarity
        {
            get
            {
                return _secondRarity;
            }
            set
            {
                __isset.secondRarity = true;
                this._secondRarity = value;
            }
        }

        /// <summary>
        /// Public presence flags, one per optional field, which Write reads to decide what to emit.
        /// Read never clears them, so decoding into an instance that already holds values keeps the
        /// earlier values and flags for any ID the stream omits.
        /// </summary>
        public Isset __isset;
        /// <summary>
        /// Isset is a struct held in a field, so a single flag can be set or cleared in place
        /// through __isset. Copying __isset into a local and changing the copy leaves this object
        /// unaffected.
        /// </summary>
        [Serializable]
        public struct Isset {
            /// <summary>
            /// The flags mirror the wire field names used in Write, in the same order as field IDs
            /// 2 through 23.
            /// </summary>
            public bool text1;
            public bool text1LK;
            public bool text2;
            public bool text2LK;
            public bool text3;
            public bool text3LK;
            public bool text4;
            public bool text4LK;
            public bool text5;
            public bool text5LK;
            public bool bgAssetType;
            public bool bgParam;
            public bool offerButtonHeader;
            public bool offerButtonHeaderLK;
            public bool offerButtonFooter;
            public bool offerButtonFooterLK;
            public bool infoLine;
            public bool infoLineLK;
            public bool firstRarityPrefix;
            public bool firstRarity;
            public bool secondRarityPrefix;
            public bool secondRarity;
        }

        /// <summary>
        /// Loops over field headers until the Stop marker and dispatches on each field ID. A value
        /// is read only when its wire type matches the expected type; otherwise it is skipped so
        /// the stream stays aligned. Values are assigned through the properties, which raises the
        /// matching flags. Only field 1 is mandatory, and its absence is reported after the whole
        /// struct has been consumed.
        /// </summary>
        public void Read (TProtocol iprot)
        {
            // Tracks the required offer ID, which has no entry in __isset. It is raised only when
            // field 1 arrives with the I64 type.
            bool isset_gachaOfferId = false;

            TField field;
            // The begin and end calls for the struct and for each field are kept balanced, in the
            // order the protocol reads them.
            iprot.ReadStructBegin();
            while (true)
            {
                field = iprot.ReadFieldBegin();
                // The Stop marker written by Write's WriteFieldStop ends this loop. Without a Stop
                // marker, the loop would keep requesting field headers.
                if (field.Type == TType.Stop) {
                    break;
                }
                // The cases are listed by field ID, but fields may arrive in any order because
                // each header carries its own ID.
                switch (field.ID)
                {
                    case 1:
                        // Every case checks the wire type. If field 1 arrives as, say, an I32, it
                        // is skipped, the flag stays false, and the method throws at the end even
                        // though an ID 1 was present.
                        if (field.Type == TType.I64) {
                            GachaOfferId = iprot.ReadI64();
                            isset_gachaOfferId = true;
                        } else { 
                            // Skip consumes a value according to its wire type, including nested
                            // containers, so the next ReadFieldBegin starts on a field header.
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.String) {
                            // Assigning through Text1 rather than _text1 is what sets
                            // __isset.text1, which lets a decoded object be written back with the
                            // same fields.
                            Text1 = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == TType.String) {
                            Text1LK = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 4:
                        if (field.Type == TType.String) {
                            Text2 = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 5:
                        if (field.Type == TType.String) {
                            Text2LK = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 6:
                        if (field.Type == TType.String) {
                            Text3 = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 7:
                        if (field.Type == TType.String) {
                            Text3LK = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 8:
                        if (field.Type == TType.String) {
                            Text4 = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 9:
                        if (field.Type == TType.String) {
                            Text4LK = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 10:
                        if (field.Type == TType.String) {
                            Text5 = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 11:
                        if (field.Type == TType.String) {
                            Text5LK = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 12:
                        // The background type and the two rarities are the only I32 fields. A type
                        // mismatch leaves the previous value and flag unchanged. For example, if
                        // field 12 arrives as a String on a fresh instance, it is skipped,
                        // BgAssetType stays 0 with its flag false, and Write omits it.
                        if (field.Type == TType.I32) {
                            BgAssetType = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 13:
                        if (field.Type == TType.String) {
                            BgParam = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 14:
                        if (field.Type == TType.String) {
                            OfferButtonHeader = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 15:
                        if (field.Type == TType.String) {
                            OfferButtonHeaderLK = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 16:
                        if (field.Type == TType.String) {
                            OfferButtonFooter = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 17:
                        if (field.Type == TType.String) {
                            OfferButtonFooterLK = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 18:
                        if (field.Type == TType.String) {
                            InfoLine = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 19:
                        if (field.Type == TType.String) {
                            InfoLineLK = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 20:
                        if (field.Type == TType.String) {
                            FirstRarityPrefix = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 21:
                        if (field.Type == TType.I32) {
                            FirstRarity = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 22:
                        if (field.Type == TType.String) {
                            SecondRarityPrefix = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 23:
                        if (field.Type == TType.I32) {
                            SecondRarity = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // IDs outside 1 to 23 are skipped, so a stream with fields this class does not
                    // know still decodes. Those values are discarded and are not kept for Write.
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                // Closes every field, whether it was read, skipped for a type mismatch, or
                // unknown.
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
            // This check follows ReadStructEnd, so the struct is fully consumed before the
            // exception is thrown, and the properties already hold whatever was decoded. If field
            // 1 appears more than once, each occurrence overwrites GachaOfferId and the last one
            // wins.
            if (!isset_gachaOfferId)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
        }

        /// <summary>
        /// Writes fields in ascending ID order. Field 1 is always emitted; a string field needs
        /// both a raised flag and a non-null value, while an integer field needs only its flag. A
        /// Stop marker closes the output, and that marker is what ends Read's loop.
        /// </summary>
        public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("GachaOfferDetail");
            oprot.WriteStructBegin(struc);
            // One TField instance is reused for every field. Name, Type and ID are overwritten
            // before each WriteFieldBegin, so each block must set all three.
            TField field = new TField();
            field.Name = "gachaOfferId";
            field.Type = TType.I64;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The ID is written even when it is 0, as after the parameterless constructor, because
            // there is no flag to check. A reader that requires field 1 therefore always finds it.
            oprot.WriteI64(GachaOfferId);
            oprot.WriteFieldEnd();
            // Both conditions are needed: the flag shows the property was assigned, and the null
            // test covers an assignment of null. For example, after Text1 = null the flag is true
            // but this block is skipped.
            if (Text1 != null && __isset.text1) {
                field.Name = "text1";
                field.Type = TType.String;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Text1);
                oprot.WriteFieldEnd();
            }
            if (Text1LK != null && __isset.text1LK) {
                field.Name = "text1LK";
                field.Type = TType.String;
                field.ID = 3;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Text1LK);
                oprot.WriteFieldEnd();
            }
            if (Text2 != null && __isset.text2) {
                field.Name = "text2";
                field.Type = TType.String;
                field.ID = 4;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Text2);
                oprot.WriteFieldEnd();
            }
            if (Text2LK != null && __isset.text2LK) {
                field.Name = "text2LK";
                field.Type = TType.String;
                field.ID = 5;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Text2LK);
                oprot.WriteFieldEnd();
            }
            if (Text3 != null && __isset.text3) {
                field.Name = "text3";
                field.Type = TType.String;
                field.ID = 6;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Text3);
                oprot.WriteFieldEnd();
            }
            if (Text3LK != null && __isset.text3LK) {
                field.Name = "text3LK";
                field.Type = TType.String;
                field.ID = 7;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Text3LK);
                oprot.WriteFieldEnd();
            }
            if (Text4 != null && __isset.text4) {
                field.Name = "text4";
                field.Type = TType.String;
                field.ID = 8;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Text4);
                oprot.WriteFieldEnd();
            }
            if (Text4LK != null && __isset.text4LK) {
                field.Name = "text4LK";
                field.Type = TType.String;
                field.ID = 9;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Text4LK);
                oprot.WriteFieldEnd();
            }
            if (Text5 != null && __isset.text5) {
                field.Name = "text5";
                field.Type = TType.String;
                field.ID = 10;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Text5);
                oprot.WriteFieldEnd();
            }
            if (Text5LK != null && __isset.text5LK) {
                field.Name = "text5LK";
                field.Type = TType.String;
                field.ID = 11;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Text5LK);
                oprot.WriteFieldEnd();
            }
            // An int has no null test, so a flagged 0 is emitted. A nonzero value stored only in
            // _bgAssetType, without the flag, would not be emitted.
            if (__isset.bgAssetType) {
                field.Name = "bgAssetType";
                field.Type = TType.I32;
                field.ID = 12;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(BgAssetType);
                oprot.WriteFieldEnd();
            }
            if (BgParam != null && __isset.bgParam) {
                field.Name = "bgParam";
                field.Type = TType.String;
                field.ID = 13;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(BgParam);
                oprot.WriteFieldEnd();
            }
            if (OfferButtonHeader != null && __isset.offerButtonHeader) {
                field.Name = "offerButtonHeader";
                field.Type = TType.String;
                field.ID = 14;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(OfferButtonHeader);
                oprot.WriteFieldEnd();
            }
            if (OfferButtonHeaderLK != null && __isset.offerButtonHeaderLK) {
                field.Name = "offerButtonHeaderLK";
                field.Type = TType.String;
                field.ID = 15;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(OfferButtonHeaderLK);
                oprot.WriteFieldEnd();
            }
            if (OfferButtonFooter != null && __isset.offerButtonFooter) {
                field.Name = "offerButtonFooter";
                field.Type = TType.String;
                field.ID = 16;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(OfferButtonFooter);
                oprot.WriteFieldEnd();
            }
            if (OfferButtonFooterLK != null && __isset.offerButtonFooterLK) {
                field.Name = "offerButtonFooterLK";
                field.Type = TType.String;
                field.ID = 17;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(OfferButtonFooterLK);
                oprot.WriteFieldEnd();
            }
            if (InfoLine != null && __isset.infoLine) {
                field.Name = "infoLine";
                field.Type = TType.String;
                field.ID = 18;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(InfoLine);
                oprot.WriteFieldEnd();
            }
            if (InfoLineLK != null && __isset.infoLineLK) {
                field.Name = "infoLineLK";
                field.Type = TType.String;
                field.ID = 19;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(InfoLineLK);
                oprot.WriteFieldEnd();
            }
            if (FirstRarityPrefix != null && __isset.firstRarityPrefix) {
                field.Name = "firstRarityPrefix";
                field.Type = TType.String;
                field.ID = 20;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(FirstRarityPrefix);
                oprot.WriteFieldEnd();
            }
            // This uses the same flag-only rule as the background type. The two rarities are
            // independent, so either can be emitted without the other.
            if (__isset.firstRarity) {
                field.Name = "firstRarity";
                field.Type = TType.I32;
                field.ID = 21;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(FirstRarity);
                oprot.WriteFieldEnd();
            }
            if (SecondRarityPrefix != null && __isset.secondRarityPrefix) {
                field.Name = "secondRarityPrefix";
                field.Type = TType.String;
                field.ID = 22;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(SecondRarityPrefix);
                oprot.WriteFieldEnd();
            }
            // Like FirstRarity, this depends only on its own flag.
            if (__isset.secondRarity) {
                field.Name = "secondRarity";
                field.Type = TType.I32;
                field.ID = 23;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(SecondRarity);
                oprot.WriteFieldEnd();
            }
            // The Stop marker must come before WriteStructEnd, because it is what ends Read's
            // field loop.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Renders every field in ID order regardless of the presence flags, so unset integers show
        /// as 0 and a null string adds only its label. For example, new
        /// GachaOfferDetail(7).ToString() begins "GachaOfferDetail(GachaOfferId: 7,Text1: ,Text1LK:
        /// ," and ends ",SecondRarity: 0)".
        /// </summary>
        public override string ToString() {
            StringBuilder __sb = new StringBuilder("GachaOfferDetail(");
            __sb.Append("GachaOfferId: ");
            __sb.Append(GachaOfferId);
            __sb.Append(",Text1: ");
            __sb.Append(Text1);
            __sb.Append(",Text1LK: ");
            __sb.Append(Text1LK);
            __sb.Append(",Text2: ");
            __sb.Append(Text2);
            __sb.Append(",Text2LK: ");
            __sb.Append(Text2LK);
            __sb.Append(",Text3: ");
            __sb.Append(Text3);
            __sb.Append(",Text3LK: ");
            __sb.Append(Text3LK);
            __sb.Append(",Text4: ");
            __sb.Append(Text4);
            __sb.Append(",Text4LK: ");
            __sb.Append(Text4LK);
            __sb.Append(",Text5: ");
            __sb.Append(Text5);
            __sb.Append(",Text5LK: ");
            __sb.Append(Text5LK);
            __sb.Append(",BgAssetType: ");
            // Shows the raw integer, not the BgAssetTypeEnum member name.
            __sb.Append(BgAssetType);
            __sb.Append(",BgParam: ");
            __sb.Append(BgParam);
            __sb.Append(",OfferButtonHeader: ");
            __sb.Append(OfferButtonHeader);
            __sb.Append(",OfferButtonHeaderLK: ");
            __sb.Append(OfferButtonHeaderLK);
            __sb.Append(",OfferButtonFooter: ");
            __sb.Append(OfferButtonFooter);
            __sb.Append(",OfferButtonFooterLK: ");
            __sb.Append(OfferButtonFooterLK);
            __sb.Append(",InfoLine: ");
            __sb.Append(InfoLine);
            __sb.Append(",InfoLineLK: ");
            __sb.Append(InfoLineLK);
            __sb.Append(",FirstRarityPrefix: ");
            __sb.Append(FirstRarityPrefix);
            __sb.Append(",FirstRarity: ");
            __sb.Append(FirstRarity);
            __sb.Append(",SecondRarityPrefix: ");
            __sb.Append(SecondRarityPrefix);
            __sb.Append(",SecondRarity: ");
            __sb.Append(SecondRarity);
            __sb.Append(")");
            // The text is built fresh on every call, and nothing is cached between calls.
            return __sb.ToString();
        }

    }

}
