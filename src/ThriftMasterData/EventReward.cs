/*
 * Holds one event reward row and converts it to and from a Thrift protocol. All seven fields are
 * required. The constructor sets each one, Read tracks each with a local flag and throws if any is
 * missing after the struct ends, and Write always emits all of them in ID order 1 to 7. There is
 * no __isset state, so the object cannot represent a missing value, and a default-constructed
 * instance writes zeros.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the EventReward table, serialized as a Thrift struct with field IDs 1 to 7. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class EventReward : BridaFen.Pulse.Domain.Models.LocalizedDataModel, IEventReward, TBase
	{
		public long Id { get; set; }

		public long WorldId { get; set; }

		/// <summary>
		/// XpMult, GoldMult and EnergyMult travel as Thrift doubles with field IDs 3 to 5. No range
		/// is enforced on them here.
		/// </summary>
		public double XpMult { get; set; }

		public double GoldMult { get; set; }

		public double EnergyMult { get; set; }

		/// <summary>
		/// StartAt and EndAt are 32-bit integers on the wire. Read and Write accept any pair,
		/// including a StartAt greater than EndAt.
		/// </summary>
		public int StartAt { get; set; }

		public int EndAt { get; set; }

		public EventReward()
		{
		}

		public EventReward(long id, long worldId, double xpMult, double goldMult, double energyMult, int startAt, int endAt) : this()
		{
			this.Id = id;
			this.WorldId = worldId;
			this.XpMult = xpMult;
			this.GoldMult = goldMult;
			this.EnergyMult = energyMult;
			this.StartAt = startAt;
			this.EndAt = endAt;
		}

		/// <summary>
		/// Each local flag turns true only when its ID arrives with the expected type, so a field
		/// sent with the wrong type counts as missing. A repeated ID overwrites the earlier value.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_id1 = false;
			bool isset_worldId2 = false;
			bool isset_xpMult3 = false;
			bool isset_goldMult4 = false;
			bool isset_energyMult5 = false;
			bool isset_startAt6 = false;
			bool isset_endAt7 = false;
			TField field;
			iprot.ReadStructBegin();
			// The loop runs until the Stop marker. Because dispatch is by ID, the order of fields
			// on the wire does not matter.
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
							WorldId = iprot.ReadI64();
							isset_worldId2 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						// Example: if field 3 arrives as I32 instead of Double, it is skipped,
						// isset_xpMult3 stays false, and Read throws INVALID_DATA after the loop.
						if (field.Type == TType.Double)
						{
							XpMult = iprot.ReadDouble();
							isset_xpMult3 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.Double)
						{
							GoldMult = iprot.ReadDouble();
							isset_goldMult4 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.Double)
						{
							EnergyMult = iprot.ReadDouble();
							isset_energyMult5 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.I32)
						{
							StartAt = iprot.ReadI32();
							isset_startAt6 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.I32)
						{
							EndAt = iprot.ReadI32();
							isset_endAt7 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown IDs are skipped, so a struct carrying extra fields still reads.
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// These checks run after ReadStructEnd. A failing Read has therefore already consumed
			// the struct and overwritten the properties it reached.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_worldId2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_xpMult3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_goldMult4)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_energyMult5)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_startAt6)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_endAt7)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		/// <summary>
		/// Emits every field unconditionally in ID order, then the Stop marker that ends Read's
		/// loop. One TField is reused, with its Name, Type and ID reset before each write.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("EventReward");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			field.Name = "worldId";
			field.Type = TType.I64;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(WorldId);
			oprot.WriteFieldEnd();
			field.Name = "xpMult";
			field.Type = TType.Double;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteDouble(XpMult);
			oprot.WriteFieldEnd();
			field.Name = "goldMult";
			field.Type = TType.Double;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteDouble(GoldMult);
			oprot.WriteFieldEnd();
			field.Name = "energyMult";
			field.Type = TType.Double;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteDouble(EnergyMult);
			oprot.WriteFieldEnd();
			field.Name = "startAt";
			field.Type = TType.I32;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(StartAt);
			oprot.WriteFieldEnd();
			field.Name = "endAt";
			field.Type = TType.I32;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(EndAt);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// The doubles are appended with StringBuilder's culture-sensitive formatting, so the
		/// decimal separator follows the current culture.
		/// </summary>
		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("EventReward(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",WorldId: ");
			__sb.Append(WorldId);
			__sb.Append(",XpMult: ");
			__sb.Append(XpMult);
			__sb.Append(",GoldMult: ");
			__sb.Append(GoldMult);
			__sb.Append(",EnergyMult: ");
			__sb.Append(EnergyMult);
			__sb.Append(",StartAt: ");
			__sb.Append(StartAt);
			__sb.Append(",EndAt: ");
			__sb.Append(EndAt);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
