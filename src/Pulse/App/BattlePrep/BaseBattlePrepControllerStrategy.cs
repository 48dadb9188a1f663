/*
 * Defines what each battle-prep strategy supplies: deck size, setup, a loading coroutine, and
 * battle, exit and navigation actions. SetBattlePrepController must come first, because subclasses
 * read the stored scene controller.
 */
using System.Collections;
using BridaFen.Pulse.App.Controllers.SceneControllers;

namespace BridaFen.Pulse.App.BattlePrep
{
    public abstract class BaseBattlePrepControllerStrategy
    {
        protected BattlePrepSceneController battlePrepController;
        
        public void SetBattlePrepController(BattlePrepSceneController battlePrepController)
        {
            this.battlePrepController = battlePrepController;
        }

        public abstract Const.DeckSize GetDeckSize();
        public abstract void Initialize();

        public abstract void OnBattleClicked();
        public abstract void ExitBattle();
        public abstract void GoToBattleScene();
        public abstract void GoBack();
        
        public abstract IEnumerator Load();
    }
}
