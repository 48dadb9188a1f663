/*
 * Holds one research row and converts it to and from a Thrift protocol stream. Read takes incoming
 * fields in whatever order they arrive and dispatches on field ID. It skips unknown IDs and fields
 * with the wrong wire type. After the stop marker it throws INVALID_DATA if any of the nine
 * required scalar fields never arrived. Write emits fields in ascending ID order: the required
 * ones always, and the six optional ones only when they are non-null and flagged. The __isset
 * flags link the optional property setters to Write.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the Research table, serialized as a Thrift struct with field IDs 1 to 15. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class Research : BridaFen.Pulse.Domain.Models.MasterDataModel, IResearch, TBase
	{
		/// <summary>
		/// Presence flags for the six optional fields. Each setter turns its flag on and nothing in
		/// this class turns one off, so a flag stays true even after its property is set to null.
		/// </summary>
		public Isset __isset;

		/// <summary>
		/// Required field 1. A default-constructed row that never had Id assigned still writes it,
		/// as 0.
		/// </summary>
		public long Id { get; set; }

		public long Tree { get; set; }

		public int Row { get; set; }

		public int Col { get; set; }

		private List<long> _requires;

		/// <summary>
		/// Any assignment, including null, marks field 5 present. The list is stored by reference,
		/// so later changes the caller makes to it show up in the next Write.
		/// </summary>
		public List<long> Requires
		{
			get
			{
				return _requires;
			}
			set
			{
				__isset.requires = true;
				this._requires = value;
			}
		}

		private string _name;

		/// <summary>
		/// Optional field 6; it follows the same flag rule as Requires, and the next three string
		/// properties do too.
		/// </summary>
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

		private string _desc;

		public string Desc
		{
			get
			{
				return _desc;
			}
			set
			{
				__isset.desc = true;
				this._desc = value;
			}
		}

		private string _descLK;

		public string DescLK
		{
			get
			{
				return _descLK;
			}
			set
			{
				__isset.descLK = true;
				this._descLK = value;
			}
		}

		/// <summary>
		/// Raw integer behind EffectTypeEnum; required field 10.
		/// </summary>
		public int EffectType { get; set; }

		public long EffectParam { get; set; }

		public int InputType { get; set; }

		public int Input { get; set; }

		/// <summary>
		/// Required field 14, carried on the wire as a Thrift double.
		/// </summary>
		public double Duration { get; set; }

		private string _iconImage;

		public string IconImage
		{
			get
			{
				return _iconImage;
			}
			set
			{
				__isset.iconImage = true;
				this._iconImage = value;
			}
		}

		/// <summary>
		/// One flag per optional field. The struct's default value has every flag false, so a new
		/// row writes no optional field until its setter runs.
		/// </summary>
		[Serializable]
		public struct Isset
		{
			public bool requires;
			public bool name;
			public bool nameLK;
			public bool desc;
			public bool descLK;
			public bool iconImage;
		}

		/// <summary>
		/// Leaves required fields at zero and optional fields unset and unflagged; Read or the
		/// setters fill them in.
		/// </summary>
		public Research()
		{
		}

		/// <summary>
		/// Sets only the nine required fields. The optional ones stay unflagged, so Write leaves
		/// them out until they are assigned.
		/// </summary>
		public Research(long id, long tree, int row, int col, int effectType, long effectParam, int inputType, int input, double duration) : this()
		{
			this.Id = id;
			this.Tree = tree;
			this.Row = row;
			this.Col = col;
			this.EffectType = effectType;
			this.EffectParam = effectParam;
			this.InputType = inputType;
			this.Input = input;
			this.Duration = duration;
		}

		/// <summary>
		/// Fills this instance from iprot and overwrites a property only when the stream carries
		/// its field. On a reused instance, optional values and flags from earlier reads survive
		/// for fields the stream omits.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			// Local presence flags for the required fields, kept apart from __isset, which tracks
			// only the optional ones.
			bool isset_id1 = false;
			bool isset_tree2 = false;
			bool isset_row3 = false;
			bool isset_col4 = false;
			bool isset_effectType10 = false;
			bool isset_effectParam11 = false;
			bool isset_inputType12 = false;
			bool isset_input13 = false;
			bool isset_duration14 = false;
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				// A field of type Stop marks the end of this struct's field list.
				if (field.Type == TType.Stop)
				{
					break;
				}
				switch (field.ID)
				{
					case 1:
						// A matching ID with a different wire type is skipped, not converted. For
						// a required field its local flag then stays false, and the checks after
						// the loop throw.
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
							Tree = iprot.ReadI64();
							isset_tree2 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.I32)
						{
							Row = iprot.ReadI32();
							isset_row3 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.I32)
						{
							Col = iprot.ReadI32();
							isset_col4 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.List)
						{
							{
								// Replaces any earlier list with a fresh one, and the setter marks
								// field 5 present. A list with count 0 still counts as present and
								// is written back as an empty list.
								Requires = new List<long>();
								TList _list10 = iprot.ReadListBegin();
								// Reads exactly the count given in the list header, one I64 per
								// element.
								for (int _i11 = 0; _i11 < _list10.Count; ++_i11)
								{
									long _elem12 = 0;
									_elem12 = iprot.ReadI64();
									Requires.Add(_elem12);
								}
								iprot.ReadListEnd();
							}
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.String)
						{
							Name = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.String)
						{
							NameLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.String)
						{
							Desc = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.String)
						{
							DescLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == TType.I32)
						{
							EffectType = iprot.ReadI32();
							isset_effectType10 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == TType.I64)
						{
							EffectParam = iprot.ReadI64();
							isset_effectParam11 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == TType.I32)
						{
							InputType = iprot.ReadI32();
							isset_inputType12 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 13:
						if (field.Type == TType.I32)
						{
							Input = iprot.ReadI32();
							isset_input13 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 14:
						if (field.Type == TType.Double)
						{
							Duration = iprot.ReadDouble();
							isset_duration14 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 15:
						if (field.Type == TType.String)
						{
							IconImage = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown field IDs are skipped whole, so streams that carry extra fields
					// still load.
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// The required checks run only after ReadStructEnd, so the stream has already moved
			// past this struct when the exception is thrown.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_tree2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_row3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_col4)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_effectType10)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_effectParam11)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_inputType12)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_input13)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_duration14)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		/// <summary>
		/// Writes the struct and closes it with a stop field, which is what ends the loop in Read.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("Research");
			oprot.WriteStructBegin(struc);
			// A single TField is reused for every field, so Name, Type and ID must all be reset
			// before each WriteFieldBegin.
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			field.Name = "tree";
			field.Type = TType.I64;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Tree);
			oprot.WriteFieldEnd();
			field.Name = "row";
			field.Type = TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Row);
			oprot.WriteFieldEnd();
			field.Name = "col";
			field.Type = TType.I32;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Col);
			oprot.WriteFieldEnd();
			// The null check matters because assigning null through the setter still turns the
			// flag on.
			if (Requires != null && __isset.requires)
			{
				field.Name = "requires";
				field.Type = TType.List;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				{
					// The list header carries the element type and count. Read relies on that
					// count to know how many I64 values follow.
					oprot.WriteListBegin(new TList(TType.I64, Requires.Count));
					foreach (long _iter13 in Requires)
					{
						oprot.WriteI64(_iter13);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (Name != null && __isset.name)
			{
				field.Name = "name";
				field.Type = TType.String;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Name);
				oprot.WriteFieldEnd();
			}
			if (NameLK != null && __isset.nameLK)
			{
				field.Name = "nameLK";
				field.Type = TType.String;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(NameLK);
				oprot.WriteFieldEnd();
			}
			if (Desc != null && __isset.desc)
			{
				field.Name = "desc";
				field.Type = TType.String;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Desc);
				oprot.WriteFieldEnd();
			}
			if (DescLK != null && __isset.descLK)
			{
				field.Name = "descLK";
				field.Type = TType.String;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(DescLK);
				oprot.WriteFieldEnd();
			}
			field.Name = "effectType";
			field.Type = TType.I32;
			field.ID = 10;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(EffectType);
			oprot.WriteFieldEnd();
			field.Name = "effectParam";
			field.Type = TType.I64;
			field.ID = 11;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(EffectParam);
			oprot.WriteFieldEnd();
			field.Name = "inputType";
			field.Type = TType.I32;
			field.ID = 12;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(InputType);
			oprot.WriteFieldEnd();
			field.Name = "input";
			field.Type = TType.I32;
			field.ID = 13;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Input);
			oprot.WriteFieldEnd();
			field.Name = "duration";
			field.Type = TType.Double;
			field.ID = 14;
			oprot.WriteFieldBegin(field);
			oprot.WriteDouble(Duration);
			oprot.WriteFieldEnd();
			if (IconImage != null && __isset.iconImage)
			{
				field.Name = "iconImage";
				field.Type = TType.String;
				field.ID = 15;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(IconImage);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Builds a one-line debug string in field order. A null string appends nothing after its
		/// label.
		/// </summary>
		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("Research(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",Tree: ");
			__sb.Append(Tree);
			__sb.Append(",Row: ");
			__sb.Append(Row);
			__sb.Append(",Col: ");
			__sb.Append(Col);
			__sb.Append(",Requires: ");
			__sb.Append(Requires);
			__sb.Append(",Name: ");
			__sb.Append(Name);
			__sb.Append(",NameLK: ");
			__sb.Append(NameLK);
			__sb.Append(",Desc: ");
			__sb.Append(Desc);
			__sb.Append(",DescLK: ");
			__sb.Append(DescLK);
			__sb.Append(",EffectType: ");
			__sb.Append(EffectType);
			__sb.Append(",EffectParam: ");
			__sb.Append(EffectParam);
			__sb.Append(",InputType: ");
			__sb.Append(InputType);
			__sb.Append(",Input: ");
			__sb.Append(Input);
			__sb.Append(",Duration: ");
			__sb.Append(Duration);
			__sb.Append(",IconImage: ");
			__sb.Append(IconImage);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
