/*
 * Exposes stage-info queries as a service by forwarding each call, with its arguments unchanged,
 * straight to the injected stage-info repository, so all lookup behaviour, including what happens
 * for a missing stage or character, is decided there.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.StageModule.Repositories;

namespace BridaFen.Pulse.Domain.StageModule.Services
{
    public class StageInfoService : IStageInfoService
    {
        /// <summary>
        /// Set once in the constructor and never null afterwards, which lets every method
        /// dereference it without a check.
        /// </summary>
        private IStageInfoRepository _stageInfoRepository;

        public StageInfoService(IStageInfoRepository stageInfoRepository)
        {
            // Failing here means a missing repository is reported at construction time rather than
            // on the first query.
            if (stageInfoRepository == null)
            {
                throw new ArgumentNullException("stageInfoRepository == null");
            }
            _stageInfoRepository = stageInfoRepository;
        }

        /// <summary>
        /// ステージ情報からウェーブ情報のリストを取得します
        /// </summary>
        /// <returns>List<IStageWaves></returns>
        public List<IStageWaves> GetWaves(IStageInfo stageInfo)
        {
            // Returns the waves for the whole stage, whereas GetWave below narrows the result to
            // one wave number.
            return _stageInfoRepository.GetWaves(stageInfo);
        }

        /// <summary>
        /// ステージ情報から全ウェーブ数を取得します
        /// </summary>
        /// <returns>int</returns>
        public int GetWaveCount(IStageInfo stageInfo)
        {
            return _stageInfoRepository.GetWaveCount(stageInfo);
        }

        /// <summary>
        /// ステージ情報から捕獲可能カード一覧を取得します
        /// </summary>
        /// <returns>List<ICharacter></returns>
        public List<ICharacter> GetCapturableCards(IStageInfo stageInfo)
        {
            return _stageInfoRepository.GetCapturableCards(stageInfo);
        }

        /// <summary>
        /// ステージ情報から目玉モンスターを取得します
        /// </summary>
        /// <returns>ICharacter</returns>
        public ICharacter GetHighlightCaptureCard(IStageInfo stageInfo)
        {
            return _stageInfoRepository.GetHighlightCaptureCard(stageInfo);
        }

        /// <summary>
        /// 指定されたカードをステージ情報に含まれる スキルレベルを取得します。
        /// </summary>
        public int GetSkillLevelForCardAndStageInfo(IStageInfo stageInfo, long characterId)
        {
            return _stageInfoRepository.GetSkillLevelForCardAndStageInfo(stageInfo, characterId);
        }

        /// <summary>
        /// Returns the enemy stats for this character as configured in the given stage, passed
        /// through as is.
        /// </summary>
        public IEnemyCharacterStats GetEnemyCharacterStatsForCardAndStageInfo(IStageInfo stageInfo, long characterId)
        {
            return _stageInfoRepository.GetEnemyCharacterStatsForCardAndStageInfo(stageInfo, characterId);
        }

        /// <summary>
        /// 指定されたカードをステージ情報に含まれる レベルを取得します。
        /// </summary>
        public int GetLevelForCardAndStageInfo(IStageInfo stageInfo, long characterId)
        {
            return _stageInfoRepository.GetLevelForCardAndStageInfo(stageInfo, characterId);
        }

        /// <summary>
        /// ステージ情報から目玉モンスターの捕獲率を取得します
        /// </summary>
        public double GetHighlightCaptureCardCaptureRate(IStageInfo stageInfo)
        {
            return _stageInfoRepository.GetHighlightCaptureCardCaptureRate(stageInfo);
        }

        /// <summary>
        ///  指定星番号の獲得ラウンド数取得
        /// </summary>
        public int GetRoundNumberForStar(IStageInfo stageInfo, int starNumber)
        {
            // The star number is handed over unchanged; mapping it to a round number and handling
            // out-of-range stars is left to the repository.
            return _stageInfoRepository.GetRoundNumberForStar(stageInfo, starNumber);
        }

        /// <summary>
        /// 指定ウェーブに出現するエネミー
        /// </summary>
        public List<IStageWaves> GetWave(IStageInfo stageInfo, int waveNumber)
        {
            return _stageInfoRepository.GetWave(stageInfo, waveNumber);
        }
    }
}
