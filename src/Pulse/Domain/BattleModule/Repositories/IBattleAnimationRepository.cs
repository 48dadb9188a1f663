/*
 * Repository side of battle animations: it builds animation entries for an action and keeps VFX
 * objects under names.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;

namespace BridaFen.Pulse.Domain.BattleModule.Repositories
{
    /// <summary>
    /// Repository dealing with battle animations
    /// </summary>
    public interface IBattleAnimationRepository
    {
        #region animation list
        List<IEffectAnimationData> GetAnimationEffectDataList(IBattleAction battleAction);
        #endregion

        #region VFX
        /// <summary>
        /// VFX objects are untyped and are looked up by name. ClearAllRegisteredVFX takes an
        /// Action&lt;object&gt;, so the caller decides what clearing does to the stored objects.
        /// </summary>
        void RegisterVFXWithName(string vfxName, object vfxObject);
        bool IsVFXObjectAvailable(string vfxName);
        object GetVFXObjectWithName(string vfxName);
        void ClearAllRegisteredVFX(Action<object> clearAction);
        #endregion
    }
}
