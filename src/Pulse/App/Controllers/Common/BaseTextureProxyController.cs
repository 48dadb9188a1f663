/*
 * Base for components that load a texture from an asset bundle into a TextureProxy on the same
 * GameObject. Subclasses give the bundle path and asset name. The load runs on each enable and
 * whenever LoadImage is called, provided the proxy is active and enabled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common
{
    [RequireComponent(typeof(TextureProxy))]
    public abstract class BaseTextureProxyController : MonoBehaviour
    {
        [SerializeField]
        private TextureProxy textureProxy;

        protected abstract string AssetBundlePath { get; }

        protected abstract string AssetName { get; }

        protected virtual bool CanLoad => this.TextureProxy.isActiveAndEnabled;

        /// <summary>
        /// Reuses the serialized reference if set; otherwise gets or adds the proxy once and caches
        /// it.
        /// </summary>
        private TextureProxy TextureProxy
        {
            get
            {
                if (this.textureProxy == null)
                {
                    this.textureProxy = this.gameObject.GetOrAddComponentWithZenject<TextureProxy>();
                }

                return textureProxy;
            }
        }

        public virtual void LoadImage()
        {
            if (!this.CanLoad)
            {
                return;
            }

            // Unlike the sprite variant, no sub-asset name is taken from subclasses; string.Empty
            // is always passed.
            this.TextureProxy.ChangeAsset(AssetBundlePath, AssetName, string.Empty);
        }

        /// <summary>
        /// Runs LoadImage on every enable, so re-enabling the object requests the texture again.
        /// </summary>
        protected virtual void OnEnable()
        {
            LoadImage();
        }
    }
}
