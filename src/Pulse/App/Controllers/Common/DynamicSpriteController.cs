/*
 * Generic base that resolves a Sprite for an enum-like key T and hands it to a DynamicSpriteView.
 * The view comes from the inspector or, failing that, from GetComponent. After Zenject has
 * injected the sprite cache, Init can show the sprite for defaultType. The lookup overloads return
 * null here, so nothing appears until a subclass overrides them.
 */
using System;
using BridaFen.Pulse.Presentation.Views.Common;
using BridaFen.SpriteCacheModule;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Common
{
    [RequireComponent(typeof(DynamicSpriteView))]
    public class DynamicSpriteController<T, U> : MonoBehaviour where T : struct, IConvertible where U : DynamicSpriteView
    {
    
        [Inject]
        protected ISpriteCacheRepository _spriteCacheRepository;
    
        [SerializeField] 
        private T defaultType;
        
        [SerializeField] 
        private bool setOnInit;
        
        [SerializeField]
        public U dynamicSpriteView;

        /// <summary>
        /// Only falls back to GetComponent when no view was assigned in the inspector, so a
        /// serialized reference to a view on another object is kept.
        /// </summary>
        protected virtual void Awake()
        {
            if (dynamicSpriteView == null)
            {
                dynamicSpriteView = GetComponent<U>();
            }
        }

        /// <summary>
        /// Zenject calls this after injection. It repeats the fallback lookup so that Init also
        /// works if it runs before Awake.
        /// </summary>
        [PostInject]
        protected virtual void Init()
        {
            if (dynamicSpriteView == null)
            {
                dynamicSpriteView = GetComponent<U>();
            }
            if (setOnInit)
            {
                // This goes through the T overload, not the long one. If the result is null,
                // SetSprite skips it and the view keeps its current sprite.
                SetSprite(GetDynamicSprite(defaultType));
            }
        }

        protected virtual Sprite GetDynamicSprite(long spriteType)
        {
            return null;
        }

        protected virtual Sprite GetDynamicSprite(T spriteType)
        {
            return null;
        }

        public virtual void SetColor(Color newColor)
        {
            dynamicSpriteView.SetColor(newColor);
        }

        public T GetSpriteType(int spriteTypeValue)
        {
            return (T) (object) spriteTypeValue;
        }

        protected void SetSprite(Sprite sprite)
        {
            if (sprite)
            {
                dynamicSpriteView.Init(sprite);
            }
        }

        public void UseRenderersOnView()
        {
            this.dynamicSpriteView.UseRenderersOnSelf();
        }
        
        /// <summary>
        /// Returns true once injection has filled the repository field, and false before that or
        /// when no binding exists.
        /// </summary>
        public bool IsSpriteCacheInjected()
        {
            return !(this._spriteCacheRepository is null);
        }
    }
}
