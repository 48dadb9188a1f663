// Stand-in for the PubNub client: the error handed to error callbacks when a call cannot be served.
using System;
using System.Collections.Generic;

namespace PubNubMessaging.Core
{
	public enum PubnubErrorSeverity
	{
		Info,
		Warn,
		Critical
	}

	public enum PubnubMessageSource
	{
		Client,
		Server
	}

	public class PubnubWebRequest
	{
		public PubnubWebRequest(string requestUri)
		{
			RequestUri = requestUri;
			Headers = new Dictionary<string, string>();
		}

		public string RequestUri { get; private set; }

		public Dictionary<string, string> Headers { get; private set; }
	}

	public class PubnubWebResponse
	{
		public PubnubWebResponse(string responseUri)
		{
			ResponseUri = responseUri;
			Headers = new Dictionary<string, string>();
		}

		public string ResponseUri { get; private set; }

		public Dictionary<string, string> Headers { get; private set; }
	}

	public class PubnubClientError
	{
		public PubnubClientError(int statusCode, PubnubErrorSeverity severity, PubnubMessageSource source, string message, string channel, string uri, Exception exception)
		{
			StatusCode = statusCode;
			Severity = severity;
			MessageSource = source;
			Message = message;
			// Built here from the message and channel, where the PubNub client takes a description
			// matched to the status code.
			Description = message + " (channel " + channel + ")";
			Channel = channel;
			DetailedDotNetException = exception;
			IsDotNetException = exception != null;
			ErrorDateTimeGMT = DateTime.UtcNow;
			// These hold only the given URI and empty headers here, the response reusing it, where
			// PubNub's client wraps the actual request and response.
			PubnubWebRequest = new PubnubWebRequest(uri);
			PubnubWebResponse = new PubnubWebResponse(uri);
		}

		public int StatusCode { get; private set; }

		public PubnubErrorSeverity Severity { get; private set; }

		public PubnubMessageSource MessageSource { get; private set; }

		public string Message { get; private set; }

		public string Description { get; private set; }

		public string Channel { get; private set; }

		public Exception DetailedDotNetException { get; private set; }

		public bool IsDotNetException { get; private set; }

		public DateTime ErrorDateTimeGMT { get; private set; }

		public PubnubWebRequest PubnubWebRequest { get; private set; }

		public PubnubWebResponse PubnubWebResponse { get; private set; }
	}
}
