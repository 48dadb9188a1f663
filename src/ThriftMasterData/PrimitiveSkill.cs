/*
 * Holds the stored fields of a primitive skill and moves them to and from a Thrift protocol
 * stream. Read consumes fields by numeric ID, checks that each has the wire type it expects, and
 * skips unknown or mistyped ones. After the struct ends it throws if any required field never
 * arrived. Write emits fields 1–25 in ID order. The three optional fields, TargetStat,
 * AffinityAffected and ClassAffected, are written only when the shared __isset struct records that
 * their setters ran. ToString prints every property for diagnostics.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using Thrift.Protocol;


namespace ThriftMasterData {
  [Serializable]
  public partial class PrimitiveSkill : MasterDataModel, IDataModel, IMasterDataModel, IPrimitiveSkill, TAbstractBase, TBase
  {
		/// <summary>
		/// Plain auto-properties like this one are required on the wire. Read throws when one is
		/// missing, and Write always emits it, optional or not.
		/// </summary>
		public long Id { get; set; }

    public string Name { get; set; }

    public double ParamA { get; set; }

    public double ParamB { get; set; }

    public int NumTriggers { get; set; }

    public double Prob { get; set; }

    public int Duration { get; set; }

    /// <summary>
    /// Names which of paramA, paramB, numTriggers, prob or duration the XLvl values replace at
    /// levels 2 to 5.
    /// </summary>
    public string LvlUpParam { get; set; }

    public double XLvl2 { get; set; }

    public double XLvl3 { get; set; }

    public double XLvl4 { get; set; }

    public double XLvl5 { get; set; }

    public List<long> SourceIds { get; set; }

    public int AnimationId { get; set; }

    public long EffectId { get; set; }

    public long HandlerId { get; set; }

    public int SkillType { get; set; }

    public int SkillStat { get; set; }

    public List<string> Buff { get; set; }

    public List<long> Remove { get; set; }

    public int TargetType { get; set; }

    /// <summary>
    /// Optional field. Its setter marks __isset, so assigning any value, 0 included, makes Write
    /// emit it.
    /// </summary>
    private int _targetStat;
    public int TargetStat
    {
      get {
        return _targetStat;
      }
      set {
        __isset.targetStat = true;
        this._targetStat = value;
      }
    }

    public int SourceType { get; set; }

    private int _affinityAffected;
    /// <summary>
    /// Optional, and it starts at 0 when absent from the stream. A skill whose data leaves it out
    /// therefore has 0 here, not -1.
    /// </summary>
    public int AffinityAffected
    {
      get {
        return _affinityAffected;
      }
      set {
        __isset.affinityAffected = true;
        this._affinityAffected = value;
      }
    }

    private int _classAffected;
    public int ClassAffected
    {
      get {
        return _classAffected;
      }
      set {
        __isset.classAffected = true;
        this._classAffected = value;
      }
    }

    /// <summary>
    /// Tracks which optional fields were assigned. As a struct field it starts with every flag
    /// false on a new instance.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool targetStat;
      public bool affinityAffected;
      public bool classAffected;
    }

    /// <summary>
    /// The parameterless constructor leaves the lists null and every flag false. Read or the full
    /// constructor must fill the required fields before Write is called.
    /// </summary>
    public PrimitiveSkill() {
    }

    /// <summary>
    /// Fields may arrive in any order. Each one is dispatched on its ID, and its value is kept only
    /// when the wire type matches.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // These locals record which required fields were seen during this call only. They are
      // separate from __isset, which covers just the optional fields.
      bool isset_id = false;
      bool isset_name = false;
      bool isset_paramA = false;
      bool isset_paramB = false;
      bool isset_numTriggers = false;
      bool isset_prob = false;
      bool isset_duration = false;
      bool isset_lvlUpParam = false;
      bool isset_xLvl2 = false;
      bool isset_xLvl3 = false;
      bool isset_xLvl4 = false;
      bool isset_xLvl5 = false;
      bool isset_sourceIds = false;
      bool isset_animationId = false;
      bool isset_effectId = false;
      bool isset_handlerId = false;
      bool isset_skillType = false;
      bool isset_skillStat = false;
      bool isset_buff = false;
      bool isset_remove = false;
      bool isset_targetType = false;
      bool isset_sourceType = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // A Stop field marks the end of the struct, and Read loops until one arrives.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // If the wire type does not match, the value is skipped so the stream stays aligned
            // for the next field.
            if (field.Type == TType.I64) {
              Id = iprot.ReadI64();
              isset_id = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
              isset_name = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              ParamA = iprot.ReadDouble();
              isset_paramA = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Double) {
              ParamB = iprot.ReadDouble();
              isset_paramB = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              NumTriggers = iprot.ReadI32();
              isset_numTriggers = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Double) {
              Prob = iprot.ReadDouble();
              isset_prob = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              Duration = iprot.ReadI32();
              isset_duration = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              LvlUpParam = iprot.ReadString();
              isset_lvlUpParam = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Double) {
              XLvl2 = iprot.ReadDouble();
              isset_xLvl2 = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Double) {
              XLvl3 = iprot.ReadDouble();
              isset_xLvl3 = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Double) {
              XLvl4 = iprot.ReadDouble();
              isset_xLvl4 = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Double) {
              XLvl5 = iprot.ReadDouble();
              isset_xLvl5 = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            // Each read replaces the list with a new one, so a repeated field 13 keeps only its
            // last occurrence.
            if (field.Type == TType.List) {
              {
                SourceIds = new List<long>();
                TList _list33 = iprot.ReadListBegin();
                // The element count comes from the list header. Each element is read as I64
                // without checking the element type in the header.
                for( int _i34 = 0; _i34 < _list33.Count; ++_i34)
                {
                  long _elem35 = 0;
                  _elem35 = iprot.ReadI64();
                  SourceIds.Add(_elem35);
                }
                iprot.ReadListEnd();
              }
              isset_sourceIds = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              AnimationId = iprot.ReadI32();
              isset_animationId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I64) {
              EffectId = iprot.ReadI64();
              isset_effectId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I64) {
              HandlerId = iprot.ReadI64();
              isset_handlerId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I32) {
              SkillType = iprot.ReadI32();
              isset_skillType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.I32) {
              SkillStat = iprot.ReadI32();
              isset_skillStat = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.List) {
              {
                Buff = new List<string>();
                TList _list36 = iprot.ReadListBegin();
                for( int _i37 = 0; _i37 < _list36.Count; ++_i37)
                {
                  string _elem38 = null;
                  _elem38 = iprot.ReadString();
                  Buff.Add(_elem38);
                }
                iprot.ReadListEnd();
              }
              isset_buff = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.List) {
              {
                Remove = new List<long>();
                TList _list39 = iprot.ReadListBegin();
                for( int _i40 = 0; _i40 < _list39.Count; ++_i40)
                {
                  long _elem41 = 0;
                  _elem41 = iprot.ReadI64();
                  Remove.Add(_elem41);
                }
                iprot.ReadListEnd();
              }
              isset_remove = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.I32) {
              TargetType = iprot.ReadI32();
              isset_targetType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // No local flag is kept for this field. Assigning through the setter marks
          // __isset.targetStat, which is how an optional field is tracked.
          case 22:
            if (field.Type == TType.I32) {
              TargetStat = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.I32) {
              SourceType = iprot.ReadI32();
              isset_sourceType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.I32) {
              AffinityAffected = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.I32) {
              ClassAffected = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped, not rejected, so newer data with extra fields still
          // reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Every field, whether skipped, unknown or read, is closed before the next one begins.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run only after the whole struct is consumed. The first missing required
      // field, in ID order, raises INVALID_DATA.
      if (!isset_id)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_name)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_paramA)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_paramB)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_numTriggers)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_prob)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_duration)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_lvlUpParam)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_xLvl2)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_xLvl3)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_xLvl4)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_xLvl5)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_sourceIds)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_animationId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_effectId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_handlerId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_skillType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_skillStat)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_buff)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_remove)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_targetType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_sourceType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PrimitiveSkill");
      oprot.WriteStructBegin(struc);
      // A single TField is reused, and each field overwrites its name, type and ID before
      // WriteFieldBegin.
      TField field = new TField();
      field.Name = "id";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Id);
      oprot.WriteFieldEnd();
      field.Name = "name";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Name);
      oprot.WriteFieldEnd();
      field.Name = "paramA";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(ParamA);
      oprot.WriteFieldEnd();
      field.Name = "paramB";
      field.Type = TType.Double;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(ParamB);
      oprot.WriteFieldEnd();
      field.Name = "numTriggers";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NumTriggers);
      oprot.WriteFieldEnd();
      field.Name = "prob";
      field.Type = TType.Double;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Prob);
      oprot.WriteFieldEnd();
      field.Name = "duration";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Duration);
      oprot.WriteFieldEnd();
      field.Name = "lvlUpParam";
      field.Type = TType.String;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(LvlUpParam);
      oprot.WriteFieldEnd();
      field.Name = "xLvl2";
      field.Type = TType.Double;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(XLvl2);
      oprot.WriteFieldEnd();
      field.Name = "xLvl3";
      field.Type = TType.Double;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(XLvl3);
      oprot.WriteFieldEnd();
      field.Name = "xLvl4";
      field.Type = TType.Double;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(XLvl4);
      oprot.WriteFieldEnd();
      field.Name = "xLvl5";
      field.Type = TType.Double;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(XLvl5);
      oprot.WriteFieldEnd();
      field.Name = "sourceIds";
      field.Type = TType.List;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      {
        // The list header carries the element count, which Read uses as its loop bound, before the
        // elements are written.
        oprot.WriteListBegin(new TList(TType.I64, SourceIds.Count));
        foreach (long _iter42 in SourceIds)
        {
          oprot.WriteI64(_iter42);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "animationId";
      field.Type = TType.I32;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(AnimationId);
      oprot.WriteFieldEnd();
      field.Name = "effectId";
      field.Type = TType.I64;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(EffectId);
      oprot.WriteFieldEnd();
      field.Name = "handlerId";
      field.Type = TType.I64;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(HandlerId);
      oprot.WriteFieldEnd();
      field.Name = "skillType";
      field.Type = TType.I32;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SkillType);
      oprot.WriteFieldEnd();
      field.Name = "skillStat";
      field.Type = TType.I32;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SkillStat);
      oprot.WriteFieldEnd();
      field.Name = "buff";
      field.Type = TType.List;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.String, Buff.Count));
        foreach (string _iter43 in Buff)
        {
          oprot.WriteString(_iter43);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "remove";
      field.Type = TType.List;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.I64, Remove.Count));
        foreach (long _iter44 in Remove)
        {
          oprot.WriteI64(_iter44);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "targetType";
      field.Type = TType.I32;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(TargetType);
      oprot.WriteFieldEnd();
      // Written only when the setter ran, whether through Read or through code. Read then restores
      // the same flag when it sees field 22.
      if (__isset.targetStat) {
        field.Name = "targetStat";
        field.Type = TType.I32;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TargetStat);
        oprot.WriteFieldEnd();
      }
      field.Name = "sourceType";
      field.Type = TType.I32;
      field.ID = 23;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SourceType);
      oprot.WriteFieldEnd();
      // The same rule applies to fields 24 and 25: unassigned optional fields leave the stream
      // entirely.
      if (__isset.affinityAffected) {
        field.Name = "affinityAffected";
        field.Type = TType.I32;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AffinityAffected);
        oprot.WriteFieldEnd();
      }
      if (__isset.classAffected) {
        field.Name = "classAffected";
        field.Type = TType.I32;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ClassAffected);
        oprot.WriteFieldEnd();
      }
      // The Stop field ends the Read loop on the other side. Without it, Read would keep reading
      // past the struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Optional fields print even when unset, showing their default of 0, so this output cannot
    /// tell an unset field from one set to zero.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PrimitiveSkill(");
      __sb.Append("Id: ");
      __sb.Append(Id);
      __sb.Append(",Name: ");
      __sb.Append(Name);
      __sb.Append(",ParamA: ");
      __sb.Append(ParamA);
      __sb.Append(",ParamB: ");
      __sb.Append(ParamB);
      __sb.Append(",NumTriggers: ");
      __sb.Append(NumTriggers);
      __sb.Append(",Prob: ");
      __sb.Append(Prob);
      __sb.Append(",Duration: ");
      __sb.Append(Duration);
      __sb.Append(",LvlUpParam: ");
      __sb.Append(LvlUpParam);
      __sb.Append(",XLvl2: ");
      __sb.Append(XLvl2);
      __sb.Append(",XLvl3: ");
      __sb.Append(XLvl3);
      __sb.Append(",XLvl4: ");
      __sb.Append(XLvl4);
      __sb.Append(",XLvl5: ");
      __sb.Append(XLvl5);
      __sb.Append(",SourceIds: ");
      __sb.Append(SourceIds);
      __sb.Append(",AnimationId: ");
      __sb.Append(AnimationId);
      __sb.Append(",EffectId: ");
      __sb.Append(EffectId);
      __sb.Append(",HandlerId: ");
      __sb.Append(HandlerId);
      __sb.Append(",SkillType: ");
      __sb.Append(SkillType);
      __sb.Append(",SkillStat: ");
      __sb.Append(SkillStat);
      __sb.Append(",Buff: ");
      __sb.Append(Buff);
      __sb.Append(",Remove: ");
      __sb.Append(Remove);
      __sb.Append(",TargetType: ");
      __sb.Append(TargetType);
      __sb.Append(",TargetStat: ");
      __sb.Append(TargetStat);
      __sb.Append(",SourceType: ");
      __sb.Append(SourceType);
      __sb.Append(",AffinityAffected: ");
      __sb.Append(AffinityAffected);
      __sb.Append(",ClassAffected: ");
      __sb.Append(ClassAffected);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
