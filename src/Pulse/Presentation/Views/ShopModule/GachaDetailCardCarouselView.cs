/*
 * Shows a gacha's preview characters in a rotating carousel, with one shared card controller moved
 * into whichever carousel slot is in the middle. Setup resolves each id to its max-level
 * character, starts preloading their full high-res sprites, subscribes to the carousel's movement
 * and selection callbacks, and then places the first card. Each movement callback maps the
 * carousel position onto the character list, fades the name label by the movement factor, and
 * re-attaches the card and raises OnChangeCardEvent only when the middle slot changes. Tapping the
 * middle card stops auto movement and opens a details popup, passing StartAutoMovement as its
 * callback; OnDestroy cancels any pending preloads.
 */
using BridaFen.ABLib;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.DeckModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
	public class GachaDetailCardCarouselView : MonoBehaviour
	{
		private const Domain.GamerModule.Constants.CharacterConstants.CardResolution CARD_RESOLUTION = Domain.GamerModule.Constants.CharacterConstants.CardResolution.High_Res;

		private const Domain.GamerModule.Constants.CharacterConstants.CharacterAssetType CARD_ASSET_TYPE = Domain.GamerModule.Constants.CharacterConstants.CharacterAssetType.Full;

		[SerializeField]
		private CarouselView2 carouselView;

		[SerializeField]
		private Text currentCardName;

		/// <summary>
		/// Applied to both the middle position and the movement direction before indexing. With -1
		/// and 5 characters, middle position 2 becomes -2, which NormalizeCurrentDeckIndex maps to
		/// index 3, so the list is walked in the opposite direction.
		/// </summary>
		[SerializeField]
		private int rotationDirection = -1;

		[Inject]
		private BaseCardFactory _baseCardFactory;

		[Inject]
		private IDeckService _deckService;

		[Inject]
		private IGamerService _gamerService;

		[Inject]
		private ICharacterService _characterService;

		[Inject]
		private IPopupRequestService _popupRequestService;

		[Inject]
		private IPopupService _popupService;

		/// <summary>
		/// Filled by Setup in the same order as the incoming ids, so carousel indexes and preview
		/// ids line up.
		/// </summary>
		private List<ICharacter> characters = new List<ICharacter>();

		public Action<ICharacter> OnChangeCardEvent;

		/// <summary>
		/// A single card instance is created in Setup and reparented into the current middle slot,
		/// instead of one card per carousel item.
		/// </summary>
		private AbstractCardController mainCardController;

		/// <summary>
		/// Starts at 0, so Setup shows the first character; after NormalizeCurrentDeckIndex it
		/// always lies in [0, characters.Count).
		/// </summary>
		private int currentCardIndex;

		/// <summary>
		/// Null until the first SetCurrentCard. That null is what keeps the scroll sound from
		/// playing on the initial display.
		/// </summary>
		private CarouselItemView prevCarouselMiddleItem;

		/// <summary>
		/// Null until PreloadAssets runs, which happens only when Setup finds at least one
		/// character.
		/// </summary>
		private List<ICancelableOperation> loadingAssetOps;

		/// <summary>
		/// A null or empty id list leaves characters empty and throws, so callers must supply at
		/// least one preview id. Preloading and event subscription happen only on the non-empty
		/// path.
		/// </summary>
		public void Setup(List<long> characterIds)
		{
			if (characterIds != null)
			{
				for (int i = 0; i < characterIds.Count; i++)
				{
					characters.Add(_characterService.GetMaxLevelCharacter(characterIds[i]));
				}
			}
			if (characters.Count > 0)
			{
				PreloadAssets(characterIds);
				carouselView.OnMovement += OnCarouselViewMovement;
				carouselView.OnCurrentItemSelected += OnCurrentCardSelected;
				mainCardController = _baseCardFactory.Create();
				// prevCarouselMiddleItem is still null here, so the comparison in SetCurrentCard
				// passes and the first character is attached.
				SetCurrentCard();
			}
			else
			{
				throw new Exception("CarouselDeckView.Start: Empty deck");
			}
		}

		/// <summary>
		/// Builds one descriptor per id from the character's high-res bundle name, the
		/// "high_res_ab" argument and the full asset name. It requests them all as Sprite preloads
		/// and keeps the returned operations for cancellation.
		/// </summary>
		private void PreloadAssets(List<long> characterIds)
		{
			List<AssetDescriptor> list = new List<AssetDescriptor>();
			for (int i = 0; i < characterIds.Count; i++)
			{
				list.Add(new AssetDescriptor(AssetPath.GetCharacterAssetBundleName(characterIds[i], Domain.GamerModule.Constants.CharacterConstants.CardResolution.High_Res), "high_res_ab", AssetPath.GetCharacterAssetName(Domain.GamerModule.Constants.CharacterConstants.CharacterAssetType.Full)));
			}
			loadingAssetOps = AssetBundleManager.instance.PreloadAssets<Sprite>(list);
		}

		/// <summary>
		/// loadingAssetOps is null when Setup threw or never ran, hence the guard.
		/// </summary>
		private void OnDestroy()
		{
			if (loadingAssetOps != null)
			{
				for (int i = 0; i < loadingAssetOps.Count; i++)
				{
					loadingAssetOps[i].Cancel();
				}
			}
		}

		/// <summary>
		/// Stops auto movement first so the carousel does not rotate behind the popup. The stats'
		/// Level is raised to MinMaxLevel on the returned object before it is handed to the popup
		/// request.
		/// </summary>
		private void OnCurrentCardSelected()
		{
			carouselView.StopAutoMovement();
			ICharacterProfileStats characterProfileStats = _characterService.GetCharacterProfileStatsById(characters[currentCardIndex].Id);
			characterProfileStats.Level = characterProfileStats.MinMaxLevel;
			PopupRequestModel cardDetailsPopup = _popupRequestService.GetCardDetailsPopup("CardDetailsPopup", characterProfileStats, StartAutoMovement);
			_popupService.Push(cardDetailsPopup, Pulse.App.LoadingModule.LoadingType.TimeBasedSpinnerOverlay);
			AudioTrigger cardTap = AudioTrigger.Card_tap;
			cardTap.PlaySfx();
		}

		/// <summary>
		/// Called by the carousel with its middle position, a fade factor and a direction. Both
		/// integers are mirrored by rotationDirection before they are used.
		/// </summary>
		private void OnCarouselViewMovement(int currentMiddlePosition, float factor, int movementDirection)
		{
			currentMiddlePosition *= rotationDirection;
			movementDirection *= rotationDirection;
			NormalizeCurrentDeckIndex(currentMiddlePosition, movementDirection);
			// SetCurrentCard does nothing unless the middle slot changed, so repeated movement
			// callbacks do not reload the card.
			SetCurrentCard();
			Color color = currentCardName.color;
			// The movement factor becomes the label's alpha, fading the name while the carousel
			// moves.
			color.a = factor;
			currentCardName.color = color;
		}

		private void StartAutoMovement()
		{
			carouselView.StartAutoMovement();
		}

		private void SetCurrentCard()
		{
			// Comparing slots rather than indexes means the card is reattached only when a
			// different carousel item reaches the middle.
			if (carouselView.currentMiddleItem != prevCarouselMiddleItem)
			{
				ICharacter character = characters[currentCardIndex];
				mainCardController.UpdateCharacter(character);
				mainCardController.ShowOpacity(false);
				mainCardController.ShowRarityVFX(false);
				carouselView.currentMiddleItem.AttachTransform(mainCardController.transform);
				currentCardName.text = character.LocalizedName;
				// The scroll sound plays only on changes after the first placement.
				if (prevCarouselMiddleItem != null)
				{
					AudioTrigger audioTrigger = AudioTrigger.Card_scroll;
					audioTrigger.PlaySfx();
				}
				prevCarouselMiddleItem = carouselView.currentMiddleItem;
				if (OnChangeCardEvent != null)
				{
					OnChangeCardEvent(characters[currentCardIndex]);
				}
			}
		}

		/// <summary>
		/// C# % keeps the sign of the dividend. For example, with 5 characters, -7 % 5 gives -2,
		/// and adding 5 yields index 3.
		/// </summary>
		private void NormalizeCurrentDeckIndex(int index, int movementDirection)
		{
			currentCardIndex = index % characters.Count;
			if (currentCardIndex < 0)
			{
				currentCardIndex += characters.Count;
			}
		}
	}
}
