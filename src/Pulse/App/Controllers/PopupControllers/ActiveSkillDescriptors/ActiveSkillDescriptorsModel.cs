/*
 * Holds the descriptor data for the popup. SetModel stores it and raises the model's event with
 * itself, and IsEmpty stays true until data is stored.
 */
using BridaFen.MVP.Common;

namespace BridaFen.Pulse.App.Controllers.PopupControllers.ActiveSkillDescriptors
{
    public class ActiveSkillDescriptorsModel : MonoEventModel<ActiveSkillDescriptorsModel>
    {
        ActiveSkillDescriptorsData _model;

        override public bool IsEmpty
        {
            get{ return _model == null;}
        }

        public void SetModel(ActiveSkillDescriptorsData model)
        {
            _model = model;
            RaiseEvent(this);
        }

        public ActiveSkillDescriptorsData Data
        {
            get{ return _model;}
        }
    }
}
