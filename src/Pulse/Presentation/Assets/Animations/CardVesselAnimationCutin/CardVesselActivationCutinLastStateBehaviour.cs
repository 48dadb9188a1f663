/*
 * When the Animator enters the state carrying this behaviour, it asks the
 * CardVesselActivationCutInController on the same GameObject to show the card stat changes.
 */
namespace BridaFen.Pulse.Presentation.Assets.Animations.CardVesselAnimationCutin
{
    using UnityEngine;
    using BridaFen.Pulse.App.Controllers.PopupControllers;

    /// <summary>
    /// 카드 보유 컷인 애니메이션의 Last State Behaviour.
    /// </summary>
    public class CardVesselActivationCutinLastStateBehaviour : StateMachineBehaviour
    {
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            var controller = animator.GetComponent<CardVesselActivationCutInController>();
            // If the Animator's GameObject has no such controller, nothing happens.
            if (controller != null)
            {
                controller.ShowCardStatChanges();
            }
        }
    }
}
