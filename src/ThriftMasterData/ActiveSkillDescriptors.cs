/*
 * Holds one ActiveSkillDescriptors row of three string fields and converts it to and from a Thrift
 * protocol. Every field is optional: Read never throws for a missing field, and Write may emit a
 * struct with nothing but the Stop marker. Assigning through a setter flags the field in __isset,
 * and Write emits a field only when it is flagged and non-null. Unknown IDs and mismatched types
 * are skipped while reading.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the ActiveSkillDescriptors table, serialized as a Thrift struct with field IDs 1 to 3. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class ActiveSkillDescriptors : BridaFen.Pulse.Domain.Models.LocalizedDataModel, IActiveSkillDescriptors, TBase
	{
		/// <summary>
		/// Records which of the three strings were assigned through their setters. Flags are only
		/// ever set to true.
		/// </summary>
		public Isset __isset;

		private string _id;

		/// <summary>
		/// Unlike the other rows' numeric ids, this Id is a string and is optional on the wire.
		/// </summary>
		public string Id
		{
			get
			{
				return _id;
			}
			set
			{
				__isset.id = true;
				this._id = value;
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

		private string _descriptionLK;

		public string DescriptionLK
		{
			get
			{
				return _descriptionLK;
			}
			set
			{
				__isset.descriptionLK = true;
				this._descriptionLK = value;
			}
		}

		[Serializable]
		public struct Isset
		{
			public bool id;
			public bool titleLK;
			public bool descriptionLK;
		}

		/// <summary>
		/// Starts with all three strings null and unflagged.
		/// </summary>
		public ActiveSkillDescriptors()
		{
		}

		public void Read(TProtocol iprot)
		{
			TField field;
			iprot.ReadStructBegin();
			// Fields may arrive in any order until Stop. A field that never arrives leaves its
			// property null and its flag false, with no error.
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
						// A string field with a different wire type is skipped, so Id keeps its
						// previous value.
						if (field.Type == TType.String)
						{
							Id = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.String)
						{
							TitleLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.String)
						{
							DescriptionLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown IDs are skipped, so extra fields from a wider schema are tolerated.
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("ActiveSkillDescriptors");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			// A field that was assigned null is flagged but still omitted here, because of the
			// null check.
			if (Id != null && __isset.id)
			{
				field.Name = "id";
				field.Type = TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Id);
				oprot.WriteFieldEnd();
			}
			if (TitleLK != null && __isset.titleLK)
			{
				field.Name = "titleLK";
				field.Type = TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(TitleLK);
				oprot.WriteFieldEnd();
			}
			if (DescriptionLK != null && __isset.descriptionLK)
			{
				field.Name = "descriptionLK";
				field.Type = TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(DescriptionLK);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Null fields append nothing, so they appear empty after their labels.
		/// </summary>
		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("ActiveSkillDescriptors(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",TitleLK: ");
			__sb.Append(TitleLK);
			__sb.Append(",DescriptionLK: ");
			__sb.Append(DescriptionLK);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
