/*
 * Fills an information popup for one master-data item, looked up by the request's item id, with
 * localized header, title and body text while a spinner overlay covers the load. Closing,
 * including through the OK button, first runs the request's optional OnClose.
 */
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Popups.CurrencyInfoPopup;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using BridaFen.MVP.Popups.Base;
namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
	public class CurrencyInfoPopupController : BasePopupController<CurrencyInfoPopupRequestData>
	{
		[Inject]
		private ILocalizationService _localizationService;

		[Inject]
		private ILoadingService _loadingService;

		[Inject]
		private IDataModelService _dataModelService;

		[SerializeField]
		private Text _header;

		[SerializeField]
		private Text _title;

		[SerializeField]
		private Text _body;

		private LoadingType loadingType = LoadingType.SpinnerOverlay;

		public CurrencyInfoPopupController()
		{
		}

		public override void Initialize()
		{
			StartLoading();

			// With no request data or an unknown item id, the three texts keep whatever they
			// already hold, and the spinner still stops.
			if (_modelData != null)
			{
				IItem item = _dataModelService.GetMasterDataModelEntryById<IItem>(_modelData.itemId);
				if (item != null)
				{
					// Each field's text comes from the item's own localization key.
					_header.text = _localizationService.GetStringForKey(item.InfoHeaderLK);
					_title.text = _localizationService.GetStringForKey(item.InfoTitleLK);
					_body.text = _localizationService.GetStringForKey(item.InfoBodyLK);
				}
			}

			StopLoading();
		}

		protected void StartLoading()
		{
			_loadingService.StartLoading(loadingType);
		}

		protected void StopLoading()
		{
			_loadingService.StopLoading(loadingType, LoadingSystemType.All);
		}

		public override void Close()
		{
			// OnClose runs before base.Close, while the popup is still open.
			if ((_modelData != null) && (_modelData.OnClose != null))
				_modelData.OnClose();

			base.Close();
		}

		public void OkButton()
		{
			Close();
		}
	}
}
