/*
 * Card view used in UI that adds nothing to BaseCardView.
 */
namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
    public class UICardView : BaseCardView
    {

    }
}
