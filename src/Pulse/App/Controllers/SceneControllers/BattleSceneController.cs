/*
 * Runs the battle scene by initializing the battle controller with the scene model, loading its
 * background and then starting the battle, each step waiting for the one before. Back presses
 * pause PVE battles and are ignored for other battle types.
 */
using System.Collections;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using Zenject;
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class BattleSceneController : BaseNavigationSceneController<BattleSceneModel>
    {
        #region Exposed Properties

        public BattleController battleController;

        #endregion

        #region Lifecycle

        public override IEnumerator Load()
        {

            // Initialization must finish before the background loads, and both must finish before
            // StartBattle is called.
            yield return StartCoroutine(battleController.Initialize(_modelData));

            yield return StartCoroutine(battleController.LoadBackground());

            battleController.StartBattle();

            yield break;
        }

        public override void HandleBackButton(out bool handled)
        {
            // Always reported as handled, so back never leaves a battle directly; only PVE maps it
            // to the pause menu.
            handled = true;

            if (_modelData.battleType == BattleConstants.BattleType.PVE)
            {
                battleController.OnPauseClick();
            }
        }
        #endregion
    }
}
