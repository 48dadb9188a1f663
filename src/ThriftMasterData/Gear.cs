/*
 * Holds one gear row with its stats and converts it to and from a Thrift protocol. Id and fields 4
 * to 17 (rarity, icon, sell value, type, level and rarity limits, affinity, class and six combat
 * stats) are required and always written. Name and NameLK (IDs 2 and 3) are optional strings
 * tracked by __isset. Read records required presence in local flags and checks them all after the
 * struct ends, and Write follows the same ID order. The partial LocalizedName property reads
 * NameLK, while Name holds a separate raw string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the Gear table, serialized as a Thrift struct with field IDs 1 to 17. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class Gear : BridaFen.Pulse.Domain.Models.LocalizedDataModel, IGear, TBase
	{
		/// <summary>
		/// Flags for the two optional strings only. The numeric fields need none because they are
		/// always written.
		/// </summary>
		public Isset __isset;

		/// <summary>
		/// Field 1, required, read and written as I64.
		/// </summary>
		public long Id { get; set; }

		private string _name;

		/// <summary>
		/// Name is stored as given and is independent of NameLK. Nothing here derives one from the
		/// other.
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
				// Any assignment marks NameLK as present, even a null one, which Write still
				// leaves out because of its null check.
				__isset.nameLK = true;
				this._nameLK = value;
			}
		}

		/// <summary>
		/// Rarity and MinRarity are I64 on the wire, while MinLevel and the stat values are I32. A
		/// field sent with a mismatched wire type counts as missing.
		/// </summary>
		public long Rarity { get; set; }

		public long IconId { get; set; }

		public int SellValue { get; set; }

		/// <summary>
		/// GearType, Affinity and CardClass are plain integers. This class does not define what
		/// their values mean.
		/// </summary>
		public int GearType { get; set; }

		public int MinLevel { get; set; }

		public long MinRarity { get; set; }

		public int Affinity { get; set; }

		public int CardClass { get; set; }

		/// <summary>
		/// Hp through Speed are I32 values. Read and Write place no bounds on them, so negative
		/// numbers pass through unchanged.
		/// </summary>
		public int Hp { get; set; }

		public int Attack { get; set; }

		public int Defense { get; set; }

		public int MagicAttack { get; set; }

		public int MagicDefense { get; set; }

		public int Speed { get; set; }

		[Serializable]
		public struct Isset
		{
			public bool name;
			public bool nameLK;
		}

		public Gear()
		{
		}

		/// <summary>
		/// Takes every required field but neither string, so Name and NameLK start null with their
		/// flags false.
		/// </summary>
		public Gear(long id, long rarity, long iconId, int sellValue, int gearType, int minLevel, long minRarity, int affinity, int cardClass, int hp, int attack, int defense, int magicAttack, int magicDefense, int speed) : this()
		{
			this.Id = id;
			this.Rarity = rarity;
			this.IconId = iconId;
			this.SellValue = sellValue;
			this.GearType = gearType;
			this.MinLevel = minLevel;
			this.MinRarity = minRarity;
			this.Affinity = affinity;
			this.CardClass = cardClass;
			this.Hp = hp;
			this.Attack = attack;
			this.Defense = defense;
			this.MagicAttack = magicAttack;
			this.MagicDefense = magicDefense;
			this.Speed = speed;
		}

		/// <summary>
		/// Fills properties as fields arrive, in whatever order the stream gives them. The required
		/// locals skip IDs 2 and 3 because those strings report presence through __isset.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_id1 = false;
			bool isset_rarity4 = false;
			bool isset_iconId5 = false;
			bool isset_sellValue6 = false;
			bool isset_gearType7 = false;
			bool isset_minLevel8 = false;
			bool isset_minRarity9 = false;
			bool isset_affinity10 = false;
			bool isset_cardClass11 = false;
			bool isset_hp12 = false;
			bool isset_attack13 = false;
			bool isset_defense14 = false;
			bool isset_magicAttack15 = false;
			bool isset_magicDefense16 = false;
			bool isset_speed17 = false;
			TField field;
			iprot.ReadStructBegin();
			// Each pass handles one field header, and the Stop type ends the loop before any
			// dispatch.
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
					// Field 2 goes through the Name setter, which also raises __isset.name.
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
					// Example: if rarity arrives as I32, it is skipped here, Rarity keeps its
					// prior value, and the check on isset_rarity4 throws after the struct ends.
					case 4:
						if (field.Type == TType.I64)
						{
							Rarity = iprot.ReadI64();
							isset_rarity4 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.I64)
						{
							IconId = iprot.ReadI64();
							isset_iconId5 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.I32)
						{
							SellValue = iprot.ReadI32();
							isset_sellValue6 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.I32)
						{
							GearType = iprot.ReadI32();
							isset_gearType7 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.I32)
						{
							MinLevel = iprot.ReadI32();
							isset_minLevel8 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.I64)
						{
							MinRarity = iprot.ReadI64();
							isset_minRarity9 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == TType.I32)
						{
							Affinity = iprot.ReadI32();
							isset_affinity10 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == TType.I32)
						{
							CardClass = iprot.ReadI32();
							isset_cardClass11 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == TType.I32)
						{
							Hp = iprot.ReadI32();
							isset_hp12 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 13:
						if (field.Type == TType.I32)
						{
							Attack = iprot.ReadI32();
							isset_attack13 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 14:
						if (field.Type == TType.I32)
						{
							Defense = iprot.ReadI32();
							isset_defense14 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 15:
						if (field.Type == TType.I32)
						{
							MagicAttack = iprot.ReadI32();
							isset_magicAttack15 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 16:
						if (field.Type == TType.I32)
						{
							MagicDefense = iprot.ReadI32();
							isset_magicDefense16 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 17:
						if (field.Type == TType.I32)
						{
							Speed = iprot.ReadI32();
							isset_speed17 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// An ID above 17, or any other unknown ID, is skipped, so extra fields on the
					// wire are ignored.
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				// ReadFieldEnd is called after every field, skipped or not, to match each
				// ReadFieldBegin.
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// The fifteen required checks run in ID order, so the first one to fail is the lowest
			// missing ID. The exception carries only INVALID_DATA and does not name the field.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_rarity4)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_iconId5)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_sellValue6)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_gearType7)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_minLevel8)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_minRarity9)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_affinity10)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_cardClass11)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_hp12)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_attack13)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_defense14)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_magicAttack15)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_magicDefense16)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_speed17)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		/// <summary>
		/// Writes fields in ascending ID order with one reused TField whose Name, Type and ID are
		/// overwritten before each WriteFieldBegin.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("Gear");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			// Name and NameLK are emitted only when they were assigned through their setters and
			// are non-null. A gear built with the constructor alone writes neither.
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
			// From here every field is written unconditionally, zero values included, so the
			// output always satisfies Read's required checks.
			field.Name = "rarity";
			field.Type = TType.I64;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Rarity);
			oprot.WriteFieldEnd();
			field.Name = "iconId";
			field.Type = TType.I64;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(IconId);
			oprot.WriteFieldEnd();
			field.Name = "sellValue";
			field.Type = TType.I32;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(SellValue);
			oprot.WriteFieldEnd();
			field.Name = "gearType";
			field.Type = TType.I32;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(GearType);
			oprot.WriteFieldEnd();
			field.Name = "minLevel";
			field.Type = TType.I32;
			field.ID = 8;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MinLevel);
			oprot.WriteFieldEnd();
			field.Name = "minRarity";
			// MinRarity uses I64 like Rarity, matching the type Read expects for field 9.
			field.Type = TType.I64;
			field.ID = 9;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(MinRarity);
			oprot.WriteFieldEnd();
			field.Name = "affinity";
			field.Type = TType.I32;
			field.ID = 10;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Affinity);
			oprot.WriteFieldEnd();
			field.Name = "cardClass";
			field.Type = TType.I32;
			field.ID = 11;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(CardClass);
			oprot.WriteFieldEnd();
			field.Name = "hp";
			field.Type = TType.I32;
			field.ID = 12;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Hp);
			oprot.WriteFieldEnd();
			field.Name = "attack";
			field.Type = TType.I32;
			field.ID = 13;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Attack);
			oprot.WriteFieldEnd();
			field.Name = "defense";
			field.Type = TType.I32;
			field.ID = 14;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Defense);
			oprot.WriteFieldEnd();
			field.Name = "magicAttack";
			field.Type = TType.I32;
			field.ID = 15;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MagicAttack);
			oprot.WriteFieldEnd();
			field.Name = "magicDefense";
			field.Type = TType.I32;
			field.ID = 16;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MagicDefense);
			oprot.WriteFieldEnd();
			field.Name = "speed";
			field.Type = TType.I32;
			field.ID = 17;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Speed);
			oprot.WriteFieldEnd();
			// The Stop marker is what ends the reader's loop. Without it, Read would keep
			// consuming headers past this struct.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Lists every property in ID order. A null Name or NameLK appends nothing, leaving just
		/// its label.
		/// </summary>
		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("Gear(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",Name: ");
			__sb.Append(Name);
			__sb.Append(",NameLK: ");
			__sb.Append(NameLK);
			__sb.Append(",Rarity: ");
			__sb.Append(Rarity);
			__sb.Append(",IconId: ");
			__sb.Append(IconId);
			__sb.Append(",SellValue: ");
			__sb.Append(SellValue);
			__sb.Append(",GearType: ");
			__sb.Append(GearType);
			__sb.Append(",MinLevel: ");
			__sb.Append(MinLevel);
			__sb.Append(",MinRarity: ");
			__sb.Append(MinRarity);
			__sb.Append(",Affinity: ");
			__sb.Append(Affinity);
			__sb.Append(",CardClass: ");
			__sb.Append(CardClass);
			__sb.Append(",Hp: ");
			__sb.Append(Hp);
			__sb.Append(",Attack: ");
			__sb.Append(Attack);
			__sb.Append(",Defense: ");
			__sb.Append(Defense);
			__sb.Append(",MagicAttack: ");
			__sb.Append(MagicAttack);
			__sb.Append(",MagicDefense: ");
			__sb.Append(MagicDefense);
			__sb.Append(",Speed: ");
			__sb.Append(Speed);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
