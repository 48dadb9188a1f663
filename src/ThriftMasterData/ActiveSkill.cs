using System;
using System.Collections.Generic;

namespace ThriftMasterData
{

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class ActiveSkill : BridaFen.Pulse.Domain.Models.LocalizedDataModel, BridaFen.Pulse.Domain.Models.IDataModel, BridaFen.Pulse.Domain.Models.ILocalizedDataModel, BridaFen.Pulse.Domain.Models.IMasterDataModel, BridaFen.Pulse.Domain.Models.IActiveSkill, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

    public ActiveSkill() {
    }

    public ActiveSkill(long id, string name, string nameLK, string desc, string descLK, int numTriggers, long cutInId, int skillStrategy, int triggerType, List<string> skillDescriptors) : this() {
      this.Id = id;
      this.Name = name;
      this.NameLK = nameLK;
      this.Desc = desc;
      this.DescLK = descLK;
      this.NumTriggers = numTriggers;
      this.CutInId = cutInId;
      this.SkillStrategy = skillStrategy;
      this.TriggerType = triggerType;
      this.SkillDescriptors = skillDescriptors;
    }

    #region IActiveSkill maps to Thrift serialized fields
    public bool HasDescriptors
    {
      get { return SkillDescriptors.Count > 0; }
    }
    
    public BridaFen.Pulse.Domain.Models.IActiveSkillDescriptors[] SkillDescriptorModels
    {
      get {
        if (HasDescriptors)
        {
          var skillDescriptors = DataModelService.GetDictionaryMasterDataModel<string, BridaFen.Pulse.Domain.Models.IActiveSkillDescriptors>();
          var objs = new List<BridaFen.Pulse.Domain.Models.IActiveSkillDescriptors>();
          for (var i = 0; i < SkillDescriptors.Count; i++)
          {
            if (skillDescriptors.ContainsKey(SkillDescriptors[i]))
              objs.Add(skillDescriptors[SkillDescriptors[i]]);
          }
          return objs.ToArray();
        }
        else
          return null;
      }
    }

    public BridaFen.Pulse.Domain.Models.IPrimitiveSkill PrimitiveSkill1Model
    {
      get {
        if (this.PrimitiveSkill1 == 0L)
          return null;
        return DataModelService.GetMasterDataModelEntryById<BridaFen.Pulse.Domain.Models.IPrimitiveSkill>(this.PrimitiveSkill1);
      }
    }

    public BridaFen.Pulse.Domain.Models.IPrimitiveSkill PrimitiveSkill2Model
    {
      get {
        if (this.PrimitiveSkill2 == 0L)
          return null;
        return DataModelService.GetMasterDataModelEntryById<BridaFen.Pulse.Domain.Models.IPrimitiveSkill>(this.PrimitiveSkill2);
      }
    }

    public BridaFen.Pulse.Domain.Models.IPrimitiveSkill PrimitiveSkill3Model
    {
      get {
        if (this.PrimitiveSkill3 == 0L)
          return null;
        return DataModelService.GetMasterDataModelEntryById<BridaFen.Pulse.Domain.Models.IPrimitiveSkill>(this.PrimitiveSkill3);
      }
    }
    
    public BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.SkillStrategy SkillStrategyEnum
    {
      get {
        return (BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.SkillStrategy)this.SkillStrategy;
      }
    }

    public BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.TriggerType TriggerTypeEnum
    {
      get {
        return (BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.TriggerType)this.TriggerType;
      }
    }

    public bool IsBlitz
    {
      get {
        return this.TriggerTypeEnum == BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.TriggerType.Blitz;
      }
    }

    public double GetPrimitiveSkill1BaseCoefficient(BridaFen.Pulse.Domain.Models.ICharacter character)
    {
      return GetPrimitiveSkillCoefficientWithLevel(this.PrimitiveSkill1Model, 1, character);
    }

    public double GetPrimitiveSkill2BaseCoefficient(BridaFen.Pulse.Domain.Models.ICharacter character)
    {
      return GetPrimitiveSkillCoefficientWithLevel(this.PrimitiveSkill2Model, 1, character);
    }

    public double GetPrimitiveSkill3BaseCoefficient(BridaFen.Pulse.Domain.Models.ICharacter character)
    {
      return GetPrimitiveSkillCoefficientWithLevel(this.PrimitiveSkill3Model, 1, character);
    }
    #endregion
    #region ILocalizedDataModel
    public string LocalizedName
    {
      get { return localizationService.GetStringForKey(this.NameLK); }
    }

