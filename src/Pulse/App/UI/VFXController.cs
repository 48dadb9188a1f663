using System.Collections;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using UnityEngine;

namespace BridaFen.Pulse.App.UI
{
	/// <summary>
	/// A pooled battle effect: placed on a unit or a transform, it goes back to the pool parent, inactive, when its time is up.
	/// </summary>
	public class VFXController : MonoBehaviour
	{
		public float timeToReturnToPool = 1f;

		private IBattleAnimationService _battleAnimationService;
		private ILocalizationService _localizationService;

		public void InjectBattleAnimationService(IBattleAnimationService battleAnimationService)
		{
			_battleAnimationService = battleAnimationService;
		}

		public void InjectLocalizationService(ILocalizationService localizationService)
		{
			_localizationService = localizationService;
		}

		/// <summary>
		/// An effect that does not follow its unit only takes the unit's position.
		/// </summary>
		public void SetParentBattleUnit(IBattleUnit battleUnit, bool doNotFollowParent, bool useRootTransform)
		{
			Transform target = useRootTransform ? battleUnit.GetTransform() : battleUnit.GetVFXTransform();
			if (doNotFollowParent)
			{
				transform.position = target.position;
			}
			else
			{
				SetParentBattleTransform(target);
			}
		}

		public void SetParentBattleTransform(Transform parentTransform)
		{
			transform.SetParent(parentTransform, false);
			transform.localPosition = Vector3.zero;
		}

		public void StartReturnToPoolRoutine()
		{
			StopAllCoroutines();
			StartCoroutine(ReturnToPoolAfterTime());
		}

		public void ReturnObjectToCache()
		{
			StopAllCoroutines();
			gameObject.SetActive(false);
			Transform poolParent = _battleAnimationService == null ? null : _battleAnimationService.VFXPoolParent as Transform;
			if (poolParent != null)
			{
				transform.SetParent(poolParent, false);
			}
		}

		private IEnumerator ReturnToPoolAfterTime()
		{
			yield return new WaitForSeconds(timeToReturnToPool);
			ReturnObjectToCache();
		}
	}
}
