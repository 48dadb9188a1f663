/*
 * Converts one help contents row to and from a Thrift struct: a required 64-bit Id plus three
 * optional strings. Read sends fields by ID through the property setters until the stop marker,
 * then throws if Id never arrived. Write emits Id unconditionally and each string only when its
 * __isset flag is raised and the value is non-null. The flags link the setters, Read and Write,
 * and the partial class elsewhere uses Id to collect this row's items.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the HelpContents table, serialized as a Thrift struct with field IDs 1 to 4. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class HelpContents : BridaFen.Pulse.Domain.Models.MasterDataModel, IHelpContents, TBase
	{
		/// <summary>
		/// Raised by the string setters, including by Read; Write sends no optional field whose
		/// flag is false.
		/// </summary>
		public Isset __isset;

		public long Id { get; set; }

		private string _link;

		public string Link
		{
			get
			{
				return _link;
			}
			set
			{
				// Assigning null still raises the flag, but the null check in Write keeps the
				// field off the wire.
				__isset.link = true;
				this._link = value;
			}
		}

		private string _linkButtonLK;

		public string LinkButtonLK
		{
			get
			{
				return _linkButtonLK;
			}
			set
			{
				__isset.linkButtonLK = true;
				this._linkButtonLK = value;
			}
		}

		private string _titleLK;

		public string TitleLK
		{
			get
			{
				return _titleLK;
			}
			set
			{
				__isset.titleLK = true;
				this._titleLK = value;
			}
		}

		[Serializable]
		public struct Isset
		{
			public bool link;
			public bool linkButtonLK;
			public bool titleLK;
		}

		/// <summary>
		/// Id stays 0 here, and Write sends that 0 as a real Id.
		/// </summary>
		public HelpContents()
		{
		}

		public HelpContents(long id) : this()
		{
			this.Id = id;
		}

		/// <summary>
		/// Only Id is required, so a struct carrying just field 1 reads successfully with all three
		/// strings left null and unflagged.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_id1 = false;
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
						// A string field that arrives with another type is skipped, leaving the
						// property and its flag untouched.
						if (field.Type == TType.String)
						{
							Link = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.String)
						{
							LinkButtonLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.String)
						{
							TitleLK = iprot.ReadString();
						}
						else
						{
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
			// Example: a struct carrying only Link and TitleLK sets both properties and flags,
			// then throws INVALID_DATA here.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("HelpContents");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			// Both tests are needed: the flag alone lets null through, and the value alone ignores
			// a flag that was cleared.
			if (Link != null && __isset.link)
			{
				field.Name = "link";
				field.Type = TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Link);
				oprot.WriteFieldEnd();
			}
			if (LinkButtonLK != null && __isset.linkButtonLK)
			{
				field.Name = "linkButtonLK";
				field.Type = TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(LinkButtonLK);
				oprot.WriteFieldEnd();
			}
			if (TitleLK != null && __isset.titleLK)
			{
				field.Name = "titleLK";
				field.Type = TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(TitleLK);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("HelpContents(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",Link: ");
			__sb.Append(Link);
			__sb.Append(",LinkButtonLK: ");
			__sb.Append(LinkButtonLK);
			__sb.Append(",TitleLK: ");
			__sb.Append(TitleLK);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
