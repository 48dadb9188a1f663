/*
 * Holds one bundle shop entry of master data and moves it to and from a Thrift protocol stream.
 * Read fills the nine properties field by field from the stream, skips anything it does not
 * expect, and rejects the struct if any of the nine field IDs did not arrive with its expected
 * type. Write emits the same nine fields under the same IDs and types in ascending order, so a
 * value written here can be read back. Three localized getters turn the key properties into
 * display text through the inherited localizationService and cache each result per instance.
 */
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	[System.Serializable]
	public class BundleShop : LocalizedDataModel, IBundleShop, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
	{
		/// <summary>
		/// Per-instance caches for the localized getters; each stays null until its getter first
		/// runs.
		/// </summary>
		private string localizedBundleName;
		private string localizedCalloutText;
		private string localizedDescription;

		/// <summary>
		/// An empty instance can be created with this and then filled by calling Read.
		/// </summary>
		public BundleShop ()
		{
		}

		/// <summary>
		/// Sets all nine wire fields at once; the localization caches stay empty, so the first
		/// getter call does the lookup.
		/// </summary>
		public BundleShop (long bundleId, string bundleNameLK, int displayOrder, long bannerId, long widgetBannerId, bool showTimer, bool showPrice, string calloutTextLK, string descriptionLK) : this ()
		{
			this.BundleId = bundleId;
			this.BundleNameLK = bundleNameLK;
			this.DisplayOrder = displayOrder;
			this.BannerId = bannerId;
			this.WidgetBannerId = widgetBannerId;
			this.ShowTimer = showTimer;
			this.ShowPrice = showPrice;
			this.CalloutTextLK = calloutTextLK;
			this.DescriptionLK = descriptionLK;
		}

		/// <summary>
		/// Looks up the text for BundleNameLK on first use and keeps it. A null or empty result is
		/// not kept, so the next read asks the service again. The cache is not cleared when
		/// BundleNameLK is set later, so it keeps returning the text found for the earlier key.
		/// </summary>
		public string LocalizedBundleName {
			get {
				if (string.IsNullOrEmpty (localizedBundleName)) {
					localizedBundleName = localizationService.GetStringForKey (BundleNameLK);
				}
				return localizedBundleName;
			}
		}

		/// <summary>
		/// Same lazy lookup and caching as LocalizedBundleName, keyed by CalloutTextLK.
		/// </summary>
		public string LocalizedCalloutText {
			get {
				if (string.IsNullOrEmpty (localizedCalloutText)) {
					localizedCalloutText = localizationService.GetStringForKey (CalloutTextLK);
				}
				return localizedCalloutText;
			}
		}

		/// <summary>
		/// Same lazy lookup and caching, keyed by DescriptionLK.
		/// </summary>
		public string LocalizedDescription {
			get {
				if (string.IsNullOrEmpty (localizedDescription)) {
					localizedDescription = localizationService.GetStringForKey (DescriptionLK);
				}
				return localizedDescription;
			}
		}

		/// <summary>
		/// Wire field 1 (i64). This property and the eight below are all required by Read.
		/// </summary>
		public long BundleId { get; set; }

		public string BundleNameLK { get; set; }

		/// <summary>
		/// Wire field 3, the only i32 field.
		/// </summary>
		public int DisplayOrder { get; set; }

		public long BannerId { get; set; }

		public long WidgetBannerId { get; set; }

		public bool ShowTimer { get; set; }

		public bool ShowPrice { get; set; }

		public string CalloutTextLK { get; set; }

		public string DescriptionLK { get; set; }


		/// <summary>
		/// Fills this instance from iprot. After the struct end it throws TProtocolException with
		/// INVALID_DATA if any of the nine fields is missing. Fields may arrive in any order, and a
		/// later copy of the same ID overwrites the earlier value.
		/// </summary>
		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			// One flag per field, set only when the field arrives with its declared type. A field
			// with the right ID but the wrong type is skipped and leaves its flag false, which
			// makes the checks below throw.
			bool isset_bundleId = false;
			bool isset_bundleNameLK = false;
			bool isset_displayOrder = false;
			bool isset_bannerId = false;
			bool isset_widgetBannerId = false;
			bool isset_showTimer = false;
			bool isset_showPrice = false;
			bool isset_calloutTextLK = false;
			bool isset_descriptionLK = false;
			iprot.ReadStructBegin ();
			// Loops until the Stop marker. Each pass reads one field header and ends with
			// ReadFieldEnd, which keeps the protocol in step.
			while (true) {
				Thrift.Protocol.TField field = iprot.ReadFieldBegin ();
				if (field.Type == Thrift.Protocol.TType.Stop) {
					break;
				}
				switch (field.ID) {
				case 1:
					if (field.Type == Thrift.Protocol.TType.I64) {
						BundleId = iprot.ReadI64 ();
						isset_bundleId = true;
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
					}
					break;
				case 2:
					if (field.Type == Thrift.Protocol.TType.String) {
						BundleNameLK = iprot.ReadString ();
						isset_bundleNameLK = true;
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
					}
					break;
				case 3:
					if (field.Type == Thrift.Protocol.TType.I32) {
						DisplayOrder = iprot.ReadI32 ();
						isset_displayOrder = true;
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
					}
					break;
				case 4:
					if (field.Type == Thrift.Protocol.TType.I64) {
						BannerId = iprot.ReadI64 ();
						isset_bannerId = true;
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
					}
					break;
				case 5:
					if (field.Type == Thrift.Protocol.TType.I64) {
						WidgetBannerId = iprot.ReadI64 ();
						isset_widgetBannerId = true;
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
					}
					break;
				case 6:
					if (field.Type == Thrift.Protocol.TType.Bool) {
						ShowTimer = iprot.ReadBool ();
						isset_showTimer = true;
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
					}
					break;
				case 7:
					if (field.Type == Thrift.Protocol.TType.Bool) {
						ShowPrice = iprot.ReadBool ();
						isset_showPrice = true;
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
					}
					break;
				case 8:
					if (field.Type == Thrift.Protocol.TType.String) {
						CalloutTextLK = iprot.ReadString ();
						isset_calloutTextLK = true;
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
					}
					break;
				case 9:
					if (field.Type == Thrift.Protocol.TType.String) {
						DescriptionLK = iprot.ReadString ();
						isset_descriptionLK = true;
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
					}
					break;
				// Unknown IDs are skipped, so data carrying extra fields still reads.
				default: 
					Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
					break;
				}
				iprot.ReadFieldEnd ();
			}
			// The checks come after ReadStructEnd, so the whole struct is consumed from the stream
			// even when it is rejected. The first missing field in ID order decides which check
			// throws, though every check throws the same error.
			iprot.ReadStructEnd ();
			if (!isset_bundleId)
				throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_bundleNameLK)
				throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_displayOrder)
				throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_bannerId)
				throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_widgetBannerId)
				throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_showTimer)
				throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_showPrice)
				throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_calloutTextLK)
				throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_descriptionLK)
				throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
		}

		/// <summary>
		/// Writes every field with no null check, including the three string keys. One TField
		/// header object is reused, with its name, type and ID changed before each field.
		/// </summary>
		public void Write (Thrift.Protocol.TProtocol oprot)
		{
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct ("BundleShop");
			oprot.WriteStructBegin (struc);
			Thrift.Protocol.TField field = new Thrift.Protocol.TField ();
			field.Name = "bundleId";
			field.Type = Thrift.Protocol.TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin (field);
			oprot.WriteI64 (BundleId);
			oprot.WriteFieldEnd ();
			field.Name = "bundleNameLK";
			field.Type = Thrift.Protocol.TType.String;
			field.ID = 2;
			oprot.WriteFieldBegin (field);
			oprot.WriteString (BundleNameLK);
			oprot.WriteFieldEnd ();
			field.Name = "displayOrder";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin (field);
			oprot.WriteI32 (DisplayOrder);
			oprot.WriteFieldEnd ();
			field.Name = "bannerId";
			field.Type = Thrift.Protocol.TType.I64;
			field.ID = 4;
			oprot.WriteFieldBegin (field);
			oprot.WriteI64 (BannerId);
			oprot.WriteFieldEnd ();
			field.Name = "widgetBannerId";
			field.Type = Thrift.Protocol.TType.I64;
			field.ID = 5;
			oprot.WriteFieldBegin (field);
			oprot.WriteI64 (WidgetBannerId);
			oprot.WriteFieldEnd ();
			field.Name = "showTimer";
			field.Type = Thrift.Protocol.TType.Bool;
			field.ID = 6;
			oprot.WriteFieldBegin (field);
			oprot.WriteBool (ShowTimer);
			oprot.WriteFieldEnd ();
			field.Name = "showPrice";
			field.Type = Thrift.Protocol.TType.Bool;
			field.ID = 7;
			oprot.WriteFieldBegin (field);
			oprot.WriteBool (ShowPrice);
			oprot.WriteFieldEnd ();
			field.Name = "calloutTextLK";
			field.Type = Thrift.Protocol.TType.String;
			field.ID = 8;
			oprot.WriteFieldBegin (field);
			oprot.WriteString (CalloutTextLK);
			oprot.WriteFieldEnd ();
			field.Name = "descriptionLK";
			field.Type = Thrift.Protocol.TType.String;
			field.ID = 9;
			oprot.WriteFieldBegin (field);
			oprot.WriteString (DescriptionLK);
			oprot.WriteFieldEnd ();
			// The Stop marker ends the field list; Read's loop breaks on it.
			oprot.WriteFieldStop ();
			oprot.WriteStructEnd ();
		}

		/// <summary>
		/// Builds a debug text of all nine wire fields in ID order, for example
		/// BundleShop(BundleId: 5,BundleNameLK: k,...). A null key string adds nothing after its
		/// label, and bools print as True or False. The localized texts are left out.
		/// </summary>
		public override string ToString ()
		{
			System.Text.StringBuilder __sb = new System.Text.StringBuilder ("BundleShop(");
			__sb.Append ("BundleId: ");
			__sb.Append (BundleId);
			__sb.Append (",BundleNameLK: ");
			__sb.Append (BundleNameLK);
			__sb.Append (",DisplayOrder: ");
			__sb.Append (DisplayOrder);
			__sb.Append (",BannerId: ");
			__sb.Append (BannerId);
			__sb.Append (",WidgetBannerId: ");
			__sb.Append (WidgetBannerId);
			__sb.Append (",ShowTimer: ");
			__sb.Append (ShowTimer);
			__sb.Append (",ShowPrice: ");
			__sb.Append (ShowPrice);
			__sb.Append (",CalloutTextLK: ");
			__sb.Append (CalloutTextLK);
			__sb.Append (",DescriptionLK: ");
			__sb.Append (DescriptionLK);
			__sb.Append (")");
			return __sb.ToString ();
		}
	}
}
