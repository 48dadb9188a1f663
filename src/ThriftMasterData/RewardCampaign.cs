/*
 * Holds one RewardCampaign record of two ids, a type code and start and end values, and moves it
 * to and from a Thrift protocol. Write emits all five fields in ID order and then a stop marker.
 * Read accepts the fields in any order, matching each by both ID and wire type. Every field is
 * required, so the class has no Isset tracking, and a record round-trips only when Read sees all
 * five fields with the expected types.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the RewardCampaign table, serialized as a Thrift struct with field IDs 1 to 5. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public class RewardCampaign : BridaFen.Pulse.Domain.Models.MasterDataModel, IRewardCampaign, TBase
	{
		public long Id { get; set; }

		public int Type { get; set; }

		public long RewardId { get; set; }

		public int StartAt { get; set; }

		public int EndAt { get; set; }

		public RewardCampaign()
		{
		}

		/// <summary>
		/// Sets all five required fields. The parameterless constructor leaves them at zero, and
		/// Write serializes those zeros as real values because nothing marks a field as unset.
		/// </summary>
		public RewardCampaign(long id, int type, long rewardId, int startAt, int endAt) : this()
		{
			this.Id = id;
			this.Type = type;
			this.RewardId = rewardId;
			this.StartAt = startAt;
			this.EndAt = endAt;
		}

		/// <summary>
		/// Keeps one local flag per field, so presence is judged by this read alone and never by
		/// values already on the instance. A field repeated in the stream overwrites the earlier
		/// value. An unknown ID, or a known ID with the wrong wire type, is skipped through
		/// TProtocolUtil.Skip; for example, an id sent as I32 leaves isset_id1 false and the read
		/// then fails.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_id1 = false;
			bool isset_type2 = false;
			bool isset_rewardId3 = false;
			bool isset_startAt4 = false;
			bool isset_endAt5 = false;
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
						if (field.Type == TType.I32)
						{
							Type = iprot.ReadI32();
							isset_type2 = true;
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
					case 4:
						if (field.Type == TType.I32)
						{
							StartAt = iprot.ReadI32();
							isset_startAt4 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.I32)
						{
							EndAt = iprot.ReadI32();
							isset_endAt5 = true;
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
			// These checks run only after ReadStructEnd, so the whole struct has been consumed
			// even when one of them throws. The exception carries only INVALID_DATA and does not
			// name the missing field.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_type2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_rewardId3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_startAt4)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_endAt5)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("RewardCampaign");
			oprot.WriteStructBegin(struc);
			// One TField is reused for every field, so Name, Type and ID must all be reassigned
			// before each WriteFieldBegin. The Type set here must match the type Read checks for
			// that ID, or the reader skips the field and then fails its required check.
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			field.Name = "type";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Type);
			oprot.WriteFieldEnd();
			field.Name = "rewardId";
			field.Type = TType.I64;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(RewardId);
			oprot.WriteFieldEnd();
			field.Name = "startAt";
			field.Type = TType.I32;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(StartAt);
			oprot.WriteFieldEnd();
			field.Name = "endAt";
			field.Type = TType.I32;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(EndAt);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("RewardCampaign(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",Type: ");
			__sb.Append(Type);
			__sb.Append(",RewardId: ");
			__sb.Append(RewardId);
			__sb.Append(",StartAt: ");
			__sb.Append(StartAt);
			__sb.Append(",EndAt: ");
			__sb.Append(EndAt);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
