/*
 * Shows the single child object that matches a card rarity, after first hiding all seven.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    [RequireComponent(typeof(RarityGameObjectsHelper))]
    public class RarityGameObjectChanger : MonoBehaviour
    {
        [SerializeField, Header("GameObjects reference")] private RarityGameObjectsHelper gameObjectHelper = default;

        public void UpdateView(CharacterConstants.CardRarity rarity)
        {
            // RequireComponent adds the helper to this object, but the serialized reference must
            // still be assigned; if it is not, the call does nothing.
            if (gameObjectHelper != null)
            {
                // Everything is hidden first, so the object for the previous rarity does not stay
                // visible.
                gameObjectHelper.DisableGameObjects(true);
                GameObject gameObject = gameObjectHelper.GetGameObject(rarity);
                gameObject.SetActive(true);
            }
        }
    }
}
