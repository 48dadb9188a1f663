/*
 * Holds one research rarity row, a Rarity value paired with a LengthModifier, and converts it to
 * and from a Thrift stream. Both fields are required: Read throws INVALID_DATA if either is
 * missing or has the wrong wire type, and Write always emits both.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the ResearchRarity table, serialized as a Thrift struct with field IDs 1 to 2. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public class ResearchRarity : BridaFen.Pulse.Domain.Models.MasterDataModel, IResearchRarity, TBase
	{
		public long Rarity { get; set; }

		public double LengthModifier { get; set; }

		/// <summary>
		/// Leaves both fields at zero, which Write would emit as-is.
		/// </summary>
		public ResearchRarity()
		{
		}

		public ResearchRarity(long rarity, double lengthModifier) : this()
		{
			this.Rarity = rarity;
			this.LengthModifier = lengthModifier;
		}

		/// <summary>
		/// Reads fields in any order and skips unknown IDs. The required checks run only after the
		/// struct end has been consumed.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_rarity1 = false;
			bool isset_lengthModifier2 = false;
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
						// A field 1 that is not I64 is skipped, which leaves its flag false so the
						// check below throws.
						if (field.Type == TType.I64)
						{
							Rarity = iprot.ReadI64();
							isset_rarity1 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.Double)
						{
							LengthModifier = iprot.ReadDouble();
							isset_lengthModifier2 = true;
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
			if (!isset_rarity1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_lengthModifier2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		/// <summary>
		/// Writes field 1 and then field 2, followed by the stop field that ends Read's loop.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("ResearchRarity");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "rarity";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Rarity);
			oprot.WriteFieldEnd();
			field.Name = "lengthModifier";
			field.Type = TType.Double;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteDouble(LengthModifier);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("ResearchRarity(");
			__sb.Append("Rarity: ");
			__sb.Append(Rarity);
			__sb.Append(",LengthModifier: ");
			__sb.Append(LengthModifier);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
