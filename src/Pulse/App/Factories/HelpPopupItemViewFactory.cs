/*
 * Supplies StandardHelpPopupItemView instances, passing creation straight through to the
 * GameObjectFactory base unchanged.
 */
using BridaFen.Pulse.Presentation.Popups.StandardHelpPopup;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
    public class HelpPopupItemViewFactory : GameObjectFactory<StandardHelpPopupItemView>
    {
        public override StandardHelpPopupItemView Create()
        {
            return base.Create();
        }
    }
}
