/*
 * Holds one SoulFusion record: for each of six stats (HP, attack, defense, magic attack, magic
 * defense, speed) it stores an increment, a rarity requirement, a class requirement and an
 * affinity requirement, and moves them over a Thrift protocol. Read parses fields by numeric ID
 * and wire type, skips unknown or mistyped ones, and throws if any of the thirteen required fields
 * (Id plus each stat's increment and rarity requirement) never arrived. Write always emits those
 * thirteen, but emits each class or affinity field only when its Isset flag is on. The property
 * setters raise those flags, so values set by callers or by Read survive a later Write. The lookup
 * methods map a StatsType to the matching per-stat value, and their enum and string variants
 * convert that number further.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace ThriftMasterData
{
  /// <summary>
  /// Required values (Id, the increments and the rarity requirements) are auto-properties with no
  /// presence tracking. The twelve class and affinity requirements go through backing fields so
  /// that their setters can record presence in __isset, which Write then consults.
  /// </summary>
  [Serializable]
  public class SoulFusion : global::BridaFen.Pulse.Domain.Models.MasterDataModel, global::BridaFen.Pulse.Domain.Models.ISoulFusion, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase    {
    /// <summary>
    /// Backing fields for the twelve optional int requirements; they start at 0. Assign them only
    /// through the matching property: writing a field here directly changes the value but leaves
    /// its Isset flag false, so Write would drop it from the output.
    /// </summary>
    private int _hpClassReq;
    private int _hpAffinityReq;
    private int _attackClassReq;
    private int _attackAffinityReq;
    private int _defenseClassReq;
    private int _defenseAffinityReq;
    private int _magicAttackClassReq;
    private int _magicAttackAffinityReq;
    private int _magicDefenseClassReq;
    private int _magicDefenseAffinityReq;
    private int _speedClassReq;
    private int _speedAffinityReq;

    /// <summary>
    /// One presence flag per optional field. A flag turns true on any setter call, even one storing
    /// 0, and nothing in this class turns it back to false. A default 0 that was never set is
    /// therefore left off the wire, while an explicit 0 is sent.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool hpClassReq;
      public bool hpAffinityReq;
      public bool attackClassReq;
      public bool attackAffinityReq;
      public bool defenseClassReq;
      public bool defenseAffinityReq;
      public bool magicAttackClassReq;
      public bool magicAttackAffinityReq;
      public bool magicDefenseClassReq;
      public bool magicDefenseAffinityReq;
      public bool speedClassReq;
      public bool speedAffinityReq;
    }

    /// <summary>
    /// Leaves all numbers at 0 and all presence flags false, so writing a fresh object at once
    /// emits only the thirteen required fields, each as 0.
    /// </summary>
    public SoulFusion() {
    }

    /// <summary>
    /// Sets only the thirteen required values; the rarity requirements are taken as long to match
    /// their storage. Class and affinity requirements stay 0 and unflagged until their setters are
    /// called, so Write omits them for an object built only this way.
    /// </summary>
    public SoulFusion(long id, double hpIncrement, long hpRarityReq, double attackIncrement, long attackRarityReq, double defenseIncrement, long defenseRarityReq, double magicAttackIncrement, long magicAttackRarityReq, double magicDefenseIncrement, long magicDefenseRarityReq, double speedIncrement, long speedRarityReq) : this() {
      this.Id = id;
      this.HpIncrement = hpIncrement;
      this.HpRarityReq = hpRarityReq;
      this.AttackIncrement = attackIncrement;
      this.AttackRarityReq = attackRarityReq;
      this.DefenseIncrement = defenseIncrement;
      this.DefenseRarityReq = defenseRarityReq;
      this.MagicAttackIncrement = magicAttackIncrement;
      this.MagicAttackRarityReq = magicAttackRarityReq;
      this.MagicDefenseIncrement = magicDefenseIncrement;
      this.MagicDefenseRarityReq = magicDefenseRarityReq;
      this.SpeedIncrement = speedIncrement;
      this.SpeedRarityReq = speedRarityReq;
    }

    /// <summary>
    /// Required field 1; Read throws INVALID_DATA if it is absent or arrives with a type other than
    /// I64.
    /// </summary>
    public long Id { get; set; }

    /// <summary>
    /// Required, with no Isset flag: Write always sends it, whether or not it was ever assigned.
    /// </summary>
    public double HpIncrement { get; set; }

    public long HpRarityReq { get; set; }

    /// <summary>
    /// Setting this, either directly or from Read when field 4 arrives, flips __isset.hpClassReq so
    /// that Write will emit field 4.
    /// </summary>
    public int HpClassReq {
      get {
        return _hpClassReq;
      }
      set {
        __isset.hpClassReq = true;
        this._hpClassReq = value;
      }
    }

    /// <summary>
    /// Same pattern as HpClassReq, tied to field 5 and __isset.hpAffinityReq.
    /// </summary>
    public int HpAffinityReq {
      get {
        return _hpAffinityReq;
      }
      set {
        __isset.hpAffinityReq = true;
        this._hpAffinityReq = value;
      }
    }

    /// <summary>
    /// Required field 6, always written, with no presence flag.
    /// </summary>
    public double AttackIncrement { get; set; }

    public long AttackRarityReq { get; set; }

    /// <summary>
    /// Setter marks __isset.attackClassReq; the getter returns 0 when the value was never set, the
    /// same as an explicit 0.
    /// </summary>
    public int AttackClassReq {
      get {
        return _attackClassReq;
      }
      set {
        __isset.attackClassReq = true;
        this._attackClassReq = value;
      }
    }

    public int AttackAffinityReq {
      get {
        return _attackAffinityReq;
      }
      set {
        __isset.attackAffinityReq = true;
        this._attackAffinityReq = value;
      }
    }

    /// <summary>
    /// Required field 10; like the other increments it is a double, and GetSlotBonusValue returns
    /// it for the DEFENSE stat.
    /// </summary>
    public double DefenseIncrement { get; set; }

    public long DefenseRarityReq { get; set; }

    public int DefenseClassReq {
      get {
        return _defenseClassReq;
      }
      set {
        __isset.defenseClassReq = true;
        this._defenseClassReq = value;
      }
    }

    public int DefenseAffinityReq {
      get {
        return _defenseAffinityReq;
      }
      set {
        __isset.defenseAffinityReq = true;
        this._defenseAffinityReq = value;
      }
    }

    public double MagicAttackIncrement { get; set; }

    public long MagicAttackRarityReq { get; set; }

    /// <summary>
    /// Optional field 16; its flag controls whether Write emits it.
    /// </summary>
    public int MagicAttackClassReq {
      get {
        return _magicAttackClassReq;
      }
      set {
        __isset.magicAttackClassReq = true;
        this._magicAttackClassReq = value;
      }
    }

    public int MagicAttackAffinityReq {
      get {
        return _magicAttackAffinityReq;
      }
      set {
        __isset.magicAttackAffinityReq = true;
        this._magicAttackAffinityReq = value;
      }
    }

    public double MagicDefenseIncrement { get; set; }

    public long MagicDefenseRarityReq { get; set; }

    /// <summary>
    /// Optional field 20, following the same setter-flag pattern as the other class requirements.
    /// </summary>
    public int MagicDefenseClassReq {
      get {
        return _magicDefenseClassReq;
      }
      set {
        __isset.magicDefenseClassReq = true;
        this._magicDefenseClassReq = value;
      }
    }

    public int MagicDefenseAffinityReq {
      get {
        return _magicDefenseAffinityReq;
      }
      set {
        __isset.magicDefenseAffinityReq = true;
        this._magicDefenseAffinityReq = value;
      }
    }

    public double SpeedIncrement { get; set; }

    /// <summary>
    /// Required field 23, stored as long; GetRarityRequirement returns it unchanged for the SPEED
    /// stat.
    /// </summary>
    public long SpeedRarityReq { get; set; }

    public int SpeedClassReq {
      get {
        return _speedClassReq;
      }
      set {
        __isset.speedClassReq = true;
        this._speedClassReq = value;
      }
    }

    /// <summary>
    /// Optional field 25, the last field Write emits before the Stop marker when its flag is set.
    /// </summary>
    public int SpeedAffinityReq {
      get {
        return _speedAffinityReq;
      }
      set {
        __isset.speedAffinityReq = true;
        this._speedAffinityReq = value;
      }
    }

    /// <summary>
    /// Public and mutable. Clearing a flag here hides the matching value from Write without
    /// altering the value itself, and ToString still prints it.
    /// </summary>
    public Isset __isset;


    /// <summary>
    /// Picks the affinity requirement for one stat, widening the stored int to long. Any StatsType
    /// outside the six handled ones returns 0. An affinity that was never set also reads as 0, so
    /// callers cannot tell the two cases apart by the value.
    /// </summary>
    public long GetAffinityRequirement(BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType stats) {
      switch(stats) {
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.HP:
          return HpAffinityReq;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.ATTACK:
          return AttackAffinityReq;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.DEFENSE:
          return DefenseAffinityReq;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.MAGIC_ATTACK:
          return MagicAttackAffinityReq;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.MAGIC_DEFENSE:
          return MagicDefenseAffinityReq;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.SPEED:
          return SpeedAffinityReq;
        default:
          return 0;
      }
    }

    /// <summary>
    /// Casts the number straight to Affinity with no range check. For example, a stored 3 becomes
    /// whichever Affinity member has value 3, or an unnamed enum value if none does.
    /// </summary>
    public BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.Affinity GetAffinityRequirementEnum(BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType stats) {
      return (BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.Affinity) GetAffinityRequirement(stats);
    }

    /// <summary>
    /// Enum ToString gives the member name when one matches and otherwise the digits, so an
    /// unmatched stored 7 comes back as the text "7" rather than failing.
    /// </summary>
    public string GetAffinityRequirementString(BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType stats) {
      return GetAffinityRequirementEnum(stats).ToString();
    }

    /// <summary>
    /// Same mapping as GetAffinityRequirement but over the class requirements. Each is an int
    /// widened to long, and an unhandled stat or an unset field yields 0.
    /// </summary>
    public long GetClassRequirement(BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType stats) {
      switch(stats) {
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.HP:
          return HpClassReq;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.ATTACK:
          return AttackClassReq;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.DEFENSE:
          return DefenseClassReq;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.MAGIC_ATTACK:
          return MagicAttackClassReq;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.MAGIC_DEFENSE:
          return MagicDefenseClassReq;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.SPEED:
          return SpeedClassReq;
        default:
          return 0;
      }
    }

    /// <summary>
    /// Rarity requirements are required fields stored as long, so unlike class and affinity they
    /// are returned at full width. An unhandled StatsType still yields 0.
    /// </summary>
    public long GetRarityRequirement(BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType stats) {
      switch(stats) {
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.HP:
          return HpRarityReq;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.ATTACK:
          return AttackRarityReq;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.DEFENSE:
          return DefenseRarityReq;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.MAGIC_ATTACK:
          return MagicAttackRarityReq;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.MAGIC_DEFENSE:
          return MagicDefenseRarityReq;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.SPEED:
          return SpeedRarityReq;
        default:
          return 0;
      }
    }

    /// <summary>
    /// Unchecked cast to CardClass, mirroring GetAffinityRequirementEnum; an out-of-range number
    /// becomes an unnamed CardClass value rather than an error.
    /// </summary>
    public BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.CardClass GetClassRequirementEnum(BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType stats) {
      return (BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.CardClass) GetClassRequirement(stats);
    }

    /// <summary>
    /// Returns the CardClass member name, or the plain digits when no member carries that value.
    /// </summary>
    public string GetCardClassRequirementString(BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType stats) {
      return GetClassRequirementEnum(stats).ToString();
    }

    /// <summary>
    /// Returns the stat's increment as a double. The default branch gives 0.0 for any other
    /// StatsType, which is indistinguishable from a configured increment of 0.
    /// </summary>
    public double GetSlotBonusValue(BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType stats) {
      switch(stats) {
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.HP:
          return HpIncrement;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.ATTACK:
          return AttackIncrement;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.DEFENSE:
          return DefenseIncrement;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.MAGIC_ATTACK:
          return MagicAttackIncrement;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.MAGIC_DEFENSE:
          return MagicDefenseIncrement;
        case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.SPEED:
          return SpeedIncrement;
        default:
          return 0;
      }
    }

    /// <summary>
    /// Fills this object from a Thrift struct. Local flags track the thirteen required fields,
    /// while optional fields record their presence through their setters. Each field is matched by
    /// ID and its wire type is checked; on a type mismatch or an unknown ID the value is skipped,
    /// which keeps the stream aligned for the next field.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // These locals, not __isset, decide validation. Only fields seen in this stream count, so
      // values already held by the object from earlier use do not satisfy the checks.
      bool isset_id = false;
      bool isset_hpIncrement = false;
      bool isset_hpRarityReq = false;
      bool isset_attackIncrement = false;
      bool isset_attackRarityReq = false;
      bool isset_defenseIncrement = false;
      bool isset_defenseRarityReq = false;
      bool isset_magicAttackIncrement = false;
      bool isset_magicAttackRarityReq = false;
      bool isset_magicDefenseIncrement = false;
      bool isset_magicDefenseRarityReq = false;
      bool isset_speedIncrement = false;
      bool isset_speedRarityReq = false;
      TField field;
      iprot.ReadStructBegin();
      // Loops until the Stop marker. Field order on the wire does not matter, and a repeated ID
      // simply overwrites the earlier value.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          // If field 1 arrives as, say, I32 instead of I64, it is skipped and isset_id stays
          // false. The read then fails at the end even though a field numbered 1 was present.
          case 1:
            if (field.Type == TType.I64) {
              Id = iprot.ReadI64();
              isset_id = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Double) {
              HpIncrement = iprot.ReadDouble();
              isset_hpIncrement = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              HpRarityReq = iprot.ReadI64();
              isset_hpRarityReq = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // Optional field with no local flag. Assigning through HpClassReq marks
            // __isset.hpClassReq, so a later Write round-trips the value.
            if (field.Type == TType.I32) {
              HpClassReq = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              HpAffinityReq = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Double) {
              AttackIncrement = iprot.ReadDouble();
              isset_attackIncrement = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I64) {
              AttackRarityReq = iprot.ReadI64();
              isset_attackRarityReq = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              AttackClassReq = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              AttackAffinityReq = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Double) {
              DefenseIncrement = iprot.ReadDouble();
              isset_defenseIncrement = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I64) {
              DefenseRarityReq = iprot.ReadI64();
              isset_defenseRarityReq = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              DefenseClassReq = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              DefenseAffinityReq = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Double) {
              MagicAttackIncrement = iprot.ReadDouble();
              isset_magicAttackIncrement = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I64) {
              MagicAttackRarityReq = iprot.ReadI64();
              isset_magicAttackRarityReq = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I32) {
              MagicAttackClassReq = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I32) {
              MagicAttackAffinityReq = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Double) {
              MagicDefenseIncrement = iprot.ReadDouble();
              isset_magicDefenseIncrement = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.I64) {
              MagicDefenseRarityReq = iprot.ReadI64();
              isset_magicDefenseRarityReq = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              MagicDefenseClassReq = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.I32) {
              MagicDefenseAffinityReq = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.Double) {
              SpeedIncrement = iprot.ReadDouble();
              isset_speedIncrement = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.I64) {
              SpeedRarityReq = iprot.ReadI64();
              isset_speedRarityReq = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.I32) {
              SpeedClassReq = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.I32) {
              SpeedAffinityReq = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Fields with IDs outside 1 to 25 are skipped, so input carrying extra fields still
          // reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Every ReadFieldBegin is paired with ReadFieldEnd, including for skipped fields, before
        // the next field header is read.
        iprot.ReadFieldEnd();
      }
      // The struct is closed before any required-field check, so the whole struct has been
      // consumed from the stream before a throw.
      iprot.ReadStructEnd();
      // Checks run in field-ID order, and the first missing required field raises INVALID_DATA.
      // Values assigned before the throw stay on the object, so a failed Read leaves it partly
      // updated.
      if (!isset_id)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_hpIncrement)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_hpRarityReq)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_attackIncrement)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_attackRarityReq)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_defenseIncrement)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_defenseRarityReq)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_magicAttackIncrement)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_magicAttackRarityReq)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_magicDefenseIncrement)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_magicDefenseRarityReq)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_speedIncrement)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_speedRarityReq)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Emits fields in ascending ID order, reusing one TField and reassigning its name, type and ID
    /// before each WriteFieldBegin. Required fields are written unconditionally without checking
    /// that they were ever set. A default-constructed object therefore writes zeros, which Read
    /// accepts.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SoulFusion");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "id";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Id);
      oprot.WriteFieldEnd();
      field.Name = "hpIncrement";
      field.Type = TType.Double;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(HpIncrement);
      oprot.WriteFieldEnd();
      field.Name = "hpRarityReq";
      field.Type = TType.I64;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(HpRarityReq);
      oprot.WriteFieldEnd();
      // Optional fields appear only when their flag is set. After HpClassReq = 0 the field is sent
      // carrying 0; if HpClassReq was never assigned, it is left out and the reader keeps its own
      // default.
      if (__isset.hpClassReq) {
        field.Name = "hpClassReq";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(HpClassReq);
        oprot.WriteFieldEnd();
      }
      if (__isset.hpAffinityReq) {
        field.Name = "hpAffinityReq";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(HpAffinityReq);
        oprot.WriteFieldEnd();
      }
      // The attack group repeats the HP pattern: two required fields, then two flag-gated optional
      // ones.
      field.Name = "attackIncrement";
      field.Type = TType.Double;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(AttackIncrement);
      oprot.WriteFieldEnd();
      field.Name = "attackRarityReq";
      field.Type = TType.I64;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(AttackRarityReq);
      oprot.WriteFieldEnd();
      if (__isset.attackClassReq) {
        field.Name = "attackClassReq";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AttackClassReq);
        oprot.WriteFieldEnd();
      }
      if (__isset.attackAffinityReq) {
        field.Name = "attackAffinityReq";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AttackAffinityReq);
        oprot.WriteFieldEnd();
      }
      field.Name = "defenseIncrement";
      field.Type = TType.Double;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(DefenseIncrement);
      oprot.WriteFieldEnd();
      field.Name = "defenseRarityReq";
      field.Type = TType.I64;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(DefenseRarityReq);
      oprot.WriteFieldEnd();
      if (__isset.defenseClassReq) {
        field.Name = "defenseClassReq";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DefenseClassReq);
        oprot.WriteFieldEnd();
      }
      if (__isset.defenseAffinityReq) {
        field.Name = "defenseAffinityReq";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DefenseAffinityReq);
        oprot.WriteFieldEnd();
      }
      field.Name = "magicAttackIncrement";
      field.Type = TType.Double;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(MagicAttackIncrement);
      oprot.WriteFieldEnd();
      field.Name = "magicAttackRarityReq";
      field.Type = TType.I64;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(MagicAttackRarityReq);
      oprot.WriteFieldEnd();
      // The flag is checked at write time, so a value set on the property between construction and
      // Write is included.
      if (__isset.magicAttackClassReq) {
        field.Name = "magicAttackClassReq";
        field.Type = TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MagicAttackClassReq);
        oprot.WriteFieldEnd();
      }
      if (__isset.magicAttackAffinityReq) {
        field.Name = "magicAttackAffinityReq";
        field.Type = TType.I32;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MagicAttackAffinityReq);
        oprot.WriteFieldEnd();
      }
      field.Name = "magicDefenseIncrement";
      field.Type = TType.Double;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(MagicDefenseIncrement);
      oprot.WriteFieldEnd();
      field.Name = "magicDefenseRarityReq";
      field.Type = TType.I64;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(MagicDefenseRarityReq);
      oprot.WriteFieldEnd();
      if (__isset.magicDefenseClassReq) {
        field.Name = "magicDefenseClassReq";
        field.Type = TType.I32;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MagicDefenseClassReq);
        oprot.WriteFieldEnd();
      }
      if (__isset.magicDefenseAffinityReq) {
        field.Name = "magicDefenseAffinityReq";
        field.Type = TType.I32;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MagicDefenseAffinityReq);
        oprot.WriteFieldEnd();
      }
      field.Name = "speedIncrement";
      field.Type = TType.Double;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(SpeedIncrement);
      oprot.WriteFieldEnd();
      field.Name = "speedRarityReq";
      field.Type = TType.I64;
      field.ID = 23;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(SpeedRarityReq);
      oprot.WriteFieldEnd();
      if (__isset.speedClassReq) {
        field.Name = "speedClassReq";
        field.Type = TType.I32;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SpeedClassReq);
        oprot.WriteFieldEnd();
      }
      if (__isset.speedAffinityReq) {
        field.Name = "speedAffinityReq";
        field.Type = TType.I32;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SpeedAffinityReq);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the field list, and Read's loop exits when it sees it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints all twenty-five values in field-ID order, including optional ones whose flag is
    /// false, so an unset requirement appears as 0 just like an explicit 0. StringBuilder.Append
    /// formats the doubles with the current culture, so the decimal separator can vary between
    /// machines.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SoulFusion(");
      __sb.Append("Id: ");
      __sb.Append(Id);
      __sb.Append(",HpIncrement: ");
      __sb.Append(HpIncrement);
      __sb.Append(",HpRarityReq: ");
      __sb.Append(HpRarityReq);
      __sb.Append(",HpClassReq: ");
      __sb.Append(HpClassReq);
      __sb.Append(",HpAffinityReq: ");
      __sb.Append(HpAffinityReq);
      __sb.Append(",AttackIncrement: ");
      __sb.Append(AttackIncrement);
      __sb.Append(",AttackRarityReq: ");
      __sb.Append(AttackRarityReq);
      __sb.Append(",AttackClassReq: ");
      __sb.Append(AttackClassReq);
      __sb.Append(",AttackAffinityReq: ");
      __sb.Append(AttackAffinityReq);
      __sb.Append(",DefenseIncrement: ");
      __sb.Append(DefenseIncrement);
      __sb.Append(",DefenseRarityReq: ");
      __sb.Append(DefenseRarityReq);
      __sb.Append(",DefenseClassReq: ");
      __sb.Append(DefenseClassReq);
      __sb.Append(",DefenseAffinityReq: ");
      __sb.Append(DefenseAffinityReq);
      __sb.Append(",MagicAttackIncrement: ");
      __sb.Append(MagicAttackIncrement);
      __sb.Append(",MagicAttackRarityReq: ");
      __sb.Append(MagicAttackRarityReq);
      __sb.Append(",MagicAttackClassReq: ");
      __sb.Append(MagicAttackClassReq);
      __sb.Append(",MagicAttackAffinityReq: ");
      __sb.Append(MagicAttackAffinityReq);
      __sb.Append(",MagicDefenseIncrement: ");
      __sb.Append(MagicDefenseIncrement);
      __sb.Append(",MagicDefenseRarityReq: ");
      __sb.Append(MagicDefenseRarityReq);
      __sb.Append(",MagicDefenseClassReq: ");
      __sb.Append(MagicDefenseClassReq);
      __sb.Append(",MagicDefenseAffinityReq: ");
      __sb.Append(MagicDefenseAffinityReq);
      __sb.Append(",SpeedIncrement: ");
      __sb.Append(SpeedIncrement);
      __sb.Append(",SpeedRarityReq: ");
      __sb.Append(SpeedRarityReq);
      __sb.Append(",SpeedClassReq: ");
      __sb.Append(SpeedClassReq);
      __sb.Append(",SpeedAffinityReq: ");
      __sb.Append(SpeedAffinityReq);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
