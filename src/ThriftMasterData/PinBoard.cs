/*
 * Carries one pin board entry and converts it to and from a Thrift protocol: a required id, order,
 * reward and banner ids, type and time bounds, plus optional name, banner text, their localization
 * keys and a list of achievement ids. Setters of optional members flag presence in __isset, and
 * Write sends those only when flagged and non-null, while required members are plain
 * auto-properties always written. Read collects fields in any order, builds the achievement list
 * element by element, and checks the seven required fields only after reading the struct end.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the PinBoard table, serialized as a Thrift struct with field IDs 1 to 12. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class PinBoard : BridaFen.Pulse.Domain.Models.LocalizedDataModel, IPinBoard, TBase
	{
		/// <summary>
		/// Five flags, one per optional member including the list; all false by default.
		/// </summary>
		public Isset __isset;

		public long Id { get; set; }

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

		/// <summary>
		/// Order is required field 4, always written, 0 when never assigned.
		/// </summary>
		public int Order { get; set; }

		private List<long> _achievementIds;

		/// <summary>
		/// Field 5; the setter flags presence, so assigning an empty list still makes Write send a
		/// zero-length list.
		/// </summary>
		public List<long> AchievementIds
		{
			get
			{
				return _achievementIds;
			}
			set
			{
				// Flags even when value is null; Write then skips the list because it also checks
				// for null.
				__isset.achievementIds = true;
				this._achievementIds = value;
			}
		}

		/// <summary>
		/// RewardId and BannerId are required I64 fields 6 and 7 and have no presence flag.
		/// </summary>
		public long RewardId { get; set; }

		public long BannerId { get; set; }

		private string _bannerText;

		public string BannerText
		{
			get
			{
				return _bannerText;
			}
			set
			{
				__isset.bannerText = true;
				this._bannerText = value;
			}
		}

		private string _bannerTextLK;

		public string BannerTextLK
		{
			get
			{
				return _bannerTextLK;
			}
			set
			{
				__isset.bannerTextLK = true;
				this._bannerTextLK = value;
			}
		}

		/// <summary>
		/// Type, StartAt and EndAt are required fields 10 to 12, written as raw I32 values.
		/// </summary>
		public int Type { get; set; }

		public int StartAt { get; set; }

		public int EndAt { get; set; }

		[Serializable]
		public struct Isset
		{
			public bool name;
			public bool nameLK;
			public bool achievementIds;
			public bool bannerText;
			public bool bannerTextLK;
		}

		public PinBoard()
		{
		}

		/// <summary>
		/// Assigns the seven required fields; optional strings and AchievementIds stay null and
		/// unflagged.
		/// </summary>
		public PinBoard(long id, int order, long rewardId, long bannerId, int type, int startAt, int endAt) : this()
		{
			this.Id = id;
			this.Order = order;
			this.RewardId = rewardId;
			this.BannerId = bannerId;
			this.Type = type;
			this.StartAt = startAt;
			this.EndAt = endAt;
		}

		public void Read(TProtocol iprot)
		{
			// Flag suffixes give the field ID: isset_order4 tracks field 4, isset_type10 field 10,
			// and so on.
			bool isset_id1 = false;
			bool isset_order4 = false;
			bool isset_rewardId6 = false;
			bool isset_bannerId7 = false;
			bool isset_type10 = false;
			bool isset_startAt11 = false;
			bool isset_endAt12 = false;
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				// TType.Stop at the struct's end is the loop's only normal exit.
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
						if (field.Type == TType.String)
						{
							Name = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.String)
						{
							NameLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.I32)
						{
							Order = iprot.ReadI32();
							isset_order4 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						// Only a List-typed field 5 is parsed; any other type is skipped and
						// AchievementIds keeps its prior value.
						if (field.Type == TType.List)
						{
							{
								// A new list replaces any earlier one, so a repeated field 5 keeps
								// only the last list rather than merging.
								AchievementIds = new List<long>();
								TList _list10 = iprot.ReadListBegin();
								// The count from the list header decides how many I64 values are
								// read; a header count of 0 leaves an empty, non-null, flagged
								// list.
								for (int _i11 = 0; _i11 < _list10.Count; ++_i11)
								{
									long _elem12 = 0;
									_elem12 = iprot.ReadI64();
									AchievementIds.Add(_elem12);
								}
								// ReadListEnd must follow the elements so the protocol is
								// positioned at the next field.
								iprot.ReadListEnd();
							}
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.I64)
						{
							RewardId = iprot.ReadI64();
							isset_rewardId6 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.I64)
						{
							BannerId = iprot.ReadI64();
							isset_bannerId7 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.String)
						{
							BannerText = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.String)
						{
							BannerTextLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == TType.I32)
						{
							Type = iprot.ReadI32();
							isset_type10 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == TType.I32)
						{
							StartAt = iprot.ReadI32();
							isset_startAt11 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == TType.I32)
						{
							EndAt = iprot.ReadI32();
							isset_endAt12 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown IDs, including any above 12, are skipped whole.
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// Seven required checks in field-ID order; the first missing one throws INVALID_DATA,
			// and everything read before remains assigned, including the list.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_order4)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_rewardId6)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_bannerId7)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_type10)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_startAt11)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_endAt12)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("PinBoard");
			oprot.WriteStructBegin(struc);
			// The same TField is rewritten for each field before WriteFieldBegin.
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			if (Name != null && __isset.name)
			{
				field.Name = "name";
				field.Type = TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Name);
				oprot.WriteFieldEnd();
			}
			if (NameLK != null && __isset.nameLK)
			{
				field.Name = "nameLK";
				field.Type = TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(NameLK);
				oprot.WriteFieldEnd();
			}
			field.Name = "order";
			field.Type = TType.I32;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Order);
			oprot.WriteFieldEnd();
			// Sent only when flagged and non-null; the list header carries TType.I64 and the
			// current count, so three ids produce a header of count 3 followed by three I64
			// values.
			if (AchievementIds != null && __isset.achievementIds)
			{
				field.Name = "achievementIds";
				field.Type = TType.List;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.I64, AchievementIds.Count));
					foreach (long _iter13 in AchievementIds)
					{
						oprot.WriteI64(_iter13);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			// Required fields follow in ascending ID order between the optional ones.
			field.Name = "rewardId";
			field.Type = TType.I64;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(RewardId);
			oprot.WriteFieldEnd();
			field.Name = "bannerId";
			field.Type = TType.I64;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(BannerId);
			oprot.WriteFieldEnd();
			if (BannerText != null && __isset.bannerText)
			{
				field.Name = "bannerText";
				field.Type = TType.String;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(BannerText);
				oprot.WriteFieldEnd();
			}
			if (BannerTextLK != null && __isset.bannerTextLK)
			{
				field.Name = "bannerTextLK";
				field.Type = TType.String;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(BannerTextLK);
				oprot.WriteFieldEnd();
			}
			field.Name = "type";
			field.Type = TType.I32;
			field.ID = 10;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Type);
			oprot.WriteFieldEnd();
			field.Name = "startAt";
			field.Type = TType.I32;
			field.ID = 11;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(StartAt);
			oprot.WriteFieldEnd();
			field.Name = "endAt";
			field.Type = TType.I32;
			field.ID = 12;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(EndAt);
			oprot.WriteFieldEnd();
			// The stop marker ends Read's field loop on the receiving side.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("PinBoard(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",Name: ");
			__sb.Append(Name);
			__sb.Append(",NameLK: ");
			__sb.Append(NameLK);
			__sb.Append(",Order: ");
			__sb.Append(Order);
			// AchievementIds goes through StringBuilder.Append(object), which uses the list's
			// ToString and so shows the type name, not the ids; a null list adds nothing.
			__sb.Append(",AchievementIds: ");
			__sb.Append(AchievementIds);
			__sb.Append(",RewardId: ");
			__sb.Append(RewardId);
			__sb.Append(",BannerId: ");
			__sb.Append(BannerId);
			__sb.Append(",BannerText: ");
			__sb.Append(BannerText);
			__sb.Append(",BannerTextLK: ");
			__sb.Append(BannerTextLK);
			__sb.Append(",Type: ");
			__sb.Append(Type);
			__sb.Append(",StartAt: ");
			__sb.Append(StartAt);
			__sb.Append(",EndAt: ");
			__sb.Append(EndAt);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
