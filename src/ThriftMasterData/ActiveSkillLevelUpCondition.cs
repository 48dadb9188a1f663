using System;

namespace ThriftMasterData
{

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class ActiveSkillLevelUpCondition : BridaFen.Pulse.Domain.Models.MasterDataModel, BridaFen.Pulse.Domain.Models.IDataModel, BridaFen.Pulse.Domain.Models.IMasterDataModel, BridaFen.Pulse.Domain.Models.IActiveSkillLevelUpCondition, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

    public ActiveSkillLevelUpCondition() {
    }

    public ActiveSkillLevelUpCondition(long id, int profileId, int level, double rate, int pain) : this() {
      this.Id = id;
      this.ProfileId = profileId;
      this.Level = level;
      this.Rate = rate;
      this.Pain = pain;
    }

    /// <summary>
    /// The ID uniquely identifying this entry within the master data repository.
    /// </summary>
    public long Id { get; set; }

    /// <summary>
    /// The character profile for which these level-up conditions apply.
    /// </summary>
    public int ProfileId { get; set; }

    /// <summary>
    /// The level that the skill should reach.
    /// </summary>
    public int Level { get; set; }

    /// <summary>
    /// The probability for eagerness accumulating in secondary skill.
    /// </summary>
    public double Rate { get; set; }

    public int Pain { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      bool isset_id = false;
      bool isset_profileId = false;
      bool isset_level = false;
      bool isset_rate = false;
      bool isset_pain = false;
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              ProfileId = iprot.ReadI32();
              isset_profileId = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Level = iprot.ReadI32();
              isset_level = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Double) {
              Rate = iprot.ReadDouble();
              isset_rate = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Pain = iprot.ReadI32();
              isset_pain = true;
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
      if (!isset_profileId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_level)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_rate)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_pain)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ActiveSkillLevelUpCondition");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "id";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Id);
      oprot.WriteFieldEnd();
      field.Name = "profileId";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ProfileId);
      oprot.WriteFieldEnd();
      field.Name = "level";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Level);
      oprot.WriteFieldEnd();
      field.Name = "rate";
      field.Type = Thrift.Protocol.TType.Double;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Rate);
      oprot.WriteFieldEnd();
      field.Name = "pain";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Pain);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("ActiveSkillLevelUpCondition(");
      __sb.Append("Id: ");
      __sb.Append(Id);
      __sb.Append(",ProfileId: ");
      __sb.Append(ProfileId);
      __sb.Append(",Level: ");
      __sb.Append(Level);
      __sb.Append(",Rate: ");
      __sb.Append(Rate);
      __sb.Append(",Pain: ");
      __sb.Append(Pain);
      __sb.Append(")");
      return __sb.ToString();
    }
    
  }
}
