/*
 * Shows or hides the sprite and material children of a skill-strategy icon together, and passes
 * one skill-strategy value to both so they stay in step. Each child reference is optional, and
 * Unity's object-to-bool test skips a child that is unassigned or destroyed.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Card
{
    public class SkillStrategyController : MonoBehaviour
    {
        [SerializeField] private SkillStrategyDynamicSpriteController skillStrategyDynamicSpriteController;
        [SerializeField] private SkillStrategyDynamicMaterialController skillStrategyDynamicMaterialController;

        public void SetSkillStrategyState(bool state)
        {
            if (skillStrategyDynamicSpriteController)
            {
                skillStrategyDynamicSpriteController.gameObject.SetActive(state);
            }

            if (skillStrategyDynamicMaterialController)
            {
                skillStrategyDynamicMaterialController.gameObject.SetActive(state);
            }
        }

        public void SetSkillStrategyDynamicAssets(int skillStrategy)
        {
            // Both children are made active before their assets are assigned, so an icon that was
            // hidden reappears with the new value.
            SetSkillStrategyState(true);

            if (skillStrategyDynamicSpriteController)
            {
                skillStrategyDynamicSpriteController.SetSkillStrategyDynamicSprite(skillStrategy);
            }

            if (skillStrategyDynamicMaterialController)
            {
                skillStrategyDynamicMaterialController.SetSkillStrategyIconMaterial(skillStrategy);
            }
        }
    }
}
