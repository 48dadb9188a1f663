/*
 * Resolves a material for a skill-strategy value and applies it through the inherited controller.
 * GetSpriteType turns the integer into a type, the names service maps that type to a resource
 * path, Resources.Load fetches the material, and SetMaterial applies it.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.CardResourcesModel.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Presentation.Views.Common;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Card
{
    public class SkillStrategyDynamicMaterialController : DynamicMaterialController<CharacterConstants.SkillStrategy,
        DynamicMaterialView>
    {
        [Inject] private ICardMaterialNamesService _cardMaterialNamesService;

        private void Start()
        {
            // Injects only while the service field is still null, so a component the container has
            // already filled is not injected a second time.
            if (!DependenciesInjected())
            {
                this.Inject();
            }
        }

        private Material GetDynamicMaterial(int skillStrategy)
        {
            var spriteType = GetSpriteType(skillStrategy);
            var materialName = _cardMaterialNamesService.GetCardSkillStrategyMaterialName(spriteType);

            // Resources.Load returns null when no asset exists at that path, and the cast also
            // gives null when the asset is not a Material; either null goes on to SetMaterial
            // unchanged.
            var material = Resources.Load(materialName, typeof(Material)) as Material;

            return material;
        }

        public void SetSkillStrategyIconMaterial(int skillStrategy)
        {
            var material = GetDynamicMaterial(skillStrategy);
            SetMaterial(material);
        }

        private bool DependenciesInjected()
        {
            var dependenciesInjected = _cardMaterialNamesService != null;

            return dependenciesInjected;
        }
    }
}
