/*
 * Generic base for controllers that take one view of type U from their own GameObject in Awake and
 * hand it a Material through SetMaterial. GetDynamicMaterial returns null and SetColor does
 * nothing here, so a subclass must override them to show anything. The injected material-names
 * service is only held here for subclasses to use.
 */
using System;
using BridaFen.Pulse.Domain.CardResourcesModel.Services;
using BridaFen.Pulse.Presentation.Views.Common;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Common
{
    [RequireComponent(typeof(DynamicMaterialView))]
    public class DynamicMaterialController<T, U> : MonoBehaviour 
        where T : struct, IConvertible 
        where U : DynamicMaterialView
    {
        [Inject] protected ICardMaterialNamesService _cardTextureNamesRepository;
        protected U dynamicMaterialView;

        protected virtual void Awake()
        {
            dynamicMaterialView = GetComponent<U>();
        }

        protected virtual Material GetDynamicMaterial(long spriteType)
        {
            return null;
        }
        public virtual void SetColor(UnityEngine.Color newColor)
        {
        }
        public T GetSpriteType(int spriteTypeValue)
        {
            return (T) (object) spriteTypeValue;
        }

        protected void SetMaterial(Material material)
        {
            // Unity's implicit bool conversion is false for a null or destroyed Material, so a
            // null result from GetDynamicMaterial leaves the view unchanged.
            if (material)
            {
                dynamicMaterialView.Init(material);
            }
        }
    }
}
