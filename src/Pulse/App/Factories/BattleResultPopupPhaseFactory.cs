/*
 * Instantiates a result phase prefab through the Zenject container so its injections are filled.
 * It places the phase under the parent at the local origin with unit scale, then links it to the
 * popup controller.
 */
using BridaFen.Pulse.App.Controllers.PopupControllers;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
	public class BattleResultPopupPhaseFactory : IBattleResultPopupPhaseFactory
	{
		[Inject]
		private DiContainer _container;

		public BattleResultBasePhaseController Create(Transform prefab, BattleResultPopupController controller, Transform parent)
		{
			var phase = _container.InstantiatePrefabForComponent<BattleResultBasePhaseController>(prefab.gameObject);
			phase.transform.SetParent(parent, false);
			phase.transform.localPosition = Vector3.zero;
			phase.transform.localScale = Vector3.one;
			phase.SetController(controller);
			return phase;
		}
	}
}
