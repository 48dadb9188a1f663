/*
 * Holds one StageAltMode record and moves it to and from a Thrift protocol. The record has an Id,
 * an energy item id, a star count, a normal-energy flag and an optional list of disabled battle
 * reward strings. The first four fields are required. The list is optional, and its presence is
 * tracked by the single Isset flag that its setter raises. Write emits IDs 1 to 5 in order,
 * including the list only when it is present, and Read checks the four required fields after
 * consuming the struct.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the StageAltMode table, serialized as a Thrift struct with field IDs 1 to 5. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public class StageAltMode : BridaFen.Pulse.Domain.Models.MasterDataModel, IStageAltMode, TBase
	{
		/// <summary>
		/// Only the list has a presence flag. The setter raises it even for null, and only writing
		/// the field directly clears it.
		/// </summary>
		public Isset __isset;

		public long Id { get; set; }

		public long RequiredEnergyItemId { get; set; }

		public int StarCompletionRequired { get; set; }

		public bool IsNormalEnergyRequired { get; set; }

		private List<string> _disabledBattleRewards;

		public List<string> DisabledBattleRewards
		{
			get
			{
				return _disabledBattleRewards;
			}
			set
			{
				__isset.disabledBattleRewards = true;
				this._disabledBattleRewards = value;
			}
		}

		[Serializable]
		public struct Isset
		{
			public bool disabledBattleRewards;
		}

		public StageAltMode()
		{
		}

		/// <summary>
		/// Leaves DisabledBattleRewards null and unflagged, so Write omits field 5 until a list is
		/// assigned.
		/// </summary>
		public StageAltMode(long id, long requiredEnergyItemId, int starCompletionRequired, bool isNormalEnergyRequired) : this()
		{
			this.Id = id;
			this.RequiredEnergyItemId = requiredEnergyItemId;
			this.StarCompletionRequired = starCompletionRequired;
			this.IsNormalEnergyRequired = isNormalEnergyRequired;
		}

		/// <summary>
		/// Required fields are tracked by local flags, and the optional list is flagged through its
		/// setter. Nothing on the instance is reset first, so a list from an earlier read survives
		/// when the new stream lacks field 5.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_id1 = false;
			bool isset_requiredEnergyItemId2 = false;
			bool isset_starCompletionRequired3 = false;
			bool isset_isNormalEnergyRequired4 = false;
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
							RequiredEnergyItemId = iprot.ReadI64();
							isset_requiredEnergyItemId2 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.I32)
						{
							StarCompletionRequired = iprot.ReadI32();
							isset_starCompletionRequired3 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.Bool)
						{
							IsNormalEnergyRequired = iprot.ReadBool();
							isset_isNormalEnergyRequired4 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// A fresh list replaces any earlier one before it is filled, so a repeated
					// field 5 keeps only the last list. The count in the header, say 2, fixes how
					// many strings are read before ReadListEnd.
					case 5:
						if (field.Type == TType.List)
						{
							{
								DisabledBattleRewards = new List<string>();
								TList _list10 = iprot.ReadListBegin();
								for (int _i11 = 0; _i11 < _list10.Count; ++_i11)
								{
									string _elem12 = null;
									_elem12 = iprot.ReadString();
									DisabledBattleRewards.Add(_elem12);
								}
								iprot.ReadListEnd();
							}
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
			// These checks throw INVALID_DATA without naming the field, and only after the struct
			// end has been read.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_requiredEnergyItemId2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_starCompletionRequired3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_isNormalEnergyRequired4)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("StageAltMode");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			field.Name = "requiredEnergyItemId";
			field.Type = TType.I64;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(RequiredEnergyItemId);
			oprot.WriteFieldEnd();
			field.Name = "starCompletionRequired";
			field.Type = TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(StarCompletionRequired);
			oprot.WriteFieldEnd();
			field.Name = "isNormalEnergyRequired";
			field.Type = TType.Bool;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(IsNormalEnergyRequired);
			oprot.WriteFieldEnd();
			// Writes the current Count in the header and then each string, so ["a", "b"] becomes a
			// String list of 2. An empty but flagged list is still written, with count 0.
			if (DisabledBattleRewards != null && __isset.disabledBattleRewards)
			{
				field.Name = "disabledBattleRewards";
				field.Type = TType.List;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.String, DisabledBattleRewards.Count));
					foreach (string _iter13 in DisabledBattleRewards)
					{
						oprot.WriteString(_iter13);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("StageAltMode(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",RequiredEnergyItemId: ");
			__sb.Append(RequiredEnergyItemId);
			__sb.Append(",StarCompletionRequired: ");
			__sb.Append(StarCompletionRequired);
			__sb.Append(",IsNormalEnergyRequired: ");
			__sb.Append(IsNormalEnergyRequired);
			__sb.Append(",DisabledBattleRewards: ");
			// The list goes through Append(object), so its ToString text is printed rather than
			// its strings. A null list appends nothing.
			__sb.Append(DisabledBattleRewards);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
