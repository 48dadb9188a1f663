/*
 * Tags a tab button with the shop tab it opens, set in the inspector.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.ShopModule
{
    public class ShopTabButton : MonoBehaviour
    {
        [SerializeField]
        protected ShopController.TabType tabType;

        public ShopController.TabType TabType { get { return tabType; } }
    }
}
