/*
 * Builds a registry that maps numeric animation handler ids to factories for attack animation
 * handlers, all built around the injected battle animation service. Initialize stores the
 * controller object and registers every factory with the handlers service. GetAnimationHandler
 * then resolves an id through that service and passes along the stored controller, the actor and
 * the effect data. ClearReferences empties the service's registry again. Until Initialize runs,
 * lookups pass a null controller and none of these ids have been registered by this class.
 */
using UnityEngine;
using Zenject;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.App.Battle
{
    public class AnimationHandlerController : MonoBehaviour
    {

        [Inject] private IHandlersService _handlersService;
        [Inject] private IBattleAnimationService _battleAnimationService;


        /// <summary>
        /// Set by Initialize and forwarded unchanged on each lookup, so it is null before
        /// Initialize runs.
        /// </summary>
        private object controller;

        public void Initialize(object controller)
        {
            this.controller = controller;

            // Each registration passes a lambda rather than an instance, so a new handler object
            // is created whenever the handlers service invokes it. The ids are not contiguous: 10
            // is not registered, and 100 is.
            _handlersService.RegisterNewAnimationHandler(1L, () =>
                new HitAttackAnimationHandler(_battleAnimationService));

            _handlersService.RegisterNewAnimationHandler(2L, () =>
                new BuffHitAttackAnimationHandler(_battleAnimationService));

            _handlersService.RegisterNewAnimationHandler(3L, () =>
                new HitRandomAttackAnimationHandler(_battleAnimationService));

            _handlersService.RegisterNewAnimationHandler(4L, () =>
                new NoDamageAttackAnimationHandler(_battleAnimationService));

            _handlersService.RegisterNewAnimationHandler(5L, () =>
                new FailedAttackAnimationHandler(_battleAnimationService));

            _handlersService.RegisterNewAnimationHandler(11L, () =>
                new SkillHitAttackAnimationHandler(_battleAnimationService));

            _handlersService.RegisterNewAnimationHandler(7L, () =>
                new TargetEffectAttackAnimationHandler(_battleAnimationService));

            _handlersService.RegisterNewAnimationHandler(9L, () =>
                new MissHitDamageAttackAnimationHandler(_battleAnimationService));

            _handlersService.RegisterNewAnimationHandler(6L, () =>
                new ActorEffectAttackAnimationHandler(_battleAnimationService));

            _handlersService.RegisterNewAnimationHandler(8L, () =>
                new OverlapEffectAttackAnimationHandler(_battleAnimationService));

            _handlersService.RegisterNewAnimationHandler(12L, () =>
                new EmptyAttackAnimationHandler(_battleAnimationService));

            _handlersService.RegisterNewAnimationHandler(13L, () =>
                new DodgeHitDamageAttackAnimationHandler(_battleAnimationService));

            _handlersService.RegisterNewAnimationHandler(14L, () =>
                new ImmuneHitAttackAnimationHandler(_battleAnimationService));

            _handlersService.RegisterNewAnimationHandler(100L, () =>
                new SkillCutInDefaultAnimationHandler(_battleAnimationService));
        }

        /// <summary>
        /// Delegates to the handlers service and adds the controller stored by Initialize to the
        /// actor and effect data.
        /// </summary>
        public BaseAnimationHandler GetAnimationHandler(long animationHandlerId, object actor, IEffectAnimationData dataObject)
        {
            return _handlersService.GetAnimationHandlerById(animationHandlerId, controller, actor, dataObject);
        }

        /// <summary>
        /// Empties the handlers service's registry, so these ids no longer resolve through
        /// registrations made here until Initialize runs again.
        /// </summary>
        public void ClearReferences()
        {
            _handlersService.ClearRegisteredHandlers();
        }
    }
}
