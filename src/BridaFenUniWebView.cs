/*
 * Sends messages from web content in a UniWebView to handlers registered by path, and raises
 * OnBackButtonPressed when key code 4 is reported. BridaFenSetup creates the handler table and
 * hooks the base view's message and key-code events, so it must run before SubscribeWebAction is
 * called.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BridaFenUniWebView : UniWebView {
    // Read: http://developer.android.com/reference/android/view/KeyEvent.html#KEYCODE_BACK
    const int ANDROID_BACK = 4;

    Dictionary<string, Action<Dictionary<string, string>>> webActions;

    Action csr;
    /// <summary>
    /// Custom accessors lock on this instance so that concurrent adds and removes cannot lose a
    /// handler from csr.
    /// </summary>
    public event Action OnBackButtonPressed
    {
        add
        {
            lock(this)
            {
                csr += value;
            }
        }
        remove
        {
            lock(this)
            {
                csr -= value;
            }
        }
    }
    /// <summary>
    /// Calling this again replaces the table, which drops every registered path, and hooks both
    /// handlers a second time.
    /// </summary>
    public void BridaFenSetup(){
        webActions =  new Dictionary<string, Action<Dictionary<string, string>>>();
        OnReceivedMessage +=new UniWebView.ReceivedMessageDelegate(_OnReceivedMessage);
        OnReceivedKeyCode += new UniWebView.ReceivedKeyCodeDelegate(_OnKeyCode);
    }
    void _OnKeyCode(UniWebView uniweb, int keycode){
        if(keycode == ANDROID_BACK && csr != null){
            csr();
        }
    }

    public void SubscribeWebAction(string path, Action<Dictionary<string, string>> action)
    {        
        // Dictionary.Add throws if the path is already registered, so unsubscribe first to replace
        // a handler.
        webActions.Add(path, action);
    }

    public void UnsubscribeWebAction(string path)
    {
        if (webActions.ContainsKey(path))
        {
            webActions.Remove(path);
        }
    }

    private void _OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
    {
        if (webActions.ContainsKey(message.path))
        {
            // A registered path with a null handler, or a message that arrives while the component
            // is inactive or disabled, is dropped without a warning.
            if (webActions[message.path] != null && isActiveAndEnabled)
            {
                webActions[message.path](message.args);
            }
        }
        else
        {
            Debug.LogWarningFormat("Web page: {0}; url: {1}; tries to access unregistered path {2}", gameObject.name, url, message.path);
        }
    }
}
