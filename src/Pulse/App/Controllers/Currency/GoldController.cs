/*
 * Writes a gamer's gold amount into a number text. Setting Gamer forwards its Gold to GoldAmount,
 * which writes the value only when NumberText is present.
 */
using Zenject;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.GamerModule;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Currency
{
    /// <summary>
    /// to display the correct amount of gold on the base UI
    /// </summary>
    public class GoldController : MonoBehaviour
    {
        [SerializeField]
        private NumberTextController NumberText = null;

        public Gamer Gamer
        {
            set
            {
                GoldAmount = value.Gold;
            }
        }

        public int GoldAmount
        {

            set
            {
                // Unity's overloaded bool check treats an unassigned or destroyed NumberText as
                // false, so the write is skipped.
                if (!NumberText)
                {
                    return ;
                }
                NumberText.Value = value;
            }
        }
    }
}
