/*
 * Converts one dialog row to and from a Thrift struct of ten fields, six required and four
 * optional. The optional fields come in two kinds. The TitleLK and PointerTarget strings are
 * written only when flagged and not null. The PortraitId and DismissalType numbers are written
 * whenever their flag is set, since a value type cannot be null. Each optional property's setter
 * raises its flag in __isset, and Read assigns optional fields through those setters, so decoding
 * keeps track of which ones were present. Read tracks the required fields, including the TextLK
 * string, in local flags, and Write always writes them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the Dialog table, serialized as a Thrift struct with field IDs 1 to 10. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class Dialog : BridaFen.Pulse.Domain.Models.MasterDataModel, IDialog, TBase
	{
		/// <summary>
		/// Presence flags for the four optional fields; this class only ever sets them to true.
		/// </summary>
		public Isset __isset;

		public long Id { get; set; }

		private string _titleLK;

		public string TitleLK
		{
			get
			{
				return _titleLK;
			}
			set
			{
				__isset.titleLK = true;
				this._titleLK = value;
			}
		}

		/// <summary>
		/// TextLK is required, so unlike TitleLK it is a plain auto-property with no flag.
		/// </summary>
		public string TextLK { get; set; }

		private long _portraitId;

		public long PortraitId
		{
			get
			{
				return _portraitId;
			}
			// Setting PortraitId, even to 0, marks it as present, and Write then sends it; a fresh
			// object leaves it unflagged and omitted.
			set
			{
				__isset.portraitId = true;
				this._portraitId = value;
			}
		}

		public int Position { get; set; }

		public bool IsModal { get; set; }

		private int _dismissalType;

		public int DismissalType
		{
			get
			{
				return _dismissalType;
			}
			set
			{
				__isset.dismissalType = true;
				this._dismissalType = value;
			}
		}

		public bool ShowPointer { get; set; }

		private string _pointerTarget;

		public string PointerTarget
		{
			get
			{
				return _pointerTarget;
			}
			set
			{
				__isset.pointerTarget = true;
				this._pointerTarget = value;
			}
		}

		public bool Pause { get; set; }

		[Serializable]
		public struct Isset
		{
			public bool titleLK;
			public bool portraitId;
			public bool dismissalType;
			public bool pointerTarget;
		}

		public Dialog()
		{
		}

		/// <summary>
		/// Sets only the required fields; PortraitId, DismissalType, TitleLK and PointerTarget stay
		/// unflagged until they are assigned.
		/// </summary>
		public Dialog(long id, string textLK, int position, bool isModal, bool showPointer, bool pause) : this()
		{
			this.Id = id;
			this.TextLK = textLK;
			this.Position = position;
			this.IsModal = isModal;
			this.ShowPointer = showPointer;
			this.Pause = pause;
		}

		public void Read(TProtocol iprot)
		{
			bool isset_id1 = false;
			bool isset_textLK3 = false;
			bool isset_position5 = false;
			bool isset_isModal6 = false;
			bool isset_showPointer8 = false;
			bool isset_pause10 = false;
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop)
				{
					break;
				}
				// Unknown IDs are skipped, and so is a known ID with the wrong wire type; that
				// leaves a required field's flag false and fails the checks after the loop.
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
							TitleLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.String)
						{
							TextLK = iprot.ReadString();
							isset_textLK3 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// An optional numeric field is read through its setter, which flags it, so no
					// local flag is kept for it.
					case 4:
						if (field.Type == TType.I64)
						{
							PortraitId = iprot.ReadI64();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.I32)
						{
							Position = iprot.ReadI32();
							isset_position5 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.Bool)
						{
							IsModal = iprot.ReadBool();
							isset_isModal6 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.I32)
						{
							DismissalType = iprot.ReadI32();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.Bool)
						{
							ShowPointer = iprot.ReadBool();
							isset_showPointer8 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.String)
						{
							PointerTarget = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == TType.Bool)
						{
							Pause = iprot.ReadBool();
							isset_pause10 = true;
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
			// The required checks run in field-ID order after the whole struct is consumed; for
			// example, a stream missing only field 10 stores the other nine values in this object
			// and then throws at the Pause check.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_textLK3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_position5)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_isModal6)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_showPointer8)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_pause10)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("Dialog");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			// A null TitleLK is skipped even when flagged, so a null string is never put on the
			// wire here.
			if (TitleLK != null && __isset.titleLK)
			{
				field.Name = "titleLK";
				field.Type = TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(TitleLK);
				oprot.WriteFieldEnd();
			}
			// Written with no presence or null test because field 3 is required.
			field.Name = "textLK";
			field.Type = TType.String;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(TextLK);
			oprot.WriteFieldEnd();
			// Only the flag is tested here: a PortraitId of 0 that was explicitly assigned is
			// sent, while one never assigned is left out.
			if (__isset.portraitId)
			{
				field.Name = "portraitId";
				field.Type = TType.I64;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI64(PortraitId);
				oprot.WriteFieldEnd();
			}
			field.Name = "position";
			field.Type = TType.I32;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Position);
			oprot.WriteFieldEnd();
			field.Name = "isModal";
			field.Type = TType.Bool;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(IsModal);
			oprot.WriteFieldEnd();
			// Same rule as PortraitId: DismissalType is sent whenever it was assigned, whatever
			// its value.
			if (__isset.dismissalType)
			{
				field.Name = "dismissalType";
				field.Type = TType.I32;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(DismissalType);
				oprot.WriteFieldEnd();
			}
			field.Name = "showPointer";
			field.Type = TType.Bool;
			field.ID = 8;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(ShowPointer);
			oprot.WriteFieldEnd();
			if (PointerTarget != null && __isset.pointerTarget)
			{
				field.Name = "pointerTarget";
				field.Type = TType.String;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(PointerTarget);
				oprot.WriteFieldEnd();
			}
			field.Name = "pause";
			field.Type = TType.Bool;
			field.ID = 10;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(Pause);
			oprot.WriteFieldEnd();
			// The Stop marker ends Read's loop on the receiving side.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Unset optional numbers print as 0, the same as an assigned 0; check __isset to tell them
		/// apart.
		/// </summary>
		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("Dialog(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",TitleLK: ");
			__sb.Append(TitleLK);
			__sb.Append(",TextLK: ");
			__sb.Append(TextLK);
			__sb.Append(",PortraitId: ");
			__sb.Append(PortraitId);
			__sb.Append(",Position: ");
			__sb.Append(Position);
			__sb.Append(",IsModal: ");
			__sb.Append(IsModal);
			__sb.Append(",DismissalType: ");
			__sb.Append(DismissalType);
			__sb.Append(",ShowPointer: ");
			__sb.Append(ShowPointer);
			__sb.Append(",PointerTarget: ");
			__sb.Append(PointerTarget);
			__sb.Append(",Pause: ");
			__sb.Append(Pause);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
