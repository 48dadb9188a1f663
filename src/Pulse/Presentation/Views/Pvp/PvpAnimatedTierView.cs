/*
 * Shows the player's PvP tier. When the tier changes, it plays an up or down animation and sound,
 * chosen by comparing the new tier with the stored one. The first SetTier call stores the tier and
 * draws its icon and name through ChangeTierIcon. Later changes store the new tier without
 * redrawing. ChangeTierIcon is public and redraws from whatever Tier holds at the time it is
 * called.
 */
using BridaFen.Common.Singleton;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.Models;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.Pvp
{
    public class PvpAnimatedTierView: MonoBehaviour
    {

        [SerializeField]
        private PvpTierView baseTierView = null;
 
         [SerializeField]
         private Animator animator = null;
 
         [SerializeField]
         private Text tierName = null;
 
         private int triggerUpName = Animator.StringToHash("PvPTierIconAnim");
         private int triggerDownName = Animator.StringToHash("PvPTierIconDownAnim");
 
         public IPvpTiers Tier { get; private set; }
         
         /// <summary>
         /// Returns true only when a tier with a different Id replaces an existing one, which is
         /// the case that animates. A first assignment or the same Id returns false. A null
         /// argument once Tier is set throws on tier.Id.
         /// </summary>
         public bool SetTier(IPvpTiers tier)
        {
            if (Tier == null)
            {
                this.Tier = tier;

                ChangeTierIcon();

                return false;
            }
            else if (tier.Id == Tier.Id)
            {
                return false;
            }

            // IsHigher is called on the new tier with the old one as argument. True selects the up
            // trigger and the Tier_up sound, and any other result selects the down pair.
            bool IsUpper = tier.IsHigher(Tier);

            animator.SetTrigger(IsUpper ? triggerUpName : triggerDownName);
            
            AudioTrigger soundTrigger = IsUpper? AudioTrigger.Tier_up : AudioTrigger.Tier_down;
            // The clip is registered with the audio cache before PlaySfx is called on the trigger.
            Singleton<AudioCacheManager>.instance.RegisterSingleAudioClip(soundTrigger);
            soundTrigger.PlaySfx();

            this.Tier = tier;

            return true;
        }

         public void ChangeTierIcon()
        {
            tierName.text = Tier.LocalizedName;

            baseTierView.SetTier(Tier);
        }

    }



}
