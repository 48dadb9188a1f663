/*
 * Shows a buff effect icon. A buff type passed as an int is turned into the enum and mapped by the
 * card sprite names service to an icon name. That name is looked up in the buff effect atlas
 * through the sprite cache and set as the shown sprite. Dependencies are injected in Start, so the
 * setter only works after Start has run.
 */
namespace BridaFen.Pulse.App.Controllers.Card
{
	using BridaFen.Pulse.App.Controllers.Common;
	using BridaFen.Pulse.Domain.BattleModule.Constants;
	using BridaFen.Pulse.Domain.CardResourcesModel.Services;
	using BridaFen.Pulse.Presentation.Views.Common;

	using UnityEngine;

	using Zenject;

	public class BuffEffectDynamicSpriteController : DynamicSpriteController<BattleConstants.BuffEffectType, DynamicSpriteView>
	{
		#region Observables

		[Inject]
		private ICardSpriteNamesService _cardSpriteNamesService = null;
		#endregion

		#region Unity callbacks

		private void Start()
		{
			this.Inject();
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Converts the int with the inherited GetSpriteType, then fetches the named sprite from
		/// the BuffEffect atlas.
		/// </summary>
		private Sprite GetDynamicCollectionAndSprite(int buffEffectTypeInt)
		{
			BattleConstants.BuffEffectType buffEffectType = GetSpriteType(buffEffectTypeInt);

			return this._spriteCacheRepository.GetSpriteInAtlasByName(AssetPath.GetSpriteAtlasTagStringName(SpriteAtlasTag.BuffEffect), this._cardSpriteNamesService.GetBuffEffectIconName(buffEffectType));
		}
		#endregion

		#region Public Methods

		public void SetBuffEffectDynamicSprite(int buffEffectType)
		{
			Sprite sprite = GetDynamicCollectionAndSprite(buffEffectType);
			SetSprite(sprite);
		}
		#endregion
	}
}
