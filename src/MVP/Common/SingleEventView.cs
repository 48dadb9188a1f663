using UnityEngine;

namespace BridaFen.MVP.Common
{
	/// <summary>
	/// A view bound to one model. It redraws whenever the model raises its event: the model is
	/// checked first, and OnAllChecked runs only for a model that passed. Without a model set in
	/// the inspector the view takes the nearest one up its hierarchy.
	/// </summary>
	public abstract class SingleEventView<T> : MonoBehaviour, IMonoEventView<T>, IEventView where T : MonoEventModel<T>
	{
		[SerializeField]
		protected T _model;

		private bool _subscribed;

		protected virtual void Awake()
		{
			if (_model == null)
				_model = GetComponentInParent<T>();
		}

		protected virtual void Start()
		{
			Subscribe();
			UpdateView();
		}

		protected virtual void OnDestroy()
		{
			Unsubscribe();
		}

		public T Model
		{
			get
			{
				return _model;
			}
			set
			{
				SetModel(value);
			}
		}

		public void SetModel(T model)
		{
			Unsubscribe();
			_model = model;
			Subscribe();
			UpdateView();
		}

		public void UpdateView()
		{
			OnModelEvent(_model);
		}

		private void Subscribe()
		{
			if (_subscribed || _model == null)
				return;

			_model.Subscribe(OnModelEvent);
			_subscribed = true;
		}

		private void Unsubscribe()
		{
			if (!_subscribed)
				return;

			if (_model != null)
				_model.Unsubscribe(OnModelEvent);
			_subscribed = false;
		}

		protected virtual void OnModelEvent(T model)
		{
			if (CheckModel(model))
				OnAllChecked(model);
		}

		/// <summary>
		/// Subclasses add their own conditions after calling this one.
		/// </summary>
		protected virtual bool CheckModel(T model)
		{
			return model != null;
		}

		protected abstract void OnAllChecked(T model);
	}

	/// <summary>
	/// A view that drives one UI component V, taken from its own GameObject when not set. A model
	/// that passes the checks reaches OnModelChecked and then OnAllChecked; one that fails reaches
	/// OnModelNotChecked, so the component can be cleared.
	/// </summary>
	public abstract class SingleEventView<V, T> : SingleEventView<T> where V : Component where T : MonoEventModel<T>
	{
		[SerializeField]
		protected V _uiComponent;

		protected override void Awake()
		{
			if (_uiComponent == null)
				_uiComponent = GetComponent<V>();

			base.Awake();
		}

		protected override void OnModelEvent(T model)
		{
			if (_uiComponent == null)
			{
				Debug.LogWarningFormat("No UI component [{0}] for view [{1}]", typeof(V).Name, name);
				return;
			}

			if (!CheckModel(model))
			{
				OnModelNotChecked(model);
				return;
			}

			OnModelChecked(model);
			OnAllChecked(model);
		}

		protected virtual void OnModelChecked(T model)
		{
		}

		protected virtual void OnModelNotChecked(T model)
		{
		}
	}
}
