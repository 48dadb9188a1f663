/*
 * Fixes the spire scene's navigation flags and current scene action in the same shape as
 * QuestConstants, but with the header, back button, footer and quest button shown and the menu
 * button hidden.
 */
using BridaFen.MVP.Scenes.Messages;

namespace BridaFen.Pulse.App.Constants
{
    public static class SpireConstants
    {
        public const bool SPIRE_SCENE_SHOW_HEADER = true;
        public const bool SPIRE_SCENE_SHOW_BACK_BUTTON = true;
        public const bool SPIRE_SCENE_SHOW_FOOTER = true;
        public const bool SPIRE_SCENE_SHOW_MENU_BUTTON = false;
        public const bool SPIRE_SCENE_SHOW_QUEST_BUTTON = true;

        public const ActionOnCurrentScene SPIRE_SCENE_ACTION_ON_CURRENT_SCENE = ActionOnCurrentScene.DisableAll;
    }
}
