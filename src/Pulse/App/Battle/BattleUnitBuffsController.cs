/*
 * Connects a unit's buff data to its buff effect view. The injected battle service turns raw buff
 * arrays into keyed effect data, MergeBuffEffectDataDictionaries combines an older and a newer
 * set, and UpdateBuffs pushes each entry to the view. ClearBuffs and DisableBuffView switch view
 * entries off.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Battle
{
    public class BattleUnitBuffsController : MonoBehaviour
    {
        [SerializeField]
        private BattleUnitBuffEffectsView buffEffectsView;
        
        [Inject]
        IBattleService _battleService;
        
        public void ClearBuffs()
        {
            if(buffEffectsView)
            {
                buffEffectsView.DisableAll();
            }
        }

        public void DisableBuffView(string buffKey, bool isExplicitNegative)
        {
            buffEffectsView.DisableBuffViewWithKey(buffKey, isExplicitNegative);
        }

        public void UpdateBuffs(Dictionary<string, IBuffEffectData> gamerBattleBuffs)
        {
            if(buffEffectsView)
            {
                // Keys are not used here; each value is handed to the view on its own.
                foreach (var kvp in gamerBattleBuffs)
				{
                    buffEffectsView.SetBuffEffectViewState(kvp.Value);
				}
            }
        }

        public Dictionary<string, IBuffEffectData> GetBuffEffectData(Dictionary<string, IGamerBattleBuffEffect[]> gamerBattleBuffs)
        {
            return _battleService.GetBuffEffectData(gamerBattleBuffs);
        }

        public Dictionary<string, IBuffEffectData> MergeBuffEffectDataDictionaries
        (
            Dictionary<string, IBuffEffectData> olderBuffEffectData,
            Dictionary<string, IBuffEffectData> newerBuffEffectData
        )
		{
            // Copying into a new dictionary leaves both inputs unchanged; a null older set starts
            // the result empty.
            var result = (olderBuffEffectData == null) ? new Dictionary<string, IBuffEffectData>() : new Dictionary<string, IBuffEffectData>(olderBuffEffectData);
            
            // A null newer set returns a copy of the older one.
            if(newerBuffEffectData == null)
                return result;
				
				// Newer values win on shared keys: older {A:a1, B:b1} and newer {B:b2, C:c1} give
				// {A:a1, B:b2, C:c1}.
				foreach (var kvp in newerBuffEffectData)
				{
                    if(result.ContainsKey(kvp.Key))
                        result[kvp.Key] = kvp.Value;
                    else
                        result.Add(kvp.Key, kvp.Value);
				}

            return result;
        }
    }
}
