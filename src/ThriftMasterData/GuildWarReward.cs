/*
 * Converts one guild war reward row, which holds three required 64-bit values, to and from a
 * Thrift struct. Read loops over incoming fields until the stop marker, stores each I64 by its ID
 * and marks it seen in a local flag, then throws if any of the three is absent. Write always emits
 * all three in ID order, so a default-constructed row goes out as three zeros. Nothing here tracks
 * optional fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the GuildWarReward table, serialized as a Thrift struct with field IDs 1 to 3. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public class GuildWarReward : BridaFen.Pulse.Domain.Models.MasterDataModel, IGuildWarReward, TBase
	{
		public long RewardStructureId { get; set; }

		public long EpRequired { get; set; }

		public long RewardId { get; set; }

		public GuildWarReward()
		{
		}

		public GuildWarReward(long rewardStructureId, long epRequired, long rewardId) : this()
		{
			this.RewardStructureId = rewardStructureId;
			this.EpRequired = epRequired;
			this.RewardId = rewardId;
		}

		/// <summary>
		/// Wire order does not matter, and a repeated ID overwrites the earlier value.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_rewardStructureId1 = false;
			bool isset_epRequired2 = false;
			bool isset_rewardId3 = false;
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
						// A field 1 sent with any type other than I64 is skipped, so the row then
						// fails the check below exactly as if field 1 were missing.
						if (field.Type == TType.I64)
						{
							RewardStructureId = iprot.ReadI64();
							isset_rewardStructureId1 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I64)
						{
							EpRequired = iprot.ReadI64();
							isset_epRequired2 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.I64)
						{
							RewardId = iprot.ReadI64();
							isset_rewardId3 = true;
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
			// The exception does not name the missing field, and properties read before it remain
			// assigned on this instance.
			if (!isset_rewardStructureId1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_epRequired2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_rewardId3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("GuildWarReward");
			oprot.WriteStructBegin(struc);
			// One TField is reused, with its name, type and ID reset before each WriteFieldBegin.
			TField field = new TField();
			field.Name = "rewardStructureId";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(RewardStructureId);
			oprot.WriteFieldEnd();
			field.Name = "epRequired";
			field.Type = TType.I64;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(EpRequired);
			oprot.WriteFieldEnd();
			field.Name = "rewardId";
			field.Type = TType.I64;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(RewardId);
			oprot.WriteFieldEnd();
			// Without the stop marker, the reader on the other side would not know where the
			// struct ends.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("GuildWarReward(");
			__sb.Append("RewardStructureId: ");
			__sb.Append(RewardStructureId);
			__sb.Append(",EpRequired: ");
			__sb.Append(EpRequired);
			__sb.Append(",RewardId: ");
			__sb.Append(RewardId);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
