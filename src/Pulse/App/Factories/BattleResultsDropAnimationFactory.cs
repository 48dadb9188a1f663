/*
 * Creates a drop animation view from the base factory and places it under the given parent at unit
 * scale and zero local position. Both are set after parenting, because SetParent keeps world
 * values by default.
 */
using BridaFen.Pulse.Presentation.Views.Rewards;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
    public class BattleResultsDropAnimationFactory : GameObjectFactory<BattleResultsDropAnimationView>
    {
        public BattleResultsDropAnimationView Create(RectTransform parent)
        {
            var view = base.Create();
            var rectTransform = view.GetComponent<RectTransform>();
            rectTransform.SetParent(parent);
            rectTransform.localScale = Vector3.one;
            rectTransform.localPosition = Vector3.zero;
            return view;
        }
    }
}
