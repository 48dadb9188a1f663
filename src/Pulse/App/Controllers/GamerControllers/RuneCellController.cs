/*
 * A Unity list cell that shows one rune: its icon, and with a full profile also its name, equipped
 * or selected highlight, and a row of stat entries. The IRuneModel overload of Init only swaps the
 * icon. The IRuneProfile overload also sets colors, the equipped label and the stat cells, and
 * stores a tap callback. Tapping highlights the cell and reports the rune's UUID and this cell.
 * UnSelect restores the background color captured in Init, so Init must run before OnTap or
 * UnSelect.
 */
using BridaFen.Pulse.App.Controllers.Localizaton;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.RuneModule;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using System;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{

	public class RuneCellController : MonoBehaviour
    {
        #region Init

        /// <summary>
        /// Injects into this object's hierarchy at most once, guarded by _injected.
        /// _attributeCellFactory is injected, so this must happen before Init builds stat cells
        /// unless something else has already injected the object.
        /// </summary>
        public void ForceInject()
        {
            if (!_injected) { HierarchyExtensions.Inject(gameObject); }
            _injected = true;
        }

        public void Init(IRuneModel runeModel)
        {
			// icon is optional; Unity's bool conversion treats a missing or destroyed TextureProxy
			// as false, and the icon is then skipped.
			if (icon)
			{
                icon.ChangeAsset(AssetPath.GetRuneAssetBundleName(runeModel.IconID), AssetPath.GetRuneIconAssetPath(), string.Empty);
			}
        }

		public void Init(IRuneProfile runeProfile, bool equipped, bool selected, Action<long, RuneCellController> onCardTapped = null)
		{
            this.runeProfile = runeProfile;
            // Read from the background each time Init runs, before any highlight is applied here,
            // and used by UnSelect as the color to return to.
            originalColor = backgroundImage.color;
            this.equipped = equipped;

			cardTitle.SetText(runeProfile.LocalizedName);

			if (icon)
			{
                icon.ChangeAsset(AssetPath.GetRuneAssetBundleName(runeProfile.IconID), AssetPath.GetRuneIconAssetPath(), string.Empty);
			}

            // Equipped takes priority over selected. Both states use selectedColor, but only
            // equipped shows the label. With neither, the background keeps its current color.
            if (equipped)
            {
                equippedLabel.SetActive(true);
                backgroundImage.color = selectedColor;
            }
            else if (selected)
            {
                backgroundImage.color = selectedColor;
                equippedLabel.SetActive(false);
            }
            else
            {
                equippedLabel.SetActive(false);
            }

            this.onCardTapped = onCardTapped;

			// Setup stats
			SetupStats();
		}
        
        /// <summary>
        /// Adds one attribute cell per stat that is not zero, in a fixed order, with Agility shown
        /// as SPEED. For example, Attack 5, Hp 0 and all other stats 0 give a single ATTACK cell
        /// showing 5. Negative values are not zero, so they also produce cells.
        /// </summary>
        private void SetupStats()
        {
            if (runeProfile.Agility != 0)
            {
                InstantiateAttribute(CharacterConstants.StatsType.SPEED, runeProfile.Agility);
            }

            if (runeProfile.Attack != 0)
            {
                InstantiateAttribute(CharacterConstants.StatsType.ATTACK, runeProfile.Attack);
            }

            if (runeProfile.Defense != 0)
            {
                InstantiateAttribute(CharacterConstants.StatsType.DEFENSE, runeProfile.Defense);
            }

            if (runeProfile.Hp != 0)
            {
                InstantiateAttribute(CharacterConstants.StatsType.HP, runeProfile.Hp);
            }

            if (runeProfile.MagicAttack != 0)
            {
                InstantiateAttribute(CharacterConstants.StatsType.MAGIC_ATTACK, runeProfile.MagicAttack);
            }

            if (runeProfile.MagicDefense != 0)
            {
                InstantiateAttribute(CharacterConstants.StatsType.MAGIC_DEFENSE, runeProfile.MagicDefense);
            }
        }
        
        private void InstantiateAttribute(CharacterConstants.StatsType stat, int value)
        {
            var attributeController = _attributeCellFactory.Create();
            // The stat value is passed for both value arguments.
            attributeController.Init(stat, value, value, false, false, null, false);

            var entryRect = attributeController.transform as RectTransform;
            // SetParent keeps world scale by default and so can change localScale; setting it back
            // to one makes each cell keep its prefab size under attributeParent.
            entryRect.transform.SetParent(attributeParent);
            entryRect.transform.localScale = Vector3.one;
        }

		#endregion

		#region Actions

		/// <summary>
		/// The equipped label is shown again only for equipped runes, because UnSelect hides it for
		/// all runes. The callback receives this cell so the listener can UnSelect a previously
		/// tapped one.
		/// </summary>
		public void OnTap()
		{
			backgroundImage.color = selectedColor;
            if (equipped)
            {
                equippedLabel.SetActive(true);
            }

            if (onCardTapped != null)
            {
                onCardTapped(runeProfile.UUID, this);
			}
        }

        public void UnSelect()
        {
            // Hides the equipped label even for an equipped rune until it is tapped again.
            backgroundImage.color = originalColor;
            equippedLabel.SetActive(false);
        }

		#endregion

        #region Injected Services

        [Inject("RewardAttributeCellFactory")] private AttributeCellFactory _attributeCellFactory;

        #endregion

        #region UI References

        [SerializeField] private LocalizationController cardTitle = null;
        [SerializeField] private GameObject equippedLabel = null;

        #endregion

        #region Model

        [SerializeField] private IRuneProfile runeProfile;

        #endregion

        #region UI parents - Editor paramenters

        [SerializeField] private Transform attributeParent = null;
        [SerializeField] private Color selectedColor;
        [SerializeField] private Image backgroundImage = null;

        #endregion

        #region Injected Services

        [SerializeField] TextureProxy icon = null;
        Color originalColor;
        Action<long, RuneCellController> onCardTapped;

        bool _injected = false;
        bool equipped;
        #endregion
    }
}
