/*
 * Holds a record of four values (a 64-bit Id, a 32-bit Round, a list of strings and a double) and
 * converts it to and from a Thrift protocol stream. Read takes fields by numeric ID until a Stop
 * marker, skips unknown or mistyped fields, and then requires that all four were seen. Write emits
 * fields 1 to 4 in order and then a Stop marker, so its output passes Read's checks whenever Stats
 * is non-null. ToString gives a one-line text form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;

namespace ThriftMasterData
{
    [Serializable]
    public class SuddenDeath : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
        /// <summary>
        /// Leaves Stats null, and Write reads Stats.Count, so Stats must be assigned directly or by
        /// Read before writing.
        /// </summary>
        public SuddenDeath()
        {
        }

        /// <summary>
        /// Stores the caller's list reference as given, so later changes to that list show up in
        /// Stats.
        /// </summary>
        public SuddenDeath(long id, int round, List<string> stats, double magnitude) : this() {
            Id = id;
            Round = round;
            this.Stats = stats;
            Magnitude = magnitude;
        }

        public long Id { get; set; }

        public int Round { get; set; }

        public List<string> Stats { get; set; }

        public double Magnitude { get; set; }

        /// <summary>
        /// Fields may arrive in any order. Each recognised field overwrites its property on this
        /// instance in place.
        /// </summary>
        public void Read (Thrift.Protocol.TProtocol iprot)
        {
            // These flags are local, so values left by an earlier Read or by the constructor never
            // count as present.
            bool isset_id = false;
            bool isset_round = false;
            bool isset_stats = false;
            bool isset_magnitude = false;
            Thrift.Protocol.TField field;
            iprot.ReadStructBegin();
            while (true)
            {
                field = iprot.ReadFieldBegin();
                if (field.Type == Thrift.Protocol.TType.Stop) { 
                    break;
                }
                switch (field.ID)
                {
                    case 1:
                        // A field with a known ID but the wrong wire type is skipped rather than
                        // read. Its flag stays false, so Read throws at the end.
                        if (field.Type == Thrift.Protocol.TType.I64) {
                            Id = iprot.ReadI64();
                            isset_id = true;
                        } else { 
                            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == Thrift.Protocol.TType.I32) {
                            Round = iprot.ReadI32();
                            isset_round = true;
                        } else { 
                            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == Thrift.Protocol.TType.List) {
                            {
                                // A fresh list replaces any existing one, so a repeated field 3
                                // keeps only the last list read. With a list header count of 3,
                                // the loop makes exactly three ReadString calls.
                                Stats = new List<string>();
                                Thrift.Protocol.TList _list16 = iprot.ReadListBegin();
                                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                                {
                                    string _elem18 = null;
                                    _elem18 = iprot.ReadString();
                                    Stats.Add(_elem18);
                                }
                                iprot.ReadListEnd();
                            }
                            isset_stats = true;
                        } else { 
                            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 4:
                        if (field.Type == Thrift.Protocol.TType.Double) {
                            Magnitude = iprot.ReadDouble();
                            isset_magnitude = true;
                        } else { 
                            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // IDs other than 1 to 4 are skipped whole, so extra fields from a writer do
                    // not break reading.
                    default: 
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
            // These checks run only after the whole struct is consumed. Properties assigned before
            // the failure stay changed. For example, a stream holding only fields 1 and 2 sets Id
            // and Round and then throws here for Stats.
            if (!isset_id)
                throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
            if (!isset_round)
                throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
            if (!isset_stats)
                throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
            if (!isset_magnitude)
                throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
        }

        public void Write(Thrift.Protocol.TProtocol oprot) {
            Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SuddenDeath");
            oprot.WriteStructBegin(struc);
            // One TField object is reused and its name, type and ID are reset before each field is
            // written.
            Thrift.Protocol.TField field = new Thrift.Protocol.TField();
            field.Name = "id";
            field.Type = Thrift.Protocol.TType.I64;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteI64(Id);
            oprot.WriteFieldEnd();
            field.Name = "round";
            field.Type = Thrift.Protocol.TType.I32;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(Round);
            oprot.WriteFieldEnd();
            field.Name = "stats";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            {
                // The header carries the element type and the count ahead of the strings, and Read
                // uses that count to know how many strings to read.
                oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, Stats.Count));
                foreach (string _iter19 in Stats)
                {
                    oprot.WriteString(_iter19);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
            field.Name = "magnitude";
            field.Type = Thrift.Protocol.TType.Double;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteDouble(Magnitude);
            oprot.WriteFieldEnd();
            // This Stop marker is what ends the read loop in Read.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        public override string ToString() {
            StringBuilder __sb = new StringBuilder("SuddenDeath(");
            __sb.Append("Id: ");
            __sb.Append(Id);
            __sb.Append(",Round: ");
            __sb.Append(Round);
            __sb.Append(",Stats: ");
            // Appending the list calls its ToString, which prints the list's type name, not its
            // elements.
            __sb.Append(Stats);
            __sb.Append(",Magnitude: ");
            __sb.Append(Magnitude);
            __sb.Append(")");
            return __sb.ToString();
        }
    }
}
