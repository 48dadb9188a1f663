/*
 * Quest scene tabs with Daily at 0; QuestConstants uses -1 for no tab.
 */
namespace BridaFen.Pulse.App.LoadingModule.Quests
{
    public enum QuestSceneTabType
    {
        Daily,
        PinBoard,
        Event
    }
}
