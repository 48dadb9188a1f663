using System;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Web
{
	/// <summary>
	/// Opens its page in the browser when clicked, then tells the listener.
	/// </summary>
	public class OpenWebPageButton : MonoBehaviour
	{
		public string Url { get; set; }

		public Action OnButtonClickedCallback { get; set; }

		public void OnButtonClicked()
		{
			if (!string.IsNullOrEmpty(Url))
			{
				Application.OpenURL(Url);
			}
			if (OnButtonClickedCallback != null)
			{
				OnButtonClickedCallback();
			}
		}
	}
}
