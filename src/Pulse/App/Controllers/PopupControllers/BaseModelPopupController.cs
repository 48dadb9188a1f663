/*
 * Generic popup controller that passes its request data into a popup model. OnEnable uses a model
 * component on the same GameObject when none is serialized. Initialize passes _modelData to that
 * model's SetModel.
 */
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.Presentation.Popups;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class BaseModelPopupController<POPUP_MODEL,REQUEST_DATA> : BasePopupController<REQUEST_DATA>
		where POPUP_MODEL : BasePopupModel<REQUEST_DATA>
    {
        [SerializeField]
        protected POPUP_MODEL _model;

        protected virtual void OnEnable()
        {
            if(_model == null)
                _model = GetComponent<POPUP_MODEL>();
        }

        public override void Initialize()
        {
            _model.SetModel(_modelData);
        }
    }
}
