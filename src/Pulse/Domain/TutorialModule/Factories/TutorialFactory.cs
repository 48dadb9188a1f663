/*
 * Builds a scene hierarchy for a tutorial sequence, with one child GameObject per step under a
 * sequence GameObject, and attaches condition and action controller components to each step
 * object. CreateSequenceObject is the public entry point. It creates the sequence object, then
 * calls CreateStepObject for every step, which in turn calls AddConditionController and
 * AddActionController for each entry. Both mappers turn an enum type into a concrete component
 * added through Zenject and copy the entry's Param onto it. Existing objects are found by name and
 * reused, so calling the factory again for the same sequence does not duplicate anything.
 */
using BridaFen.Pulse.App.Controllers.Tutorial;
using BridaFen.Pulse.App.Controllers.Tutorial.Actions;
using BridaFen.Pulse.App.Controllers.Tutorial.Actions.PopupActions;
using BridaFen.Pulse.App.Controllers.Tutorial.Actions.WaitActions;
using BridaFen.Pulse.App.Controllers.Tutorial.Conditions;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.TutorialModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.Domain.TutorialModule.Factories
{
    /// <summary>
    /// Used only for its tutorial-building helpers here; the GameObjectFactory base and its
    /// TutorialController argument add nothing that these methods call.
    /// </summary>
    public class TutorialFactory : GameObjectFactory<TutorialController>
    {
        /// <summary>
        /// Returns the sequence GameObject under parent, creating it and all its step children when
        /// no child with the sequence's formatted name exists yet.
        /// </summary>
        public GameObject CreateSequenceObject(ITutorialSequence sequence, Transform parent)
        {
            string sequenceName = TutorialConstants.SequenceNameFormat(sequence.Id);
            Transform parentFound = parent.Find(sequenceName);
            // Reuse is decided by name alone: an existing object is returned as it is, and its
            // steps are neither rebuilt nor checked against the current sequence data.
            if (parentFound != null)
            {
                return parentFound.gameObject;
            }

            GameObject sequenceParentObject = new GameObject(sequenceName);
            // The sequence object is attached before any steps are built, because CreateStepObject
            // searches and nests under this transform.
            sequenceParentObject.transform.parent = parent;

            // The loop index goes into the step name, so two steps with the same Id at different
            // positions still get distinct objects. Steps are created in AllSteps order, which
            // sets their sibling order under the sequence object.
            for (int i = 0; i < sequence.AllSteps.Count; i++)
            {
                CreateStepObject(i, sequence.AllSteps[i], sequenceParentObject.transform);
            }

            return sequenceParentObject;
        }

        /// <summary>
        /// Works like CreateSequenceObject one level down: it looks for an existing child by name
        /// first, and otherwise builds a new step object with its components. The caller ignores
        /// the returned object.
        /// </summary>
        private GameObject CreateStepObject(int idx, ITutorialStep step, Transform parent)
        {
            string stepName = TutorialConstants.StepNameFormat(idx, step.Id);
            Transform parentFound = parent.Find(stepName);
            if (parentFound != null)
            {
                return parentFound.gameObject;
            }
            
            GameObject stepParentObject = new GameObject(stepName);
            stepParentObject.transform.parent = parent;
            
            // Conditions are added before actions, so a step object's component list has all
            // conditions first, each group in source order. Duplicate entries each get their own
            // component.
            foreach (var condition in step.Conditions)
            {
                AddConditionController(stepParentObject, condition);
            }

            foreach (var action in step.Actions)
            {
                AddActionController(stepParentObject, action);
            }

            return stepParentObject;
        }

        /// <summary>
        /// Adds one condition component matching condition.TypeEnum to gameObject and copies the
        /// condition's Param onto it. Several conditions on one step all sit on the same
        /// GameObject.
        /// </summary>
        private BaseTutorialConditionController AddConditionController(GameObject gameObject,
            ITutorialCondition condition)
        {
            BaseTutorialConditionController controller;

            switch (condition.TypeEnum)
            {
                case TutorialConditionType.AlwaysTrue:
                    controller = gameObject.AddComponentWithZenject<AlwaysTrueConditionController>();
                    break;

                case TutorialConditionType.SkillReady:
                    controller = gameObject.AddComponentWithZenject<SkillReadyConditionController>();
                    break;

                case TutorialConditionType.BattlePhase:
                    controller = gameObject.AddComponentWithZenject<BattlePhaseConditionController>();
                    break;

                case TutorialConditionType.CardCaptured:
                    controller = gameObject.AddComponentWithZenject<CardCapturedConditionController>();
                    break;

                case TutorialConditionType.SpecificScene:
                    controller = gameObject.AddComponentWithZenject<SpecificSceneConditionController>();
                    break;

                case TutorialConditionType.SpecificStage:
                    controller = gameObject.AddComponentWithZenject<SpecificStageConditionController>();
                    break;
                    
                case TutorialConditionType.SpecificStageMap:
                    controller = gameObject.AddComponentWithZenject<SpecificStageMapConditionController>();
                    break;

                case TutorialConditionType.TutorialStepFinished:
                    controller = gameObject.AddComponentWithZenject<TutorialStepFinishedConditionController>();
                    break;
                    
                case TutorialConditionType.DifficultyUnlocked:
                    controller = gameObject.AddComponentWithZenject<DifficultyUnlockedConditionController>();
                    break;

                case TutorialConditionType.StageComplete:
                    controller = gameObject.AddComponentWithZenject<StageCompleteConditionController>();
                    break;

                case TutorialConditionType.CardEvolutionReady:
                    controller = gameObject.AddComponentWithZenject<CardEvolutionReadyConditionController>();
                    break;

                case TutorialConditionType.CardRebirthReady:
                    controller = gameObject.AddComponentWithZenject<CardRebirthReadyConditionController>();
                    break;

                case TutorialConditionType.PlayerInGuild:
                    controller = gameObject.AddComponentWithZenject<PlayerInGuildConditionController>();
                    break;

                case TutorialConditionType.CardDetailsTab:
                    controller = gameObject.AddComponentWithZenject<CardDetailsTabConditionController>();
                    break;

                // Any TypeEnum value without its own case falls back to
                // DefaultConditionController, so an unmapped type still yields a component and
                // never leaves controller unassigned.
                default:
                    controller = gameObject.AddComponentWithZenject<DefaultConditionController>();
                    break;
            }

            // Param is assigned only after the component has been added, so any code the component
            // runs while it is being added does not yet see this value.
            controller.Param = condition.Param;
            return controller;
        }

        /// <summary>
        /// Mirrors AddConditionController for actions: it maps action.TypeEnum to a component, adds
        /// it to the step object, and copies Param.
        /// </summary>
        private BaseTutorialActionController AddActionController(GameObject gameObject, ITutorialAction action)
        {
            BaseTutorialActionController controller;
            switch (action.TypeEnum)
            {
                case TutorialActionType.Dialog:
                    controller = gameObject.AddComponentWithZenject<DialogActionController>();
                    break;

                case TutorialActionType.ForcedArrowPointer:
                    controller = gameObject.AddComponentWithZenject<ForcedArrowPointerActionController>();
                    break;

                case TutorialActionType.DisplayNicknamePrompt:
                    controller = gameObject.AddComponentWithZenject<DisplayNicknamePromptActionController>();
                    break;

                case TutorialActionType.DestroyGameObject:
                    controller = gameObject.AddComponentWithZenject<DestroyGameObjectActionController>();
                    break;

                case TutorialActionType.StartBattle:
                    controller = gameObject.AddComponentWithZenject<StartBattleActionController>();
                    break;

                case TutorialActionType.PlayMovie:
                    controller = gameObject.AddComponentWithZenject<PlayMovieActionController>();
                    break;

                // GoToScene and OverrideFirstScene produce the same component type, and only Param
                // is copied onto it here, not the action type.
                case TutorialActionType.GoToScene:
                case TutorialActionType.OverrideFirstScene:
                    controller = gameObject.AddComponentWithZenject<GoToSceneActionController>();
                    break;

                case TutorialActionType.PauseBattle:
                    controller = gameObject.AddComponentWithZenject<PauseBattleActionController>();
                    break;

                case TutorialActionType.ResumeBattle:
                    controller = gameObject.AddComponentWithZenject<ResumeBattleActionController>();
                    break;

                case TutorialActionType.WaitForInput:
                    controller = gameObject.AddComponentWithZenject<WaitForInputActionController>();
                    break;

                case TutorialActionType.WaitForTime:
                    controller = gameObject.AddComponentWithZenject<WaitForTimeActionController>();
                    break;

                case TutorialActionType.WaitForBattlePhase:
                    controller = gameObject.AddComponentWithZenject<WaitForBattlePhaseActionController>();
                    break;

                case TutorialActionType.WaitForBattlePhaseEnd:
                    controller = gameObject.AddComponentWithZenject<WaitForBattlePhaseEndActionController>();
                    break;
                    
                case TutorialActionType.WaitForCardDeath:
                    controller = gameObject.AddComponentWithZenject<WaitForCardDeathActionController>();
                    break;

                case TutorialActionType.WaitForCardCapture:
                    controller = gameObject.AddComponentWithZenject<WaitForCardCaptureActionController>();
                    break;

                case TutorialActionType.MarkStepCompleted:
                    controller = gameObject.AddComponentWithZenject<MarkStepCompletedActionController>();
                    break;

                // Unlisted action types, including any added to the enum later without a case
                // here, get a DefaultActionController.
                default:
                    controller = gameObject.AddComponentWithZenject<DefaultActionController>();
                    break;
            }

            // Only Param carries the action's data into the controller; every other field of the
            // action is left out at this point.
            controller.Param = action.Param;
            return controller;
        }
    }
}
