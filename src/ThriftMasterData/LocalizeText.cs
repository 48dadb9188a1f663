/*
 * Holds one localized string entry and moves it to and from a Thrift protocol stream: an Id string
 * plus one text for each language column (En, Es, Fr, It, De, Ru). All seven fields are required.
 * Read fails with INVALID_DATA if any of them is absent once the struct ends, and Write always
 * emits all seven in ID order 1 to 7. Unlike the tip and news records, the key here is a string,
 * and there are no optional fields, so no presence flags are kept.
 */
#pragma warning disable Thrift.SourceGenerator

using BridaFen.Pulse.Domain.Models;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace ThriftMasterData
{
  [System.Serializable]
  public class LocalizeText : MasterDataModel, IDataModel, IMasterDataModel, ILocalizeText, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public LocalizeText()
    {
    }

    /// <summary>
    /// Assigns every field, so the record is complete for Write straight away. A null argument is
    /// stored as given.
    /// </summary>
    public LocalizeText(
      string id,
      string en,
      string es,
      string fr,
      string it,
      string de,
      string ru
      ) : this()
    {
      this.Id = id;
      this.En = en;
      this.Es = es;
      this.Fr = fr;
      this.It = it;
      this.De = de;
      this.Ru = ru;
    }

    /// <summary>
    /// Key read from field 1; here the identifier is text rather than the long used by the tip and
    /// news records.
    /// </summary>
    public string Id { get; set; }

    public string En { get; set; }

    public string Es { get; set; }

    public string Fr { get; set; }

    public string It { get; set; }

    public string De { get; set; }

    public string Ru { get; set; }

    /// <summary>
    /// Reads fields until the Stop marker, matching each by ID 1 to 7, and every one must arrive as
    /// a string. A field with a matching ID but another wire type is skipped, and then counts as
    /// absent. Unknown IDs are skipped as well, and a repeated ID keeps its last value.
    /// </summary>
    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      // One flag per column, and all seven must be true once the struct is closed.
      bool isset_id = false;
      bool isset_en = false;
      bool isset_es = false;
      bool isset_fr = false;
      bool isset_it = false;
      bool isset_de = false;
      bool isset_ru = false;
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              Id = iprot.ReadString();
              isset_id = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              En = iprot.ReadString();
              isset_en = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              Es = iprot.ReadString();
              isset_es = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              Fr = iprot.ReadString();
              isset_fr = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              It = iprot.ReadString();
              isset_it = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              De = iprot.ReadString();
              isset_de = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              Ru = iprot.ReadString();
              isset_ru = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Skipping unrecognised IDs lets a record that carries extra columns still load. Those
          // columns are dropped and are not written back by Write.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The checks run in ID order, so the first missing field stops the read. Any properties set
      // before the throw remain on this instance.
      if (!isset_id)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_en)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_es)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_fr)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_it)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_de)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_ru)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Emits all seven columns in ID order with no presence checks. It reuses one TField instance,
    /// overwriting its name, type and ID before each WriteFieldBegin.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LocalizeText");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "id";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Id);
      oprot.WriteFieldEnd();
      field.Name = "en";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(En);
      oprot.WriteFieldEnd();
      field.Name = "es";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Es);
      oprot.WriteFieldEnd();
      field.Name = "fr";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Fr);
      oprot.WriteFieldEnd();
      field.Name = "it";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(It);
      oprot.WriteFieldEnd();
      field.Name = "de";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(De);
      oprot.WriteFieldEnd();
      field.Name = "ru";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Ru);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints Id and every language column. A null column shows as an empty value after its label,
    /// because StringBuilder.Append ignores a null string.
    /// </summary>
    public override string ToString()
    {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("LocalizeText(");
      __sb.Append("Id: ");
      __sb.Append(Id);
      __sb.Append(",En: ");
      __sb.Append(En);
      __sb.Append(",Es: ");
      __sb.Append(Es);
      __sb.Append(",Fr: ");
      __sb.Append(Fr);
      __sb.Append(",It: ");
      __sb.Append(It);
      __sb.Append(",De: ");
      __sb.Append(De);
      __sb.Append(",Ru: ");
      __sb.Append(Ru);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
