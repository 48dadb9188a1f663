/*
 * Toggles between an empty-list message and the claim button: true shows the button and hides the
 * message, false does the reverse.
 */
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.GiftModuleView
{
	public class GiftView : MonoBehaviour
	{
		[SerializeField] 
		private GameObject emptyListLeyend;
		
		[SerializeField]
		private GameObject claimButton;

		public void ShowContent(bool value)
		{
			emptyListLeyend.SetActive(!value);
			claimButton.SetActive(value);
		}
	}
}
