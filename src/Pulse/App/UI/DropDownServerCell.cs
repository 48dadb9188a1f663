/*
 * Drop-down cell that shows a ServerConfiguration. The label and the string form both use its
 * ToString, and ChangeColor tints the background.
 */
using BridaFen.Pulse.App.Config;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.UI
{
    public class DropDownServerCell : BaseDropDownCell<ServerConfiguration>
    {
        public Image Background;
        public Text Label;
        
        public override void Init(int index, object content, System.Action<object> onSelected)
        {
            // The base runs first because it stores the content that Content reads.
            base.Init(index, content, onSelected);
            Label.text = Content.ToString();
        }
        
        public override string GetStringRepresentation()
        {
            return Content.ToString();
        }

        public override void ChangeColor(Color color)
        {
            Background.color = color;
        }
    }
}
