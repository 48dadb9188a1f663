/*
 * HTTP request built one call at a time: body, path, headers, query parameters, cookies, timeout,
 * retries, attempt number and priority. Exec then takes an HTTP method, a two-argument callback
 * and an optional delay that defaults to zero. The lost-connection and recovered-connection
 * callbacks can only be set, never read.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace BridaFen.EvreRix {
    public interface HTTPHandler {
        void Body(string body);
        void Path(string path);
        void Header(string key, string value);
        Dictionary<string, string> Headers();
        void Param(string key, string value);
        Dictionary<string, string> Parameters();
        void Timeout(int timeout);
        void Retries(int retries);
        void Attempt(int attempt);
        void HighPriority(bool highPriority);
        void Exec(string method, Action<object, object> callback, int delay = 0);
        void Cancel();
        void Cookie(Cookie cookie);
        void Cookies(CookieCollection cookieCollection);
        Action LostNetworkConnectionCallback { set; }
        Action RecoveredNetworkConnectionCallback { set; }
    }
}
