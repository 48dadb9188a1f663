using UnityEngine;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.App.LCDControllers;
using BridaFen.Pulse.Domain.LCDModule.Models;
using BridaFen.Pulse.Domain.LCDModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Currency
{
    /// <summary>
    /// To display on the base UI the correct amount of LCD the user has.
    /// </summary>
    public class WalletBalanceController : MonoBehaviour
    {
        [SerializeField]
        private NumberTextController NumberText = null;

        [Inject]
        private ILCDService _lcdService;

        /// <summary>
        /// runs after injection
        /// </summary>
        [PostInject]
        public void Refresh()
        {
            // The cached balance is shown first, then replaced when the sync callback returns.
            int balance = _lcdService.WalletBalance;
            Refresh(balance);
            _lcdService.SyncWalletBalance((IASCBalance syncedBalance) =>
            {
                this.Balance = syncedBalance.Balance;
            });
        }

        public void Refresh(int balance)
        {
            Balance = balance;
        }

        public int Balance
        {

            set
            {
                // For a Unity object, == also treats a destroyed component as null, so late sync
                // results are ignored.
                if (NumberText == null)
                {
                    return ;
                }
                NumberText.Value = value;
            }
        }
    }
}
