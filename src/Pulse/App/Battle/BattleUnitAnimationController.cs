/*
 * Plays team-specific attack and dodge states on a serialized Animator and relays an attack event
 * to subscribers. Callers add or remove handlers with the subscribe methods, and ExecuteUnitAttack
 * invokes them all. Each play method picks a state name by team and routes through PlayAnimation,
 * which restarts that state from its beginning.
 */
using BridaFen.Pulse.Domain.BattleModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class BattleUnitAnimationController : MonoBehaviour
    {
        [SerializeField]
        private Animator battleUnitAnimator;
        /// <summary>
        /// Starting with an empty handler lets ExecuteUnitAttack invoke the event without a null
        /// check, even after every subscribed action has been removed.
        /// </summary>
        private event System.Action OnUnitAttackAnimation = () => {};
        
        public void ExecuteUnitAttack()
        {
            OnUnitAttackAnimation();
        }

        public void SubscribeToUnitAttack(System.Action action)
        {
            OnUnitAttackAnimation += action;
        }

        public void UnsubscribeFromUnitAttack(System.Action action)
        {
            OnUnitAttackAnimation -= action;
        }

        public void PlayAttackAnimation(BattleConstants.Team team)
        {
            // A team other than Player or Enemy leaves the name empty and still reaches
            // PlayAnimation.
            string animationStateName = string.Empty;
            
            if(team == BattleConstants.Team.Player)
            {
                animationStateName = "atk_regular_player";
            }
            else if(team == BattleConstants.Team.Enemy)
            {
                animationStateName = "atk_regular_enemy";
            }
            
            PlayAnimation(animationStateName);
        }

        public void PlayDodgeAnimation(BattleConstants.Team team)
        {
            string animationStateName = string.Empty;
            
            if(team == BattleConstants.Team.Player)
            {
                animationStateName = "miss_regular_player";
            }
            else if(team == BattleConstants.Team.Enemy)
            {
                animationStateName = "miss_regular_enemy";
            }
            
            PlayAnimation(animationStateName);
        }

        private void PlayAnimation(string animationStateName)
        {
            // With no Animator assigned, every play request does nothing.
            if(battleUnitAnimator != null)
            {
                // Layer -1 plays the first state with this name on any layer, and normalized time
                // 0 restarts it from the start even if it is already playing.
                battleUnitAnimator.Play(animationStateName, -1, 0);
            }
        }
    }
}
