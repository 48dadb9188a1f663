/*
 * Initialize wraps the request's skillDescriptors in a new ActiveSkillDescriptorsData and passes
 * it to the model, which raises its event. It then hands the model to the list view when one is
 * assigned.
 */
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.Presentation.Popups.ActiveSkillDescriptors;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PopupControllers.ActiveSkillDescriptors
{
    public class ActiveSkillDescriptorsPopupController: BasePopupController<ActiveSkillDescriptorsPopupRequestData>
    {
        [SerializeField]
        private ActiveSkillDescriptorsListView skillDescriptorsScrollView;
        [SerializeField]
        ActiveSkillDescriptorsModel model;

        public override void Initialize()
        {
            var data = new ActiveSkillDescriptorsData() { skillDescriptors =  _modelData.skillDescriptors};

            // The model is filled before the view receives it, so the view gets a model whose Data
            // is already set.
            model.SetModel(data);

            if (skillDescriptorsScrollView != null)
                skillDescriptorsScrollView.Model = model;
        }
    }
}
