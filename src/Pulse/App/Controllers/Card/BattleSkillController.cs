/*
 * Runs the skill visuals and skill buttons of one battle unit as a small state machine.
 * SetSkillState first completes any running icon tween and stops the previous state coroutine. It
 * then runs SetSkillStateInternal, which records the new state (except the mulligan state) and
 * dispatches to a Process…State coroutine. Those coroutines switch the per-strategy particle
 * views, the skill counter objects, the arm and disarm buttons and the unit's mode between Default
 * and Blitz. They also use DOTween to move the skill icon between two anchors. Initialize must run
 * first, because DisableAllEffects and several states call into battleUnit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.App.Battle;

namespace BridaFen.Pulse.App.Controllers.Card
{
    public class BattleSkillController : MonoBehaviour
    {
        [SerializeField] private SkillStrategyController skillStrategyController;
        [SerializeField] private CardInteractionController cardInteractionController;

        /// <summary>
        /// Shown by None and Neutral and hidden by Ready and On Board. Armed hides them only when
        /// an icon transform exists; null entries are skipped.
        /// </summary>
        [SerializeField] private GameObject[] skillCounterObjects;
        [SerializeField] private Transform skillIconTransform;
        /// <summary>
        /// The icon is moved to the anchor's localPosition, which matches the anchor's placement
        /// only when both share a parent.
        /// </summary>
        [SerializeField] private Transform defaultSkillIconPosition;
        [SerializeField] private Transform armedSkillIconPosition;

        /// <summary>
        /// Searched by SkillStrategyType with List.Find, so the first view for a strategy wins, and
        /// a strategy with no view gets no particles.
        /// </summary>
        [SerializeField] private List<BattleSkillParticlesView> particleViewsPerSkillStrategy;

        private BattleConstants.BattleSkillStates currentState;

        private BattleConstants.Team battleUnitTeam;

        private IBattleUnit battleUnit;
        /// <summary>
        /// Kept so that CompleteCurrentSequence can stop a state coroutine that is still running
        /// when a new state is requested.
        /// </summary>
        private IEnumerator currentCoroutine;
        /// <summary>
        /// Icon tween of the current Ready or Armed transition. On interruption it is completed
        /// rather than left in progress, so the icon ends at full scale.
        /// </summary>
        private Sequence currentSequence;
        private Transform skillNameLabelTransform;

        public BattleConstants.BattleSkillStates CurrentState
        {
            get { return this.currentState; }
        }

        private bool IsPlayerUnit
        {
            get
            {
                return this.battleUnitTeam == BattleConstants.Team.Player;
            }
        }

        public void Initialize(IBattleUnit battleUnit, BattleConstants.Team battleUnitTeam)
        {
            this.battleUnit = battleUnit;
            this.battleUnitTeam = battleUnitTeam;

            this.DisableAllEffects();

            // Set after DisableAllEffects, so the first Skill_Ready request counts as a change
            // from None and runs its full transition.
            this.currentState = BattleConstants.BattleSkillStates.None;
        }

        public IEnumerator SetSkillState(BattleConstants.BattleSkillStates nextState, IActiveSkill activeSkill)
        {
            // Cuts the previous transition's tween short before the new one starts animating the
            // icon.
            this.CompleteCurrentSequence();

            this.currentCoroutine = this.SetSkillStateInternal(nextState, activeSkill);
            // Yielding the started coroutine makes a caller that yields SetSkillState wait for the
            // whole transition.
            yield return this.StartCoroutine(currentCoroutine);

            this.currentCoroutine = null;
        }

        private IEnumerator SetSkillStateInternal(BattleConstants.BattleSkillStates nextState, IActiveSkill activeSkill)
        {
            
            // Captured before the overwrite below, so the Ready case can tell a repeat request
            // from a real change.
            var previousState = this.currentState;

            // The mulligan state is never stored as the current state
            if (nextState != BattleConstants.BattleSkillStates.Skill_On_Mulligan)
            {
                this.currentState = nextState;
            }

            // The switch reads the requested state, so a Mulligan request runs the Mulligan case
            // even though it is not stored.
            switch (nextState)
            {
                case BattleConstants.BattleSkillStates.None:
                    yield return StartCoroutine(ProcessNoneState());
                    break;
                case BattleConstants.BattleSkillStates.Neutral:
                    yield return StartCoroutine(ProcessNeutralState());
                    break;
                case BattleConstants.BattleSkillStates.Skill_On_Mulligan:
                    yield return StartCoroutine(ProcessMulliganState());
                    break;
                // Example: Ready followed by Ready does nothing, while Armed followed by Ready
                // runs the ready transition again and moves the icon back to the default anchor.
                case BattleConstants.BattleSkillStates.Skill_Ready:
                    if (previousState != BattleConstants.BattleSkillStates.Skill_Ready) //Process only when changing from other state
                        yield return StartCoroutine(ProcessReadyState(activeSkill));
                    break;
                case BattleConstants.BattleSkillStates.Skill_Armed:
                    yield return StartCoroutine(ProcessArmedState(activeSkill));
                    break;
                case BattleConstants.BattleSkillStates.Skill_On_Board:
                    yield return StartCoroutine(ProcessOnBoardState(activeSkill));
                    break;
                case BattleConstants.BattleSkillStates.Skill_Casted:
                    yield return StartCoroutine(ProcessCastedState());
                    break;
                default:
                    break;
            }
        }

        private bool GetParticleViewWithStrategyType(CharacterConstants.SkillStrategy skillStrategyType,
            out BattleSkillParticlesView resultParticlesView)
        {
            resultParticlesView = this.particleViewsPerSkillStrategy.Find(x => x.SkillStrategyType == skillStrategyType);

            return resultParticlesView != null;
        }

        private IEnumerator SetParticlesArmedStateForSkillStrategy(CharacterConstants.SkillStrategy skillStrategyType, bool state)
        {
            BattleSkillParticlesView resultParticlesView = null;

            if (this.GetParticleViewWithStrategyType(skillStrategyType, out resultParticlesView))
            {
                yield return StartCoroutine(resultParticlesView.SetSkillArmedState(state));
            }

            yield break;
        }

        //--------STATES------

        private IEnumerator ProcessNoneState()
        {
            // Shows the counter, then DisableAllEffects hides the icon, turns off input, resets
            // the unit to Default and turns off every particle view.
            this.SetSkillCounterState(true);

            this.DisableAllEffects();
            yield return null;
        }

        private IEnumerator ProcessNeutralState()
        {
            // Neutral has no visuals of its own and reuses the None transition.
            yield return StartCoroutine(ProcessNoneState());
        }

        private IEnumerator ProcessMulliganState()
        {
            // Hides both buttons directly, bypassing the team and readiness check in
            // SetSkillButtonState.
            this.SetArmSkillButtonState(false);
            this.SetDisarmSkillButtonState(false);

            yield return null;
        }

        private IEnumerator ProcessReadyState(IActiveSkill activeSkill)
        {
            if (this.skillStrategyController){
                // Ready and Armed read activeSkill without a check, so those requests need a
                // non-null skill.
                skillStrategyController.SetSkillStrategyDynamicAssets(activeSkill.SkillStrategy);

            }

            battleUnit.SetBattleUnitModeState(BattleConstants.BattleUnitModeStates.Default);

            // false shows the ready particles and hides both armed particle objects for this
            // strategy.
            yield return StartCoroutine(this.SetParticlesArmedStateForSkillStrategy(activeSkill.SkillStrategyEnum, false));

            // true enables arm and disables disarm, but only for a player unit whose skill is
            // ready; otherwise both buttons stay off.
            this.SetSkillButtonState(true);
            this.SetSkillCounterState(false);

            // Without an icon transform the transition ends here, after the buttons and counter
            // are already set.
            if (!this.skillIconTransform)
            {
                yield break;
            }

            SetSkillIconState(true);
            if (this.defaultSkillIconPosition)
            {
                // Shrinks the icon to zero in 0.2s, moves it while it is invisible, then grows it
                // back in 0.2s. The jump to the anchor is therefore hidden, and the tween lasts
                // about 0.4s in total.
                currentSequence = DOTween.Sequence();
                currentSequence.Append(skillIconTransform.DOScale(Vector3.zero, 0.2f).SetEase(Ease.InSine));
                currentSequence.AppendCallback(() =>
                {
                    this.PlaceSkillIcon(defaultSkillIconPosition.localPosition);
                });
                currentSequence.Append(skillIconTransform.DOScale(Vector3.one, 0.2f).SetEase(Ease.InSine));
                currentSequence.Play();
                yield return currentSequence.WaitForCompletion();
            }

            yield return null;
        }

        private IEnumerator ProcessArmedState(IActiveSkill activeSkill)
        {
            // Switches the particles to the armed pair before the sound plays and the buttons
            // change.
            yield return StartCoroutine(this.SetParticlesArmedStateForSkillStrategy(activeSkill.SkillStrategyEnum, true));

            App.AudioModule.AudioTriggerExtensions.PlaySfx(Domain.AudioModule.AudioTrigger.Spell_armed);

            // false enables disarm and disables arm for a ready player unit.
            this.SetSkillButtonState(false);

            if (!this.skillIconTransform)
            {
                yield break;
            }

            // Here both player and enemy units enter Blitz for a blitz skill; the On Board state
            // repeats this only for enemies.
            if (activeSkill.IsBlitz)
            {
                battleUnit.SetBattleUnitModeState(BattleConstants.BattleUnitModeStates.Blitz);
            }

            SetSkillIconState(true);
            // Reached only when an icon transform exists, because of the early exit above.
            SetSkillCounterState(false);
            
            if (this.armedSkillIconPosition)
            {
                currentSequence = DOTween.Sequence();
                currentSequence.Append(skillIconTransform.DOScale(Vector3.zero, 0.2f).SetEase(Ease.InSine));
                currentSequence.AppendCallback(() =>
                {
                    this.PlaceSkillIcon(armedSkillIconPosition.localPosition);
                });
                currentSequence.Append(skillIconTransform.DOScale(Vector3.one, 0.2f).SetEase(Ease.InSine));
                currentSequence.Play();
                yield return currentSequence.WaitForCompletion();
            }

            yield return null;
        }

        private IEnumerator ProcessOnBoardState(IActiveSkill activeSkill)
        {
            // Input is turned off for both teams once the skill is on the board.
            this.DisableSkillInput();
            // Decides from the unit's own armed flag rather than from the previous state.
            bool isSkillArmed = battleUnit.SkillArmed;

            SetSkillCounterState(false);
            SetSkillIconState(isSkillArmed);
            if (isSkillArmed)
            {
                // Unlike Armed, this snaps the icon without a tween and leaves its scale
                // unchanged.
                this.PlaceSkillIcon(armedSkillIconPosition.localPosition);
                if (this.battleUnitTeam == BattleConstants.Team.Enemy && activeSkill.IsBlitz)
                {
                    battleUnit.SetBattleUnitModeState(BattleConstants.BattleUnitModeStates.Blitz);
                }

                yield return StartCoroutine(this.SetParticlesArmedStateForSkillStrategy(activeSkill.SkillStrategyEnum,
                    true));
            }
            else
            {
                // Sets zero scale as well as inactive, so a later Ready or Armed tween grows the
                // icon from nothing.
                this.SetSkillIconScale(Vector3.zero);
                this.DisableAllEffects();
            }


            yield return null;
        }

        private void PlaceSkillIcon(Vector3 position)
        {
            if (skillIconTransform)
            {
                skillIconTransform.localPosition = position;
            }
        }

        private IEnumerator ProcessCastedState()
        {
            this.DisableSkillInput();
            this.DisableAllEffects();
            yield return null;
        }

        private void CompleteCurrentSequence()
        {
            if (currentSequence != null)
            {
                // Complete jumps the tween to its end state instead of leaving the icon part-way
                // through scaling.
                currentSequence.Complete();
                currentSequence = null;
            }

            if (currentCoroutine != null)
            {
                this.StopCoroutine(currentCoroutine);
                currentCoroutine = null;
            }
        }

        private void SetParticlesState(GameObject particles, bool state)
        {
            if (particles)
            {
                particles.SetActive(state);
            }
        }

        public void SetSkillIconState(bool state)
        {
            if (this.skillIconTransform)
            {
                skillIconTransform.gameObject.SetActive(state);
            }
        }

        public void SetSkillIconScale(Vector3 scale)
        {
            if (this.skillIconTransform)
            {
                skillIconTransform.localScale = scale;
            }
        }

        public void SetSkillCounterState(bool state)
        {
            if (skillCounterObjects != null)
            {
                foreach (GameObject counterObject in skillCounterObjects)
                {
                    if (counterObject)
                    {
                        counterObject.SetActive(state);
                    }
                }
            }
        }

        public void SetSkillButtonState(bool state)
        {
            // Enemy units and units whose skill is not ready get both buttons off, whatever state
            // is passed.
            if (!this.IsPlayerUnit || !battleUnit.SkillReady)
            {
                this.DisableSkillInput();
            }
            else
            {
                this.SetArmSkillButtonState(state);
                this.SetDisarmSkillButtonState(!state);
            }
        }

        private void SetArmSkillButtonState(bool state)
        {
            if (this.cardInteractionController)
            {
                this.cardInteractionController.SetSkillArmButtonState(state);
            }
        }

        private void SetDisarmSkillButtonState(bool state)
        {
            if (this.cardInteractionController)
            {
                this.cardInteractionController.SetSkillDisarmButtonState(state);
            }
        }

        public void DisableSkillInput()
        {
            if (this.cardInteractionController)
            {
                this.cardInteractionController.SetSkillArmButtonState(false);
                this.cardInteractionController.SetSkillDisarmButtonState(false);
            }
        }

        private void DisableAllEffects()
        {
            this.DisableSkillInput();
            this.SetSkillIconState(false);
            // Also takes the unit out of Blitz mode, which is why Initialize assigns battleUnit
            // before calling this method.
            battleUnit.SetBattleUnitModeState(BattleConstants.BattleUnitModeStates.Default);

            // The list itself must be assigned; null entries in it are skipped.
            foreach (var particlesView in this.particleViewsPerSkillStrategy)
            {
                if (particlesView != null)
                {
                    particlesView.DisableAll();
                }
            }
        }
    }
}
