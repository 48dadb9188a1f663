/*
 * Sprite controller variant whose view can also be cleared. Its Awake replaces the base Awake and
 * always looks the view up on its own GameObject, which overwrites any inspector reference.
 */
using System;
using BridaFen.Pulse.Presentation.Views.Common;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
    [RequireComponent(typeof(DynamicSpriteViewWithDefault))]
    public class DynamicSpriteControllerWithDefault<T, U> : DynamicSpriteController<T, U>
        where T : struct, IConvertible where U : DynamicSpriteViewWithDefault
    {
        protected override void Awake()
        {
            // If the found component is not a U, the cast yields null. Init then tries
            // GetComponent<U> again.
            dynamicSpriteView = GetComponent<DynamicSpriteViewWithDefault>() as U;
        }
    
        public virtual void Clear()
        {
            dynamicSpriteView.Clear();
        }
    }
}
