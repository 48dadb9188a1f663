/*
 * Title and description block whose description is either editable or plain text. SetView stores
 * the edit-mode flag, takes the input's character limit from the tuple's Second value and replaces
 * its end-edit listener. It then writes the description through CurrentDescription, which picks
 * the input or the text by that flag. An optional keyboard-shift component is given the transforms
 * to move.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Utils;


using UnityEngine;
using UnityEngine.Events;

namespace BridaFen.Pulse.Presentation.Views.Guild
{
	using UI = UnityEngine.UI;
	public class GuildTextCellView : MonoBehaviour
	{
		[SerializeField] private UI.Text titleText;
		
		[SerializeField] private UI.Text descriptionText;
		[SerializeField] private UI.InputField editDescriptionInput;
		[SerializeField] private InputFieldKeyboardShift inputKeyboardShift;
		
		[SerializeField] private UI.Text editDescriptionPlaceHoldertext;

		private bool isInEditMode;
		
		/// <summary>
		/// Reads and writes only the field for the current mode. Switching mode does not copy text
		/// between the two fields.
		/// </summary>
		private string CurrentDescription
		{
			get
			{
				if (isInEditMode)
				{
					return editDescriptionInput.text;
				}

				return descriptionText.text;
			}
			set
			{
				if (isInEditMode)
				{
					editDescriptionInput.text = value;
				}
				else
				{
					descriptionText.text = value;
				}
			}
		}

		public void SetView(
			bool isInEditMode,
			string title,
			string description,
			string descriptionPlaceHolder,
			Tuple<int, int> descriptionLimit,
			UnityAction<string> OnEndEditCallback = null,
			Transform transformToShift = null,
			Transform originalPosition = null)
		{
			this.isInEditMode = isInEditMode;

			editDescriptionInput.characterLimit = descriptionLimit.Second;
			// Cleared before adding, so repeated SetView calls leave only the latest callback
			// registered from code.
			editDescriptionInput.onEndEdit.RemoveAllListeners();
			if (OnEndEditCallback != null)
			{
				editDescriptionInput.onEndEdit.AddListener(OnEndEditCallback);
			}
			
			editDescriptionPlaceHoldertext.text = descriptionPlaceHolder;

			titleText.text = title;
			CurrentDescription = description;

			if (inputKeyboardShift != null)
			{
				inputKeyboardShift.transformToShift = transformToShift;
				inputKeyboardShift.originalPosition = originalPosition;
			}
		}
	}
}
