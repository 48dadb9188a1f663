/*
 * Exposes research queries and actions by forwarding each call unchanged to the injected research
 * repository, which holds the lookups into gamer and master data. GetTreeStatus is the only method
 * with logic of its own: it combines the repository's answers on unlock, running research,
 * completion and time left into a single MasteryNodeState, reading the current time from
 * ServerTime. A repository must be supplied at construction, and a null one throws at once.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.ResearchModule.Constants;
using BridaFen.Pulse.Domain.ResearchModule.Repositories;
using BridaFen.Supernova.Client;

namespace BridaFen.Pulse.Domain.ResearchModule.Services
{
    public class ResearchService : IResearchService
    {
        IResearchRepository _researchRepository;

        /// <summary>
        /// Instantiate ResearchService.
        /// </summary>
        public ResearchService(IResearchRepository researchRepository) {
            // Failing here lets every forwarding method below run without null checks. The string
            // passed becomes the exception's parameter name.
            if (researchRepository == null) {
                throw new ArgumentNullException("IResearchRepository == null");
            }
            _researchRepository = researchRepository;
        }

        #region StaticData
        
        public bool IsResearchUnlocked(long researchId) {
            return _researchRepository.IsResearchUnlocked(researchId);
        }
        
        public bool IsResearchComplete(long researchId) {
            return _researchRepository.IsResearchComplete(researchId);
        }

        public long GetAssignedResearch(long commanderId) {
            return _researchRepository.GetAssignedResearch(commanderId);
        }

        public long GetAssignedCommander(long researchId) {
            return _researchRepository.GetAssignedCommander(researchId);
        }

        public long GetResearchInProgress(long treeId) {
            return _researchRepository.GetResearchInProgress(treeId);
        }

        public long GetMaxProgressionInTree(long treeId) {
            return _researchRepository.GetMaxProgressionInTree(treeId);
        }

        public List<IResearch> GetTreeItems(long treeId) {
            return _researchRepository.GetTreeItems(treeId);
        }

        public IResearchTree GetTreeUnlockedByPvp(int leagueId) {
            return _researchRepository.GetTreeUnlockedByPvp(leagueId);
        }

        public List<IResearchTree> GetResearchTrees(bool completed) {
            return _researchRepository.GetResearchTrees(completed);
        }

        public List<IResearchTree> GetAllResearchTrees() {
            return _researchRepository.GetAllResearchTrees();
        }

        public bool IsTreeCompleted(IResearchTree tree) {
            return _researchRepository.IsTreeCompleted(tree);
        }

        public bool isTreeUnlocked(IResearchTree tree) {
            return _researchRepository.isTreeUnlocked(tree);
        }

        public void StartResearch<T>(long researchId, long characterId, Action<T> onSuccessCallback,
            Action<IErrors> onErrorCallback) where T : BaseResponse, new() {
            _researchRepository.StartResearch(researchId, characterId, onSuccessCallback, onErrorCallback);
        }

        public void CompleteResearch<T>(long researchId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback)
            where T : BaseResponse, new() {
            _researchRepository.CompleteResearch(researchId, onSuccessCallback, onErrorCallback);
        }

        public void CancelResearch<T>(long researchId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback)
            where T : BaseResponse, new() {
            _researchRepository.CancelResearch(researchId, onSuccessCallback, onErrorCallback);
        }

        public DateTime GetResearchFinishTime(long treeId) {
            return _researchRepository.GetResearchFinishTime(treeId);
        }

        public double GetResearchTimeLeft(IResearchTree tree, DateTime now) {
            return _researchRepository.GetResearchTimeLeft(tree, now);
        }

        public double GetResearchTimeLeft(long researchId, DateTime now) {
            return _researchRepository.GetResearchTimeLeft(researchId, now);
        }

        public int GetAllIdleTrees() {
            return _researchRepository.GetAllIdleTrees();
        }

        public int GetAllCompletedResearchs(DateTime now) {
            return _researchRepository.GetAllCompletedResearchs(now);
        }

        public IResearch GetResearchById(long researchId) {
            return _researchRepository.GetResearchById(researchId);
        }

        /// <summary>
        /// The checks run in a fixed order and the first match wins: Locked, then Open, then
        /// Mastered, then InProgress or Complete depending on the clock.
        /// </summary>
        public MasteryNodeState GetTreeStatus(IResearchTree tree) {
            var isUnlocked = isTreeUnlocked(tree);
            
            if (!isUnlocked) {
                return MasteryNodeState.Locked;
            }
            
            var progressingResearch = GetResearchInProgress(tree.Id);

            // Open means the tree is unlocked, nothing in it is running (GetResearchInProgress
            // returned 0), and at least one item remains incomplete.
            if (progressingResearch == 0L &&
                !IsTreeCompleted(tree)) {
                return MasteryNodeState.Open;
            }
            
            // A completed tree is reported as Mastered even when research in it still counts as
            // running, because this check comes before the time test.
            if (IsTreeCompleted(tree)) {
                return MasteryNodeState.Mastered;
            }

            // The current time is the server Unix time converted to a DateTime, so it is compared
            // on the same clock as the stored finish times.
            var currentTime = ServerTime.UnixTimeStampToDateTime(ServerTime.CurrentServerUnixTime);
            var timeLeft = GetResearchTimeLeft(tree, currentTime);

            // Any positive time left means InProgress, and zero or a negative value means
            // Complete. Example: 45 seconds left gives InProgress, and -3 gives Complete.
            if (timeLeft > 0) {
                return MasteryNodeState.InProgress;
            }

            return MasteryNodeState.Complete;
        }
        
        #endregion
    }
}
