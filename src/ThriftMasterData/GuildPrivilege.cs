/*
 * Converts one guild privilege row to and from a Thrift struct and renders it as text. Read walks
 * the incoming fields until the stop marker, sends each known ID through its property setter, and
 * only afterwards checks that rank, processRequest and edit all arrived. Write always emits those
 * three, and emits each optional string or list only when its __isset flag is raised and the value
 * is non-null. The flags are the state shared between the setters, Read and Write; ToString reads
 * the properties and never touches them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the GuildPrivilege table, serialized as a Thrift struct with field IDs 1 to 7. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public class GuildPrivilege : BridaFen.Pulse.Domain.Models.MasterDataModel, BridaFen.GuildModule.Models.MasterData.IGuildPrivilege, TBase
	{
		/// <summary>
		/// Public, so a caller can clear a flag to keep a value in memory but leave it out of
		/// Write's output.
		/// </summary>
		public Isset __isset;

		private string _desc;

		public string Desc
		{
			get
			{
				return _desc;
			}
			set
			{
				// The flag is raised even when value is null; Write still skips the field in that
				// case because it also tests for null.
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
		/// Required, so it has no flag and Write always sends it, including the default 0.
		/// </summary>
		public int Rank { get; set; }

		private List<int> _changeRank;

		public List<int> ChangeRank
		{
			get
			{
				return _changeRank;
			}
			set
			{
				__isset.changeRank = true;
				this._changeRank = value;
			}
		}

		private List<int> _kick;

		public List<int> Kick
		{
			get
			{
				return _kick;
			}
			set
			{
				__isset.kick = true;
				this._kick = value;
			}
		}

		public bool ProcessRequest { get; set; }

		public bool Edit { get; set; }

		[Serializable]
		public struct Isset
		{
			public bool desc;
			public bool descLK;
			public bool changeRank;
			public bool kick;
		}

		/// <summary>
		/// Leaves Rank at 0 and both bools false, and Write sends those as real values.
		/// </summary>
		public GuildPrivilege()
		{
		}

		/// <summary>
		/// Assigns only the required fields; the optional ones stay unflagged until their setters
		/// run.
		/// </summary>
		public GuildPrivilege(int rank, bool processRequest, bool edit) : this()
		{
			this.Rank = rank;
			this.ProcessRequest = processRequest;
			this.Edit = edit;
		}

		/// <summary>
		/// Fields may arrive in any order, and a repeated ID overwrites the earlier value. Required
		/// fields are tracked in locals rather than in __isset, so absence can be detected once the
		/// loop ends.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_rank3 = false;
			bool isset_processRequest6 = false;
			bool isset_edit7 = false;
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
						// A known ID with an unexpected wire type is skipped instead of rejected,
						// so for a required field the problem only surfaces as the missing-field
						// exception below.
						if (field.Type == TType.String)
						{
							Desc = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.String)
						{
							DescLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.I32)
						{
							Rank = iprot.ReadI32();
							// Example: a rank of 3 sent as I64 instead of I32 goes to the Skip
							// branch, this flag stays false, and Read throws INVALID_DATA after
							// the loop.
							isset_rank3 = true;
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
								// A new list replaces any earlier one, so a repeated field 4 does
								// not add to the old values, and an empty wire list gives an empty
								// list rather than null.
								ChangeRank = new List<int>();
								TList _list10 = iprot.ReadListBegin();
								for (int _i11 = 0; _i11 < _list10.Count; ++_i11)
								{
									int _elem12 = 0;
									_elem12 = iprot.ReadI32();
									ChangeRank.Add(_elem12);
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
								Kick = new List<int>();
								TList _list13 = iprot.ReadListBegin();
								for (int _i14 = 0; _i14 < _list13.Count; ++_i14)
								{
									int _elem15 = 0;
									_elem15 = iprot.ReadI32();
									Kick.Add(_elem15);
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
						if (field.Type == TType.Bool)
						{
							ProcessRequest = iprot.ReadBool();
							isset_processRequest6 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.Bool)
						{
							Edit = iprot.ReadBool();
							isset_edit7 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown IDs are skipped, so data carrying extra fields still reads.
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// Example: a struct holding only fields 1 and 3 passes this check but throws at
			// processRequest. Desc and Rank are already assigned by then.
			if (!isset_rank3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_processRequest6)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_edit7)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("GuildPrivilege");
			oprot.WriteStructBegin(struc);
			// This one TField is reused for every field, so each block sets the name, type and ID
			// before WriteFieldBegin.
			TField field = new TField();
			if (Desc != null && __isset.desc)
			{
				field.Name = "desc";
				field.Type = TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Desc);
				oprot.WriteFieldEnd();
			}
			if (DescLK != null && __isset.descLK)
			{
				field.Name = "descLK";
				field.Type = TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(DescLK);
				oprot.WriteFieldEnd();
			}
			field.Name = "rank";
			field.Type = TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Rank);
			oprot.WriteFieldEnd();
			if (ChangeRank != null && __isset.changeRank)
			{
				field.Name = "changeRank";
				field.Type = TType.List;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				{
					// The header records the element count before the elements, so ChangeRank must
					// not change while it is being written.
					oprot.WriteListBegin(new TList(TType.I32, ChangeRank.Count));
					foreach (int _iter16 in ChangeRank)
					{
						oprot.WriteI32(_iter16);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (Kick != null && __isset.kick)
			{
				field.Name = "kick";
				field.Type = TType.List;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.I32, Kick.Count));
					foreach (int _iter17 in Kick)
					{
						oprot.WriteI32(_iter17);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			field.Name = "processRequest";
			field.Type = TType.Bool;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(ProcessRequest);
			oprot.WriteFieldEnd();
			field.Name = "edit";
			field.Type = TType.Bool;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(Edit);
			oprot.WriteFieldEnd();
			// The stop marker is what ends the reading loop on the other side.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("GuildPrivilege(");
			__sb.Append("Desc: ");
			__sb.Append(Desc);
			__sb.Append(",DescLK: ");
			__sb.Append(DescLK);
			__sb.Append(",Rank: ");
			__sb.Append(Rank);
			__sb.Append(",ChangeRank: ");
			__sb.Append(ChangeRank);
			__sb.Append(",Kick: ");
			__sb.Append(Kick);
			__sb.Append(",ProcessRequest: ");
			__sb.Append(ProcessRequest);
			__sb.Append(",Edit: ");
			__sb.Append(Edit);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
