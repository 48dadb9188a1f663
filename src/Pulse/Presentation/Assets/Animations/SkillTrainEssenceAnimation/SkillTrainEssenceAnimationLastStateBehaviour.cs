/*
 * When the Animator enters the state carrying this behaviour, it tells the
 * SkillTrainEssenceAnimationController on the same GameObject that the animation is complete.
 */
namespace BridaFen.Pulse.Presentation.Assets.Animations.SkillTrainEssenceAnimation
{
    using UnityEngine;
    using BridaFen.Pulse.App.Controllers;

    /// <summary>
    /// Behaviour called when the last SkillTrainEssenceAnimation state has finished executing.
    /// </summary>
    public class SkillTrainEssenceAnimationLastStateBehaviour : StateMachineBehaviour
    {
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            var controller = animator.GetComponent<SkillTrainEssenceAnimationController>();
            // If the Animator's GameObject has no such controller, nothing happens.
            if (controller != null)
            {
                controller.OnAnimationComplete();
            }
        }
    }
}
