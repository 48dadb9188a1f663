/*
 * Service side of battle animations. It declares the same animation-list and VFX methods as
 * IBattleAnimationRepository, plus a settable VFXPoolParent.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;

namespace BridaFen.Pulse.Domain.BattleModule.Services
{
    public interface IBattleAnimationService 
    {
        #region properties
        /// <summary>
        /// VFXPoolParent is typed as object, so this layer holds it without depending on its
        /// concrete type.
        /// </summary>
        object VFXPoolParent { get; set; }
        #endregion

        #region other
        List<IEffectAnimationData> GetAnimationEffectDataList(IBattleAction battleAction);
        void RegisterVFXWithName(string vfxName, object vfxObject);
        bool IsVFXObjectAvailable(string vfxName);
        object GetVFXObjectWithName(string vfxName);
        void ClearAllRegisteredVFX(Action<object> clearAction);
        #endregion
    }
}
