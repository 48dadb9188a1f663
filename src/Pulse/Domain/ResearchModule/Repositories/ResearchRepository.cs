/*
 * Answers research questions for the current gamer by combining two sources: master data read
 * through the data model service, which holds the research entries and trees, and the gamer's own
 * research state, which is an array of completed ids plus a map of progressing items keyed by
 * research id. Most queries rebuild a tree's research ids from the full catalog on each call and
 * sort them so membership can be tested with a binary search. Start, complete and cancel only post
 * requests through the server communication service and pass the outcome to the caller's
 * callbacks; none of them edits the local gamer state. The counting methods at the end chain the
 * tree checks, the in-progress lookup and the time-left calculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Networking.Responses.ResearchOperations;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Supernova.Client;
using BridaFen.Pulse.Domain.Networking.Requests;

namespace BridaFen.Pulse.Domain.ResearchModule.Repositories
{
    public class ResearchRepository : IResearchRepository
    {
        /// <summary>
        /// The collaborators are stored as given, with no null check. Each gamer-dependent query
        /// reads the current gamer through _gamerService at call time, so results reflect whatever
        /// gamer that service holds at that moment.
        /// </summary>
        private IGamerService _gamerService;
        private IDataModelService _dataModelService;
        private IServerCommunicationService _serverCommunicationService;

        public ResearchRepository(IGamerService gamerService, IDataModelService dataModelService,
            IServerCommunicationService serverCommunicationService) {
            _gamerService = gamerService;
            _dataModelService = dataModelService;
            _serverCommunicationService = serverCommunicationService;
        }

        #region StaticData

        /// <summary>
        ///     is the selected research an item that was already unlocked or the first of a tree
        /// </summary>
        /// <param name="researchId"></param>
        /// <returns></returns>
        public bool IsResearchUnlocked(long researchId) {
            // An empty Requires list returns true before any gamer state is read.
            var research = GetResearchById(researchId);
            if (research.Requires.Count == 0) {
                return true;
            }

            var currentGamer = _gamerService.GetCurrentGamer();
            var completeItems = currentGamer.Research.CompleteItems;
            // A null completed list means nothing is complete, so any requirement fails.
            if (completeItems == null) {
                return false;
            }

            // Array.Sort reorders the gamer's own array in place, because the binary search below
            // needs ascending order. The other methods that search this array sort it again before
            // searching.
            Array.Sort(completeItems);

            // Every required id must be present, and one missing id returns false. Example:
            // Requires {3, 7} against completed {7, 2, 3}, which sorts to {2, 3, 7}, finds both
            // ids, so the result is true.
            foreach (var require in research.Requires) {
                var binarySearch = Array.BinarySearch(completeItems, require);

                if (binarySearch < 0) {
                    return false;
                }
            }

            return true;
        }

        public List<IResearchTree> GetAllResearchTrees() {
            // The trees come back sorted by DisplayOrder ascending, so GetTreeUnlockedByPvp
            // returns the lowest-ordered match and the counting loops walk the trees in that
            // order.
            return _dataModelService.GetDictionaryMasterDataModel<IResearchTree>().Values.OrderBy(x => x.DisplayOrder)
                .ToList();
        }

        public List<IResearch> GetAllResearch() {
            // Values come back in the dictionary's own order, unsorted; callers that need an order
            // sort the list themselves.
            return _dataModelService.GetDictionaryMasterDataModel<IResearch>().Values.ToList();
        }

        /// <summary>
        ///     checks if a tree is unlocked based on the unlock type and the highest stage / pvp tier of the gamer
        /// </summary>
        /// <param name="tree"></param>
        /// <returns></returns>
        public bool isTreeUnlocked(IResearchTree tree) {
            var gamer = _gamerService.GetCurrentGamer();

            // A null tree or a missing current gamer yields locked instead of throwing.
            if (tree == null || gamer == null) {
                return false;
            }

            // unlock trees by stages
            if (tree.UnlockType == MasterDataConst.UnlockType.Stage) {
                // Example: with UnlockCondition 5, HighestStage 7 unlocks the tree and
                // HighestStage 4 keeps it locked. The PvP check below uses the same >= test
                // against the gamer's tier.
                return gamer.HighestStage >= tree.UnlockCondition;
            }
            // unlock by pvp tier
            if (tree.UnlockType == MasterDataConst.UnlockType.PvpTier) {
                return gamer.GamerPvp.Tier >= tree.UnlockCondition;
            }

            // Any other unlock type is treated as locked.
            return false;
        }

        #endregion

        #region DynamicData

        /// <summary>
        ///     checks if the selected research is complete
        /// </summary>
        /// <param name="researchId"></param>
        /// <returns></returns>
        public bool IsResearchComplete(long researchId) {
            var currentGamer = _gamerService.GetCurrentGamer();
            var completeItems = currentGamer.Research.CompleteItems;
            if (completeItems == null) {
                return false;
            }

            Array.Sort(completeItems);

            // A non-negative BinarySearch index means the id is present in the sorted array.
            return Array.BinarySearch(completeItems, researchId) >= 0;
        }

        public long GetAssignedResearch(long commanderId) {
            var currentGamer = _gamerService.GetCurrentGamer();

            // A missing gamer, research state or progressing map each reports
            // NO_RESEARCH_IN_PROGRESS.
            if (currentGamer == null || currentGamer.Research == null || currentGamer.Research.ProgressingItems == null) {
                return Const.NO_RESEARCH_IN_PROGRESS;
            }

            // The first progressing entry assigned to this commander, in dictionary enumeration
            // order, is returned. If several entries match, which one wins depends on that order.
            // Null entries are skipped.
            foreach (var researchId in currentGamer.Research.ProgressingItems.Keys) {
                var researchItem = currentGamer.Research.ProgressingItems[researchId];

                if (researchItem != null && researchItem.AssignedCharacter == commanderId) {
                    return researchId;
                }
            }

            return Const.NO_RESEARCH_IN_PROGRESS;
        }

        public long GetAssignedCommander(long researchId) {
            IGamer currentGamer = _gamerService.GetCurrentGamer();

            if (currentGamer.Research.ProgressingItems != null &&
                currentGamer.Research.ProgressingItems.TryGetValue(researchId,
                    out IGamerResearchItem researchItem)) {
                return researchItem.AssignedCharacter;
            }

            // Zero is the not-assigned result here, whereas GetAssignedResearch uses
            // Const.NO_RESEARCH_IN_PROGRESS.
            return 0;
        }

        /// <summary>
        /// Returns the id of a research in this tree whose CompleteTime is a real time rather than
        /// DateTime.MaxValue, or 0 when there is none.
        /// </summary>
        public long GetResearchInProgress(long treeId) {
            var currentGamer = _gamerService.GetCurrentGamer();
            var progressingItems = currentGamer.Research.ProgressingItems;
            var nextResearchInThisTreeByTime = 0L;

            if (progressingItems == null) {
                return 0;
            }

            // The tree's research ids are collected from master data and sorted, so each
            // progressing key can be tested with a binary search.
            var researchIdsFromTree = new List<long>();
            var allResearch = GetAllResearch();
            for (int i = 0; i < allResearch.Count; i++) {
                var research = allResearch[i];
                if (research.Tree == treeId) {
                    researchIdsFromTree.Add(research.Id);
                }
            }

            researchIdsFromTree.Sort();

            // The method returns on the first match in dictionary enumeration order and does not
            // compare times between entries.
            foreach (var timeListEntry in progressingItems) {
                // Entries whose CompleteTime is DateTime.MaxValue are skipped here;
                // GetMaxProgressionInTree looks only at those entries.
                if (timeListEntry.Value.CompleteTime == DateTime.MaxValue) {
                    continue;
                }

                if (researchIdsFromTree.BinarySearch(timeListEntry.Key) >= 0) {
                    nextResearchInThisTreeByTime = timeListEntry.Key;
                    return nextResearchInThisTreeByTime;
                }
            }

            return nextResearchInThisTreeByTime;
        }

        /// <summary>
        /// Among this tree's items whose CompleteTime is DateTime.MaxValue, returns the id with the
        /// highest SavedProgression, or 0 when no item has progression above zero.
        /// </summary>
        public long GetMaxProgressionInTree(long treeId) {
            var researchIdsFromTree = new List<long>();
            var allResearch = GetAllResearch();
            for (int i = 0; i < allResearch.Count; i++) {
                var research = allResearch[i];
                if (research.Tree == treeId) {
                    researchIdsFromTree.Add(research.Id);
                }
            }

            researchIdsFromTree.Sort();
            var maxProgress = 0f;
            var assignedResearch = 0L;
            var currentGamer = _gamerService.GetCurrentGamer();
            var progressingItems = currentGamer.Research.ProgressingItems;
            // A missing ProgressingItems map means nothing is paused, as in GetResearchInProgress.
            if (progressingItems == null) {
                return 0;
            }

            foreach (var researchId in progressingItems.Keys) {
                var researchItems = progressingItems[researchId];

                if (researchItems.CompleteTime != DateTime.MaxValue) {
                    continue;
                }

                // The strict > comparison keeps the first item seen on ties. Because maxProgress
                // starts at 0, an item at 0 or below is never picked. Example: A at 0.3 and B at
                // 0.7 in this tree return B, and an item at 0.9 in another tree fails the binary
                // search.
                if (researchItems.SavedProgression <= maxProgress ||
                    researchIdsFromTree.BinarySearch(researchId) < 0) continue;
                maxProgress = researchItems.SavedProgression;
                assignedResearch = researchId;
            }

            return assignedResearch;
        }

        public List<IResearch> GetTreeItems(long treeId) {
            var newResearchItemsList = new List<IResearch>();
            var allResearch = GetAllResearch();
            for (int i = 0; i < allResearch.Count; i++) {
                var research = allResearch[i];
                if (research.Tree == treeId) {
                    newResearchItemsList.Add(research);
                }
            }

            // Items are sorted by Row, then by Col, both ascending. Example: (1,2), (0,5), (1,0)
            // come out as (0,5), (1,0), (1,2).
            newResearchItemsList.Sort((a, b) => {
                if (a.Row != b.Row) {
                    return a.Row.CompareTo(b.Row);
                }

                return a.Col.CompareTo(b.Col);
            });

            return newResearchItemsList;
        }

        public IResearchTree GetTreeUnlockedByPvp(int leagueId) {
            var treesCatalog = GetAllResearchTrees();

            for (int i = 0; i < treesCatalog.Count; i++) {
                var tree = treesCatalog[i];
                // A match needs both an exact UnlockCondition and the PvpTier unlock type, so a
                // stage tree with the same number is ignored. The method returns null when no tree
                // matches.
                if (tree.UnlockCondition == leagueId && tree.UnlockType == MasterDataConst.UnlockType.PvpTier) {
                    return tree;
                }
            }

            return null;
        }

        public List<IResearchTree> GetResearchTrees(bool completed) {
            var researchTreesList = new List<IResearchTree>();
            var allResearchTree = GetAllResearchTrees();
            for (int i = 0; i < allResearchTree.Count; i++) {
                var tree = allResearchTree[i];
                // Passing true keeps the finished trees and false keeps the rest. Each
                // IsTreeCompleted call rescans the catalog and sorts the gamer's completed array
                // again.
                if (IsTreeCompleted(tree) == completed) {
                    researchTreesList.Add(tree);
                }
            }

            researchTreesList.Sort((tree1, tree2) =>
            {
                // Comparing tree2 to tree1 reverses bool order (true sorts above false), so
                // unlocked trees come first, and ties fall back to DisplayOrder ascending. The
                // sort uses the tree's own IsUnlocked property, not isTreeUnlocked.
                var unlockComparison = tree2.IsUnlocked.CompareTo(tree1.IsUnlocked);
                if (unlockComparison == 0) {
                    return tree1.DisplayOrder.CompareTo(tree2.DisplayOrder);
                }

                return unlockComparison;
            });

            return researchTreesList;
        }

        public bool IsTreeCompleted(IResearchTree tree) {
            var treeItems = GetTreeItems(tree.Id);
            var completeItesm = 0;
            var currentGamer = _gamerService.GetCurrentGamer();
            var completeItems = currentGamer.Research.CompleteItems;

            // A null completed array makes every tree incomplete. With a non-null array, a tree
            // with no items counts as completed, since 0 equals 0.
            if (completeItems != null) {
                Array.Sort(completeItems);
                for (int i = 0; i < treeItems.Count; i++) {
                    var treeEntry = treeItems[i];

                    if (Array.BinarySearch(completeItems, treeEntry.Id) >= 0) {
                        completeItesm++;
                    }
                }

                // Every tree item must be found. Example: a tree with 4 items of which 3 are found
                // gives 3 != 4, so false.
                return completeItesm == treeItems.Count;
            }

            return false;
        }

        /// <summary>
        /// The given id is looked up directly as a key of ProgressingItems, and GetResearchTimeLeft
        /// passes a research id here. The method returns DateTime.MinValue when the entry is
        /// missing or its Timestamp is not positive.
        /// </summary>
        public DateTime GetResearchFinishTime(long treeId) {
            var currentGamer = _gamerService.GetCurrentGamer();
            var progressionList = currentGamer.Research.ProgressingItems;
            var nextResearchTime = DateTime.MinValue;

            if (progressionList != null && progressionList.TryGetValue(treeId, out var researchItem) &&
                researchItem.Timestamp > 0) {
                nextResearchTime = researchItem.CompleteTime;
            }

            return nextResearchTime;
        }

        /// <summary>
        /// Sends an assign request for the research and character. The result arrives only through
        /// the callbacks, and T is the response type the success callback receives.
        /// </summary>
        public void StartResearch<T>(long researchId, long characterId, Action<T> onSuccessCallback,
            Action<IErrors> onErrorCallback) where T : BaseResponse, new() {
            var request = new ResearchAssignRequest(researchId, characterId);
            _serverCommunicationService.SupernovaPostRequest(request, onSuccessCallback, onErrorCallback);
        }

        /// <summary>
        /// Follows the same pattern as StartResearch but with a complete request; local gamer state
        /// is not changed here.
        /// </summary>
        public void CompleteResearch<T>(long researchId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback)
            where T : BaseResponse, new() {
            var request = new ResearchCompleteRequest(researchId);
            _serverCommunicationService.SupernovaPostRequest(request, onSuccessCallback, onErrorCallback);
        }

        /// <summary>
        /// Follows the same pattern with a remove request.
        /// </summary>
        public void CancelResearch<T>(long researchId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback)
            where T : BaseResponse, new() {
            var request = new ResearchRemoveRequest(researchId);
            _serverCommunicationService.SupernovaPostRequest(request, onSuccessCallback, onErrorCallback);
        }

        public double GetResearchTimeLeft(IResearchTree tree, DateTime now) {
            // The tree's running research is resolved first. When there is none, 0 is passed on,
            // and the result is INVALID_TIME_LEFT unless 0 is a key in ProgressingItems.
            var progressingResearch = GetResearchInProgress(tree.Id);
            return GetResearchTimeLeft(progressingResearch, now);
        }

        public double GetResearchTimeLeft(long researchId, DateTime now) {
            double timeLeft = Const.INVALID_TIME_LEFT;
            IGamerResearchItem researchItem = null;
            var currentGamer = _gamerService.GetCurrentGamer();
            var progressingItems = currentGamer.Research.ProgressingItems;

            // A missing ProgressingItems map leaves the result at INVALID_TIME_LEFT.
            if (progressingItems != null && progressingItems.TryGetValue(researchId, out researchItem)) {
                // The result is seconds until the finish time and turns negative once that time
                // has passed. Example: a finish at 12:00:30 with now at 12:00:00 gives 30, and now
                // at 12:01:00 gives -30. An entry with a non-positive Timestamp gets
                // DateTime.MinValue as its finish time, which gives a large negative value.
                var researchFinishTime = GetResearchFinishTime(researchId);
                var timeDiff = researchFinishTime - now;
                timeLeft = timeDiff.TotalSeconds;
            }

            return timeLeft;
        }

        public int GetAllCompletedResearchs(DateTime now) {
            var allTrees = GetAllResearchTrees();
            var researchCompleteNow = 0;

            for (int i = 0; i < allTrees.Count; i++) {
                var tree = allTrees[i];
                // Only unlocked, unfinished trees that have running research are counted.
                if (IsTreeCompleted(tree) || !isTreeUnlocked(tree)) {
                    continue;
                }

                var researchInProgress = GetResearchInProgress(tree.Id);

                if (researchInProgress == 0L) {
                    continue;
                }

                var timeLeft = GetResearchTimeLeft(researchInProgress, now);
                // Counts research whose time has run out: the first test drops the
                // INVALID_TIME_LEFT result and the second requires a negative time. Example: three
                // eligible trees with -5, 120 and -1 seconds left give a count of 2.
                if (timeLeft > Const.INVALID_TIME_LEFT && timeLeft < 0) {
                    researchCompleteNow++;
                }
            }

            return researchCompleteNow;
        }

        public int GetAllIdleTrees() {
            var idleTreesCount = 0;
            var allTrees = GetAllResearchTrees();

            for (int i = 0; i < allTrees.Count; i++) {
                var tree = allTrees[i];
                // A tree counts as idle when it is unlocked, not completed, and
                // GetResearchInProgress returned 0 for it.
                if (IsTreeCompleted(tree) || !isTreeUnlocked(tree) ||
                    GetResearchInProgress(tree.Id) != 0L) {
                    continue;
                }

                idleTreesCount++;
            }

            return idleTreesCount;
        }
        
        public IResearch GetResearchById(long researchId) {
            // Looks up one research entry in master data by id; IsResearchUnlocked reads its
            // Requires list from this result.
            return _dataModelService.GetMasterDataModelEntryById<IResearch>(researchId);
        }

        #endregion
    }
}
