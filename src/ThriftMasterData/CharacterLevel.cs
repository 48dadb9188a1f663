/*
 * Converts one level-to-XP row to and from a Thrift struct with two required i32 fields. Read
 * walks the field stream until Stop, copies matching IDs into the properties and skips everything
 * else, then throws if either field never arrived with the right type. Write always emits both
 * fields in ID order and ends with a Stop marker, so an object passed through Write and then Read
 * comes back intact.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the CharacterLevel table, serialized as a Thrift struct with field IDs 1 to 2. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public class CharacterLevel : BridaFen.Pulse.Domain.Models.MasterDataModel, ICharacterLevel, TBase
	{
		public int Level { get; set; }

		public int Xp { get; set; }

		public CharacterLevel()
		{
		}

		/// <summary>
		/// Takes both fields because both are required; the parameterless constructor leaves them
		/// at 0, and Write still sends those zeros as real values.
		/// </summary>
		public CharacterLevel(int level, int xp) : this()
		{
			this.Level = level;
			this.Xp = xp;
		}

		public void Read(TProtocol iprot)
		{
			bool isset_level1 = false;
			bool isset_xp2 = false;
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop)
				{
					break;
				}
				// If a field's ID matches but its type is not I32, the field is skipped rather
				// than read, so its flag stays false and the check after the loop throws.
				switch (field.ID)
				{
					case 1:
						if (field.Type == TType.I32)
						{
							Level = iprot.ReadI32();
							isset_level1 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I32)
						{
							Xp = iprot.ReadI32();
							isset_xp2 = true;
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
			// These checks run only after ReadStructEnd, so the whole struct is consumed first; if
			// only Xp arrived, Xp is already stored when this check throws.
			if (!isset_level1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_xp2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("CharacterLevel");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "level";
			field.Type = TType.I32;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Level);
			oprot.WriteFieldEnd();
			field.Name = "xp";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Xp);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("CharacterLevel(");
			__sb.Append("Level: ");
			__sb.Append(Level);
			__sb.Append(",Xp: ");
			__sb.Append(Xp);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
