/*
 * Shows a guild name and icon on the battle-prep screen. A null or empty name clears the text. A
 * null icon info returns early, so the previous icon stays. Both parts do nothing when their
 * inspector reference is unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

using BridaFen.Pulse.App.Tools.AssetBundleLoadInfo;

namespace BridaFen.Pulse.Presentation.BattlePrep
{
    public class BattlePrepGuildView : BattlePrepBaseView
    {
        #region Inspector

        [SerializeField] private Text guildNameText;
        [SerializeField] private SpriteProxy guildIconSprite;

        #endregion

        #region public methods

        public void UpdateView(string name, AssetBundleLoadInfo iconInfo)
        {
            LoadName(name);
            LoadIcon(iconInfo);
        }

        #endregion

        #region Private Methods

        private void LoadName(string name)
        {
            if (guildNameText != null)
            {
                if (string.IsNullOrEmpty(name))
                {
                    guildNameText.text = string.Empty;
                    return;
                }
                guildNameText.text = name;
            }
        }

        private void LoadIcon(AssetBundleLoadInfo iconInfo)
        {
            if (guildIconSprite != null)
            {
                if (iconInfo == null)
                {
                    return;
                }
                guildIconSprite.ChangeAsset(iconInfo);
            }
        }

        #endregion
    }
}
