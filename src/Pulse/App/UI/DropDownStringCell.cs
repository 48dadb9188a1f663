/*
 * Drop-down cell whose string content is a localization key; its label shows the localized text in
 * upper case.
 */
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.UI
{
    public class DropDownStringCell : BaseDropDownCell<string>
    {
        [Inject] ILocalizationService _localizationService;
        
        public Image Background;
        public Text Label;
        
        public override void Init(int index, object content, System.Action<object> onSelected)
        {
            var go = gameObject;
            // Injects the hierarchy first so that _localizationService is filled before
            // GetStringRepresentation uses it.
            HierarchyExtensions.Inject(go);
            
            base.Init(index, content, onSelected);
            Label.text = GetStringRepresentation();
        }
        
        public override string GetStringRepresentation()
        {
            // Content is used as the key with an empty argument array, and the result is
            // upper-cased.
            return _localizationService.GetStringForKey(Content.ToString(), new object[0]).ToUpper();
        }

        public override void ChangeColor(Color color)
        {
            Background.color = color;
        }
    }
}
