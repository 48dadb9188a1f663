/*
 * Holds the three particle objects for one skill strategy and switches them as a group.
 * SetSkillArmedState(true) shows the being-armed and armed particles and hides the ready ones, and
 * false does the reverse. DisableAll hides all three, and unassigned objects are skipped.
 */
using System.Collections;
using UnityEngine;
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.App.Controllers.Card
{
    public class BattleSkillParticlesView : MonoBehaviour
    {
        /// <summary>
        /// BattleSkillController matches this value to find the view for the active skill's
        /// strategy.
        /// </summary>
        public CharacterConstants.SkillStrategy SkillStrategyType;
        public GameObject skillReadyParticles;
        public GameObject skillBeingArmedParticles;
        public GameObject skillArmedPartciles;

        public void DisableAll()
        {
            this.SetGameObjectState(skillReadyParticles, false);
            this.SetGameObjectState(skillBeingArmedParticles, false);
            this.SetGameObjectState(skillArmedPartciles, false);
        }

        public IEnumerator SetSkillArmedState(bool state)
        {
            this.SetGameObjectState(skillReadyParticles, !state);
            this.SetGameObjectState(skillBeingArmedParticles, state);
            this.SetGameObjectState(skillArmedPartciles, state);

            // Yields one frame, so callers can start it as a coroutine and wait for it.
            yield return null;
        }

        private void SetGameObjectState(GameObject gameObject, bool state)
        {
            if (gameObject)
            {
                gameObject.SetActive(state);
            }
        }
    }
}
