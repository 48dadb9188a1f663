/*
 * Holds one World master-data record and converts it to and from the Thrift wire format through
 * Read and Write on a TProtocol. The four list and string fields are optional: their property
 * setters mark the shared __isset struct, and Write consults it. Id and IsGoal have no flags and
 * are always written. Read accepts fields in any order, skips unknown IDs and mismatched types,
 * and throws TProtocolException when id or isGoal never arrived.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the World table, serialized as a Thrift struct with field IDs 1 to 6. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public class World : BridaFen.Pulse.Domain.Models.MasterDataModel, IWorld, TBase
	{
		/// <summary>
		/// Flags are set by the property setters, both by callers and by Read, and are never
		/// cleared. Write emits an optional field only when its flag is true and its value is
		/// non-null, so assigning null marks the flag but the field is still left out.
		/// </summary>
		public Isset __isset;

		/// <summary>
		/// Id and IsGoal are required on the wire: Write always emits them, even at their default
		/// of 0, and Read throws if either is absent.
		/// </summary>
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

		private List<long> _unlockedBy;

		public List<long> UnlockedBy
		{
			get
			{
				return _unlockedBy;
			}
			set
			{
				__isset.unlockedBy = true;
				this._unlockedBy = value;
			}
		}

		private List<long> _defaultRegions;

		public List<long> DefaultRegions
		{
			get
			{
				return _defaultRegions;
			}
			set
			{
				__isset.defaultRegions = true;
				this._defaultRegions = value;
			}
		}

		public int IsGoal { get; set; }

		[Serializable]
		public struct Isset
		{
			public bool name;
			public bool nameLK;
			public bool unlockedBy;
			public bool defaultRegions;
		}

		public World()
		{
		}

		/// <summary>
		/// Only the required fields are set here; every __isset flag stays false, so Write omits
		/// the optional fields until their properties are assigned.
		/// </summary>
		public World(long id, int isGoal) : this()
		{
			this.Id = id;
			this.IsGoal = isGoal;
		}

		public void Read(TProtocol iprot)
		{
			// These locals record which required fields this call has seen, independent of any
			// values left on the object by an earlier Read.
			bool isset_id1 = false;
			bool isset_isGoal6 = false;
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
						// A known ID with the wrong wire type is skipped rather than rejected; for
						// id this leaves isset_id1 false, so the read fails at the end.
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
						if (field.Type == TType.List)
						{
							{
								// A fresh list replaces any earlier one, so a repeated field 4
								// keeps only the last occurrence; elements keep wire order and
								// duplicates are kept.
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
					case 5:
						if (field.Type == TType.List)
						{
							{
								DefaultRegions = new List<long>();
								TList _list13 = iprot.ReadListBegin();
								for (int _i14 = 0; _i14 < _list13.Count; ++_i14)
								{
									long _elem15 = 0;
									_elem15 = iprot.ReadI64();
									DefaultRegions.Add(_elem15);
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
						if (field.Type == TType.I32)
						{
							IsGoal = iprot.ReadI32();
							isset_isGoal6 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					default:
						// Unknown field IDs are skipped, so data carrying extra fields still
						// reads.
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// The checks run only after the whole struct is consumed, so when one throws, the
			// object already holds whatever fields were read.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_isGoal6)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("World");
			oprot.WriteStructBegin(struc);
			// One TField is reused for every field; each block overwrites Name, Type and ID before
			// WriteFieldBegin.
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
			if (UnlockedBy != null && __isset.unlockedBy)
			{
				field.Name = "unlockedBy";
				field.Type = TType.List;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				{
					// The list header carries the element type and count, which Read uses to know
					// how many I64 values to read.
					oprot.WriteListBegin(new TList(TType.I64, UnlockedBy.Count));
					foreach (long _iter16 in UnlockedBy)
					{
						oprot.WriteI64(_iter16);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (DefaultRegions != null && __isset.defaultRegions)
			{
				field.Name = "defaultRegions";
				field.Type = TType.List;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.I64, DefaultRegions.Count));
					foreach (long _iter17 in DefaultRegions)
					{
						oprot.WriteI64(_iter17);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			field.Name = "isGoal";
			field.Type = TType.I32;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(IsGoal);
			oprot.WriteFieldEnd();
			// The Stop marker is what ends Read's loop on the other side; without it the reader
			// would run past the struct.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("World(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",Name: ");
			__sb.Append(Name);
			__sb.Append(",NameLK: ");
			__sb.Append(NameLK);
			__sb.Append(",UnlockedBy: ");
			__sb.Append(UnlockedBy);
			__sb.Append(",DefaultRegions: ");
			__sb.Append(DefaultRegions);
			__sb.Append(",IsGoal: ");
			__sb.Append(IsGoal);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
