/*
 * Draws a tier's icon through the shared PvpTierView and writes its localized name beside it.
 * Awake clears the name so it stays blank until SetTier is called.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.Pvp
{
    public class PvpTierDetailView : MonoBehaviour
    {

        [SerializeField]
        private PvpTierView baseTierView = null;

        [SerializeField]
        private Text tierText = null;

        private void Awake()
        {
            tierText.text = string.Empty;
        }

        public void SetTier(Domain.Models.IPvpTiers Tier)
        {
            baseTierView.SetTier(Tier);
            tierText.text = Tier.LocalizedName;
        }

    }



}
