/*
 * Base for one phase of the battle result popup. The popup controller hands itself in through
 * SetController, and StartPhase then lets the subclass prepare for PvP or PvE. A prepared phase
 * that sets Skip stops there. Otherwise StartPhase ends the previous phase and starts its own
 * view's entry animation, and Loaded turns true when the view calls back. FinishPhase plays the
 * exit and destroys this GameObject. The generic subclass casts the serialized view to its
 * concrete type and reads PhaseDone from it.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.GamerControllers;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.Presentation.Popups.BattleResult;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public abstract class BattleResultBasePhaseController : MonoBehaviour
    {
        [SerializeField]
        protected BattleResultBasePhaseView battleResultBasePhaseView;

        /// <summary>
        /// Set only by SetController; StartPhase, the card helpers and HandleBackButton all read
        /// it, so SetController must run before any of them.
        /// </summary>
        protected BattleResultPopupController battleResultPopupController;

        /// <summary>
        /// False from Awake until the view reports that its start animation is done.
        /// </summary>
        public bool Loaded { get; private set; }
        public bool Skip { get; protected set; }
        public abstract bool PhaseDone { get; }

        public void SetController(BattleResultPopupController battleResultPopupController)
        {
            this.battleResultPopupController = battleResultPopupController;
        }

        /// <summary>
        /// The popup ends the phase only when this returns true, so by default a phase cannot be
        /// ended before its entry animation completes.
        /// </summary>
        public virtual bool SetFinalState()
        {
            return Loaded;
        }

        /// <summary>
        /// Returns false when the prepare step set Skip; in that case the previous phase is left
        /// running and this view is not started.
        /// </summary>
        public virtual bool StartPhase(BattleResultBasePhaseController previousPhase, float transitionDuration, bool animated)
        {
            // Prepare runs first so Skip is decided before the previous phase is touched.
            if (battleResultPopupController.IsPvp)
                PreparePvpPhase();
            else
                PreparePvePhase();

            if (Skip)
                return false;

            // The previous phase's exit and this phase's entry are started together, both with the
            // same animated flag.
            if (previousPhase != null)
                previousPhase.FinishPhase(animated);
            
            battleResultBasePhaseView.StartPhase(animated, transitionDuration, StartPhaseDone);
            return true;
        }

        public virtual void FinishPhase(bool animated)
        {
            battleResultBasePhaseView.FinishPhase(animated, FinishPhaseDone);
        }

        protected virtual void Awake()
        {
            Loaded = false;
        }

        /// <summary>
        /// Runs once the view's exit finishes and removes the whole phase object.
        /// </summary>
        protected virtual void FinishPhaseDone()
        {
            Destroy(gameObject);
        }

        protected virtual void StartPhaseDone()
        {
            Loaded = true;
        }

        /// <summary>
        /// Builds a card through the popup's factory, loads the character by id into it with both
        /// UpdateCharacter flags false, and turns its opacity display off.
        /// </summary>
        protected AbstractCardController CreateCardController(long cardId)
        {
            var cardController = battleResultPopupController.BaseCardFactory.Create();
            var character = battleResultPopupController.CharacterService.GetCharacterById(cardId);
            cardController.UpdateCharacter(character, false, false);
            cardController.ShowOpacity(false);
            return cardController;
        }

        /// <summary>
        /// Like CreateCardController, but builds an XP card and only loads the character into it.
        /// </summary>
        protected BaseCardXPController CreateCardXPController(long cardId)
        {
            var cardXPController = battleResultPopupController.BaseCardXPFactory.Create();
            var character = battleResultPopupController.CharacterService.GetCharacterById(cardId);

            cardXPController.UpdateCharacter(character);
            return cardXPController;
        }

        protected virtual void PreparePvePhase()
        {
            // By default, the phase will not be skipped in any case. Each StageEvent can implement this method different.
            Skip = false;
        }

        protected virtual void PreparePvpPhase()
        {
            // By default, the phase will not be skipped in any case. Each StageEvent can implement this method different.
            Skip = false;
        }

        /// <summary>
        /// Back press asks the popup to end the phase, which still depends on SetFinalState.
        /// </summary>
        public virtual void HandleBackButton()
        {
            battleResultPopupController.FinishPhase();
        }
    }

    public abstract class BattleResultBasePhaseController<T> : BattleResultBasePhaseController where T : BattleResultBasePhaseView
    {
        protected T battleResultPhaseView;

        protected override void Awake()
        {
            base.Awake();
            // The as cast yields null when the serialized view is not a T.
            battleResultPhaseView = battleResultBasePhaseView as T;
        }

        public override bool PhaseDone { get { return battleResultPhaseView.PhaseDone; } }
    }
}
