/*
 * Carries one notification entry and converts it to and from a Thrift protocol, with fourteen
 * fields split between eight required integers and six optional strings. The string setters mark
 * __isset so Write can tell assigned strings from unassigned ones, while the integers are plain
 * auto-properties that Write always sends. Read walks fields in whatever order they arrive,
 * records which required ones it saw in local flags, and after ReadStructEnd throws
 * TProtocolException with INVALID_DATA for the first one missing. The eight-argument constructor
 * supplies exactly the required values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the Notification table, serialized as a Thrift struct with field IDs 1 to 14. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class Notification : BridaFen.Pulse.Domain.Models.LocalizedDataModel, INotification, TBase
	{
		/// <summary>
		/// Tracks the six optional strings only; required integers have no entry here and are never
		/// omitted on output.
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
				// Marks presence before storing; assigning null still sets the flag, but Write
				// checks for null too.
				__isset.name = true;
				this._name = value;
			}
		}

		/// <summary>
		/// Required field 3 on the wire; Write sends it even if unassigned, giving 0 for an
		/// instance made with the empty constructor.
		/// </summary>
		public int Type { get; set; }

		private string _message;

		public string Message
		{
			get
			{
				return _message;
			}
			set
			{
				__isset.message = true;
				this._message = value;
			}
		}

		private string _messageLK;

		public string MessageLK
		{
			get
			{
				return _messageLK;
			}
			set
			{
				__isset.messageLK = true;
				this._messageLK = value;
			}
		}

		public int Category { get; set; }

		public int Priority { get; set; }

		private string _takeToScreen;

		public string TakeToScreen
		{
			get
			{
				return _takeToScreen;
			}
			set
			{
				__isset.takeToScreen = true;
				this._takeToScreen = value;
			}
		}

		/// <summary>
		/// RepeatTimes, RepeatInterval, StartAt and EndAt are required wire fields 9 to 12, written
		/// unconditionally.
		/// </summary>
		public int RepeatTimes { get; set; }

		public int RepeatInterval { get; set; }

		public int StartAt { get; set; }

		public int EndAt { get; set; }

		private string _reqVer;

		public string ReqVer
		{
			get
			{
				return _reqVer;
			}
			set
			{
				__isset.reqVer = true;
				this._reqVer = value;
			}
		}

		private string _background;

		public string Background
		{
			get
			{
				return _background;
			}
			set
			{
				__isset.background = true;
				this._background = value;
			}
		}

		/// <summary>
		/// The default value of this struct has every flag false, so optional strings are absent
		/// until their setter runs.
		/// </summary>
		[Serializable]
		public struct Isset
		{
			public bool name;
			public bool message;
			public bool messageLK;
			public bool takeToScreen;
			public bool reqVer;
			public bool background;
		}

		public Notification()
		{
		}

		/// <summary>
		/// Sets the eight required fields; optional strings remain null and unflagged, so Write
		/// leaves them out.
		/// </summary>
		public Notification(long id, int type, int category, int priority, int repeatTimes, int repeatInterval, int startAt, int endAt) : this()
		{
			this.Id = id;
			this.Type = type;
			this.Category = category;
			this.Priority = priority;
			this.RepeatTimes = repeatTimes;
			this.RepeatInterval = repeatInterval;
			this.StartAt = startAt;
			this.EndAt = endAt;
		}

		public void Read(TProtocol iprot)
		{
			// Each flag's suffix is the field ID it tracks, for example isset_type3 for field 3; a
			// flag turns true only when the field had the expected type.
			bool isset_id1 = false;
			bool isset_type3 = false;
			bool isset_category6 = false;
			bool isset_priority7 = false;
			bool isset_repeatTimes9 = false;
			bool isset_repeatInterval10 = false;
			bool isset_startAt11 = false;
			bool isset_endAt12 = false;
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				// ReadFieldBegin reports TType.Stop at the struct's end, which is the loop's only
				// exit besides an exception from the protocol.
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
					// Field 3 must be I32; if it arrives as another type it is skipped,
					// isset_type3 stays false, and Read throws after the struct is consumed.
					case 3:
						if (field.Type == TType.I32)
						{
							Type = iprot.ReadI32();
							isset_type3 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.String)
						{
							Message = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.String)
						{
							MessageLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.I32)
						{
							Category = iprot.ReadI32();
							isset_category6 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.I32)
						{
							Priority = iprot.ReadI32();
							isset_priority7 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Field 8 is optional, so no local flag is kept; a mistyped value is skipped
					// and TakeToScreen stays as it was.
					case 8:
						if (field.Type == TType.String)
						{
							TakeToScreen = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.I32)
						{
							RepeatTimes = iprot.ReadI32();
							isset_repeatTimes9 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == TType.I32)
						{
							RepeatInterval = iprot.ReadI32();
							isset_repeatInterval10 = true;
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
					// Fields 13 and 14 carry no local flag, so their absence never causes Read to
					// fail.
					case 13:
						if (field.Type == TType.String)
						{
							ReqVer = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 14:
						if (field.Type == TType.String)
						{
							Background = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown IDs, including any above 14, are skipped whole, so extra fields do
					// not break parsing.
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// Required checks run in field-ID order and the first failure throws; with type and
			// priority both missing, the exception comes from type, and values already read stay
			// assigned.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_type3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_category6)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_priority7)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_repeatTimes9)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_repeatInterval10)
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
			TStruct struc = new TStruct("Notification");
			oprot.WriteStructBegin(struc);
			// A single TField is reused, so every block must set Name, Type and ID before
			// WriteFieldBegin.
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			// Optional fields need both the flag and a non-null value; clearing __isset.name
			// suppresses Name even though the string remains.
			if (Name != null && __isset.name)
			{
				field.Name = "name";
				field.Type = TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Name);
				oprot.WriteFieldEnd();
			}
			// Required integers are interleaved with optional strings so fields go out in
			// ascending ID order, 1 through 14.
			field.Name = "type";
			field.Type = TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Type);
			oprot.WriteFieldEnd();
			if (Message != null && __isset.message)
			{
				field.Name = "message";
				field.Type = TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Message);
				oprot.WriteFieldEnd();
			}
			if (MessageLK != null && __isset.messageLK)
			{
				field.Name = "messageLK";
				field.Type = TType.String;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(MessageLK);
				oprot.WriteFieldEnd();
			}
			field.Name = "category";
			field.Type = TType.I32;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Category);
			oprot.WriteFieldEnd();
			field.Name = "priority";
			field.Type = TType.I32;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Priority);
			oprot.WriteFieldEnd();
			// TakeToScreen, field 8, is optional and sits between the required priority and
			// repeatTimes fields.
			if (TakeToScreen != null && __isset.takeToScreen)
			{
				field.Name = "takeToScreen";
				field.Type = TType.String;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(TakeToScreen);
				oprot.WriteFieldEnd();
			}
			field.Name = "repeatTimes";
			field.Type = TType.I32;
			field.ID = 9;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(RepeatTimes);
			oprot.WriteFieldEnd();
			field.Name = "repeatInterval";
			field.Type = TType.I32;
			field.ID = 10;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(RepeatInterval);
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
			// ReqVer and Background, fields 13 and 14, are optional and close the struct.
			if (ReqVer != null && __isset.reqVer)
			{
				field.Name = "reqVer";
				field.Type = TType.String;
				field.ID = 13;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(ReqVer);
				oprot.WriteFieldEnd();
			}
			if (Background != null && __isset.background)
			{
				field.Name = "background";
				field.Type = TType.String;
				field.ID = 14;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Background);
				oprot.WriteFieldEnd();
			}
			// WriteFieldStop emits the marker that makes Read's loop stop.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			// Unset strings print as empty text after their label, since StringBuilder.Append
			// ignores null strings.
			StringBuilder __sb = new StringBuilder("Notification(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",Name: ");
			__sb.Append(Name);
			__sb.Append(",Type: ");
			__sb.Append(Type);
			__sb.Append(",Message: ");
			__sb.Append(Message);
			__sb.Append(",MessageLK: ");
			__sb.Append(MessageLK);
			__sb.Append(",Category: ");
			__sb.Append(Category);
			__sb.Append(",Priority: ");
			__sb.Append(Priority);
			__sb.Append(",TakeToScreen: ");
			__sb.Append(TakeToScreen);
			__sb.Append(",RepeatTimes: ");
			__sb.Append(RepeatTimes);
			__sb.Append(",RepeatInterval: ");
			__sb.Append(RepeatInterval);
			__sb.Append(",StartAt: ");
			__sb.Append(StartAt);
			__sb.Append(",EndAt: ");
			__sb.Append(EndAt);
			__sb.Append(",ReqVer: ");
			__sb.Append(ReqVer);
			__sb.Append(",Background: ");
			__sb.Append(Background);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
