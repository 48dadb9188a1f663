/*
 * Base MonoBehaviour for card visuals. UpdateView either hides the card or activates it and pushes
 * character data into optional changer components (class, affinity icon, frame color, mesh, rarity
 * VFX, affinity-rarity frame, stars) and into two sprite proxies. Both proxies load art through
 * AssetPath with AssetResolution; the portrait uses AssetType, while the face always uses the
 * Portrait asset type. After loading, only the portrait proxy is left active, and
 * ShowFaceRepresentation cross-fades between the two. UseFace(false) removes the face proxy for
 * good, and SetRarityActive gates star loading.
 */
using System;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using UnityEngine;
using UnityEngine.UI;
using Constants = BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
    /// <summary>
    /// Class <c>BaseCardView</c> base class for card views.
    /// </summary>
    public class BaseCardView : MonoBehaviour
    {
        // Sprite Proxy
        [SerializeField]
        [Header("Sprite Proxies")]
        protected SpriteProxy portraitImageProxy;
        /// <summary>
        /// Optional. UseFace(false) destroys it and sets it to null, and each face path checks for
        /// null first.
        /// </summary>
        [SerializeField]
        protected SpriteProxy faceImageProxy;

        // Color Changers
        [Header("Color changers references")]
        [SerializeField] private AffinityImageColorChanger affinityFrameColorChanger;

        // Sprite Changers.
        [Header("Sprite changers references")]
        [SerializeField] private SpriteChanger affinityRarityFrameChanger;
        [SerializeField] private SpriteChanger affinityIconChanger;
        [SerializeField] private SpriteChanger classIconChanger;
        [SerializeField] private RarityView2 rarityIconsChanger2;

        // Mesh Changers.
        [Header("Meshes changers references")]
        [SerializeField] private AffinityGameObjectChanger affinityMeshChanger;

        // VFX Changers.
        [Header("VFX changers references")]
        [SerializeField] private RarityGameObjectChanger raritVFXChanger;

        [Header("Opacity for stats")]
        [SerializeField]
        protected GameObject opacity;

        // Card Name
        public Text nameLabel;

        public Image portraitOverlay;

        /// <summary>
        /// Checked by LoadCardStars; while false, the stars are not updated.
        /// </summary>
        private bool rarityActive = true;

        /// <summary>
        /// Read each time art is set up, so set it before UpdateView. It selects only the
        /// portrait's asset; the face always loads the Portrait type.
        /// </summary>
        public CharacterConstants.CharacterAssetType AssetType { get; set; }
        /// <summary>
        /// Feeds the bundle name and the asset path for both proxies.
        /// </summary>
        public CharacterConstants.CardResolution AssetResolution { get; set; }

        /// <summary>
        /// Reports false when no portrait proxy is assigned.
        /// </summary>
        public virtual bool IsAssetLoaded
        {
            get
            { 
                return portraitImageProxy != null && portraitImageProxy.IsLoaded;
            }
            
        }

        /// <summary>
        /// True when the portrait's current sprite name is contained in
        /// AssetPath.DefaultProxyAssetName. Unlike IsAssetLoaded, it dereferences the proxy without
        /// a null check.
        /// </summary>
        public virtual bool IsDefaultAssetLoaded
        {
            get
            {
                return AssetPath.DefaultProxyAssetName.Contains(portraitImageProxy.SpriteName);
            }
            
        }

        /// <summary>
        /// Only full opacity counts, so a portrait partway through a fade (alpha 0.5, say) reports
        /// false.
        /// </summary>
        public virtual bool IsAssetVisible
        {
            get
            {
                if (portraitImageProxy.CurrentAlpha >= 1)
                {
                    return true;
                }

                return false;
            }
            
        }

        /// <summary>
        /// Clears whichever proxies exist and leaves their GameObjects' active state alone.
        /// </summary>
        public void Clear()
        {
            if (portraitImageProxy != null)
            {
                portraitImageProxy.Clear();
            }
            if (faceImageProxy != null)
            {
                faceImageProxy.Clear();
            }
        }
        /// <summary>
        /// Passing true does nothing. Once the face has been destroyed it cannot be restored on
        /// this instance, and ShowFaceRepresentation and the face setup then skip it.
        /// </summary>
        public void UseFace(bool use)
        {
            if (!use)
            {
                if (faceImageProxy != null)
                {
                    Destroy(faceImageProxy.gameObject);
                }
                faceImageProxy = null;
            }
        }

        /// <summary>
        /// Initializes the card view with its visual state and card character data.
        /// </summary>
        /// <param name="enabled">
        /// enabled or disabled view
        /// </param>
        /// <param name="characterStats">
        /// card character data
        /// </param>
        public virtual void Init(bool enabled, ICharacter characterStats)
        {
            // Always treats the data as a new character, so the icons, frames, stars and name are
            // all refreshed.
            UpdateView(enabled, characterStats, true);
        }

        /// <summary>
        /// Update the card view with its visual state and card character data.
        /// </summary>
        /// <param name="enabled">
        /// enabled or disabled view
        /// </param>
        /// <param name="characterStats">
        /// card character data
        /// </param>
        public virtual void UpdateView(bool enabled, ICharacter characterStats, bool newCharacter)
        {
            // True shows and fills the card; false only deactivates its GameObject.
            if (enabled)
            {
                SetCardViewEnabledState(characterStats, newCharacter);
            }
            else
            {
                SetDeckCardViewDisabledState();
            }
        }

        /// <summary>
        /// Sets the current card view as enabled. The GameObject is made active.
        /// The card character data is set.
        /// </summary>
        /// <param name="characterStats">
        /// card character data
        /// </param>
        protected virtual void SetCardViewEnabledState(ICharacter characterStats, bool newCharacter)
        {
            // Unity's overloaded null check; a destroyed component reports its gameObject as null,
            // so the method stops there.
            if (gameObject == null)
            {
                return;
            }

            gameObject.SetActive(true);

            // With newCharacter false, the icons, frames, stars and name keep their current
            // values, but the art below is requested again.
            if(newCharacter)
            {
                SetClassIcon(characterStats.CardClassString);
                SetAffinityIcon(characterStats.AffinityString);
                SetAffinityFrameColor(characterStats.AffinityEnum);
                SetAffinityMesh(characterStats.AffinityEnum);
                SetRarityVFX(characterStats.RarityEnum);
                SetAffinityRarityFrame(characterStats.AffinityString, characterStats.RarityString);
                LoadCardStars(characterStats.Rarity, characterStats.Evo, characterStats.EvoMax);

                if (nameLabel)
                {
                    nameLabel.text = characterStats.LocalizedName;
                }
            }

            // Order matters: both art setups leave their proxy inactive, then only the portrait is
            // reactivated, so the face starts hidden until ShowFaceRepresentation.
            SetupCardArt(characterStats.Id);
            SetupFaceCardArt(characterStats.Id);
            EnableProxy(portraitImageProxy);
        }

        /// <summary>
        /// Fades the portrait out while the face fades in (or the reverse) over the same duration
        /// from BattleAnimationTimes. Nothing happens when there is no face proxy.
        /// </summary>
        public virtual void ShowFaceRepresentation(bool show)
        {
            if (faceImageProxy != null)
            {
                portraitImageProxy.ShowImage(!show, BattleAnimationTimes.Instance.FaceToPortrait_AnimationDuration);
                faceImageProxy.ShowImage(show, BattleAnimationTimes.Instance.FaceToPortrait_AnimationDuration);
            }
        }

        /// <summary>
        /// Sets the card view as disabled.
        /// The GameObject is made inactive.
        /// </summary>
        protected virtual void SetDeckCardViewDisabledState()
        {
            // Make game object inactive
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Changes the state of the opacity panel displaying the stats
        /// </summary>
        /// <param name="show"></param>
        public virtual void ShowOpacity(bool show)
        {
            // The panel is optional; with none assigned the call has no effect.
            if (opacity != null)
            {
                // Show or hide opacity panel
                opacity.SetActive(show);
            }
        }

        /// <summary>
        /// Hides or shows the star widget at once. Turning it back on does not reload the stars;
        /// the next LoadCardStars call does.
        /// </summary>
        public virtual void SetRarityActive(bool active)
        {
            rarityActive = active;

            if(rarityIconsChanger2)
            {
                rarityIconsChanger2.gameObject.SetActive(active);
            }
        }

        /// <summary>
        /// Sets the affinity icon.
        /// </summary>
        /// <param name="cardAffinity">
        /// card affinity
        /// </param>
        public virtual void SetAffinityIcon(string cardAffinity)
        {
            if(affinityIconChanger != null)
            {
                affinityIconChanger.UpdateView(cardAffinity);
            }
        }

        public virtual void SetAffinityFrameColor(Constants.Affinity affinity)
        {
            if (affinityFrameColorChanger)
            {
                affinityFrameColorChanger.UpdateView(affinity);
            }
        }

        public virtual void SetAffinityMesh(Constants.Affinity affinity)
        {
            if(affinityMeshChanger != null)
            {
                affinityMeshChanger.UpdateView(affinity);
            }
        }

        public virtual void SetAffinityRarityFrame(string cardAffinity, string cardRarity)
        {
            if(affinityRarityFrameChanger != null )
            {
                // The key is the two strings joined with no separator, e.g. "Fire" and "Rare" give
                // "FireRare".
                string spriteKey = cardAffinity + cardRarity;
                affinityRarityFrameChanger.UpdateView(spriteKey);
            }
        }

        public virtual void SetRarityVFX(Constants.CardRarity rarity)
        {
            if(raritVFXChanger != null)
            {
                raritVFXChanger.UpdateView(rarity);
            }
        }

        /// <summary>
        /// Sets the class icon. 
        /// </summary>
        /// <param name="cardClass">
        /// card class
        /// </param>
        public virtual void SetClassIcon(string cardClass)
        {
            if(classIconChanger != null)
            {
                classIconChanger.UpdateView(cardClass);
            }
        }

        /// <summary>
        /// Sets the card portrait.
        /// </summary>
        /// <param name="characterId">
        /// characterId
        /// </param>
        private void SetupCardArt(long characterId)
        {
            // Uses Unity's implicit bool conversion, so a destroyed proxy is skipped as well as a
            // null one.
            if (portraitImageProxy)
            {
                SetCardSprite(characterId, portraitImageProxy, AssetType);
                // Left inactive after the asset change; SetCardViewEnabledState turns the portrait
                // back on afterwards.
                EnableProxy(portraitImageProxy, false);
            }
     
        }

        private void SetupFaceCardArt(long characterId)
        {
            if (faceImageProxy != null)
            {
                SetCardSprite(characterId, faceImageProxy, CharacterConstants.CharacterAssetType.Portrait);
                EnableProxy(faceImageProxy, false);
            }
        }

        /// <summary>
        /// Activates by default; SetupCardArt and SetupFaceCardArt pass false to hide the proxy.
        /// </summary>
        private void EnableProxy(SpriteProxy spriteProxy, bool enabled = true)
        {
            if(spriteProxy)
            {
                spriteProxy.gameObject.SetActive(enabled);
            }
        }

        private void SetCardSprite(long characterId, SpriteProxy spriteProxy, Constants.CharacterAssetType assetType)
        {
            if (spriteProxy != null)
            {
                // The bundle name comes from the character id and resolution, the folder path from
                // the resolution alone, and the asset name from the asset type.
                spriteProxy.ChangeAsset(AssetPath.GetCharacterAssetBundleName(characterId, AssetResolution), AssetPath.GetCharacterAssetPathByResolution(AssetResolution),
                    AssetPath.GetCharacterAssetName(assetType));
            }
        }

        /// <summary>
        /// Called when the stars need to be filled
        /// </summary>
        /// <param name="rarity"></param>
        protected virtual void LoadCardStars(long rarity, int currentEvolution, int maxEvolution)
        {
            // Skipped while rarity is switched off or when no star widget is assigned.
            if(rarityActive && rarityIconsChanger2)
            {
                // For example, EvoMax 5 and Evo 2 pass 3 remaining evolutions, together with the
                // rarity cast to int.
                int evolutionsRemaining = maxEvolution - currentEvolution;
                rarityIconsChanger2.UpdateView((int)rarity, evolutionsRemaining);
            }
        }
    }
}
