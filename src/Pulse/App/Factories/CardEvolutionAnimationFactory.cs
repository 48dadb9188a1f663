/*
 * Creates an evolution animation view and stretches it to fill the given parent. It resets scale
 * and position, then runs Zenject injection on the view's object before returning it.
 */
using BridaFen.Pulse.Presentation.Views.CardEvolution;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
    public class CardEvolutionAnimationFactory : GameObjectFactory<CardEvolutionAnimationView>
    {
        public CardEvolutionAnimationView Create(RectTransform parent)
        {
            var view = base.Create();
            var rectTransform = view.GetComponent<RectTransform>();
            rectTransform.SetParent(parent);
            // Anchors at 0 and 1 with zero offsets make the rect cover the parent exactly.
            rectTransform.anchorMin = Vector3.zero;
            rectTransform.anchorMax = Vector3.one;
            rectTransform.offsetMin = Vector2.zero;
            rectTransform.offsetMax = Vector2.zero;
            rectTransform.localScale = Vector3.one;
            rectTransform.localPosition = Vector3.zero;
            view.gameObject.Inject();
            return view;
        }
    }
}
