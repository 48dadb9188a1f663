/*
 * Base for effect animation handlers that run in three coroutine phases (pre, main and post)
 * against a target unit. Initialize must be called first to store the controller, actor and effect
 * data. The generic subclass exposes the controller and actor as typed classes.
 */
namespace BridaFen.Pulse.Domain.BattleModule
{
    using Aggregates;
    using BridaFen.Pulse.App.Battle;
    using System.Collections;
    using Constants;
    using UnityEngine;

    public abstract class BaseAnimationHandler
	{
		protected object controller;

		protected object actor;

		protected IEffectAnimationData dataObject;

		public virtual void Initialize(object controller, object actor, IEffectAnimationData dataObject)
		{
			this.controller = controller;
			this.actor = actor;
			this.dataObject = dataObject;
		}

		/// <summary>
		/// Each phase yields nothing by default, so a subclass may override any subset of them.
		/// </summary>
		public virtual IEnumerator ExecutePreAnimationLogic(IBattleUnit target)
		{
			yield break;
		}

		public virtual IEnumerator ExecuteAnimationLogic(IBattleUnit target)
		{
			yield break;
		}

		public virtual IEnumerator ExecutePostAnimationLogic(IBattleUnit target)
		{
			yield break;
		}

		protected virtual GameObject GetAnimationParticlesObject(string animationId)
		{
			return null;
		}
	}

	public class BaseAnimationHandler<T, U> : BaseAnimationHandler where T : class where U : class
	{
		public BaseAnimationHandler() : base()
		{
		}

		public T Controller
		{
			get
			{
				return this.CastAndSanityCheck<T>(this.controller);
			}
		}

		public U Actor
		{
			get
			{
				return this.CastAndSanityCheck<U>(this.actor);
			}
		}

		public IEffectAnimationData DataObject
		{
			get
			{
				return this.dataObject;
			}
		}

		/// <summary>
		/// Uses an as cast, so an unset value, or one of another type, gives null rather than an
		/// exception.
		/// </summary>
		private V CastAndSanityCheck<V>(object propertyValue) where V : class
		{
			V result = null;
			if (propertyValue != null)
			{
				result = (propertyValue as V);
			}
			return result;
		}
	}
}
