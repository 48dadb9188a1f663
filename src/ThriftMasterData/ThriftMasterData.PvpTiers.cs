namespace ThriftMasterData
{

  #if !UNITY_WEBPLAYER

  [System.Serializable]

  #endif

  public class PvpTiers : BridaFen.Pulse.Domain.Models.LocalizedDataModel, BridaFen.Pulse.Domain.Models.IDataModel, BridaFen.Pulse.Domain.Models.ILocalizedDataModel, BridaFen.Pulse.Domain.Models.IMasterDataModel, BridaFen.Pulse.Domain.Models.IPvpTiers, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public PvpTiers()
    {
    }

    public PvpTiers(long id, string name, string nameLK, string icon, int startLP, int endLP, int seasonResetLP, int matchingRange, bool canDemote, int demotionLPValue, int promotionLPValue, int winGold, long winRewardId, long loseRewardId, double defeatGoldMult, double twoStarGoldMult, double threeStarGoldMult, int twoStarRoundNumber, int threeStarRoundNumber, double epMult, double hpBoost) : this()
    {
      this.Id = id;
      this.Name = name;
      this.NameLK = nameLK;
      this.Icon = icon;
      this.StartLP = startLP;
      this.EndLP = endLP;
      this.SeasonResetLP = seasonResetLP;
      this.MatchingRange = matchingRange;
      this.CanDemote = canDemote;
      this.DemotionLPValue = demotionLPValue;
      this.PromotionLPValue = promotionLPValue;
      this.WinGold = winGold;
      this.WinRewardId = winRewardId;
      this.LoseRewardId = loseRewardId;
      this.DefeatGoldMult = defeatGoldMult;
      this.TwoStarGoldMult = twoStarGoldMult;
      this.ThreeStarGoldMult = threeStarGoldMult;
      this.TwoStarRoundNumber = twoStarRoundNumber;
      this.ThreeStarRoundNumber = threeStarRoundNumber;
      this.EpMult = epMult;
      this.HpBoost = hpBoost;
    }

    public string LocalizedName
    {
      get
      {
        return localizationService.GetStringForKey (NameLK);
      }
    }

    public int TotalLP
    {
      get
      {
        return EndLP - StartLP + (StartLP == 0 ? 0 : 1);
      }
    }

    public int GetRelativePoints (int totalPoint) 
    {
      return totalPoint - StartLP + (StartLP == 0 ? 0 : 1);
    }

    public int GetPointsToFinishTier (int totalPoint) {
      return EndLP - totalPoint;
    }

    public int GetPointsToNextTier (int totalPoint) {
      return GetPointsToFinishTier (totalPoint) + 1;
    }

    public bool IsHigher (BridaFen.Pulse.Domain.Models.IPvpTiers otherTier) 
    {
      return StartLP > otherTier.StartLP;
    }

    public long Id { get; set; }

    public string Name { get; set; }

    public string NameLK { get; set; }

    public string Icon { get; set; }

    public int StartLP { get; set; }

    public int EndLP { get; set; }

    public int SeasonResetLP { get; set; }

    public int MatchingRange { get; set; }

    public bool CanDemote { get; set; }

    public int DemotionLPValue { get; set; }

    public int PromotionLPValue { get; set; }

    public int WinGold { get; set; }

    public long WinRewardId { get; set; }

    public long LoseRewardId { get; set; }

    public double DefeatGoldMult { get; set; }

    public double TwoStarGoldMult { get; set; }

    public double ThreeStarGoldMult { get; set; }

    public int TwoStarRoundNumber { get; set; }

    public int ThreeStarRoundNumber { get; set; }

    public double EpMult { get; set; }

    public double HpBoost { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_id = false;
      bool isset_name = false;
      bool isset_nameLK = false;
      bool isset_icon = false;
      bool isset_startLP = false;
      bool isset_endLP = false;
      bool isset_seasonResetLP = false;
      bool isset_matchingRange = false;
      bool isset_canDemote = false;
      bool isset_demotionLPValue = false;
      bool isset_promotionLPValue = false;
      bool isset_winGold = false;
      bool isset_winRewardId = false;
      bool isset_loseRewardId = false;
      bool isset_defeatGoldMult = false;
      bool isset_twoStarGoldMult = false;
      bool isset_threeStarGoldMult = false;
      bool isset_twoStarRoundNumber = false;
      bool isset_threeStarRoundNumber = false;
      bool isset_epMult = false;
      bool isset_hpBoost = false;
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
            if (field.Type == Thrift.Protocol.TType.String) {
              NameLK = iprot.ReadString ();
              isset_nameLK = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              Icon = iprot.ReadString ();
              isset_icon = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              StartLP = iprot.ReadI32 ();
              isset_startLP = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              EndLP = iprot.ReadI32 ();
              isset_endLP = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              SeasonResetLP = iprot.ReadI32 ();
              isset_seasonResetLP = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              MatchingRange = iprot.ReadI32 ();
              isset_matchingRange = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              CanDemote = iprot.ReadBool ();
              isset_canDemote = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I32) {
              DemotionLPValue = iprot.ReadI32 ();
              isset_demotionLPValue = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.I32) {
              PromotionLPValue = iprot.ReadI32 ();
              isset_promotionLPValue = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.I32) {
              WinGold = iprot.ReadI32 ();
              isset_winGold = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.I64) {
              WinRewardId = iprot.ReadI64 ();
              isset_winRewardId = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.I64) {
              LoseRewardId = iprot.ReadI64 ();
              isset_loseRewardId = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == Thrift.Protocol.TType.Double) {
              DefeatGoldMult = iprot.ReadDouble ();
              isset_defeatGoldMult = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == Thrift.Protocol.TType.Double) {
              TwoStarGoldMult = iprot.ReadDouble ();
              isset_twoStarGoldMult = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == Thrift.Protocol.TType.Double) {
              ThreeStarGoldMult = iprot.ReadDouble ();
              isset_threeStarGoldMult = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TwoStarRoundNumber = iprot.ReadI32 ();
              isset_twoStarRoundNumber = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ThreeStarRoundNumber = iprot.ReadI32 ();
              isset_threeStarRoundNumber = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == Thrift.Protocol.TType.Double) {
              EpMult = iprot.ReadDouble ();
              isset_epMult = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == Thrift.Protocol.TType.Double) {
              HpBoost = iprot.ReadDouble ();
              isset_hpBoost = true;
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
      if (!isset_nameLK)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_icon)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_startLP)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_endLP)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_seasonResetLP)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_matchingRange)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_canDemote)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_demotionLPValue)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_promotionLPValue)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_winGold)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_winRewardId)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_loseRewardId)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_defeatGoldMult)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_twoStarGoldMult)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_threeStarGoldMult)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_twoStarRoundNumber)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_threeStarRoundNumber)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_epMult)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_hpBoost)
        throw new Thrift.Protocol.TProtocolException (Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write (Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct ("PvpTiers");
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
      field.Name = "nameLK";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin (field);
      oprot.WriteString (NameLK);
      oprot.WriteFieldEnd ();
      field.Name = "icon";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin (field);
      oprot.WriteString (Icon);
      oprot.WriteFieldEnd ();
      field.Name = "startLP";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin (field);
      oprot.WriteI32 (StartLP);
      oprot.WriteFieldEnd ();
      field.Name = "endLP";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin (field);
      oprot.WriteI32 (EndLP);
      oprot.WriteFieldEnd ();
      field.Name = "seasonResetLP";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin (field);
      oprot.WriteI32 (SeasonResetLP);
      oprot.WriteFieldEnd ();
      field.Name = "matchingRange";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin (field);
      oprot.WriteI32 (MatchingRange);
      oprot.WriteFieldEnd ();
      field.Name = "canDemote";
      field.Type = Thrift.Protocol.TType.Bool;
      field.ID = 9;
      oprot.WriteFieldBegin (field);
      oprot.WriteBool (CanDemote);
      oprot.WriteFieldEnd ();
      field.Name = "demotionLPValue";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin (field);
      oprot.WriteI32 (DemotionLPValue);
      oprot.WriteFieldEnd ();
      field.Name = "promotionLPValue";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin (field);
      oprot.WriteI32 (PromotionLPValue);
      oprot.WriteFieldEnd ();
      field.Name = "winGold";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 13;
      oprot.WriteFieldBegin (field);
      oprot.WriteI32 (WinGold);
      oprot.WriteFieldEnd ();
      field.Name = "winRewardId";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 14;
      oprot.WriteFieldBegin (field);
      oprot.WriteI64 (WinRewardId);
      oprot.WriteFieldEnd ();
      field.Name = "loseRewardId";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 15;
      oprot.WriteFieldBegin (field);
      oprot.WriteI64 (LoseRewardId);
      oprot.WriteFieldEnd ();
      field.Name = "defeatGoldMult";
      field.Type = Thrift.Protocol.TType.Double;
      field.ID = 16;
      oprot.WriteFieldBegin (field);
      oprot.WriteDouble (DefeatGoldMult);
      oprot.WriteFieldEnd ();
      field.Name = "twoStarGoldMult";
      field.Type = Thrift.Protocol.TType.Double;
      field.ID = 17;
      oprot.WriteFieldBegin (field);
      oprot.WriteDouble (TwoStarGoldMult);
      oprot.WriteFieldEnd ();
      field.Name = "threeStarGoldMult";
      field.Type = Thrift.Protocol.TType.Double;
      field.ID = 18;
      oprot.WriteFieldBegin (field);
      oprot.WriteDouble (ThreeStarGoldMult);
      oprot.WriteFieldEnd ();
      field.Name = "twoStarRoundNumber";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 19;
      oprot.WriteFieldBegin (field);
      oprot.WriteI32 (TwoStarRoundNumber);
      oprot.WriteFieldEnd ();
      field.Name = "threeStarRoundNumber";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 20;
      oprot.WriteFieldBegin (field);
      oprot.WriteI32 (ThreeStarRoundNumber);
      oprot.WriteFieldEnd ();
      field.Name = "epMult";
      field.Type = Thrift.Protocol.TType.Double;
      field.ID = 21;
      oprot.WriteFieldBegin (field);
      oprot.WriteDouble (EpMult);
      oprot.WriteFieldEnd ();
      field.Name = "hpBoost";
      field.Type = Thrift.Protocol.TType.Double;
      field.ID = 22;
      oprot.WriteFieldBegin (field);
      oprot.WriteDouble (HpBoost);
      oprot.WriteFieldEnd ();
      oprot.WriteFieldStop ();
      oprot.WriteStructEnd ();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder ("PvpTiers(");
      __sb.Append ("Id: ");
      __sb.Append (Id);
      __sb.Append (",Name: ");
      __sb.Append (Name);
      __sb.Append (",NameLK: ");
      __sb.Append (NameLK);
      __sb.Append (",Icon: ");
      __sb.Append (Icon);
      __sb.Append (",StartLP: ");
      __sb.Append (StartLP);
      __sb.Append (",EndLP: ");
      __sb.Append (EndLP);
      __sb.Append (",SeasonResetLP: ");
      __sb.Append (SeasonResetLP);
      __sb.Append (",MatchingRange: ");
      __sb.Append (MatchingRange);
      __sb.Append (",CanDemote: ");
      __sb.Append (CanDemote);
      __sb.Append (",DemotionLPValue: ");
      __sb.Append (DemotionLPValue);
      __sb.Append (",PromotionLPValue: ");
      __sb.Append (PromotionLPValue);
      __sb.Append (",WinGold: ");
      __sb.Append (WinGold);
      __sb.Append (",WinRewardId: ");
      __sb.Append (WinRewardId);
      __sb.Append (",LoseRewardId: ");
      __sb.Append (LoseRewardId);
      __sb.Append (",DefeatGoldMult: ");
      __sb.Append (DefeatGoldMult);
      __sb.Append (",TwoStarGoldMult: ");
      __sb.Append (TwoStarGoldMult);
      __sb.Append (",ThreeStarGoldMult: ");
      __sb.Append (ThreeStarGoldMult);
      __sb.Append (",TwoStarRoundNumber: ");
      __sb.Append (TwoStarRoundNumber);
      __sb.Append (",ThreeStarRoundNumber: ");
      __sb.Append (ThreeStarRoundNumber);
      __sb.Append (",EpMult: ");
      __sb.Append (EpMult);
      __sb.Append (",HpBoost: ");
      __sb.Append (HpBoost);
      __sb.Append (")");
      return __sb.ToString ();
    }

  }

}
