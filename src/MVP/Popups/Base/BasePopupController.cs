using UnityEngine;
using BridaFen.Common.Singleton;
using BridaFen.MVP.Popups.Messages;

namespace BridaFen.MVP.Popups.Base
{
	/// <summary>
	/// Base of every popup controller: it keeps its request, and closing takes the popup off the
	/// popup system, runs the request's OnClose and destroys the popup.
	/// </summary>
	public class BasePopupController : MonoBehaviour, IPopupController
	{
		protected IPopupRequestModel _requestModel;

		private bool _closed;

		public virtual void SetRequestModel(IPopupRequestModel model)
		{
			_requestModel = model;
		}

		public virtual void Initialize()
		{
		}

		public virtual void Close()
		{
			if (_closed)
				return;
			_closed = true;

			if (SingletonUnit<PopupSystemController>.IsInstantiated())
				SingletonUnit<PopupSystemController>.instance.Pop(this);

			if (_requestModel != null && _requestModel.OnClose != null)
				_requestModel.OnClose();

			Destroy(gameObject);
		}

		/// <summary>
		/// By default back closes the popup and counts as handled.
		/// </summary>
		public virtual void HandleBackButton(out bool handled)
		{
			handled = true;
			Close();
		}

		public virtual bool ExpectData
		{
			get
			{
				return false;
			}
		}

		public GameObject Root
		{
			get
			{
				return gameObject;
			}
		}

		public string PopupName
		{
			get
			{
				if (_requestModel == null)
					return string.Empty;

				return _requestModel.PopupName;
			}
		}
	}

	/// <summary>
	/// A popup controller that expects data of type T; the request's data is in _modelData, or
	/// the default when the request carries none.
	/// </summary>
	public class BasePopupController<T> : BasePopupController
	{
		protected T _modelData;

		public override void SetRequestModel(IPopupRequestModel model)
		{
			base.SetRequestModel(model);

			PopupRequestModel<T> request = model as PopupRequestModel<T>;
			_modelData = request != null ? request.Data : default(T);
		}

		public override bool ExpectData
		{
			get
			{
				return true;
			}
		}
	}
}
