namespace ThriftMasterData
{

  #if !UNITY_WEBPLAYER

  [System.Serializable]

  #endif

  public class Rarity : BridaFen.Pulse.Domain.Models.MasterDataModel, BridaFen.Pulse.Domain.Models.IDataModel, BridaFen.Pulse.Domain.Models.IMasterDataModel, BridaFen.Pulse.Domain.Models.IRarity, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public Rarity()
    {
    }

    public Rarity(long id, string name, int minMaxLevel, int maxMaxLevel, int fusionNumber, int fusionLevels) : this()
    {
      this.Id = id;
      this.Name = name;
      this.MinMaxLevel = minMaxLevel;
      this.MaxMaxLevel = maxMaxLevel;
      this.FusionNumber = fusionNumber;
      this.FusionLevels = fusionLevels;
    }

    public long Id { get; set; }

    public string Name { get; set; }

    public int MinMaxLevel { get; set; }

    public int MaxMaxLevel { get; set; }

    public int FusionNumber { get; set; }

    public int FusionLevels { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_id = false;
      bool isset_name = false;
      bool isset_minMaxLevel = false;
      bool isset_maxMaxLevel = false;
      bool isset_fusionNumber = false;
      bool isset_fusionLevels = false;
      iprot.ReadStructBegin ();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin ();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I64) {
              Id = iprot.ReadI64 ();
              isset_id = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Name = iprot.ReadString ();
              isset_name = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              MinMaxLevel = iprot.ReadI32 ();
              isset_minMaxLevel = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              MaxMaxLevel = iprot.ReadI32 ();
              isset_maxMaxLevel = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              FusionNumber = iprot.ReadI32 ();
              isset_fusionNumber = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              FusionLevels = iprot.ReadI32 ();
              isset_fusionLevels = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd ();
      }
      iprot.ReadStructEnd ();
      if (!isset_id)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_name)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_minMaxLevel)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_maxMaxLevel)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_fusionNumber)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_fusionLevels)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write (Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct ("Rarity");
      oprot.WriteStructBegin (struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField ();
      field.Name = "id";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin (field);
      oprot.WriteI64 (Id);
      oprot.WriteFieldEnd ();
      field.Name = "name";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin (field);
      oprot.WriteString (Name);
      oprot.WriteFieldEnd ();
      field.Name = "minMaxLevel";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin (field);
      oprot.WriteI32 (MinMaxLevel);
      oprot.WriteFieldEnd ();
      field.Name = "maxMaxLevel";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin (field);
      oprot.WriteI32 (MaxMaxLevel);
      oprot.WriteFieldEnd ();
      field.Name = "fusionNumber";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin (field);
      oprot.WriteI32 (FusionNumber);
      oprot.WriteFieldEnd ();
      field.Name = "fusionLevels";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin (field);
      oprot.WriteI32 (FusionLevels);
      oprot.WriteFieldEnd ();
      oprot.WriteFieldStop ();
      oprot.WriteStructEnd ();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder ("Rarity(");
      __sb.Append ("Id: ");
      __sb.Append (Id);
      __sb.Append (",Name: ");
      __sb.Append (Name);
      __sb.Append (",MinMaxLevel: ");
      __sb.Append (MinMaxLevel);
      __sb.Append (",MaxMaxLevel: ");
      __sb.Append (MaxMaxLevel);
      __sb.Append (",FusionNumber: ");
      __sb.Append (FusionNumber);
      __sb.Append (",FusionLevels: ");
      __sb.Append (FusionLevels);
      __sb.Append (")");
      return __sb.ToString ();
    }

  }

}
