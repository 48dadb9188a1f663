/*
 * Holds one stage record, carrying world and region ids, and moves it to and from a Thrift
 * protocol. Seven scalar fields are required. The name, the two LK keys and the UnlockedBy id list
 * are optional, and their presence is kept in the nested Isset flags that the property setters
 * raise. Write emits fields in ID order 1 to 11, skipping optional ones that are null or
 * unflagged. Read rebuilds the fields in any order and then checks that every required field
 * arrived.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the Stage table, serialized as a Thrift struct with field IDs 1 to 11. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class Stage : BridaFen.Pulse.Domain.Models.LocalizedDataModel, IStage, TBase
	{
		/// <summary>
		/// Public presence flags for the four optional fields. The setters only raise them, so
		/// clearing one means writing the flag directly.
		/// </summary>
		public Isset __isset;

		public long Id { get; set; }

		public long WorldId { get; set; }

		public long RegionId { get; set; }

		public int Sid { get; set; }

		private string _name;

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				__isset.name = true;
				this._name = value;
			}
		}

		private string _nameLK;

		public string NameLK
		{
			get
			{
				return _nameLK;
			}
			set
			{
				__isset.nameLK = true;
				this._nameLK = value;
			}
		}

		private string _subtitleLK;

		public string SubtitleLK
		{
			get
			{
				return _subtitleLK;
			}
			set
			{
				__isset.subtitleLK = true;
				this._subtitleLK = value;
			}
		}

		private List<long> _unlockedBy;

		public List<long> UnlockedBy
		{
			get
			{
				return _unlockedBy;
			}
			// Stores the caller's list reference as it is and raises the flag even for null. Write
			// then serializes whatever the list holds at the moment Write is called.
			set
			{
				__isset.unlockedBy = true;
				this._unlockedBy = value;
			}
		}

		public int IsGoal { get; set; }

		public bool IsActive { get; set; }

		public bool BossIcon { get; set; }

		[Serializable]
		public struct Isset
		{
			public bool name;
			public bool nameLK;
			public bool subtitleLK;
			public bool unlockedBy;
		}

		public Stage()
		{
		}

		/// <summary>
		/// Sets the required fields only. Name, NameLK, SubtitleLK and UnlockedBy start null with
		/// their flags false, so Write omits IDs 5 to 8.
		/// </summary>
		public Stage(long id, long worldId, long regionId, int sid, int isGoal, bool isActive, bool bossIcon) : this()
		{
			this.Id = id;
			this.WorldId = worldId;
			this.RegionId = regionId;
			this.Sid = sid;
			this.IsGoal = isGoal;
			this.IsActive = isActive;
			this.BossIcon = bossIcon;
		}

		/// <summary>
		/// Values and Isset flags left from an earlier read are not reset. An optional field
		/// missing from this stream therefore keeps its previous value, and Write sends it again.
		/// Unknown IDs and type mismatches are skipped rather than rejected.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_id1 = false;
			bool isset_worldId2 = false;
			bool isset_regionId3 = false;
			bool isset_sid4 = false;
			bool isset_isGoal9 = false;
			bool isset_isActive10 = false;
			bool isset_bossIcon11 = false;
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
							WorldId = iprot.ReadI64();
							isset_worldId2 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.I64)
						{
							RegionId = iprot.ReadI64();
							isset_regionId3 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.I32)
						{
							Sid = iprot.ReadI32();
							isset_sid4 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.String)
						{
							Name = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.String)
						{
							NameLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.String)
						{
							SubtitleLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// UnlockedBy is replaced by a fresh list before any elements are added, so a
					// repeated field 8 replaces the earlier list instead of extending it. The loop
					// trusts the count in the header: a count of 0 yields an empty, non-null,
					// flagged list, and a count of 3 reads exactly three I64 values before
					// ReadListEnd.
					case 8:
						if (field.Type == TType.List)
						{
							{
								UnlockedBy = new List<long>();
								TList _list10 = iprot.ReadListBegin();
								for (int _i11 = 0; _i11 < _list10.Count; ++_i11)
								{
									long _elem12 = 0;
									_elem12 = iprot.ReadI64();
									UnlockedBy.Add(_elem12);
								}
								iprot.ReadListEnd();
							}
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.I32)
						{
							IsGoal = iprot.ReadI32();
							isset_isGoal9 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == TType.Bool)
						{
							IsActive = iprot.ReadBool();
							isset_isActive10 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == TType.Bool)
						{
							BossIcon = iprot.ReadBool();
							isset_bossIcon11 = true;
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
			// All seven required IDs must have been read with the right type. These checks follow
			// ReadStructEnd, so the stream is positioned past the struct even when one of them
			// throws INVALID_DATA.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_worldId2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_regionId3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_sid4)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_isGoal9)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_isActive10)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_bossIcon11)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("Stage");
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
			field.Name = "regionId";
			field.Type = TType.I64;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(RegionId);
			oprot.WriteFieldEnd();
			field.Name = "sid";
			field.Type = TType.I32;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Sid);
			oprot.WriteFieldEnd();
			// An optional string needs both a non-null value and a raised flag; either one alone
			// leaves the field out.
			if (Name != null && __isset.name)
			{
				field.Name = "name";
				field.Type = TType.String;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Name);
				oprot.WriteFieldEnd();
			}
			if (NameLK != null && __isset.nameLK)
			{
				field.Name = "nameLK";
				field.Type = TType.String;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(NameLK);
				oprot.WriteFieldEnd();
			}
			if (SubtitleLK != null && __isset.subtitleLK)
			{
				field.Name = "subtitleLK";
				field.Type = TType.String;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(SubtitleLK);
				oprot.WriteFieldEnd();
			}
			// The list header carries the element type and the current Count, and the foreach then
			// writes exactly that many I64 values. For example, [4, 9] writes a header of I64 with
			// count 2, then 4 and 9. An empty but flagged list is still written, as a list with
			// count 0.
			if (UnlockedBy != null && __isset.unlockedBy)
			{
				field.Name = "unlockedBy";
				field.Type = TType.List;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.I64, UnlockedBy.Count));
					foreach (long _iter13 in UnlockedBy)
					{
						oprot.WriteI64(_iter13);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			// IsGoal travels as I32, while IsActive and BossIcon beside it travel as Bool. Read
			// expects exactly these types and skips a mismatch, which then fails the required
			// check.
			field.Name = "isGoal";
			field.Type = TType.I32;
			field.ID = 9;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(IsGoal);
			oprot.WriteFieldEnd();
			field.Name = "isActive";
			field.Type = TType.Bool;
			field.ID = 10;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(IsActive);
			oprot.WriteFieldEnd();
			field.Name = "bossIcon";
			field.Type = TType.Bool;
			field.ID = 11;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(BossIcon);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("Stage(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",WorldId: ");
			__sb.Append(WorldId);
			__sb.Append(",RegionId: ");
			__sb.Append(RegionId);
			__sb.Append(",Sid: ");
			__sb.Append(Sid);
			__sb.Append(",Name: ");
			__sb.Append(Name);
			__sb.Append(",NameLK: ");
			__sb.Append(NameLK);
			__sb.Append(",SubtitleLK: ");
			__sb.Append(SubtitleLK);
			// The list is passed to Append as an object, so its own ToString text is used rather
			// than its elements. A null list appends nothing.
			__sb.Append(",UnlockedBy: ");
			__sb.Append(UnlockedBy);
			__sb.Append(",IsGoal: ");
			__sb.Append(IsGoal);
			__sb.Append(",IsActive: ");
			__sb.Append(IsActive);
			__sb.Append(",BossIcon: ");
			__sb.Append(BossIcon);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
