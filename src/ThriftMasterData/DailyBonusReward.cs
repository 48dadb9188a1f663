/*
 * Converts one daily bonus reward row to and from a Thrift struct of five fields. All five are
 * required and all are value types, so the class has no __isset struct. Read records each field's
 * arrival in a local flag and throws INVALID_DATA after the struct end if any of the five is
 * missing or arrived with the wrong type. Write emits all five fields every time, in ID order, so
 * an object made with the parameterless constructor is written as zeros and false instead of
 * failing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the DailyBonusReward table, serialized as a Thrift struct with field IDs 1 to 5. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class DailyBonusReward : BridaFen.Pulse.Domain.Models.MasterDataModel, IDailyBonusReward, TBase
	{
		public long Id { get; set; }

		public long CampaignId { get; set; }

		public int Day { get; set; }

		public long RewardId { get; set; }

		public bool Featured { get; set; }

		public DailyBonusReward()
		{
		}

		/// <summary>
		/// Takes all five fields because every one is required; any field not set here is still
		/// written, with the property's default value.
		/// </summary>
		public DailyBonusReward(long id, long campaignId, int day, long rewardId, bool featured) : this()
		{
			this.Id = id;
			this.CampaignId = campaignId;
			this.Day = day;
			this.RewardId = rewardId;
			this.Featured = featured;
		}

		/// <summary>
		/// Properties are assigned as each field is decoded, so a read that throws leaves the
		/// object partly overwritten.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_id1 = false;
			bool isset_campaignId2 = false;
			bool isset_day3 = false;
			bool isset_rewardId4 = false;
			bool isset_featured5 = false;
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
							CampaignId = iprot.ReadI64();
							isset_campaignId2 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						// Day is the only 32-bit field here; if it is sent as I64 it is skipped,
						// and the required check for field 3 then throws.
						if (field.Type == TType.I32)
						{
							Day = iprot.ReadI32();
							isset_day3 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.I64)
						{
							RewardId = iprot.ReadI64();
							isset_rewardId4 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						// Featured must arrive with the bool wire type; a field of any other type
						// is skipped, and the read fails below.
						if (field.Type == TType.Bool)
						{
							Featured = iprot.ReadBool();
							isset_featured5 = true;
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
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_campaignId2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			// Example: a stream with fields 1, 2, 4 and 5 but not 3 passes the first two checks
			// and throws here, after the other four values are already stored.
			if (!isset_day3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_rewardId4)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_featured5)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("DailyBonusReward");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			field.Name = "campaignId";
			field.Type = TType.I64;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(CampaignId);
			oprot.WriteFieldEnd();
			field.Name = "day";
			field.Type = TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Day);
			oprot.WriteFieldEnd();
			field.Name = "rewardId";
			field.Type = TType.I64;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(RewardId);
			oprot.WriteFieldEnd();
			field.Name = "featured";
			field.Type = TType.Bool;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(Featured);
			oprot.WriteFieldEnd();
			// Stop closes the field list, and the reader's loop breaks on it.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("DailyBonusReward(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",CampaignId: ");
			__sb.Append(CampaignId);
			__sb.Append(",Day: ");
			__sb.Append(Day);
			__sb.Append(",RewardId: ");
			__sb.Append(RewardId);
			__sb.Append(",Featured: ");
			__sb.Append(Featured);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
