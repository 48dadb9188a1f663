/*
 * Holds one research time cost row, TimerStartSec, TimerEndSec and Ratio, and converts it to and
 * from a Thrift stream. All three fields are required. Read accepts them in any order, skips
 * unknown IDs and mismatched types, and throws INVALID_DATA after the struct end if one never
 * arrived. Write always emits all three in ID order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the ResearchTimeCost table, serialized as a Thrift struct with field IDs 1 to 3. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public class ResearchTimeCost : BridaFen.Pulse.Domain.Models.MasterDataModel, IResearchTimeCost, TBase
	{
		/// <summary>
		/// Seconds stored as a 64-bit integer, required field 1. Nothing here checks whether it is
		/// below TimerEndSec.
		/// </summary>
		public long TimerStartSec { get; set; }

		public long TimerEndSec { get; set; }

		/// <summary>
		/// Required field 3, carried as a Thrift double.
		/// </summary>
		public double Ratio { get; set; }

		/// <summary>
		/// Leaves all three fields at zero, and Write would send those zeros.
		/// </summary>
		public ResearchTimeCost()
		{
		}

		public ResearchTimeCost(long timerStartSec, long timerEndSec, double ratio) : this()
		{
			this.TimerStartSec = timerStartSec;
			this.TimerEndSec = timerEndSec;
			this.Ratio = ratio;
		}

		/// <summary>
		/// Overwrites only the fields the stream carries, and throws afterwards if any required one
		/// was missing.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_timerStartSec1 = false;
			bool isset_timerEndSec2 = false;
			bool isset_ratio3 = false;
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
						// A field 1 with a wire type other than I64 is skipped rather than
						// converted, so its flag stays false and Read throws.
						if (field.Type == TType.I64)
						{
							TimerStartSec = iprot.ReadI64();
							isset_timerStartSec1 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I64)
						{
							TimerEndSec = iprot.ReadI64();
							isset_timerEndSec2 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.Double)
						{
							Ratio = iprot.ReadDouble();
							isset_ratio3 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown field IDs are skipped, so streams carrying extra fields still load.
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			if (!isset_timerStartSec1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_timerEndSec2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_ratio3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		/// <summary>
		/// Emits fields 1 to 3 in order and then the stop field that Read waits for.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("ResearchTimeCost");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "timerStartSec";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(TimerStartSec);
			oprot.WriteFieldEnd();
			field.Name = "timerEndSec";
			field.Type = TType.I64;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(TimerEndSec);
			oprot.WriteFieldEnd();
			field.Name = "ratio";
			field.Type = TType.Double;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteDouble(Ratio);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("ResearchTimeCost(");
			__sb.Append("TimerStartSec: ");
			__sb.Append(TimerStartSec);
			__sb.Append(",TimerEndSec: ");
			__sb.Append(TimerEndSec);
			__sb.Append(",Ratio: ");
			__sb.Append(Ratio);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
