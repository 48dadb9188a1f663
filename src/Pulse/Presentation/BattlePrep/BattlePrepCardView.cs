/*
 * Shows a card portrait on the battle-prep screen, plus an optional dark overlay. UpdateView loads
 * the portrait for a card id from an asset bundle, choosing the player or enemy asset type from
 * isPlayer. CardPortraitReady goes false while the sprite loads and true once WaitForSprite sees
 * the load finish.
 */
using UnityEngine;

using BridaFen.Pulse.Domain.GamerModule.Constants;

using System.Collections;

namespace BridaFen.Pulse.Presentation.BattlePrep
{
    public class BattlePrepCardView : BattlePrepBaseView
    {
        #region Inspector

        [SerializeField] private SpriteProxy cardPortrait;
        [SerializeField] private GameObject darkOverlay;
        [SerializeField] private bool isPlayer;

        #endregion

        #region Properties

        public bool CardPortraitReady { get; set; }
        #endregion

        #region public methods

        public void UpdateView(long cardID, bool showDarkOverlay = false)
        {
            LoadCard(cardID);
            ShowOverlay(showDarkOverlay);
        }
        #endregion

        #region Private Methods

        private void LoadCard(long cardID)
        {
            if (cardPortrait != null)
            {
                // A card id of 0 leaves the current portrait and CardPortraitReady unchanged.
                if (cardID != 0)
                {
                    cardPortrait.Clear();

                    cardPortrait.ChangeAsset(AssetPath.GetCharacterAssetBundleName(cardID, CharacterConstants.CardResolution.High_Res),
                                             "high_res_ab",
                                             AssetPath.GetCharacterAssetName(isPlayer ? CharacterConstants.CharacterAssetType.Battle_Prep_Player :
                                                                                        CharacterConstants.CharacterAssetType.Battle_Prep_Enemy));
                    this.CardPortraitReady = false;
                    StartCoroutine(WaitForSprite(cardPortrait));
                }
            }
        }
       
        /// <summary>
        /// Nested StartCoroutine makes this wait for the proxy's own load coroutine before it flags
        /// the portrait ready.
        /// </summary>
        IEnumerator WaitForSprite(SpriteProxy proxy)
        {
            yield return StartCoroutine(proxy.WaitForLoad());
            this.CardPortraitReady = true;
        }

        private void ShowOverlay(bool show)
        {
            if (darkOverlay != null)
            {
                darkOverlay.SetActive(show);
            }
        }
        #endregion
    }
}
