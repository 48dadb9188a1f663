/*
 * Sets every Image, RawImage and Text under this object, inactive ones included, to one alpha at
 * once, and later restores each to the alpha it had at Awake. Awake replaces the serialized lists
 * with the components it finds and records their alphas in parallel lists with the same indices.
 * SetAlpha and ResetAlpha then walk those lists with zero-duration fades.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;

namespace BridaFen.Pulse.App.UIControllers
{
    public class MultiAlphaColorChanger : MonoBehaviour
    {
        #region Variables

        [SerializeField] private List<Image> images = null;
        [SerializeField] private List<RawImage> rawImages = null;
        [SerializeField] private List<Text> texts = null;

        private List<float> imageAlphas = null;
        private List<float> rawImageAlphas = null;
        private List<float> textAlphas = null;

        #endregion

        #region Unity functions

        private void Awake()
        {
            // Any lists assigned in the inspector are overwritten here, so only the hierarchy as
            // it stands at Awake is affected.
            this.images = new List<Image>(this.gameObject.GetComponentsInChildren<Image>(true));
            this.rawImages = new List<RawImage>(this.gameObject.GetComponentsInChildren<RawImage>(true));
            this.texts = new List<Text>(this.gameObject.GetComponentsInChildren<Text>(true));
            this.imageAlphas = new List<float>();
            this.rawImageAlphas = new List<float>();
            this.textAlphas = new List<float>();

            for (int i = 0; i < this.texts.Count; i++)
            {
                this.textAlphas.Add(this.texts[i].color.a);
            }
            for (int i = 0; i < this.images.Count; i++)
            {
                this.imageAlphas.Add(this.images[i].color.a);
            }
			for (int i = 0; i < this.rawImages.Count; i++)
            {
                this.rawImageAlphas.Add(this.rawImages[i].color.a);
            }

        }

        #endregion

        /// <summary>
        /// A zero duration makes each fade jump to the target instead of animating gradually.
        /// </summary>
        public void SetAlpha(float alpha)
        {
            for (int i = 0; i < this.images.Count; i++)
            {
                this.images[i].DOFade(alpha, 0);
            }
            for (int i = 0; i < this.rawImages.Count; i++)
            {
                this.rawImages[i].DOFade(alpha, 0);
            }
            for (int i = 0; i < this.texts.Count; i++)
            {
                this.texts[i].DOFade(alpha, 0);
            }
        }

        /// <summary>
        /// Relies on the lists keeping the order and count from Awake, since alpha i is restored to
        /// component i of the matching list.
        /// </summary>
        public void ResetAlpha()
        {
            for (int i = 0; i < this.images.Count; i++)
            {
                this.images[i].DOFade(this.imageAlphas[i], 0);
            }
            for (int i = 0; i < this.rawImages.Count; i++)
            {
                this.rawImages[i].DOFade(this.rawImageAlphas[i], 0);
            }
            for (int i = 0; i < this.texts.Count; i++)
            {
                this.texts[i].DOFade(this.textAlphas[i], 0);
            }
        }
    }
}
