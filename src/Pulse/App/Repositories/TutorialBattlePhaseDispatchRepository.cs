/*
 * Tracks tutorial battle phases and notifies listeners when a phase starts or ends. Each phase the
 * constructor registers gets its own PhaseDispatchState, holding two flags and two callback lists;
 * public methods do nothing, or return false, for an unregistered phase. EnterPhase and ExitPhase
 * run the phase's callbacks in registration order. The register methods call a new listener at
 * once when the event it waits for has already happened, so late subscribers are not missed.
 * Entering one phase does not exit the others, so several phases can be in progress at once.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.TutorialModule.Enums;

namespace BridaFen.Pulse.App.Repositories
{
    public class TutorialBattlePhaseDispatchRepository : ITutorialBattlePhaseDispatchRepository
    {
        private class PhaseDispatchState
        {
            /// <summary>
            /// True from PhaseStart until PhaseEnd.
            /// </summary>
            public bool inPhase;
            /// <summary>
            /// Set on start and cleared only when another phase is entered, so it marks the most
            /// recently entered phase even after that phase has ended.
            /// </summary>
            public bool hasEntered;

            /// <summary>
            /// Lists allow duplicates: a callback registered twice runs twice, and each unregister
            /// removes one copy.
            /// </summary>
            public List<Action> phaseStartCallbacks = new List<Action>();
            public List<Action> phaseEndCallbacks = new List<Action>();

            public PhaseDispatchState()
            {
            }

            public void PhaseStart()
            {
                inPhase = true;
                hasEntered = true;
                // Callbacks run synchronously and must not add to or remove from this same list
                // while it runs, since List<T> throws InvalidOperationException when it is changed
                // during foreach.
                foreach (Action callback in phaseStartCallbacks)
                {
                    callback();
                }
            }

            public void PhaseEnd()
            {
                inPhase = false;
                foreach (Action callback in phaseEndCallbacks)
                {
                    callback();
                }
            }
        }

        private Dictionary<TutorialBattlePhase, PhaseDispatchState> dispatchDictionary = new Dictionary<TutorialBattlePhase, PhaseDispatchState>();

        public TutorialBattlePhaseDispatchRepository()
        {
            // Only the phases added here are registered; every public method ignores any other
            // TutorialBattlePhase value.
            dispatchDictionary.Add(TutorialBattlePhase.NONE, new PhaseDispatchState());
            dispatchDictionary.Add(TutorialBattlePhase.READY_FOR_BATTLE, new PhaseDispatchState());
            dispatchDictionary.Add(TutorialBattlePhase.MULLIGAN, new PhaseDispatchState());
            dispatchDictionary.Add(TutorialBattlePhase.PLAYER_DECISION, new PhaseDispatchState());
            dispatchDictionary.Add(TutorialBattlePhase.CARD_RESOLUTION, new PhaseDispatchState());
            dispatchDictionary.Add(TutorialBattlePhase.WAVE_END, new PhaseDispatchState());
            dispatchDictionary.Add(TutorialBattlePhase.CAMERA_IN_POSITION, new PhaseDispatchState());
            dispatchDictionary.Add(TutorialBattlePhase.SWORDS_AND_SHIELDS, new PhaseDispatchState());
            dispatchDictionary.Add(TutorialBattlePhase.LEADER_BOOST, new PhaseDispatchState());
            dispatchDictionary.Add(TutorialBattlePhase.BATTLE_RESULTS, new PhaseDispatchState());
            dispatchDictionary.Add(TutorialBattlePhase.BATTLE_EXIT, new PhaseDispatchState());
            dispatchDictionary.Add(TutorialBattlePhase.SPELL_LEVEL_UP, new PhaseDispatchState());
            dispatchDictionary.Add(TutorialBattlePhase.LOADING_WORLD_MAP, new PhaseDispatchState());
            dispatchDictionary.Add(TutorialBattlePhase.LOADING_STAGE_MAP, new PhaseDispatchState());
            dispatchDictionary.Add(TutorialBattlePhase.LOADING_GACHA_LIST, new PhaseDispatchState());
            dispatchDictionary.Add(TutorialBattlePhase.LOADING_GACHA_DETAILS, new PhaseDispatchState());
            dispatchDictionary.Add(TutorialBattlePhase.GACHA_SUCCESS, new PhaseDispatchState());
			dispatchDictionary.Add(TutorialBattlePhase.LOADING_DECKS, new PhaseDispatchState());
			dispatchDictionary.Add(TutorialBattlePhase.INITIAL_DOWNLOAD_COMPLETE, new PhaseDispatchState());
        }

        private bool IsPhaseRegistered(TutorialBattlePhase phaseType)
        {
            bool result = dispatchDictionary.ContainsKey(phaseType);
            return result;
        }

        private PhaseDispatchState DispatchStateForPhase(TutorialBattlePhase phaseType)
        {
            if (!IsPhaseRegistered(phaseType))
            {
                // Returns null for an unregistered phase; the public callers check registration
                // first.
                return null;
            }
            return dispatchDictionary[phaseType];
        }

        public bool IsInPhase(TutorialBattlePhase phaseType)
        {
            if (!IsPhaseRegistered(phaseType))
            {
                return false;
            }
            PhaseDispatchState state = DispatchStateForPhase(phaseType);
            return state.inPhase;
        }

        public void EnterPhase(TutorialBattlePhase phaseType)
        {
            if (!IsPhaseRegistered(phaseType))
            {
                return;
            }
            // Clears hasEntered everywhere except the target, so only the phase entered last can
            // pass the late end-registration check. For example, enter MULLIGAN, exit it, then
            // enter PLAYER_DECISION: a listener registered for the end of MULLIGAN after that is
            // not called.
            foreach (KeyValuePair<TutorialBattlePhase, PhaseDispatchState> item in dispatchDictionary)
            {
                if (item.Key == phaseType)
                {
                    continue;
                }
                item.Value.hasEntered = false;
            }
            PhaseDispatchState state = DispatchStateForPhase(phaseType);
            // Entering a phase that is already in progress runs its start callbacks again.
            state.PhaseStart();
        }

        public void ExitPhase(TutorialBattlePhase phaseType)
        {
            if (!IsPhaseRegistered(phaseType))
            {
                return;
            }
            PhaseDispatchState state = DispatchStateForPhase(phaseType);
            // Exiting a phase that was never entered still runs its end callbacks. hasEntered
            // stays set, so end listeners registered afterwards are caught up until another phase
            // is entered.
            state.PhaseEnd();
        }

        public void RegisterForPhaseStart(TutorialBattlePhase phaseType, Action callback)
        {
            if (!IsPhaseRegistered(phaseType))
            {
                return;
            }
            PhaseDispatchState state = DispatchStateForPhase(phaseType);
            state.phaseStartCallbacks.Add(callback);
            // A listener added during an active phase is caught up at once; only the new
            // listener runs.
            if (state.inPhase)
            {
                callback();
            }
        }

        public void UnregisterForPhaseStart(TutorialBattlePhase phaseType, Action callback)
        {
            if (!IsPhaseRegistered(phaseType))
            {
                return;
            }
            PhaseDispatchState state = DispatchStateForPhase(phaseType);
            // Removing a callback that is not in the list does nothing.
            if (state.phaseStartCallbacks.Contains(callback))
            {
                state.phaseStartCallbacks.Remove(callback);
            }
        }

        public void RegisterForPhaseEnd(TutorialBattlePhase phaseType, Action callback)
        {
            if (!IsPhaseRegistered(phaseType))
            {
                return;
            }
            PhaseDispatchState state = DispatchStateForPhase(phaseType);
            state.phaseEndCallbacks.Add(callback);
            // Caught up only if this phase was the last one entered and has already ended; only
            // the new listener runs.
            if (state.hasEntered && !state.inPhase)
            {
                callback();
            }
        }

        public void UnregisterForPhaseEnd(TutorialBattlePhase phaseType, Action callback)
        {
            if (!IsPhaseRegistered(phaseType))
            {
                return;
            }
            PhaseDispatchState state = DispatchStateForPhase(phaseType);
            if (state.phaseEndCallbacks.Contains(callback))
            {
                state.phaseEndCallbacks.Remove(callback);
            }
        }
    }
}
