/*
 * Enables its mesh renderers only when the rarity passed to Init equals the rarity set in the
 * inspector, and disables them otherwise.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Common
{
    public class DynamicGameObjectView : MonoBehaviour
    {
        [SerializeField]
        private CharacterConstants.CardRarity rarity;

        [SerializeField]
        private MeshRenderer[] localRenderers;

        public virtual void Init(CharacterConstants.CardRarity cardRarity)
        {
            if (rarity == cardRarity) 
            {
                EnableRenderers(true);
            }
            else 
            {
                EnableRenderers(false);
            }
        }

        void EnableRenderers(bool enabled) 
        {
            // Empty or destroyed entries test false and are skipped, so gaps in the array are
            // allowed.
            for(int i = 0, size = localRenderers.Length; i < size; i++)
            {
                if(localRenderers[i])
                {
                    localRenderers[i].enabled = enabled;
                }
            }
        }
    }
}
