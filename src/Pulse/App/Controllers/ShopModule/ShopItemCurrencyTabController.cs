/*
 * One currency filter button on the item tab: it reports its currency id when clicked and shows
 * whether it is the active filter.
 */
using BridaFen.Pulse.Domain.BankModule.Constants;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.ShopModule
{
    public class ShopItemCurrencyTabController : MonoBehaviour
    {
        public System.Action<int> OnClickCurrencyTab;

        [SerializeField]
        private BankConstants.CurrencyType CurrencyType;

        [SerializeField]
        private GameObject balanceGroup;

        [SerializeField]
        private Button button;

        public int CurrencyId
        {
            get
            {
                return (int)CurrencyType;
            }

        }

        public void Click()
        {
            if (OnClickCurrencyTab != null)
            {
                OnClickCurrencyTab(CurrencyId);
            }
        }

        /// <summary>
        /// The active tab shows its balance and cannot be clicked again; inactive tabs hide the
        /// balance and stay clickable.
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            balanceGroup.SetActive(enabled);
            button.interactable = !enabled;
        }
    }
}
