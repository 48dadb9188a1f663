/*
 * Gives every card MonoBehaviour one non-generic type, so other code can drive any card without
 * knowing its model types. Apart from ForceInject, each member is a virtual no-op or a virtual
 * auto-property that subclasses override. ForceInject runs injection on the card's GameObject and
 * uses a flag so the injection happens at most once per instance.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.App.Controllers.Card
{
    using UnityEngine;

    public abstract class AbstractCardController : MonoBehaviour
    {
        /// <summary>
        /// Set by the first ForceInject call and never cleared in this class, so every later call
        /// skips gameObject.Inject.
        /// </summary>
        private bool _injected;

        public void ForceInject()
        {
            if (!_injected)
            {
                gameObject.Inject();
            }
            // Set outside the check, so the flag stays true whether this call did the injection or
            // an earlier one did.
            _injected = true;
            
        }

        /// <summary>
        /// Untyped entry point for model data; the generic subclass seals it and casts the data to
        /// its own model type.
        /// </summary>
        public virtual void Initialize(object modelData)
        {
        }

        public virtual bool IsLoaded { get; set; }
        
        public virtual bool IsDefaultAssetLoaded { get; set; }
        
        public virtual bool IsAssetVisible { get; set; }

        public virtual void ClearData()
        {
        }

        /// <summary>
        /// Untyped character update; the generic subclass seals this too, and an argument of the
        /// wrong type is dropped there.
        /// </summary>
        public virtual void UpdateCharacter(object characterModel, bool isLeader = false, bool isEnemy = false)
        {
        }

        public virtual void ShowOpacity(bool show)
        {
        }

        public virtual void GreyOutCard(bool greyOut)
        {
        }

        public virtual void ShowDeckIndicators(List<int> deckIndexes)
        {
        }

        public virtual void ShowAttributeHighlightForCharacterProfileStats(string statType,
            Domain.GamerModule.ICharacterProfileStats character)
        {
        }

        public virtual void ShowAttributeHighlightForCharacter(string statType, Domain.Models.ICharacter character)
        {
        }

        public virtual void HideInfoHighlight()
        {
        }
        
        public virtual void ShowRarityVFX(bool show)
        {
        }
        

        public virtual Domain.GamerModule.Constants.CharacterConstants.CharacterAssetType AssetType { get; set; }

        public virtual Domain.GamerModule.Constants.CharacterConstants.CardResolution AssetResolution { get; set; }
        /// <summary>
        /// The default does nothing; BaseCardController overrides it and forwards the call to its
        /// view.
        /// </summary>
        public virtual void SetRarityActive(bool active)
        {
            return;
        }
    }
}
