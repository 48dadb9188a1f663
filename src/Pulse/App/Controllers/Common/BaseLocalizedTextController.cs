/*
 * Base for text components that translate a localization key through a LocalizationController on
 * the same GameObject. Callers pass the key and format arguments to LocalizeText, which forwards
 * them unchanged.
 */
using BridaFen.Pulse.App.Controllers.Localizaton;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
    [RequireComponent(typeof(LocalizationController))]
    public abstract class BaseLocalizedTextController : MonoBehaviour
    {
        [SerializeField]
        private LocalizationController localizationController;

        /// <summary>
        /// Falls back to GetOrAddComponentWithZenject when the serialized field is empty, then
        /// caches the result for later calls.
        /// </summary>
        private LocalizationController LocalizationController
        {
            get
            {
                if (this.localizationController == null)
                {
                    this.localizationController = this.gameObject.GetOrAddComponentWithZenject<LocalizationController>();
                }

                return localizationController;
            }
        }

        public virtual void LocalizeText(string locKey, params object[] args)
        {
            this.LocalizationController.LocalizeText(locKey, args);
        }
    }
}
