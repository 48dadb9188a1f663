using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UniWebView message, which comes from web content or native code.
/// </summary>
public struct UniWebViewMessage {
    /// <summary>
    /// Initializes a new instance of the <see cref="UniWebViewMessage"/> struct with a raw string.
    /// </summary>
    /// <param name="rawMessage">raw string which defines the message, it should be a valid url.</param>
    public UniWebViewMessage(string rawMessage) {
        this.rawMessage = rawMessage;
        string[] splitUrl = rawMessage.Split(new string[] { @"://" }, System.StringSplitOptions.None);

        if (splitUrl.Length >= 2) {

            scheme = splitUrl[0];
            string content = string.Empty;
            for (int i = 1; i < splitUrl.Length; i++) {
                content += (i > 1 ? "://" : string.Empty) + splitUrl[i];
            }
            string[] contentParts = content.Split ('?');
            // In the same example, the path is "open": the query is cut at '?' and any trailing
            // '/' is trimmed.
            path = contentParts[0].TrimEnd ('/');
            // args is an empty dictionary whenever the scheme parsed, even with no query.
            args = new Dictionary<string, string>();
            if (contentParts.Length > 1) {
                string[] argsParts = contentParts[1].Split ('&');
                foreach (string part in argsParts) {
                    // A part with no '=' has no value and is skipped, so "x" above adds nothing
                    // and args is {id: "7"}.
                    string[] keyValue = part.Split ('=');
                    if (keyValue.Length > 1) {
                        // Only the value is unescaped, not the key. If a key repeats, the last
                        // value wins.
                        args[keyValue[0]] = WWW.UnEscapeURL (keyValue[1]);
                    }
                }
            }
        } else {
            // Here scheme, path and args keep their defaults of null, so callers reading args or
            // path must expect null.
            Debug.LogError("Bad url scheme. Can not be parsed to UniWebViewMessage: " + rawMessage);
        }


    }

    /// <summary>
    /// Gets the raw message which defines the message in a raw format.
    /// </summary>
    /// <value>The raw message string.</value>
    public string rawMessage {
        get;
        private set;
    }

    /// <summary>
    /// Gets the scheme of the message.
    /// </summary>
    /// <value>The scheme of the message. 'uniwebview' is the scheme defined for UniWebView's own message system.</value>
    public string scheme {
        get;
        private set;
    }

    /// <summary>
    /// Gets the path of the message.
    /// </summary>
    /// <value>
    /// The path of this message. A serial of path elements this string will automatically get the end '/'
    /// character trimmed, although the defined URL is like 'uniwebview://path/'.
    /// </value>
    public string path {
        get;
        private set;
    }

    /// <summary>
    /// Gets the arguments of this message.
    /// </summary>
    /// <value>
    /// The arguments. A dictionary contains all keys and values defined in the message. If there is no 
    /// any arguments defined, the value of this property would be an empty dictionary.
    /// </value>
    public Dictionary<string, string> args {
        get;
        private set;
    }
}
