/*
 * Gives callers the visual-effect pool and effect animation data by forwarding each call to the
 * injected animation repository, which does all the work. Apart from the constructor's null check,
 * it only carries a VFXPoolParent object that callers set and read.
 */
namespace BridaFen.Pulse.Domain.BattleModule.Services
{
    using System;
    using System.Collections.Generic;

    using BridaFen.Pulse.Domain.BattleModule.Aggregates;
    using BridaFen.Pulse.Domain.BattleModule.Repositories;

    public class BattleAnimationService : IBattleAnimationService
    {
        /// <summary>
        /// Only stored here; nothing in this class reads it.
        /// </summary>
        public object VFXPoolParent { get; set; }

        private IBattleAnimationRepository _battleAnimationRepository;
        public BattleAnimationService(IBattleAnimationRepository battleAnimationRepository)
        {
            // Failing at construction keeps the forwarding methods from reaching a null repository
            // later.
            if (battleAnimationRepository == null)
            {
                throw new ArgumentNullException("battleAnimationRepository == null");
            }
            this._battleAnimationRepository = battleAnimationRepository;
        }

        public List<IEffectAnimationData> GetAnimationEffectDataList(IBattleAction battleAction)
        {
            // The repository returns an empty list for a null action instead of calling its
            // factory.
            return _battleAnimationRepository.GetAnimationEffectDataList(battleAction);
        }

        public void RegisterVFXWithName(string vfxName, object vfxObject)
        {
            // Name and object checks, and the exceptions they raise, happen in the repository.
            _battleAnimationRepository.RegisterVFXWithName(vfxName, vfxObject);
        }

        public bool IsVFXObjectAvailable(string vfxName)
        {
            return _battleAnimationRepository.IsVFXObjectAvailable(vfxName);
        }

        public object GetVFXObjectWithName(string vfxName)
        {
            return _battleAnimationRepository.GetVFXObjectWithName(vfxName);
        }

        public void ClearAllRegisteredVFX(Action<object> clearAction)
        {
            // Every pooled object goes through clearAction, and afterwards no name has anything
            // available.
            _battleAnimationRepository.ClearAllRegisteredVFX(clearAction);
        }
    }
}
