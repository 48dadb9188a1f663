/*
 * Generic base for controllers that collect every child view of type U in Awake and pass one card
 * rarity to each of them through SetGameObject. GetDynamicGameObject returns null here, so
 * subclasses supply any real lookup.
 */
using System;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Presentation.Views.Common;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
    [RequireComponent(typeof(DynamicGameObjectView))]
    public class DynamicGameObjectController<T, U> : MonoBehaviour 
        where T : struct, IConvertible 
        where U : DynamicGameObjectView
    {
        protected U[] dynamicGameObjectViews;
        
        protected virtual void Awake()
        {
            dynamicGameObjectViews = GetComponentsInChildren<U>();
        }

        protected virtual GameObject GetDynamicGameObject(long spriteType)
        {
            return null;
        }

        public T GetSpriteType(int spriteTypeValue)
        {
            // Boxing to object and then unboxing to T works only when T's runtime type is int or
            // an enum backed by int. For example, 3 becomes the enum member whose value is 3. Any
            // other T throws InvalidCastException.
            return (T) (object) spriteTypeValue;
        }

        protected void SetGameObject(CharacterConstants.CardRarity rarity)
        {
            // The array stays null until Awake runs. After Awake it is at worst empty, because
            // GetComponentsInChildren returns an empty array when nothing matches.
            if (dynamicGameObjectViews != null)
            {
                for (var i = 0; i < dynamicGameObjectViews.Length; ++i)
                {
                    dynamicGameObjectViews[i].Init(rarity);
                }
            }
        }
    }
}
