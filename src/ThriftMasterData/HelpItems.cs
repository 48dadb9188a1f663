/*
 * Converts one help item row to and from a Thrift struct: three required 64-bit values (Id,
 * HelpId, MaxImageWidth) and four optional strings. Read sends each field by ID through its setter
 * until the stop marker, then throws if a required value never arrived. Write emits the required
 * values unconditionally and each string only when its __isset flag is raised and the value is
 * non-null. HelpContents selects its items by matching its own Id against HelpId, so that value
 * ties a row to its parent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the HelpItems table, serialized as a Thrift struct with field IDs 1 to 7. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public class HelpItems : BridaFen.Pulse.Domain.Models.MasterDataModel, IHelpItems, TBase
	{
		/// <summary>
		/// One flag per optional string. The setters raise them and Write reads them, so a string
		/// assigned through its property is sent unless it is null.
		/// </summary>
		public Isset __isset;

		public long Id { get; set; }

		/// <summary>
		/// Required, and compared against HelpContents.Id to group items under a help entry.
		/// </summary>
		public long HelpId { get; set; }

		private string _headerLK;

		public string HeaderLK
		{
			get
			{
				return _headerLK;
			}
			set
			{
				// Raised even for a null value; Write still leaves the field out because it also
				// tests for null.
				__isset.headerLK = true;
				this._headerLK = value;
			}
		}

		private string _bodyLK;

		public string BodyLK
		{
			get
			{
				return _bodyLK;
			}
			set
			{
				__isset.bodyLK = true;
				this._bodyLK = value;
			}
		}

		private string _imageAB;

		public string ImageAB
		{
			get
			{
				return _imageAB;
			}
			set
			{
				__isset.imageAB = true;
				this._imageAB = value;
			}
		}

		private string _orientation;

		public string Orientation
		{
			get
			{
				return _orientation;
			}
			set
			{
				__isset.orientation = true;
				this._orientation = value;
			}
		}

		/// <summary>
		/// Required with no flag, so a default 0 is written as a real width.
		/// </summary>
		public long MaxImageWidth { get; set; }

		[Serializable]
		public struct Isset
		{
			public bool headerLK;
			public bool bodyLK;
			public bool imageAB;
			public bool orientation;
		}

		public HelpItems()
		{
		}

		/// <summary>
		/// Sets the three required values; the four strings stay null and unflagged.
		/// </summary>
		public HelpItems(long id, long helpId, long maxImageWidth) : this()
		{
			this.Id = id;
			this.HelpId = helpId;
			this.MaxImageWidth = maxImageWidth;
		}

		/// <summary>
		/// Wire order is free, a repeated ID overwrites the earlier value, and required fields are
		/// tracked in locals so their absence is found after the loop.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_id1 = false;
			bool isset_helpId2 = false;
			bool isset_maxImageWidth7 = false;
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
							Id = iprot.ReadI64();
							isset_id1 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I64)
						{
							HelpId = iprot.ReadI64();
							isset_helpId2 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						// A mismatched type for any known ID is skipped rather than rejected. For
						// the optional strings this just leaves them unset.
						if (field.Type == TType.String)
						{
							HeaderLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.String)
						{
							BodyLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.String)
						{
							ImageAB = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.String)
						{
							Orientation = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.I64)
						{
							MaxImageWidth = iprot.ReadI64();
							isset_maxImageWidth7 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown IDs are consumed and ignored, so data with extra fields still reads.
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// Example: fields 1, 2 and 3 alone pass these first two checks, but the third throws
			// INVALID_DATA because field 7 never came; Id, HelpId and HeaderLK stay assigned.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_helpId2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_maxImageWidth7)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("HelpItems");
			oprot.WriteStructBegin(struc);
			// This TField is reused for every field, with its name, type and ID reset before each
			// WriteFieldBegin.
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			field.Name = "helpId";
			field.Type = TType.I64;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(HelpId);
			oprot.WriteFieldEnd();
			if (HeaderLK != null && __isset.headerLK)
			{
				field.Name = "headerLK";
				field.Type = TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(HeaderLK);
				oprot.WriteFieldEnd();
			}
			if (BodyLK != null && __isset.bodyLK)
			{
				field.Name = "bodyLK";
				field.Type = TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(BodyLK);
				oprot.WriteFieldEnd();
			}
			if (ImageAB != null && __isset.imageAB)
			{
				field.Name = "imageAB";
				field.Type = TType.String;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(ImageAB);
				oprot.WriteFieldEnd();
			}
			if (Orientation != null && __isset.orientation)
			{
				field.Name = "orientation";
				field.Type = TType.String;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Orientation);
				oprot.WriteFieldEnd();
			}
			// Written after the optional strings so fields leave in ID order; Read does not depend
			// on that order.
			field.Name = "maxImageWidth";
			field.Type = TType.I64;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(MaxImageWidth);
			oprot.WriteFieldEnd();
			// The stop marker ends the reading loop on the other side.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("HelpItems(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",HelpId: ");
			__sb.Append(HelpId);
			__sb.Append(",HeaderLK: ");
			__sb.Append(HeaderLK);
			__sb.Append(",BodyLK: ");
			__sb.Append(BodyLK);
			__sb.Append(",ImageAB: ");
			__sb.Append(ImageAB);
			__sb.Append(",Orientation: ");
			__sb.Append(Orientation);
			__sb.Append(",MaxImageWidth: ");
			__sb.Append(MaxImageWidth);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
