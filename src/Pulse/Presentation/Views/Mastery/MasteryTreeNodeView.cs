/*
 * Shows one node of a mastery tree. Initialize stores the click callback, loads the icon by name
 * into the background image, writes the description into every reward label and activates the
 * state object that matches the node state. It greys the image out when the node is Locked and
 * restores it otherwise. SetSelected later swaps the border and the background color as the
 * selection changes.
 */
using System;
using BridaFen.Pulse.Domain.ResearchModule.Constants;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.Mastery
{
    public class MasteryTreeNodeView : MonoBehaviour
    {
        [SerializeField] private Text[] rewardAmounts = null;
        [SerializeField] private GameObject[] states = null;
        [SerializeField] private SpriteProxy backgroundImage = null;
        [SerializeField] private GameObject selectedBorder = null;
        [SerializeField] private Image backgroundField = null;
        [SerializeField] private Color defaultBackground = default(Color);
        [SerializeField] private Color selectedBackground = default(Color);

        private event Action onNodeClicked = delegate () { };

        public void Initialize(string iconName, string description, MasteryNodeState nodeState, Action onNodeClicked)
        {
            this.onNodeClicked = onNodeClicked;

            backgroundImage.ChangeAsset(AssetPath.GetMasteryTreeNodeAssetBundleName(), AssetPath.GetMasteryTreeIconAssetPath(iconName), iconName);

            SetMasteryValue(description);

            for (var i = 0; i < states.Length; i++)
            {
                // Only the object whose index equals the state's numeric value stays active.
                var index = (int)nodeState;
                var stateObject = states[i];
                stateObject.SetActive(i == index);
            }

            if (nodeState == MasteryNodeState.Locked)
            {
                Desaturate();
            }
            else
            {
                Saturate();
            }

            // An in-progress node is drawn with the selected background even when nothing has
            // selected it.
            backgroundField.color = nodeState == MasteryNodeState.InProgress ? selectedBackground : defaultBackground;
        }

        public void SetMasteryValue(string description)
        {
            foreach (var rewardAmount in rewardAmounts)
            {
                rewardAmount.text = description;
            }
        }

        public void SetSelected(bool selected, MasteryNodeState state)
        {
            selectedBorder.SetActive(selected);
            // A Locked node keeps the default background even when selected, so only its border
            // shows the selection.
            backgroundField.color = selected && state != MasteryNodeState.Locked ? selectedBackground : defaultBackground;
        }

        public void OnNodeClicked()
        {
            if (onNodeClicked != null)
            {
                onNodeClicked.Invoke();
            }
        }

        private void Desaturate()
        {
            // Builds a new material from the desaturation shader, sets _Desaturation to 1 and
            // gives the material to the icon image.
            var shader = Shader.Find("BridaFen/DesaturatedBlendVertexColor");
            var copyMat = new Material(shader);
            copyMat.SetInt("_Desaturation", 1);
            backgroundImage.ImageComponent.material = copyMat;
        }

        private void Saturate()
        {
            // Sets the flag to 0 on whatever material the image currently has, which reverses an
            // earlier Desaturate.
            backgroundImage.ImageComponent.material.SetInt("_Desaturation", 0);
        }
    }
}
