/*
 * Holds one time-windowed class boost record and moves it over a Thrift protocol. The record
 * carries up to two boost sets, each given as a class ID plus parallel lists of stat names and
 * magnitudes. Read and Write map the properties to field IDs 1 through 11. Fields 1 to 8 must be
 * present when reading, while the second set (9 to 11) is optional and tracked through the __isset
 * flags its setters raise. FirstBoost and SecondBoost turn each set into a ClassBoostItem through
 * ExtractClassBoost on first access and cache it, and IsActive checks the start and end times
 * against the current server time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BridaFen.Pulse.Domain.ClassBoostModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Supernova.Client;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;


namespace ThriftMasterData
{
    /// <summary>
    /// ClassBoost ThriftClass
    /// </summary>
    [Serializable]
    public class ClassBoost : MasterDataModel, IDataModel, IMasterDataModel, IClassBoost, TAbstractBase, TBase
    {
        /// <summary>
        /// Caches filled by the FirstBoost and SecondBoost getters. Once built they are returned as
        /// is, so later changes to the boost class, stat or magnitude properties, including those
        /// made by Read, do not show up in them.
        /// </summary>
        private ClassBoostItem firstBoost;
        private ClassBoostItem secondBoost;

        public ClassBoost() {
        }

        /// <summary>
        /// Sets only the eight fields that Read requires. The second boost set stays unset and its
        /// __isset flags stay false, so Write leaves fields 9 to 11 out.
        /// </summary>
        public ClassBoost(long id, int gameType, long arenaworldId, int startAt, int endAt, int boostClass1, List<string> boostStat1, List<double> boostMag1) : this() {
          this.Id = id;
          this.GameType = gameType;
          this.ArenaworldId = arenaworldId;
          this.StartAt = startAt;
          this.EndAt = endAt;
          this.BoostClass1 = boostClass1;
          this.BoostStat1 = boostStat1;
          this.BoostMag1 = boostMag1;
        }

        /// <summary>
        /// コロッセオ優遇クラス1
        /// </summary>
        public ClassBoostItem FirstBoost
        {
            get
            {
                // A null cache means the item is not built yet. ExtractClassBoost never returns
                // null, so the build runs at most once per instance unless it throws.
                if (firstBoost == null)
                {
                    firstBoost = ExtractClassBoost(BoostClass1, BoostStat1, BoostMag1);
                }
                return firstBoost;
            }
        }

        /// <summary>
        /// コロッセオ優遇クラス2
        /// </summary>
        public ClassBoostItem SecondBoost
        {
            get
            {
                // Same lazy build as FirstBoost, but from the optional second set. When that set
                // was never given, BoostStat2 and BoostMag2 are null, and the result has the
                // BoostClass2 default of 0 and an empty BoostsValues.
                if (secondBoost == null)
                {
                    secondBoost = ExtractClassBoost(BoostClass2, BoostStat2, BoostMag2);
                }
                return secondBoost;
            }
        }

        /// <summary>
        /// ClassBoostItemを作る
        /// </summary>
        /// <param name="boostClass"> 優遇クラスのID</param>
        /// <param name="boostStat"> ステータスのリスト</param>
        /// <param name="boostValue"> 値のリスト</param>
        /// これらのリストのサイズが同じの必要があります。
        /// ["atk", "matk"], [0.0, 1.0] ステータスatk値は0.0; ステータスmatkは値1.0
        /// <returns>ClassBoostItem</returns>
        public ClassBoostItem ExtractClassBoost(int boostClass, List<string> boostStat, List<double> boostValue)
        {
            // Builds the item in two forms. ClassBoosts keeps the raw name-value pairs in input
            // order, and BoostsValues maps each stat type to its value, with the name "all" spread
            // over several types.
            ClassBoostItem result = new ClassBoostItem();

            result.BoostClass = boostClass;
            // BoostsValues starts empty, so callers get an empty map rather than null when either
            // list is null or the lengths differ.
            result.BoostsValues = new Dictionary<CharacterConstants.StatsType, double>();
            if (boostStat != null && boostValue != null)
            {
                int boostLength = boostStat.Count;
                int valueLength = boostValue.Count;
                // Lists of unequal length are ignored as a whole: no pair is added and ClassBoosts
                // is not assigned. For example, ["atk", "matk"] with [1.5] yields an empty
                // BoostsValues.
                if (boostLength == valueLength)
                {
                    List<KeyValuePair<string, double>> tempBoost = new List<KeyValuePair<string, double>>();
                    for (int i = 0; i < boostLength; i++)
                    {
                        // The raw pair is kept even for "all", so ClassBoosts holds exactly the
                        // input entries while BoostsValues may hold more.
                        tempBoost.Add(new KeyValuePair<string, double>(boostStat[i], boostValue[i]));
                        if (boostStat[i] != "all")
                        {
                            // Stat names are turned into stat types through
                            // CharacterConstants.statsTypesByString. Dictionary.Add throws
                            // ArgumentException when a key is already present, so a stat named
                            // twice in one set stops the build and the exception leaves the
                            // getter.
                            result.BoostsValues.Add(CharacterConstants.statsTypesByString[boostStat[i]], boostValue[i]);
                        }
                        else
                        {
                            // "all" stores the same value under the StatsType values cast from 1
                            // through 6, so ["all"] with [0.2] gives six entries of 0.2. Combining
                            // "all" with any of those six stats in one set makes Add throw on the
                            // duplicate key.
                            for (int j = 1; j <= 6; j++)
                            {
                                result.BoostsValues.Add((CharacterConstants.StatsType)j, boostValue[i]);
                            }
                        }
                    }
                    // ClassBoosts is assigned only on this path. On the null or mismatched-length
                    // paths it keeps whatever a new ClassBoostItem holds.
                    result.ClassBoosts = tempBoost;
                }
            }
            return result;
        }

        /// <summary>
        /// Evaluate current cb is on peak time
        /// </summary>
        public Boolean IsActive
        {
            get
            {
                // The window is half-open: it counts as active from StartAt up to but not
                // including EndAt. With StartAt 1000 and EndAt 2000, a server time of 1000 is
                // active and 2000 is not. The int bounds are widened to long for the comparison.
                long now = ServerTime.CurrentServerUnixTime;
                return StartAt <= now && now < EndAt;
            }
        }

        /// <summary>
        /// Fields 1 to 8 are plain auto-properties with no set flag. Read tracks their presence in
        /// local variables instead and rejects a struct that lacks any of them.
        /// </summary>
        public long Id { get; set; }

        public int GameType { get; set; }

        public long ArenaworldId { get; set; }

        public int StartAt { get; set; }

        public int EndAt { get; set; }

        public int BoostClass1 { get; set; }

        public List<string> BoostStat1 { get; set; }

        public List<double> BoostMag1 { get; set; }

        /// <summary>
        /// The second boost set uses explicit backing fields so each setter can raise its __isset
        /// flag. Assigning null still raises the flag, which is why Write also checks the two lists
        /// for null.
        /// </summary>
        private int _boostClass2;
        public int BoostClass2
        {
          get
          {
            return this._boostClass2;
          }
          set
          {
            this.__isset.boostClass2 = true;
            this._boostClass2 = value;
          }
        }

        private List<string> _boostStat2;
        public List<string> BoostStat2
        {
          get
          {
            return this._boostStat2;
          }
          set
          {
            this.__isset.boostStat2 = true;
            this._boostStat2 = value;
          }
        }

        private List<double> _boostMag2;
        public List<double> BoostMag2
        {
          get
          {
            return this._boostMag2;
          }
          set
          {
            this.__isset.boostMag2 = true;
            this._boostMag2 = value;
          }
        }


        /// <summary>
        /// Holds one flag per optional field. A flag becomes true the first time its setter runs,
        /// and nothing here resets it.
        /// </summary>
        [Serializable]
        public struct Isset
        {
          public bool boostClass2;
          public bool boostStat2;
          public bool boostMag2;
        }

       /// <summary>
       /// All flags start false in a new instance, which keeps the optional fields out of Write
       /// output until they are assigned.
       /// </summary>
       public Isset __isset;

        public void Read(TProtocol iprot)
        {
          // Local presence flags for the eight required fields. They are checked only after the
          // whole struct has been read, so the order of fields on the wire does not matter.
          bool isset_id = false;
          bool isset_gameType = false;
          bool isset_arenaworldId = false;
          bool isset_startAt = false;
          bool isset_endAt = false;
          bool isset_boostClass1 = false;
          bool isset_boostStat1 = false;
          bool isset_boostMag1 = false;
          iprot.ReadStructBegin();
          while (true)
          {
            TField field = iprot.ReadFieldBegin();
            // A Stop field marks the end of the struct's fields, matching the WriteFieldStop that
            // Write emits last.
            if (field.Type == TType.Stop) { 
              break;
            }
            // Each case reads a value only when the wire type matches the expected one. A
            // mismatched type is skipped with TProtocolUtil.Skip and the field counts as absent,
            // which for fields 1 to 8 ends in a TProtocolException after the loop.
            switch (field.ID)
            {
              case 1:
                if (field.Type == TType.I64) {
                  Id = iprot.ReadI64();
                  isset_id = true;
                } else { 
                  TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 2:
                if (field.Type == TType.I32) {
                  GameType = iprot.ReadI32();
                  isset_gameType = true;
                } else { 
                  TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 3:
                if (field.Type == TType.I64) {
                  ArenaworldId = iprot.ReadI64();
                  isset_arenaworldId = true;
                } else { 
                  TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 4:
                if (field.Type == TType.I32) {
                  StartAt = iprot.ReadI32();
                  isset_startAt = true;
                } else { 
                  TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 5:
                if (field.Type == TType.I32) {
                  EndAt = iprot.ReadI32();
                  isset_endAt = true;
                } else { 
                  TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 6:
                if (field.Type == TType.I32) {
                  BoostClass1 = iprot.ReadI32();
                  isset_boostClass1 = true;
                } else { 
                  TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 7:
                if (field.Type == TType.List) {
                  // A new list replaces any earlier value, so if a field ID repeats, only the last
                  // list read is kept.
                  BoostStat1 = new List<string>();
                  {
                    TList _list0 = iprot.ReadListBegin();
                    for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                    {
                      string _elem2 = null;
                      _elem2 = iprot.ReadString();
                      BoostStat1.Add(_elem2);
                    }
                    iprot.ReadListEnd();
                  }
                  isset_boostStat1 = true;
                } else { 
                  TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 8:
                if (field.Type == TType.List) {
                  BoostMag1 = new List<double>();
                  {
                    TList _list3 = iprot.ReadListBegin();
                    for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                    {
                      double _elem5 = 0;
                      _elem5 = iprot.ReadDouble();
                      BoostMag1.Add(_elem5);
                    }
                    iprot.ReadListEnd();
                  }
                  isset_boostMag1 = true;
                } else { 
                  TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 9:
                if (field.Type == TType.I32) {
                  // Going through the setter raises __isset.boostClass2, so a second set read here
                  // is written back out by Write.
                  BoostClass2 = iprot.ReadI32();
                } else { 
                  TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 10:
                if (field.Type == TType.List) {
                  BoostStat2 = new List<string>();
                  {
                    TList _list6 = iprot.ReadListBegin();
                    for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                    {
                      string _elem8 = null;
                      _elem8 = iprot.ReadString();
                      BoostStat2.Add(_elem8);
                    }
                    iprot.ReadListEnd();
                  }
                } else { 
                  TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 11:
                if (field.Type == TType.List) {
                  BoostMag2 = new List<double>();
                  {
                    TList _list9 = iprot.ReadListBegin();
                    for( int _i10 = 0; _i10 < _list9.Count; ++_i10)
                    {
                      double _elem11 = 0;
                      _elem11 = iprot.ReadDouble();
                      BoostMag2.Add(_elem11);
                    }
                    iprot.ReadListEnd();
                  }
                } else { 
                  TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              // Unknown field IDs are skipped, so data carrying extra fields still reads.
              default:
                TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
          // Any required field that was missing, or sent with the wrong type, fails the read with
          // INVALID_DATA. Properties already assigned during the loop keep their new values.
          if (!isset_id)
            throw new TProtocolException(TProtocolException.INVALID_DATA);
          if (!isset_gameType)
            throw new TProtocolException(TProtocolException.INVALID_DATA);
          if (!isset_arenaworldId)
            throw new TProtocolException(TProtocolException.INVALID_DATA);
          if (!isset_startAt)
            throw new TProtocolException(TProtocolException.INVALID_DATA);
          if (!isset_endAt)
            throw new TProtocolException(TProtocolException.INVALID_DATA);
          if (!isset_boostClass1)
            throw new TProtocolException(TProtocolException.INVALID_DATA);
          if (!isset_boostStat1)
            throw new TProtocolException(TProtocolException.INVALID_DATA);
          if (!isset_boostMag1)
            throw new TProtocolException(TProtocolException.INVALID_DATA);
        }

        /// <summary>
        /// Writes fields 1 to 8 unconditionally, then each optional field only when its __isset
        /// flag is raised, and ends with a Stop field. BoostStat1 and BoostMag1 must be non-null
        /// here, since their Count is read without a check.
        /// </summary>
        public void Write(TProtocol oprot) {
          TStruct struc = new TStruct("ClassBoost");
          oprot.WriteStructBegin(struc);
          // One TField instance is reused for every field, with Name, Type and ID overwritten
          // before each WriteFieldBegin.
          TField field = new TField();
          field.Name = "id";
          field.Type = TType.I64;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Id);
          oprot.WriteFieldEnd();
          field.Name = "gameType";
          field.Type = TType.I32;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(GameType);
          oprot.WriteFieldEnd();
          field.Name = "arenaworldId";
          field.Type = TType.I64;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(ArenaworldId);
          oprot.WriteFieldEnd();
          field.Name = "startAt";
          field.Type = TType.I32;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(StartAt);
          oprot.WriteFieldEnd();
          field.Name = "endAt";
          field.Type = TType.I32;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(EndAt);
          oprot.WriteFieldEnd();
          field.Name = "boostClass1";
          field.Type = TType.I32;
          field.ID = 6;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(BoostClass1);
          oprot.WriteFieldEnd();
          field.Name = "boostStat1";
          field.Type = TType.List;
          field.ID = 7;
          oprot.WriteFieldBegin(field);
          {
            // The list header carries the element type and count ahead of the elements, which is
            // what ReadListBegin in Read consumes before its loop.
            oprot.WriteListBegin(new TList(TType.String, BoostStat1.Count));
            foreach (string _iter12 in BoostStat1)
            {
              oprot.WriteString(_iter12);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
          field.Name = "boostMag1";
          field.Type = TType.List;
          field.ID = 8;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Double, BoostMag1.Count));
            foreach (double _iter13 in BoostMag1)
            {
              oprot.WriteDouble(_iter13);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
          // BoostClass2 is a value type, so only the flag is checked, and a flagged 0 is still
          // written.
          if (__isset.boostClass2) {
            field.Name = "boostClass2";
            field.Type = TType.I32;
            field.ID = 9;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(BoostClass2);
            oprot.WriteFieldEnd();
          }
          // Both a raised flag and a non-null list are needed. A flagged null list is left out
          // instead of being written.
          if (BoostStat2 != null && __isset.boostStat2) {
            field.Name = "boostStat2";
            field.Type = TType.List;
            field.ID = 10;
            oprot.WriteFieldBegin(field);
            {
              oprot.WriteListBegin(new TList(TType.String, BoostStat2.Count));
              foreach (string _iter14 in BoostStat2)
              {
                oprot.WriteString(_iter14);
              }
              oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
          }
          if (BoostMag2 != null && __isset.boostMag2) {
            field.Name = "boostMag2";
            field.Type = TType.List;
            field.ID = 11;
            oprot.WriteFieldBegin(field);
            {
              oprot.WriteListBegin(new TList(TType.Double, BoostMag2.Count));
              foreach (double _iter15 in BoostMag2)
              {
                oprot.WriteDouble(_iter15);
              }
              oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
          }
          // Without this Stop field, a reader's field loop such as the one in Read would find no
          // end to the struct.
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }

        /// <summary>
        /// Produces one line of text listing every property in Thrift field order, including the
        /// optional ones whether or not they were set. The lists go through
        /// StringBuilder.Append(object), which appends whatever the list's own ToString returns.
        /// </summary>
        public override string ToString() {
          StringBuilder __sb = new StringBuilder("ClassBoost(");
          __sb.Append("Id: ");
          __sb.Append(Id);
          __sb.Append(",GameType: ");
          __sb.Append(GameType);
          __sb.Append(",ArenaworldId: ");
          __sb.Append(ArenaworldId);
          __sb.Append(",StartAt: ");
          __sb.Append(StartAt);
          __sb.Append(",EndAt: ");
          __sb.Append(EndAt);
          __sb.Append(",BoostClass1: ");
          __sb.Append(BoostClass1);
          __sb.Append(",BoostStat1: ");
          __sb.Append(BoostStat1);
          __sb.Append(",BoostMag1: ");
          __sb.Append(BoostMag1);
          __sb.Append(",BoostClass2: ");
          __sb.Append(BoostClass2);
          __sb.Append(",BoostStat2: ");
          __sb.Append(BoostStat2);
          __sb.Append(",BoostMag2: ");
          __sb.Append(BoostMag2);
          __sb.Append(")");
          return __sb.ToString();
        }

    }

}
