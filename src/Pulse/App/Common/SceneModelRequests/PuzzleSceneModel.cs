/*
 * Holds a gamer's puzzles and the index of the one shown, and lets the scene step through them.
 * The request model keeps a typed reference to the content and sets DisableAll on the current
 * scene.
 */
using System.Collections.Generic;
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App;
using BridaFen.Pulse.Domain.GamerModule;
using UnityEngine;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class PuzzleSceneModel : BaseNavigationSceneModel
    {
        public int CurrentPuzzleIndex { get; private set; }
        public List<IGamerPuzzle> Puzzles { get; private set; }

        /// <summary>
        /// Indexes the list directly, so the constructor index must lie within the list or reading
        /// this throws.
        /// </summary>
        public IGamerPuzzle CurrentPuzzle
        {
            get
            {
                return Puzzles[CurrentPuzzleIndex];
            }
        }

        public PuzzleSceneModel(int gamerPuzzleIndex, List<IGamerPuzzle> puzzles, bool showHeader, bool showBackButton, bool showFooter, bool showMenuButton, bool showQuestButton)
            : base(showHeader, showBackButton, showFooter, showMenuButton, showQuestButton)
        {
            CurrentPuzzleIndex = gamerPuzzleIndex;
            Puzzles = puzzles;
        }

        /// <summary>
        /// Moves the index by deltaIndex, clamped to the list bounds, and reports whether it
        /// changed. With five puzzles at index 3, a delta of 4 lands on 4 and returns true; a
        /// further delta of 1 stays at 4 and returns false.
        /// </summary>
        public bool AddGamerIndex(int deltaIndex)
        {
            int memoryPuzzleIndex = CurrentPuzzleIndex;
            CurrentPuzzleIndex = Mathf.Clamp(CurrentPuzzleIndex + deltaIndex, 0, Puzzles.Count - 1);
            return memoryPuzzleIndex == CurrentPuzzleIndex ? false : true;
        }
    }

    public class PuzzleSceneRequestModel : BaseNavigationSceneRequestModel<PuzzleSceneModel>
    {
        public PuzzleSceneModel PuzzleSceneModel { get; set; }

        public PuzzleSceneRequestModel(string name, SceneRequestType type, PuzzleSceneModel content)
            : base(name, type, content)
        {
            PuzzleSceneModel = content;
            _actionOnCurrent = ActionOnCurrentScene.DisableAll;
        }
    }
}
