/*
 * Service-level counterpart of IResearchRepository with one addition, GetTreeStatus, which maps a
 * tree onto a MasteryNodeState. All other members match the repository in name and parameter
 * types.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.ResearchModule.Constants;

namespace BridaFen.Pulse.Domain.ResearchModule.Services
{
    public interface IResearchService
    {
        bool IsResearchUnlocked(long researchId);
        bool IsResearchComplete(long researchId);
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
        /// <summary>
        /// This is the only member with no repository counterpart; it reduces a tree to one of the
        /// six MasteryNodeState values.
        /// </summary>
        MasteryNodeState GetTreeStatus(IResearchTree tree);
        /// <summary>
        /// The error parameter is named onErrorCallback here but onError in the repository, which
        /// matters to callers that use named arguments.
        /// </summary>
        void StartResearch<T>(long researchId, long characterId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void CompleteResearch<T>(long researchId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void CancelResearch<T>(long researchId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        DateTime GetResearchFinishTime(long treeId);
        double GetResearchTimeLeft(IResearchTree tree, DateTime now);
        double GetResearchTimeLeft(long researchId, DateTime now);
        int GetAllIdleTrees();
        /// <summary>
        /// The result is evaluated against the supplied now, whereas GetAllIdleTrees takes no time.
        /// </summary>
        int GetAllCompletedResearchs(DateTime now);
        IResearch GetResearchById(long researchId);
    }
}
