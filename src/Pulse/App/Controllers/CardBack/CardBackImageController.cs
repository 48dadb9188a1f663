/*
 * Loads a card back sprite through the base sprite proxy. Setting CardBack triggers the load. The
 * bundle path comes from the card back id and AssetResolution, the asset name from
 * AssetResolution, and the sub-asset name from AssetType.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Controllers.CardBack {
	public class CardBackImageController : BaseSpriteProxyController {
		public CharacterConstants.CardbackAssetType AssetType { get; set; }

		public CharacterConstants.CardbackResolution AssetResolution { get; set; }

		private ICardBacks cardBack;

		public ICardBacks CardBack {
			set {
				cardBack = value;

				// AssetType and AssetResolution must be set before this, because the load reads
				// them right away.
				LoadImage();
			}
		}

		/// <summary>
		/// Blocks loading until a card back is assigned, since the bundle path needs its id.
		/// </summary>
		protected override bool CanLoad => base.CanLoad && cardBack != null;

		protected override string AssetBundlePath => AssetPath.GetCardBackAssetBundlePath(cardBack.Id, AssetResolution);

		protected override string AssetName => AssetPath.GetCardbackAssetName(AssetResolution);

		protected override string SubAssetName => AssetPath.GetCardbackSubAssetName(AssetType);
	}
}
