/*
 * Holds one event group row and moves it to and from a Thrift protocol. Id and Order are required:
 * Read insists on them and Write always emits them. NameLK is optional, and its setter records
 * presence in __isset, which Write checks before emitting field 2. A null NameLK is left off the
 * wire and reads back as null with its flag unset.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the EventGroup table, serialized as a Thrift struct with field IDs 1 to 3. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class EventGroup : BridaFen.Pulse.Domain.Models.LocalizedDataModel, IEventGroup, TBase
	{
		/// <summary>
		/// Presence flags for the optional fields. Only the NameLK setter raises nameLK, and no
		/// shown code clears it.
		/// </summary>
		public Isset __isset;

		public long Id { get; set; }

		private string _nameLK;

		public string NameLK
		{
			get
			{
				return _nameLK;
			}
			set
			{
				// The flag is raised before the value is stored, so even assigning null marks the
				// field present. Write still omits it because it also tests for null.
				__isset.nameLK = true;
				this._nameLK = value;
			}
		}

		public int Order { get; set; }

		[Serializable]
		public struct Isset
		{
			public bool nameLK;
		}

		public EventGroup()
		{
		}

		public EventGroup(long id, int order) : this()
		{
			this.Id = id;
			this.Order = order;
		}

		/// <summary>
		/// Read does not reset the instance first. When field 2 is absent, a reused object keeps
		/// its earlier NameLK.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_id1 = false;
			bool isset_order3 = false;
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
							// A known ID that arrives with an unexpected wire type is skipped. Its
							// required flag then stays false, so the check after the loop throws.
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.String)
						{
							NameLK = iprot.ReadString();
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
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// These checks run only after the whole struct has been consumed. When this throws,
			// properties already assigned stay changed.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_order3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("EventGroup");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			// Id and Order have no presence flag and are written even when still 0.
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			if (NameLK != null && __isset.nameLK)
			{
				field.Name = "nameLK";
				field.Type = TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(NameLK);
				oprot.WriteFieldEnd();
			}
			field.Name = "order";
			field.Type = TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Order);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("EventGroup(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",NameLK: ");
			__sb.Append(NameLK);
			__sb.Append(",Order: ");
			__sb.Append(Order);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
