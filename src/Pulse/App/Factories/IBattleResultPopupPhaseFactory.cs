/*
 * Declares a factory that builds a battle result phase controller from a prefab transform, under a
 * parent, for a given result popup controller.
 */
using BridaFen.Pulse.App.Controllers.PopupControllers;
using UnityEngine;

namespace BridaFen.Pulse.App.Factories
{
    public interface IBattleResultPopupPhaseFactory
    {
        BattleResultBasePhaseController Create(Transform prefab, BattleResultPopupController controller, Transform parent);
    }
}
