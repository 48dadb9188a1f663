using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using UnityEngine;

namespace BridaFen.Pulse.App.Factories
{
	/// <summary>
	/// Clones the glow configured for a rarity under the parent; the clone stays active only when its entry is enabled.
	/// A rarity with no entry gets an empty, inactive effect.
	/// </summary>
	public class GachaRevealCardRarityEffectFactory : IGachaRevealCardRarityEffectFactory
	{
		private readonly List<GachaRevealCardView.RarityGlowPrototype> _prototypes;

		public GachaRevealCardRarityEffectFactory(List<GachaRevealCardView.RarityGlowPrototype> prototypes)
		{
			_prototypes = prototypes ?? new List<GachaRevealCardView.RarityGlowPrototype>();
		}

		public ParticleSystem Create(CharacterConstants.CardRarity cardRarity, Transform parent)
		{
			var prototype = _prototypes.Find(p => p.RarityType == cardRarity && p.ParticleSystem != null);
			ParticleSystem effect;
			if (prototype == null)
			{
				var gameObject = new GameObject(cardRarity + "Glow");
				gameObject.transform.SetParent(parent, false);
				effect = gameObject.AddComponent<ParticleSystem>();
				gameObject.SetActive(false);
				return effect;
			}
			effect = Object.Instantiate(prototype.ParticleSystem, parent, false);
			effect.transform.localPosition = Vector3.zero;
			effect.transform.localScale = Vector3.one;
			effect.gameObject.SetActive(prototype.enabled);
			return effect;
		}
	}
}
