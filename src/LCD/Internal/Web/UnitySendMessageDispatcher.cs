/*
 * Forwards string messages to GameObjects by name and does nothing when no active object has that
 * name.
 */
using UnityEngine;

namespace LCD.Internal.Web
{
	[ExecuteInEditMode]
    class UnitySendMessageDispatcher
    {
        public static void Dispatch(string name, string method, string message)
        {
            var go = GameObject.Find(name);
			if (go != null)
            	go.SendMessage(method, message);
        }

		public static bool BoolDispatch(string name, string method, string message)
		{
			var go = GameObject.Find(name);
			if (go != null) {
				var webView = go.GetComponent<LCDWebView> ();
				// The method is looked up by name through reflection on LCDWebView; it takes the
				// message as one string argument and must return bool.
				var m = webView.GetType ().GetMethod (method);
				return (bool)m.Invoke (webView, new string[] { message });
			}
			return false;
		}

    }   
}
