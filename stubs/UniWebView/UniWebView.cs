// Stand-in for the UniWebView web view plug-in: these machines show no web pages, so no page sends messages or key codes.
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);

	public delegate void ReceivedKeyCodeDelegate(UniWebView webView, int keyCode);

	public event ReceivedMessageDelegate OnReceivedMessage;

	public event ReceivedKeyCodeDelegate OnReceivedKeyCode;

	public string url;
}
