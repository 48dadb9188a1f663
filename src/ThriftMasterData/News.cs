/*
 * Holds one news entry, moves it to and from a Thrift protocol stream, and adds time and text
 * helpers on top of the stored fields. Five fields are required: id, title, titleLK, startAt and
 * endAt. Seven more are optional and tracked by public __isset flags; their setters raise these
 * flags, and Write consults them to decide what to emit. StartAt and EndAt are Unix seconds:
 * StartDate turns StartAt into a local DateTime, and IsStarted, IsEnded and IsLive compare both
 * values against ServerTime.CurrentServerUnixTime. The Localized properties look up TitleLK,
 * DescLK and UrlLK through localizationService on every access rather than caching a result.
 */
#pragma warning disable Thrift.SourceGenerator

using Thrift;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Supernova.Client;
using System;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace ThriftMasterData
{
  [System.Serializable]
  public class News : LocalizedDataModel, IDataModel, ILocalizedDataModel, IMasterDataModel, INews, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public News()
    {
    }

    /// <summary>
    /// Sets only the five required fields. Every optional field keeps its default with its flag
    /// false, so Write omits it.
    /// </summary>
    public News(
      long id,
      string title,
      string titleLK,
      int startAt,
      int endAt
      ) : this()
    {
      this.Id = id;
      this.Title = title;
      this.TitleLK = titleLK;
      this.StartAt = startAt;
      this.EndAt = endAt;
    }
    
    /// <summary>
    /// Each access makes a fresh lookup keyed by TitleLK with an empty argument array. Nothing is
    /// cached on the record, so the result is whatever the service returns at that moment.
    /// </summary>
    public string LocalizedTitle =>
      this.localizationService.GetStringForKey(TitleLK, new object[0]);

    /// <summary>
    /// DescLK is optional, so when it was never set or read the key passed here is null.
    /// </summary>
    public string LocalizedDescription =>
      this.localizationService.GetStringForKey(DescLK, new object[0]);

    public string LocalizedUrl =>
      this.localizationService.GetStringForKey(UrlLK, new object[0]);

    /// <summary>
    /// Counts StartAt seconds from the Unix epoch in UTC, then converts to the machine's local
    /// zone. For example, StartAt = 86400 gives exactly one day after the epoch in UTC before that
    /// conversion.
    /// </summary>
    public DateTime StartDate => 
      new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(StartAt).ToLocalTime();

    /// <summary>
    /// Inclusive at the boundary: when the server time equals EndAt, the item already counts as
    /// ended.
    /// </summary>
    public bool IsEnded => 
      ServerTime.CurrentServerUnixTime >= EndAt;

    /// <summary>
    /// Also inclusive: the item counts as started from the second equal to StartAt onward.
    /// </summary>
    public bool IsStarted =>
      ServerTime.CurrentServerUnixTime >= StartAt;

    /// <summary>
    /// Live means StartAt &lt;= now &lt; EndAt. With StartAt = 100 and EndAt = 200, now = 150 is
    /// live and now = 200 is not. If EndAt &lt;= StartAt, the item is never live.
    /// </summary>
    public bool IsLive => 
      IsStarted && !IsEnded;

    public long Id { get; set; }

    public string Title { get; set; }

    public string TitleLK { get; set; }

    public int StartAt { get; set; }

    public int EndAt { get; set; }

    /// <summary>
    /// Each optional setter raises its __isset flag even for false, 0 or null. Read assigns through
    /// these setters, so the flags reflect exactly the optional fields that arrived.
    /// </summary>
    public bool Announcement
    {
      get
      {
        return this._announcement;
      }
      set
      {
        __isset.announcement = true;
        this._announcement = value;
      }
    }

    /// <summary>
    /// For value-type fields such as this one, the getter cannot tell a stored 0 from an absent
    /// field; only __isset.announcementDisplayOrder can.
    /// </summary>
    public int AnnouncementDisplayOrder
    {
      get
      {
        return this._announcementDisplayOrder;
      }
      set
      {
        __isset.announcementDisplayOrder = true;
        this._announcementDisplayOrder = value;
      }
    }

    public string Url
    {
      get
      {
        return this._url;
      }
      set
      {
        __isset.url = true;
        this._url = value;
      }
    }

    public string UrlLK
    {
      get
      {
        return this._urlLK;
      }
      set
      {
        __isset.urlLK = true;
        this._urlLK = value;
      }
    }

    public bool NewsList
    {
      get
      {
        return this._newsList;
      }
      set
      {
        __isset.newsList = true;
        this._newsList = value;
      }
    }

    public string Desc
    {
      get
      {
        return this._desc;
      }
      set
      {
        __isset.desc = true;
        this._desc = value;
      }
    }

    public string DescLK
    {
      get
      {
        return this._descLK;
      }
      set
      {
        __isset.descLK = true;
        this._descLK = value;
      }
    }

    /// <summary>
    /// Consumes one struct field by field until Stop. A known ID with an unexpected wire type is
    /// skipped, as are unknown IDs, and a repeated ID keeps its last value. Optional fields 6 to 12
    /// are assigned through their setters, so their flags come from the stream, while the required
    /// ones are tracked in local flags.
    /// </summary>
    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      bool isset_id = false;
      bool isset_title = false;
      bool isset_titleLK = false;
      bool isset_startAt = false;
      bool isset_endAt = false;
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
            if (field.Type == Thrift.Protocol.TType.I64) {
              Id = iprot.ReadI64();
              isset_id = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Title = iprot.ReadString();
              isset_title = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              TitleLK = iprot.ReadString();
              isset_titleLK = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              StartAt = iprot.ReadI32();
              isset_startAt = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              EndAt = iprot.ReadI32();
              isset_endAt = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Announcement = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              AnnouncementDisplayOrder = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.String) {
              Url = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.String) {
              UrlLK = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              NewsList = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.String) {
              Desc = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.String) {
              DescLK = iprot.ReadString();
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
      // The five required fields are verified only after ReadStructEnd. The first missing one
      // throws INVALID_DATA, leaving any already-assigned properties on this instance.
      if (!isset_id)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_title)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_titleLK)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_startAt)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_endAt)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes fields 1 to 5 unconditionally, then optional fields 6 to 12 in ID order as their
    /// flags allow. It ends with the Stop marker that Read waits for.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("News");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "id";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Id);
      oprot.WriteFieldEnd();
      field.Name = "title";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Title);
      oprot.WriteFieldEnd();
      field.Name = "titleLK";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(TitleLK);
      oprot.WriteFieldEnd();
      field.Name = "startAt";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(StartAt);
      oprot.WriteFieldEnd();
      field.Name = "endAt";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EndAt);
      oprot.WriteFieldEnd();
      // Bool and int optionals are gated by the flag alone, so a flagged false or 0 is still
      // written.
      if (__isset.announcement) {
        field.Name = "announcement";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Announcement);
        oprot.WriteFieldEnd();
      }
      if (__isset.announcementDisplayOrder) {
        field.Name = "announcementDisplayOrder";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AnnouncementDisplayOrder);
        oprot.WriteFieldEnd();
      }
      // String optionals also need a non-null value. Url set to null raises the flag, but the
      // field is still left out.
      if ((Url != null) && __isset.url) {
        field.Name = "url";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Url);
        oprot.WriteFieldEnd();
      }
      if ((UrlLK != null) && __isset.urlLK) {
        field.Name = "urlLK";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UrlLK);
        oprot.WriteFieldEnd();
      }
      if (__isset.newsList) {
        field.Name = "newsList";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(NewsList);
        oprot.WriteFieldEnd();
      }
      if ((Desc != null) && __isset.desc) {
        field.Name = "desc";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Desc);
        oprot.WriteFieldEnd();
      }
      if ((DescLK != null) && __isset.descLK) {
        field.Name = "descLK";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescLK);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every property, including unset optionals, which appear as false, 0 or an empty value
    /// after their label.
    /// </summary>
    public override string ToString()
    {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("News(");
      __sb.Append("Id: ");
      __sb.Append(Id);
      __sb.Append(",Title: ");
      __sb.Append(Title);
      __sb.Append(",TitleLK: ");
      __sb.Append(TitleLK);
      __sb.Append(",StartAt: ");
      __sb.Append(StartAt);
      __sb.Append(",EndAt: ");
      __sb.Append(EndAt);
      __sb.Append(",Announcement: ");
      __sb.Append(Announcement);
      __sb.Append(",AnnouncementDisplayOrder: ");
      __sb.Append(AnnouncementDisplayOrder);
      __sb.Append(",Url: ");
      __sb.Append(Url);
      __sb.Append(",UrlLK: ");
      __sb.Append(UrlLK);
      __sb.Append(",NewsList: ");
      __sb.Append(NewsList);
      __sb.Append(",Desc: ");
      __sb.Append(Desc);
      __sb.Append(",DescLK: ");
      __sb.Append(DescLK);
      __sb.Append(")");
      return __sb.ToString();
    }

    // Isset struct
    [System.Serializable]
    public struct Isset {
      public bool announcement;
      public bool announcementDisplayOrder;
      public bool url;
      public bool urlLK;
      public bool newsList;
      public bool desc;
      public bool descLK;
    }
    /// <summary>
    /// Public and mutable, so a caller can clear a flag to keep that field out of Write while the
    /// stored value stays.
    /// </summary>
    public Isset __isset;

    private bool _announcement;

    private int _announcementDisplayOrder;

    private string _url;

    private string _urlLK;

    private bool _newsList;

    private string _desc;

    private string _descLK;
  }
}
