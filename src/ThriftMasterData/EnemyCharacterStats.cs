/*
 * Holds one record of sixteen integer stats and converts it to and from the Thrift wire format.
 * Read consumes a struct from a TProtocol and fills the properties, then rejects the record if any
 * of the sixteen fields never arrived. Write emits all sixteen fields in ID order, followed by the
 * stop marker that Read's loop waits for. A record written by Write therefore always passes Read's
 * required-field checks. ToString prints the same values on one line for logging.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using ThriftMasterData;
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
    /// <summary>
    /// Marked [Serializable] for .NET serialization. The Thrift path does not use that attribute;
    /// it goes through the Read and Write methods of TBase instead.
    /// </summary>
    [Serializable]
    public class EnemyCharacterStats : MasterDataModel, IEnemyCharacterStats, TBase
    {
        /// <summary>
        /// Leaves every property at 0. The usual path is to construct with this and then call Read,
        /// which overwrites each property as its field arrives.
        /// </summary>
        public EnemyCharacterStats() {
        }

        /// <summary>
        /// Parameters run in the same order as the Thrift field IDs, from id as field 1 to
        /// skillCounter as field 16. Keep this order aligned with Read and Write when adding a
        /// field.
        /// </summary>
        public EnemyCharacterStats(
            long id,
            int minHP,
            int perLevelHP,
            int minAttack,
            int perLevelAttack,
            int minDefense,
            int perLevelDefense,
            int minMagicAttack,
            int perLevelMagicAttack,
            int minMagicDefense,
            int perLevelMagicDefense,
            int minSpeed,
            int perLevelSpeed,
            int minLuck,
            int perLevelLuck,
            int skillCounter) : this() {
            this.Id = id;
            this.MinHP = minHP;
            this.PerLevelHP = perLevelHP;
            this.MinAttack = minAttack;
            this.PerLevelAttack = perLevelAttack;
            this.MinDefense = minDefense;
            this.PerLevelDefense = perLevelDefense;
            this.MinMagicAttack = minMagicAttack;
            this.PerLevelMagicAttack = perLevelMagicAttack;
            this.MinMagicDefense = minMagicDefense;
            this.PerLevelMagicDefense = perLevelMagicDefense;
            this.MinSpeed = minSpeed;
            this.PerLevelSpeed = perLevelSpeed;
            this.MinLuck = minLuck;
            this.PerLevelLuck = perLevelLuck;
            this.SkillCounter = skillCounter;
        }

        /// <summary>
        /// Id is the only 64-bit value and travels as Thrift field 1 with type I64. Every other
        /// property is an I32.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// The next fourteen properties alternate between a Min value and a PerLevel value, taking
        /// field IDs 2 through 15 in declaration order. For example, MinHP is field 2 and
        /// PerLevelHP is field 3.
        /// </summary>
        public int MinHP { get; set; }

        public int PerLevelHP { get; set; }

        public int MinAttack { get; set; }

        public int PerLevelAttack { get; set; }

        public int MinDefense { get; set; }

        public int PerLevelDefense { get; set; }

        public int MinMagicAttack { get; set; }

        public int PerLevelMagicAttack { get; set; }

        public int MinMagicDefense { get; set; }

        public int PerLevelMagicDefense { get; set; }

        public int MinSpeed { get; set; }

        public int PerLevelSpeed { get; set; }

        public int MinLuck { get; set; }

        public int PerLevelLuck { get; set; }

        /// <summary>
        /// SkillCounter is field 16, the last field that both Read and Write handle.
        /// </summary>
        public int SkillCounter { get; set; }

        /// <summary>
        /// Reads one struct and assigns each property as soon as its field is decoded. If a later
        /// check throws, the properties already assigned keep their new values rather than
        /// reverting.
        /// </summary>
        public void Read (TProtocol iprot) {
            // These flags are local, so each call starts with nothing marked as seen. They record
            // which of the sixteen required fields arrived with the expected type.
            bool isset_id = false;
            bool isset_minHP = false;
            bool isset_perLevelHP = false;
            bool isset_minAttack = false;
            bool isset_perLevelAttack = false;
            bool isset_minDefense = false;
            bool isset_perLevelDefense = false;
            bool isset_minMagicAttack = false;
            bool isset_perLevelMagicAttack = false;
            bool isset_minMagicDefense = false;
            bool isset_perLevelMagicDefense = false;
            bool isset_minSpeed = false;
            bool isset_perLevelSpeed = false;
            bool isset_minLuck = false;
            bool isset_perLevelLuck = false;
            bool isset_skillCounter = false;

            // Fields are read until the Stop marker, however many there are. Write always ends
            // with WriteFieldStop, which is what ends this loop.
            iprot.ReadStructBegin();
            while (true) {
                TField field = iprot.ReadFieldBegin();
                // A Stop field carries no ID or value, so the loop exits before the switch and
                // before ReadFieldEnd.
                if (field.Type == TType.Stop) { 
                    break;
                }
                // Dispatch is by field ID, not by position, so fields may arrive in any order. If
                // the same ID appears twice, the later value overwrites the earlier one.
                switch (field.ID)
                {
                    case 1:
                        // The wire type must match exactly. A field 1 sent as I32 is skipped,
                        // which keeps the stream aligned, but isset_id stays false and the check
                        // after the loop throws.
                        if (field.Type == TType.I64) {
                            Id = iprot.ReadI64();
                            isset_id = true;
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        // Each case from 2 to 16 follows this pattern: an I32 value is assigned
                        // and its flag is set, while any other type is skipped and leaves the flag
                        // false.
                        if (field.Type == TType.I32) {
                            MinHP = iprot.ReadI32();
                            isset_minHP = true;
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == TType.I32) {
                            PerLevelHP = iprot.ReadI32();
                            isset_perLevelHP = true;
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 4:
                        if (field.Type == TType.I32) {
                            MinAttack = iprot.ReadI32();
                            isset_minAttack = true;
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 5:
                        if (field.Type == TType.I32) {
                            PerLevelAttack = iprot.ReadI32();
                            isset_perLevelAttack = true;
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 6:
                        if (field.Type == TType.I32) {
                            MinDefense = iprot.ReadI32();
                            isset_minDefense = true;
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 7:
                        if (field.Type == TType.I32) {
                            PerLevelDefense = iprot.ReadI32();
                            isset_perLevelDefense = true;
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 8:
                        if (field.Type == TType.I32) {
                            MinMagicAttack = iprot.ReadI32();
                            isset_minMagicAttack = true;
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 9:
                        if (field.Type == TType.I32) {
                            PerLevelMagicAttack = iprot.ReadI32();
                            isset_perLevelMagicAttack = true;
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 10:
                        if (field.Type == TType.I32) {
                            MinMagicDefense = iprot.ReadI32();
                            isset_minMagicDefense = true;
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 11:
                        if (field.Type == TType.I32) {
                            PerLevelMagicDefense = iprot.ReadI32();
                            isset_perLevelMagicDefense = true;
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 12:
                        if (field.Type == TType.I32) {
                            MinSpeed = iprot.ReadI32();
                            isset_minSpeed = true;
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 13:
                        if (field.Type == TType.I32) {
                            PerLevelSpeed = iprot.ReadI32();
                            isset_perLevelSpeed = true;
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 14:
                        if (field.Type == TType.I32) {
                            MinLuck = iprot.ReadI32();
                            isset_minLuck = true;
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 15:
                        if (field.Type == TType.I32) {
                            PerLevelLuck = iprot.ReadI32();
                            isset_perLevelLuck = true;
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 16:
                        if (field.Type == TType.I32) {
                            SkillCounter = iprot.ReadI32();
                            isset_skillCounter = true;
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // An ID outside 1 to 16 is skipped whole, using its declared type. A struct
                    // with extra fields still reads, as long as all sixteen known ones are
                    // present.
                    default:
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                // ReadFieldEnd runs after every handled or skipped field, keeping the protocol's
                // field bookkeeping balanced before the next ReadFieldBegin.
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
            // The checks run only after ReadStructEnd, so the whole struct is consumed before any
            // failure is reported. Each of the sixteen fields is required. For example, a stream
            // holding fields 1 to 15 but not 16 passes the first fifteen checks and then throws
            // INVALID_DATA here.
            if (!isset_id)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_minHP)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_perLevelHP)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_minAttack)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_perLevelAttack)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_minDefense)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_perLevelDefense)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_minMagicAttack)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_perLevelMagicAttack)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_minMagicDefense)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_perLevelMagicDefense)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_minSpeed)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_perLevelSpeed)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_minLuck)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_perLevelLuck)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_skillCounter)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
        }

        /// <summary>
        /// Writes every field unconditionally, since there are no optional fields. A
        /// default-constructed object serialises as sixteen zeros, which Read accepts.
        /// </summary>
        public void Write (TProtocol oprot) {
            TStruct struc = new TStruct("EnemyCharacterStats");
            oprot.WriteStructBegin(struc);
            // One TField instance is reused, with Name, Type and ID overwritten before each
            // WriteFieldBegin. The type set here must match the type Read checks for the same ID,
            // or Read will skip that field and then throw.
            TField field = new TField();
            field.Name = "id";
            field.Type = TType.I64;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteI64(Id);
            oprot.WriteFieldEnd();
            field.Name = "minHP";
            field.Type = TType.I32;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(MinHP);
            oprot.WriteFieldEnd();
            field.Name = "perLevelHP";
            field.Type = TType.I32;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(PerLevelHP);
            oprot.WriteFieldEnd();
            field.Name = "minAttack";
            field.Type = TType.I32;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(MinAttack);
            oprot.WriteFieldEnd();
            field.Name = "perLevelAttack";
            field.Type = TType.I32;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(PerLevelAttack);
            oprot.WriteFieldEnd();
            field.Name = "minDefense";
            field.Type = TType.I32;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(MinDefense);
            oprot.WriteFieldEnd();
            field.Name = "perLevelDefense";
            field.Type = TType.I32;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(PerLevelDefense);
            oprot.WriteFieldEnd();
            field.Name = "minMagicAttack";
            field.Type = TType.I32;
            field.ID = 8;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(MinMagicAttack);
            oprot.WriteFieldEnd();
            field.Name = "perLevelMagicAttack";
            field.Type = TType.I32;
            field.ID = 9;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(PerLevelMagicAttack);
            oprot.WriteFieldEnd();
            field.Name = "minMagicDefense";
            field.Type = TType.I32;
            field.ID = 10;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(MinMagicDefense);
            oprot.WriteFieldEnd();
            field.Name = "perLevelMagicDefense";
            field.Type = TType.I32;
            field.ID = 11;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(PerLevelMagicDefense);
            oprot.WriteFieldEnd();
            field.Name = "minSpeed";
            field.Type = TType.I32;
            field.ID = 12;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(MinSpeed);
            oprot.WriteFieldEnd();
            field.Name = "perLevelSpeed";
            field.Type = TType.I32;
            field.ID = 13;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(PerLevelSpeed);
            oprot.WriteFieldEnd();
            field.Name = "minLuck";
            field.Type = TType.I32;
            field.ID = 14;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(MinLuck);
            oprot.WriteFieldEnd();
            field.Name = "perLevelLuck";
            field.Type = TType.I32;
            field.ID = 15;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(PerLevelLuck);
            oprot.WriteFieldEnd();
            field.Name = "skillCounter";
            field.Type = TType.I32;
            field.ID = 16;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(SkillCounter);
            oprot.WriteFieldEnd();
            // The stop marker is what ends Read's while loop. Without it, a reader would treat the
            // next bytes as another field header.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Builds a single line in declaration order, for example "EnemyCharacterStats(Id: 7,MinHP:
        /// 100,PerLevelHP: 5,...,SkillCounter: 2)", with a comma but no space between entries.
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder __sb = new System.Text.StringBuilder("EnemyCharacterStats(");
            __sb.Append("Id: ");
            __sb.Append(Id);
            __sb.Append(",MinHP: ");
            __sb.Append(MinHP);
            __sb.Append(",PerLevelHP: ");
            __sb.Append(PerLevelHP);
            __sb.Append(",MinAttack: ");
            __sb.Append(MinAttack);
            __sb.Append(",PerLevelAttack: ");
            __sb.Append(PerLevelAttack);
            __sb.Append(",MinDefense: ");
            __sb.Append(MinDefense);
            __sb.Append(",PerLevelDefense: ");
            __sb.Append(PerLevelDefense);
            __sb.Append(",MinMagicAttack: ");
            __sb.Append(MinMagicAttack);
            __sb.Append(",PerLevelMagicAttack: ");
            __sb.Append(PerLevelMagicAttack);
            __sb.Append(",MinMagicDefense: ");
            __sb.Append(MinMagicDefense);
            __sb.Append(",PerLevelMagicDefense: ");
            __sb.Append(PerLevelMagicDefense);
            __sb.Append(",MinSpeed: ");
            __sb.Append(MinSpeed);
            __sb.Append(",PerLevelSpeed: ");
            __sb.Append(PerLevelSpeed);
            __sb.Append(",MinLuck: ");
            __sb.Append(MinLuck);
            __sb.Append(",PerLevelLuck: ");
            __sb.Append(PerLevelLuck);
            __sb.Append(",SkillCounter: ");
            __sb.Append(SkillCounter);
            __sb.Append(")");
            return __sb.ToString();
        }

    }

}
