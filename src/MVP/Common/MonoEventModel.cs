using System;
using UnityEngine;

namespace BridaFen.MVP.Common
{
	/// <summary>
	/// A model component whose changes reach its views through one event; T is the model type
	/// itself, which is what the event carries.
	/// </summary>
	public abstract class MonoEventModel<T> : MonoBehaviour, IEventModel<T>, IEmptiableModel
	{
		private event Action<T> _onChanged;

		public abstract bool IsEmpty { get; }

		public void Subscribe(Action<T> action)
		{
			_onChanged += action;
		}

		public void Unsubscribe(Action<T> action)
		{
			_onChanged -= action;
		}

		protected void RaiseEvent(T model)
		{
			if (_onChanged != null)
				_onChanged(model);
		}
	}
}
