/*
 * Shows the wallet balance. After injection, Refresh first displays the balance LCDController
 * already holds, then asks it to sync and shows the synced value when the callback runs. Balance
 * writes to NumberText only when it is assigned.
 */
using UnityEngine;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.App.LCDControllers;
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
        private LCDController _lcdController;

        /// <summary>
        /// runs after injection
        /// </summary>
        [PostInject]
        public void Refresh()
        {
            int balance = _lcdController.WalletBalance;
            Refresh(balance);
            // The held value goes on screen first, so something is shown before the sync callback
            // arrives, and the callback then overwrites it.
            _lcdController.SyncWalletBalance((int syncedBalance) =>
            {
                this.Balance = syncedBalance;
            });
        }

        /// <summary>
        /// Lets callers show a known balance directly without starting a sync.
        /// </summary>
        public void Refresh(int balance)
        {
            Balance = balance;
        }

        public int Balance
        {

            set
            {
                if (NumberText == null)
                {
                    return ;
                }
                NumberText.Value = value;
            }
        }
    }
}
