using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace ThriftMasterData
{
#if (!SILVERLIGHT)
  [Serializable]
#endif
  public class StageInfo : BridaFen.Pulse.Domain.Models.MasterDataModel, BridaFen.Pulse.Domain.Models.IDataModel, BridaFen.Pulse.Domain.Models.IMasterDataModel, BridaFen.Pulse.Domain.Models.IStageInfo
#if (!SILVERLIGHT)
,TBase
#endif
  {
    /// <summary>
    /// デフォルトコンストラクタ。
    /// </summary>
    public StageInfo() {
    }

    /// <summary>
    /// 引数付きコンストラクタ。
    /// </summary>
    /// <param name="stageId">ステージID</param>
    /// <param name="difficulty">難易度ID</param>
    /// <param name="difficultyMetric">レベル帯</param>
    /// <param name="energyCost">スタミナ消費量</param>
    /// <param name="xpReward">XP報酬</param>
    /// <param name="defeatXPRate">敗北時取得XP比率</param>
    /// <param name="twoStarXpMult">★1獲得でのXP倍率</param>
    /// <param name="threeStarXpMult">★2獲得でのXP倍率</param>
    /// <param name="goldReward">ゴールド報酬</param>
    /// <param name="defeatGoldRate">敗北時獲得ゴールド比率</param>
    /// <param name="twoStarGoldMult">★1獲得でのゴールド倍率</param>
    /// <param name="threeStarGoldMult">★2獲得でのゴールド倍率</param>
    /// <param name="rndGachaOfferId">ランダムガチャキャンペーンID</param>
    /// <param name="rndGachaProbability">ランダムガチャ確率</param>
    /// <param name="oneStarRewardId">★0(1star)報酬ID</param>
    /// <param name="twoStarRewardId">★1(2star)報酬ID</param>
    /// <param name="threeStarRewardId">★2(3star)報酬ID</param>
    /// <param name="twoStarRoundNumber">★1(2star)ラウンド数</param>
    /// <param name="threeStarRoundNumber">★2(3star)ラウンド数</param>
    /// <param name="deckSize">編成数</param>
    /// <param name="dupe">同名カード編成制限フラグ</param>
    /// <param name="classBoost">クラスブーストEnumID</param>
    /// <param name="classBoostCoef">クラスブースト倍率</param>
    /// <param name="allowedAffinity">許可属性</param>
    /// <param name="allowedClass">許可クラス</param>
    /// <param name="stageAltModeId">編成補助ステージID</param>
    /// <param name="requiredAltModeItemNum">編成補助必要アイテム数</param>
    /// <param name="enemyAI">敵AI</param>
    public StageInfo(long stageId, long difficulty, int difficultyMetric, int energyCost, int xpReward, double defeatXPRate, double twoStarXpMult, double threeStarXpMult, int goldReward, double defeatGoldRate, double twoStarGoldMult, double threeStarGoldMult, long rndGachaOfferId, int rndGachaProbability, long oneStarRewardId, long twoStarRewardId, long threeStarRewardId, int twoStarRoundNumber, int threeStarRoundNumber, int deckSize, bool dupe, int classBoost, double classBoostCoef, List<int> allowedAffinity, List<int> allowedClass, long stageAltModeId, int requiredAltModeItemNum, long enemyAI) : this() {
      this.StageId = stageId;
      this.Difficulty = difficulty;
      this.DifficultyMetric = difficultyMetric;
      this.EnergyCost = energyCost;
      this.XpReward = xpReward;
      this.DefeatXPRate = defeatXPRate;
      this.TwoStarXpMult = twoStarXpMult;
      this.ThreeStarXpMult = threeStarXpMult;
      this.GoldReward = goldReward;
      this.DefeatGoldRate = defeatGoldRate;
      this.TwoStarGoldMult = twoStarGoldMult;
      this.ThreeStarGoldMult = threeStarGoldMult;
      this.RndGachaOfferId = rndGachaOfferId;
      this.RndGachaProbability = rndGachaProbability;
      this.OneStarRewardId = oneStarRewardId;
      this.TwoStarRewardId = twoStarRewardId;
      this.ThreeStarRewardId = threeStarRewardId;
      this.TwoStarRoundNumber = twoStarRoundNumber;
      this.ThreeStarRoundNumber = threeStarRoundNumber;
      this.DeckSize = deckSize;
      this.Dupe = dupe;
      this.ClassBoost = classBoost;
      this.ClassBoostCoef = classBoostCoef;
      this.AllowedAffinity = allowedAffinity;
      this.AllowedClass = allowedClass;
      this.StageAltModeId = stageAltModeId;
      this.RequiredAltModeItemNum = requiredAltModeItemNum;
      this.EnemyAI = enemyAI;
    }

    /// <summary>
    /// ClassBoostのEnum版、アクセッサ
    /// </summary>
    public BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.CardClass ClassBoostEnum { get { return (BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.CardClass)ClassBoost; } }
    /// <summary>
    /// ClassBoostEnumのString版(get)
    /// </summary>
    public string ClassBoostString { get { return ClassBoostEnum.ToString(); } }
    /// <summary>
    /// ステージ星獲得数に応じた報酬IDを返す。該当しない場合は0
    /// </summary>
    /// <param name="ranking">ステージ星獲得数</param>
    public long GetRewardIdByStars(long ranking) {
      switch (ranking) {
        case 1: return OneStarRewardId;
        case 2: return TwoStarRewardId;
        case 3: return ThreeStarRewardId;
        default: return 0;
      }
    }

    /// <summary>
    /// ステージID
    /// </summary>
    public long StageId { get; set; }

    /// <summary>
    /// 難易度ID
    /// </summary>
    public long Difficulty { get; set; }

    /// <summary>
    /// レベル帯
    /// </summary>
    public int DifficultyMetric { get; set; }

    /// <summary>
    /// スタミナ消費量
    /// </summary>
    public int EnergyCost { get; set; }

    /// <summary>
    /// XP報酬
    /// </summary>
    public int XpReward { get; set; }

    /// <summary>
    /// 敗北時取得XP比率
    /// </summary>
    public double DefeatXPRate { get; set; }

    /// <summary>
    /// ★1獲得でのXP倍率
    /// </summary>
    public double TwoStarXpMult { get; set; }

    /// <summary>
    /// ★2獲得でのXP倍率
    /// </summary>
    public double ThreeStarXpMult { get; set; }

    /// <summary>
    /// ゴールド報酬
    /// </summary>
    public int GoldReward { get; set; }

    /// <summary>
    /// 敗北時獲得ゴールド比率
    /// </summary>
    public double DefeatGoldRate { get; set; }

    /// <summary>
    /// ★1獲得でのゴールド倍率
    /// </summary>
    public double TwoStarGoldMult { get; set; }

    /// <summary>
    /// ★2獲得でのゴールド倍率
    /// </summary>
    public double ThreeStarGoldMult { get; set; }

    /// <summary>
    /// ランダムガチャキャンペーンID
    /// </summary>
    public long RndGachaOfferId { get; set; }

    /// <summary>
    /// ランダムガチャ確率
    /// </summary>
    public int RndGachaProbability { get; set; }

    /// <summary>
    /// ★0(1star)報酬ID
    /// </summary>
    public long OneStarRewardId { get; set; }

    /// <summary>
    /// ★1(2star)報酬ID
    /// </summary>
    public long TwoStarRewardId { get; set; }

    /// <summary>
    /// ★2(3star)報酬ID
    /// </summary>
    public long ThreeStarRewardId { get; set; }

    /// <summary>
    /// ★1(2star)ラウンド数
    /// </summary>
    public int TwoStarRoundNumber { get; set; }

    /// <summary>
    /// ★2(3star)ラウンド数
    /// </summary>
    public int ThreeStarRoundNumber { get; set; }

    /// <summary>
    /// 編成数
    /// </summary>
    public int DeckSize { get; set; }

    /// <summary>
    /// 同名カード編成制限フラグ
    /// </summary>
    public bool Dupe { get; set; }

    /// <summary>
    /// クラスブーストEnumID
    /// </summary>
    public int ClassBoost { get; set; }

    /// <summary>
    /// クラスブースト倍率
    /// </summary>
    public double ClassBoostCoef { get; set; }

    /// <summary>
    /// 許可属性
    /// </summary>
    public List<int> AllowedAffinity { get; set; }

    /// <summary>
    /// 許可クラス
    /// </summary>
    public List<int> AllowedClass { get; set; }

    /// <summary>
    /// 編成補助ステージID
    /// </summary>
    public long StageAltModeId { get; set; }

    /// <summary>
    /// 編成補助必要アイテム数
    /// </summary>
    public int RequiredAltModeItemNum { get; set; }

    /// <summary>
    /// 敵AI
    /// </summary>
    public long EnemyAI { get; set; }

    /// <summary>
    /// 物理プロトコル入力処理
    /// </summary>
    /// <param name='iprot'>物理プロトコル</param>
    public void Read (TProtocol iprot)
    {
      bool isset_StageId = false;
      bool isset_Difficulty = false;
      bool isset_DifficultyMetric = false;
      bool isset_EnergyCost = false;
      bool isset_XpReward = false;
      bool isset_DefeatXPRate = false;
      bool isset_TwoStarXpMult = false;
      bool isset_ThreeStarXpMult = false;
      bool isset_GoldReward = false;
      bool isset_DefeatGoldRate = false;
      bool isset_TwoStarGoldMult = false;
      bool isset_ThreeStarGoldMult = false;
      bool isset_RndGachaOfferId = false;
      bool isset_RndGachaProbability = false;
      bool isset_OneStarRewardId = false;
      bool isset_TwoStarRewardId = false;
      bool isset_ThreeStarRewardId = false;
      bool isset_TwoStarRoundNumber = false;
      bool isset_ThreeStarRoundNumber = false;
      bool isset_DeckSize = false;
      bool isset_Dupe = false;
      bool isset_ClassBoost = false;
      bool isset_ClassBoostCoef = false;
      bool isset_AllowedAffinity = false;
      bool isset_AllowedClass = false;
      bool isset_StageAltModeId = false;
      bool isset_RequiredAltModeItemNum = false;
      bool isset_EnemyAI = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              StageId = iprot.ReadI64();
              isset_StageId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              Difficulty = iprot.ReadI64();
              isset_Difficulty = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              DifficultyMetric = iprot.ReadI32();
              isset_DifficultyMetric = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              EnergyCost = iprot.ReadI32();
              isset_EnergyCost = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              XpReward = iprot.ReadI32();
              isset_XpReward = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Double) {
              DefeatXPRate = iprot.ReadDouble();
              isset_DefeatXPRate = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Double) {
              TwoStarXpMult = iprot.ReadDouble();
              isset_TwoStarXpMult = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Double) {
              ThreeStarXpMult = iprot.ReadDouble();
              isset_ThreeStarXpMult = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              GoldReward = iprot.ReadI32();
              isset_GoldReward = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Double) {
              DefeatGoldRate = iprot.ReadDouble();
              isset_DefeatGoldRate = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Double) {
              TwoStarGoldMult = iprot.ReadDouble();
              isset_TwoStarGoldMult = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Double) {
              ThreeStarGoldMult = iprot.ReadDouble();
              isset_ThreeStarGoldMult = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I64) {
              RndGachaOfferId = iprot.ReadI64();
              isset_RndGachaOfferId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              RndGachaProbability = iprot.ReadI32();
              isset_RndGachaProbability = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I64) {
              OneStarRewardId = iprot.ReadI64();
              isset_OneStarRewardId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I64) {
              TwoStarRewardId = iprot.ReadI64();
              isset_TwoStarRewardId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I64) {
              ThreeStarRewardId = iprot.ReadI64();
              isset_ThreeStarRewardId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.I32) {
              TwoStarRoundNumber = iprot.ReadI32();
              isset_TwoStarRoundNumber = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.I32) {
              ThreeStarRoundNumber = iprot.ReadI32();
              isset_ThreeStarRoundNumber = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              DeckSize = iprot.ReadI32();
              isset_DeckSize = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.Bool) {
              Dupe = iprot.ReadBool();
              isset_Dupe = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.I32) {
              ClassBoost = iprot.ReadI32();
              isset_ClassBoost = true;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.Double) {
              ClassBoostCoef = iprot.ReadDouble();
              isset_ClassBoostCoef = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.List) {
              {
                AllowedAffinity = new List<int>();
                TList _list101 = iprot.ReadListBegin();
                for( int _i102 = 0; _i102 < _list101.Count; ++_i102)
                {
                  int _elem103 = 0;
                  _elem103 = iprot.ReadI32();
                  AllowedAffinity.Add(_elem103);
                }
                iprot.ReadListEnd();
              }
              isset_AllowedAffinity = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.List) {
              {
                AllowedClass = new List<int>();
                TList _list104 = iprot.ReadListBegin();
                for( int _i105 = 0; _i105 < _list104.Count; ++_i105)
                {
                  int _elem106 = 0;
                  _elem106 = iprot.ReadI32();
                  AllowedClass.Add(_elem106);
                }
                iprot.ReadListEnd();
              }
              isset_AllowedClass = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.I64) {
              StageAltModeId = iprot.ReadI64();
              isset_StageAltModeId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.I32) {
              RequiredAltModeItemNum = iprot.ReadI32();
              isset_RequiredAltModeItemNum = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.I64) {
              EnemyAI = iprot.ReadI64();
              isset_EnemyAI = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      if (!isset_StageId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_Difficulty)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_DifficultyMetric)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_EnergyCost)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_XpReward)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_DefeatXPRate)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_TwoStarXpMult)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_ThreeStarXpMult)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_GoldReward)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_DefeatGoldRate)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_TwoStarGoldMult)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_ThreeStarGoldMult)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_RndGachaOfferId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_RndGachaProbability)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_OneStarRewardId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_TwoStarRewardId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_ThreeStarRewardId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_TwoStarRoundNumber)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_ThreeStarRoundNumber)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_DeckSize)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_Dupe)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_ClassBoost)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_ClassBoostCoef)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_AllowedAffinity)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_AllowedClass)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_StageAltModeId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_RequiredAltModeItemNum)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_EnemyAI)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// 物理プロトコル出力処理
    /// </summary>
    /// <param name='oprot'>物理プロトコル</param>
    public void Write (TProtocol oprot) {
      TStruct struc = new TStruct("StageInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "stageId";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(StageId);
      oprot.WriteFieldEnd();
      field.Name = "difficulty";
      field.Type = TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Difficulty);
      oprot.WriteFieldEnd();
      field.Name = "difficultyMetric";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(DifficultyMetric);
      oprot.WriteFieldEnd();
      field.Name = "energyCost";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EnergyCost);
      oprot.WriteFieldEnd();
      field.Name = "xpReward";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(XpReward);
      oprot.WriteFieldEnd();
      field.Name = "defeatXPRate";
      field.Type = TType.Double;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(DefeatXPRate);
      oprot.WriteFieldEnd();
      field.Name = "twoStarXpMult";
      field.Type = TType.Double;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(TwoStarXpMult);
      oprot.WriteFieldEnd();
      field.Name = "threeStarXpMult";
      field.Type = TType.Double;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(ThreeStarXpMult);
      oprot.WriteFieldEnd();
      field.Name = "goldReward";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GoldReward);
      oprot.WriteFieldEnd();
      field.Name = "defeatGoldRate";
      field.Type = TType.Double;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(DefeatGoldRate);
      oprot.WriteFieldEnd();
      field.Name = "twoStarGoldMult";
      field.Type = TType.Double;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(TwoStarGoldMult);
      oprot.WriteFieldEnd();
      field.Name = "threeStarGoldMult";
      field.Type = TType.Double;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(ThreeStarGoldMult);
      oprot.WriteFieldEnd();
      field.Name = "rndGachaOfferId";
      field.Type = TType.I64;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(RndGachaOfferId);
      oprot.WriteFieldEnd();
      field.Name = "rndGachaProbability";
      field.Type = TType.I32;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RndGachaProbability);
      oprot.WriteFieldEnd();
      field.Name = "oneStarRewardId";
      field.Type = TType.I64;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(OneStarRewardId);
      oprot.WriteFieldEnd();
      field.Name = "twoStarRewardId";
      field.Type = TType.I64;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(TwoStarRewardId);
      oprot.WriteFieldEnd();
      field.Name = "threeStarRewardId";
      field.Type = TType.I64;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(ThreeStarRewardId);
      oprot.WriteFieldEnd();
      field.Name = "twoStarRoundNumber";
      field.Type = TType.I32;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(TwoStarRoundNumber);
      oprot.WriteFieldEnd();
      field.Name = "threeStarRoundNumber";
      field.Type = TType.I32;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ThreeStarRoundNumber);
      oprot.WriteFieldEnd();
      field.Name = "deckSize";
      field.Type = TType.I32;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(DeckSize);
      oprot.WriteFieldEnd();
      field.Name = "dupe";
      field.Type = TType.Bool;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Dupe);
      oprot.WriteFieldEnd();
      field.Name = "classBoost";
      field.Type = TType.I32;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ClassBoost);
      oprot.WriteFieldEnd();
      field.Name = "classBoostCoef";
      field.Type = TType.Double;
      field.ID = 23;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(ClassBoostCoef);
      oprot.WriteFieldEnd();
      field.Name = "allowedAffinity";
      field.Type = TType.List;
      field.ID = 24;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.I32, AllowedAffinity.Count));
        foreach (int _iter107 in AllowedAffinity)
        {
          oprot.WriteI32(_iter107);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "allowedClass";
      field.Type = TType.List;
      field.ID = 25;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.I32, AllowedClass.Count));
        foreach (int _iter108 in AllowedClass)
        {
          oprot.WriteI32(_iter108);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "stageAltModeId";
      field.Type = TType.I64;
      field.ID = 26;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(StageAltModeId);
      oprot.WriteFieldEnd();
      field.Name = "requiredAltModeItemNum";
      field.Type = TType.I32;
      field.ID = 27;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RequiredAltModeItemNum);
      oprot.WriteFieldEnd();
      field.Name = "enemyAI";
      field.Type = TType.I64;
      field.ID = 28;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(EnemyAI);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("StageInfo(");
      __sb.Append("StageId: ");
      __sb.Append(StageId);
      __sb.Append(",Difficulty: ");
      __sb.Append(Difficulty);
      __sb.Append(",DifficultyMetric: ");
      __sb.Append(DifficultyMetric);
      __sb.Append(",EnergyCost: ");
      __sb.Append(EnergyCost);
      __sb.Append(",XpReward: ");
      __sb.Append(XpReward);
      __sb.Append(",DefeatXPRate: ");
      __sb.Append(DefeatXPRate);
      __sb.Append(",TwoStarXpMult: ");
      __sb.Append(TwoStarXpMult);
      __sb.Append(",ThreeStarXpMult: ");
      __sb.Append(ThreeStarXpMult);
      __sb.Append(",GoldReward: ");
      __sb.Append(GoldReward);
      __sb.Append(",DefeatGoldRate: ");
      __sb.Append(DefeatGoldRate);
      __sb.Append(",TwoStarGoldMult: ");
      __sb.Append(TwoStarGoldMult);
      __sb.Append(",ThreeStarGoldMult: ");
      __sb.Append(ThreeStarGoldMult);
      __sb.Append(",RndGachaOfferId: ");
      __sb.Append(RndGachaOfferId);
      __sb.Append(",RndGachaProbability: ");
      __sb.Append(RndGachaProbability);
      __sb.Append(",OneStarRewardId: ");
      __sb.Append(OneStarRewardId);
      __sb.Append(",TwoStarRewardId: ");
      __sb.Append(TwoStarRewardId);
      __sb.Append(",ThreeStarRewardId: ");
      __sb.Append(ThreeStarRewardId);
      __sb.Append(",TwoStarRoundNumber: ");
      __sb.Append(TwoStarRoundNumber);
      __sb.Append(",ThreeStarRoundNumber: ");
      __sb.Append(ThreeStarRoundNumber);
      __sb.Append(",DeckSize: ");
      __sb.Append(DeckSize);
      __sb.Append(",Dupe: ");
      __sb.Append(Dupe);
      __sb.Append(",ClassBoost: ");
      __sb.Append(ClassBoost);
      __sb.Append(",ClassBoostCoef: ");
      __sb.Append(ClassBoostCoef);
      __sb.Append(",AllowedAffinity: ");
      __sb.Append(AllowedAffinity);
      __sb.Append(",AllowedClass: ");
      __sb.Append(AllowedClass);
      __sb.Append(",StageAltModeId: ");
      __sb.Append(StageAltModeId);
      __sb.Append(",RequiredAltModeItemNum: ");
      __sb.Append(RequiredAltModeItemNum);
      __sb.Append(",EnemyAI: ");
      __sb.Append(EnemyAI);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