    public string LocalizedDescriptionRaw
    {
      get { return localizationService.GetStringForKey(this.DescLK); }
    }
    #endregion
    #region IActiveSkill
    public string GetLocalizedDescriptionWithBaseLevelAndCharacter(BridaFen.Pulse.Domain.Models.ICharacter character)
    {
      var description = LocalizedDescriptionRaw;
      try {
        description = string.Format(LocalizedDescriptionRaw,
          (int)this.GetPrimitiveSkill1BaseCoefficient(character),
          (int)this.GetPrimitiveSkill2BaseCoefficient(character),
          (int)this.GetPrimitiveSkill3BaseCoefficient(character));
      }
      catch(Exception) {
      }

      return description;
    }

    public string GetLocalizedDescriptionWithLevelAndCharacter(long level, BridaFen.Pulse.Domain.Models.ICharacter character)
    {
      var description = LocalizedDescriptionRaw;
      try {
        description = string.Format(LocalizedDescriptionRaw,
          (int)this.GetPrimitiveSkillCoefficientWithLevel(this.PrimitiveSkill1Model, level, character),
          (int)this.GetPrimitiveSkillCoefficientWithLevel(this.PrimitiveSkill2Model, level, character),
          (int)this.GetPrimitiveSkillCoefficientWithLevel(this.PrimitiveSkill3Model, level, character));
      }
      catch(Exception) {
      }

      return description;
    }

    private double GetPrimitiveSkillCoefficientWithLevel(BridaFen.Pulse.Domain.Models.IPrimitiveSkill primitiveSkill, long skillLevel, BridaFen.Pulse.Domain.Models.ICharacter character)
    {
      if (primitiveSkill == null)
        return -1; // Invalid value

      var coefficient = primitiveSkill.GetCoefficientWithLevelAndCharacter(skillLevel, character);
      var roundedCoefficient = Math.Round(coefficient, 3, MidpointRounding.AwayFromZero); // Round to 3 decimal places
      return Math.Abs(Math.Ceiling(roundedCoefficient));
    }
    #endregion

    /// <summary>
    /// The ID uniquely identifying the active skill entry inside the master data repository.
    /// </summary>
    public long Id { get; set; }

    /// <summary>
    /// The name of the active skill.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// The localization key that is resolved to a localized name for the active skill.
    /// </summary>
    public string NameLK { get; set; }

    /// <summary>
    /// The description of the active skill.
    /// </summary>
    public string Desc { get; set; }

    /// <summary>
    /// The localization key that is resolved to a localized description for the active skill.
    /// </summary>
    public string DescLK { get; set; }

    /// <summary>
    /// The ID of the primitive skill that forms part of this active skill.
    /// </summary>
    public long PrimitiveSkill1
    {
      get
      {
        return _primitiveSkill1;
      }
      set
      {
        __isset.primitiveSkill1 = true;
        this._primitiveSkill1 = value;
      }
    }

    /// <summary>
    /// The ID of the primitive skill that forms part of this active skill.
    /// </summary>
    public long PrimitiveSkill2
    {
      get
      {
        return _primitiveSkill2;
      }
      set
      {
        __isset.primitiveSkill2 = true;
        this._primitiveSkill2 = value;
      }
    }

    /// <summary>
    /// The ID of the primitive skill that forms part of this active skill.
    /// </summary>
    public long PrimitiveSkill3
    {
      get
      {
        return _primitiveSkill3;
      }
      set
      {
        __isset.primitiveSkill3 = true;
        this._primitiveSkill3 = value;
      }
    }

    /// <summary>
    /// The number of triggers that no longer need to fill the HP button. Only relevant for berserk-type skills.
    /// </summary>
    public int NumTriggers { get; set; }

    /// <summary>
    /// The ID of the cut-in used with the active skill.
    /// </summary>
    public long CutInId { get; set; }

    /// <summary>
    /// The id of the SkillStrategy that is used for performing this active skill in multi battles.
    /// </summary>
    public int SkillStrategy { get; set; }

    /// <summary>
    /// The value of the TriggerType that this skill performs upon activation.
    /// </summary>
    public int TriggerType { get; set; }

