using System;
using System.Collections;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Web
{
	/// <summary>
	/// Loads a page into its web view and reports when the page has arrived or failed; the web view's back key is passed on.
	/// </summary>
	public class BaseWebViewController : MonoBehaviour
	{
		[SerializeField]
		private BridaFenUniWebView webView;

		public event Action<BaseWebViewController, bool, string> OnLoadComplete;

		public event Action OnBackButtonPressed;

		private void Awake()
		{
			if (webView != null)
			{
				webView.BridaFenSetup();
				webView.OnBackButtonPressed += RaiseBackButtonPressed;
			}
		}

		public void LoadUrl(string url)
		{
			if (webView != null)
			{
				webView.url = url;
			}
			StartCoroutine(Load(url));
		}

		private IEnumerator Load(string url)
		{
			var request = new WWW(url);
			yield return request;
			bool success = string.IsNullOrEmpty(request.error);
			if (OnLoadComplete != null)
			{
				OnLoadComplete(this, success, request.error);
			}
		}

		private void RaiseBackButtonPressed()
		{
			if (OnBackButtonPressed != null)
			{
				OnBackButtonPressed();
			}
		}
	}
}
