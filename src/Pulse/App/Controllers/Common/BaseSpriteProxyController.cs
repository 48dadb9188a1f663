/*
 * Base for components that load a sprite from an asset bundle into a SpriteProxy on the same
 * GameObject. Subclasses supply the bundle path, asset name and sub-asset name. LoadImage runs on
 * every enable and can be called again after those values change.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common
{
    [RequireComponent(typeof(SpriteProxy))]
    public abstract class BaseSpriteProxyController : MonoBehaviour
    {
        [SerializeField]
        private SpriteProxy spriteProxy;

        protected abstract string AssetBundlePath { get; }

        protected abstract string AssetName { get; }

        protected abstract string SubAssetName { get; }

        /// <summary>
        /// By default loading is skipped while the proxy is inactive or disabled. Subclasses can
        /// add conditions.
        /// </summary>
        protected virtual bool CanLoad => this.SpriteProxy.isActiveAndEnabled;

        /// <summary>
        /// Uses the serialized reference when present, otherwise gets or adds the component once
        /// and caches it.
        /// </summary>
        private SpriteProxy SpriteProxy
        {
            get
            {
                if (this.spriteProxy == null)
                {
                    this.spriteProxy = this.gameObject.GetOrAddComponentWithZenject<SpriteProxy>();
                }

                return spriteProxy;
            }
        }

        public virtual void LoadImage()
        {
            if (!this.CanLoad)
            {
                return;
            }

            this.SpriteProxy.ChangeAsset(AssetBundlePath, AssetName, SubAssetName);
        }

        /// <summary>
        /// Reloads on each enable, so an object toggled off and on asks the proxy for the asset
        /// again.
        /// </summary>
        protected virtual void OnEnable()
        {
            LoadImage();
        }
    }
}