    /// <summary>
    /// The keys of the IActiveSkillDescriptor instances(Strength/Acceleration/Endurance).
    /// </summary>
    public List<string> SkillDescriptors { get; set; }

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool primitiveSkill1;
      public bool primitiveSkill2;
      public bool primitiveSkill3;
    }
    private long _primitiveSkill1;
    private long _primitiveSkill2;
    private long _primitiveSkill3;

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      bool isset_id = false;
      bool isset_name = false;
      bool isset_nameLK = false;
      bool isset_desc = false;
      bool isset_descLK = false;
      bool isset_numTriggers = false;
      bool isset_cutInId = false;
      bool isset_skillStrategy = false;
      bool isset_triggerType = false;
      bool isset_skillDescriptors = false;
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I64) {
              Id = iprot.ReadI64();
              isset_id = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Name = iprot.ReadString();
              isset_name = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              NameLK = iprot.ReadString();
              isset_nameLK = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              Desc = iprot.ReadString();
              isset_desc = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              DescLK = iprot.ReadString();
              isset_descLK = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I64) {
              PrimitiveSkill1 = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I64) {
              PrimitiveSkill2 = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I64) {
              PrimitiveSkill3 = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              NumTriggers = iprot.ReadI32();
              isset_numTriggers = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I64) {
              CutInId = iprot.ReadI64();
              isset_cutInId = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.I32) {
              SkillStrategy = iprot.ReadI32();
              isset_skillStrategy = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TriggerType = iprot.ReadI32();
              isset_triggerType = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                SkillDescriptors = new List<string>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = null;
                  _elem2 = iprot.ReadString();
                  SkillDescriptors.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
              isset_skillDescriptors = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      if (!isset_id)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_name)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_nameLK)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_desc)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_descLK)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_numTriggers)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_cutInId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_skillStrategy)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_triggerType)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_skillDescriptors)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ActiveSkill");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "id";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Id);
      oprot.WriteFieldEnd();
      field.Name = "name";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Name);
      oprot.WriteFieldEnd();
      field.Name = "nameLK";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(NameLK);
      oprot.WriteFieldEnd();
      field.Name = "desc";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Desc);
      oprot.WriteFieldEnd();
      field.Name = "descLK";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(DescLK);
      oprot.WriteFieldEnd();
      if (__isset.primitiveSkill1) {
        field.Name = "primitiveSkill1";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PrimitiveSkill1);
        oprot.WriteFieldEnd();
      }
      if (__isset.primitiveSkill2) {
        field.Name = "primitiveSkill2";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PrimitiveSkill2);
        oprot.WriteFieldEnd();
      }
      if (__isset.primitiveSkill3) {
        field.Name = "primitiveSkill3";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PrimitiveSkill3);
        oprot.WriteFieldEnd();
      }
      field.Name = "numTriggers";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NumTriggers);
      oprot.WriteFieldEnd();
      field.Name = "cutInId";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(CutInId);
      oprot.WriteFieldEnd();
      field.Name = "skillStrategy";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SkillStrategy);
      oprot.WriteFieldEnd();
      field.Name = "triggerType";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(TriggerType);
      oprot.WriteFieldEnd();
      field.Name = "skillDescriptors";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, SkillDescriptors.Count));
        foreach (string _iter3 in SkillDescriptors)
        {
          oprot.WriteString(_iter3);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("ActiveSkill(");
      __sb.Append("Id: ");
      __sb.Append(Id);
      __sb.Append(",Name: ");
      __sb.Append(Name);
      __sb.Append(",NameLK: ");
      __sb.Append(NameLK);
      __sb.Append(",Desc: ");
      __sb.Append(Desc);
      __sb.Append(",DescLK: ");
      __sb.Append(DescLK);
      __sb.Append(",PrimitiveSkill1: ");
      __sb.Append(PrimitiveSkill1);
      __sb.Append(",PrimitiveSkill2: ");
      __sb.Append(PrimitiveSkill2);
      __sb.Append(",PrimitiveSkill3: ");
      __sb.Append(PrimitiveSkill3);
      __sb.Append(",NumTriggers: ");
      __sb.Append(NumTriggers);
      __sb.Append(",CutInId: ");
      __sb.Append(CutInId);
      __sb.Append(",SkillStrategy: ");
      __sb.Append(SkillStrategy);
      __sb.Append(",TriggerType: ");
      __sb.Append(TriggerType);
      __sb.Append(",SkillDescriptors: ");
      __sb.Append(SkillDescriptors);
      __sb.Append(")");
      return __sb.ToString();
    }
    
  }
}
