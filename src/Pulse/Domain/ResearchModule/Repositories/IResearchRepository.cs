/*
 * Research contract covering unlock and completion checks, commander-to-research assignments, tree
 * listings and timing. Start, complete and cancel are asynchronous and report through caller-typed
 * success callbacks or an IErrors callback. The remaining members return directly.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.ResearchModule.Repositories
{
    public interface IResearchRepository
    {
        bool IsResearchUnlocked(long researchId);
        bool IsResearchComplete(long researchId);
        /// <summary>
        /// GetAssignedResearch and GetAssignedCommander look up the same assignment from either
        /// side, by commander or by research.
        /// </summary>
        long GetAssignedResearch(long commanderId);
        long GetAssignedCommander(long researchId);
        long GetResearchInProgress(long treeId);
        long GetMaxProgressionInTree(long treeId);
        List<IResearch> GetTreeItems(long treeId);
        IResearchTree GetTreeUnlockedByPvp(int leagueId);
        List<IResearchTree> GetResearchTrees(bool completed);
        List<IResearchTree> GetAllResearchTrees();
        bool IsTreeCompleted(IResearchTree tree);
        bool isTreeUnlocked(IResearchTree tree);
        void StartResearch<T>(long researchId, long characterId, Action<T> onSuccessCallback, Action<IErrors> onError) where T : BaseResponse, new();
        void CompleteResearch<T>(long researchId, Action<T> onSuccessCallback, Action<IErrors> onError) where T : BaseResponse, new();
        void CancelResearch<T>(long researchId, Action<T> onSuccessCallback, Action<IErrors> onError) where T : BaseResponse, new();
        DateTime GetResearchFinishTime(long treeId);
        /// <summary>
        /// The caller supplies now, so the time left is measured against that instant for both
        /// overloads.
        /// </summary>
        double GetResearchTimeLeft(IResearchTree tree, DateTime now);
        double GetResearchTimeLeft(long researchId, DateTime now);
        int GetAllIdleTrees();
        int GetAllCompletedResearchs(DateTime now);
        IResearch GetResearchById(long researchId);
    }
}
