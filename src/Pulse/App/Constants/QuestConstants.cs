/*
 * Fixes the quest scene's navigation settings: which bars and buttons show, what happens to the
 * current scene, and the loading type for pin board checks.
 */
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App.Constants
{
    public static class QuestConstants
    {
        /// <summary>
        /// -1 stands for no tab, because QuestSceneTabType values start at 0.
        /// </summary>
        public const int INVALID_QUEST_SCENE_TAB = -1;

        public const bool QUEST_SCENE_SHOW_HEADER = false;
        public const bool QUEST_SCENE_SHOW_BACK_BUTTON = false;
        public const bool QUEST_SCENE_SHOW_FOOTER = false;
        public const bool QUEST_SCENE_SHOW_MENU_BUTTON = true;
        public const bool QUEST_SCENE_SHOW_QUEST_BUTTON = false;

        public const ActionOnCurrentScene QUEST_SCENE_ACTION_ON_CURRENT_SCENE = ActionOnCurrentScene.DisableAll;
        public const LoadingType QUEST_SCENE_PINBOARD_CHECKUP_LOADING_TYPE = LoadingType.SpinnerOverlay;
    }
}
