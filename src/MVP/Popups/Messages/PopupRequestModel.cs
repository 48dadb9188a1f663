using System;

namespace BridaFen.MVP.Popups.Messages
{
	/// <summary>
	/// A request for a popup by name, without data.
	/// </summary>
	public class PopupRequestModel : IPopupRequestModel
	{
		private string _popupName;
		private Action _onClose;
		private BlockerType _blocker;

		public PopupRequestModel(string popupName, Action onClose = null, BlockerType blocker = BlockerType.Blocker)
		{
			_popupName = popupName;
			_onClose = onClose;
			_blocker = blocker;
		}

		public string PopupName
		{
			get
			{
				return _popupName;
			}
		}

		public virtual bool ContainsData
		{
			get
			{
				return false;
			}
		}

		public Action OnClose
		{
			get
			{
				return _onClose;
			}
		}

		public BlockerType BackgroundBlocker
		{
			get
			{
				return _blocker;
			}
		}

		public bool IsHighPriority { get; set; }
	}

	/// <summary>
	/// A popup request that carries data of type T for the popup's controller.
	/// </summary>
	public class PopupRequestModel<T> : PopupRequestModel
	{
		private T _data;

		public PopupRequestModel(string popupName, T data, Action onClose = null, BlockerType blocker = BlockerType.Blocker)
			: base(popupName, onClose, blocker)
		{
			_data = data;
		}

		public T Data
		{
			get
			{
				return _data;
			}
		}

		public override bool ContainsData
		{
			get
			{
				return _data != null;
			}
		}
	}
}
