/*
 * Holds one StageWaves record, keyed by WaveId and StageId with a wave number, card settings, a
 * capture rate and an enemy stats id, and moves it to and from a Thrift protocol. All eleven
 * fields are required, so there are no presence flags, and Write always emits every field in ID
 * order 1 to 11, ending with a stop marker. Read matches fields by ID and wire type in any order.
 * Once the struct is consumed, Read throws if any of the eleven fields did not arrive.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the StageWaves table, serialized as a Thrift struct with field IDs 1 to 11. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class StageWaves : BridaFen.Pulse.Domain.Models.MasterDataModel, IStageWaves, TBase
	{
		/// <summary>
		/// Field 1 on the wire is WaveId, not a field named Id.
		/// </summary>
		public long WaveId { get; set; }

		public long StageId { get; set; }

		public int WaveNum { get; set; }

		public long Difficulty { get; set; }

		public long CardId { get; set; }

		public bool IsLeader { get; set; }

		public int HandOrder { get; set; }

		public int CardLevel { get; set; }

		public int SkillLevel { get; set; }

		/// <summary>
		/// This is the only floating-point field. It travels as a Thrift Double, and neither Read
		/// nor Write checks its range.
		/// </summary>
		public double CaptureRate { get; set; }

		public long EnemyCharacterStatsId { get; set; }

		public StageWaves()
		{
		}

		/// <summary>
		/// Sets all eleven fields. The parameterless constructor leaves them at zero and false, and
		/// Write serializes those values just like real ones.
		/// </summary>
		public StageWaves(long waveId, long stageId, int waveNum, long difficulty, long cardId, bool isLeader, int handOrder, int cardLevel, int skillLevel, double captureRate, long enemyCharacterStatsId) : this()
		{
			this.WaveId = waveId;
			this.StageId = stageId;
			this.WaveNum = waveNum;
			this.Difficulty = difficulty;
			this.CardId = cardId;
			this.IsLeader = isLeader;
			this.HandOrder = handOrder;
			this.CardLevel = cardLevel;
			this.SkillLevel = skillLevel;
			this.CaptureRate = captureRate;
			this.EnemyCharacterStatsId = enemyCharacterStatsId;
		}

		/// <summary>
		/// One local flag per field records what this read saw, independent of the values already
		/// on the instance. A field sent twice keeps the later value. An unknown ID is skipped. A
		/// known ID with another wire type, such as captureRate sent as I32, is skipped too; its
		/// flag stays false, so the read fails.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_waveId1 = false;
			bool isset_stageId2 = false;
			bool isset_waveNum3 = false;
			bool isset_difficulty4 = false;
			bool isset_cardId5 = false;
			bool isset_isLeader6 = false;
			bool isset_handOrder7 = false;
			bool isset_cardLevel8 = false;
			bool isset_skillLevel9 = false;
			bool isset_captureRate10 = false;
			bool isset_enemyCharacterStatsId11 = false;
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
							WaveId = iprot.ReadI64();
							isset_waveId1 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I64)
						{
							StageId = iprot.ReadI64();
							isset_stageId2 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.I32)
						{
							WaveNum = iprot.ReadI32();
							isset_waveNum3 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.I64)
						{
							Difficulty = iprot.ReadI64();
							isset_difficulty4 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.I64)
						{
							CardId = iprot.ReadI64();
							isset_cardId5 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						// IsLeader is the only Bool in this record, and it must arrive as
						// TType.Bool to count as present.
						if (field.Type == TType.Bool)
						{
							IsLeader = iprot.ReadBool();
							isset_isLeader6 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.I32)
						{
							HandOrder = iprot.ReadI32();
							isset_handOrder7 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.I32)
						{
							CardLevel = iprot.ReadI32();
							isset_cardLevel8 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.I32)
						{
							SkillLevel = iprot.ReadI32();
							isset_skillLevel9 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// CaptureRate must arrive as TType.Double. An integer encoding is not
					// converted; it is skipped and then fails the required check.
					case 10:
						if (field.Type == TType.Double)
						{
							CaptureRate = iprot.ReadDouble();
							isset_captureRate10 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == TType.I64)
						{
							EnemyCharacterStatsId = iprot.ReadI64();
							isset_enemyCharacterStatsId11 = true;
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
			// With eleven required fields, any stream that lacks one of them fails here. Every
			// check throws the same INVALID_DATA code after ReadStructEnd, so the caller cannot
			// tell which field was missing, but the stream is already past the struct.
			if (!isset_waveId1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_stageId2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_waveNum3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_difficulty4)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_cardId5)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_isLeader6)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_handOrder7)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_cardLevel8)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_skillLevel9)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_captureRate10)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_enemyCharacterStatsId11)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("StageWaves");
			oprot.WriteStructBegin(struc);
			// The single TField is reused, so each block resets Name, Type and ID before
			// WriteFieldBegin. The types set here are the ones Read checks for each ID, and
			// changing only one side makes the reader skip that field and fail.
			TField field = new TField();
			field.Name = "waveId";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(WaveId);
			oprot.WriteFieldEnd();
			field.Name = "stageId";
			field.Type = TType.I64;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(StageId);
			oprot.WriteFieldEnd();
			field.Name = "waveNum";
			field.Type = TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(WaveNum);
			oprot.WriteFieldEnd();
			field.Name = "difficulty";
			field.Type = TType.I64;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Difficulty);
			oprot.WriteFieldEnd();
			field.Name = "cardId";
			field.Type = TType.I64;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(CardId);
			oprot.WriteFieldEnd();
			field.Name = "isLeader";
			field.Type = TType.Bool;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(IsLeader);
			oprot.WriteFieldEnd();
			field.Name = "handOrder";
			field.Type = TType.I32;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(HandOrder);
			oprot.WriteFieldEnd();
			field.Name = "cardLevel";
			field.Type = TType.I32;
			field.ID = 8;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(CardLevel);
			oprot.WriteFieldEnd();
			field.Name = "skillLevel";
			field.Type = TType.I32;
			field.ID = 9;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(SkillLevel);
			oprot.WriteFieldEnd();
			field.Name = "captureRate";
			field.Type = TType.Double;
			field.ID = 10;
			oprot.WriteFieldBegin(field);
			oprot.WriteDouble(CaptureRate);
			oprot.WriteFieldEnd();
			field.Name = "enemyCharacterStatsId";
			field.Type = TType.I64;
			field.ID = 11;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(EnemyCharacterStatsId);
			oprot.WriteFieldEnd();
			// The stop marker ends the field list, and Read's loop exits only on it, so without it
			// the reader would keep consuming the following bytes as fields.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("StageWaves(");
			__sb.Append("WaveId: ");
			__sb.Append(WaveId);
			__sb.Append(",StageId: ");
			__sb.Append(StageId);
			__sb.Append(",WaveNum: ");
			__sb.Append(WaveNum);
			__sb.Append(",Difficulty: ");
			__sb.Append(Difficulty);
			__sb.Append(",CardId: ");
			__sb.Append(CardId);
			__sb.Append(",IsLeader: ");
			__sb.Append(IsLeader);
			__sb.Append(",HandOrder: ");
			__sb.Append(HandOrder);
			__sb.Append(",CardLevel: ");
			__sb.Append(CardLevel);
			__sb.Append(",SkillLevel: ");
			__sb.Append(SkillLevel);
			__sb.Append(",CaptureRate: ");
			// The double is appended using the current culture's formatting, so the decimal
			// separator can differ between machines.
			__sb.Append(CaptureRate);
			__sb.Append(",EnemyCharacterStatsId: ");
			__sb.Append(EnemyCharacterStatsId);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
