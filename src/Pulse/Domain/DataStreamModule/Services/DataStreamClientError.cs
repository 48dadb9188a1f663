using System;
using BridaFen.Pulse.Domain.DataStreamModule.Constants;
using PubNubMessaging.Core;

namespace BridaFen.Pulse.Domain.DataStreamModule.Services
{
    /// <summary>
    /// The Pulse wrapper class around the PubnubClientError object with additionalproperties to help provide more information about 
    /// the error.
    /// Use this object to inspect the details of an error received. This is passed to any delegate set for PubnubError handling.
    /// </summary>
    public class DataStreamClientError : IDataStreamClientError
    {
        private PubnubClientError pubnubError;

        /// <summary>
        ///     The Pulse client error constructor 
        /// </summary>
        public DataStreamClientError(PubnubClientError pubnubError)
        {
            this.pubnubError = pubnubError;
            // Severity and source are mapped once, at construction, into Pulse enums. Other
            // properties read through to the wrapped error on every access.
            this.Severity = GetSeverity(pubnubError.Severity);
            this.MessageSource = GetMessageSource(pubnubError.MessageSource);
            if (pubnubError.PubnubWebRequest != null)
            {
                this.WebRequest = new DataStreamRequest(
                    pubnubError.PubnubWebRequest.RequestUri,
                    pubnubError.PubnubWebRequest.Headers
                    );
            }
            if (pubnubError.PubnubWebResponse != null)
            {
                this.WebResponse = new DataStreamResponse(
                    pubnubError.PubnubWebResponse.ResponseUri,
                    pubnubError.PubnubWebResponse.Headers
                    );
            }
        }

        /// <summary>
        ///     Gets the HTTP Status code of the error localized if not HTTP error negative number is returned.
        /// </summary>
        public int StatusCode
        {
            get { return pubnubError.StatusCode; }
        }

        /// <summary>
        ///     Returns whether the status code is from a .NET exception
        /// </summary>
        public bool IsDotNetException
        {
            get { return pubnubError.IsDotNetException; }
        }

        /// <summary>
        ///     Gets the message text that can be displayed in a user interface (if needed) for an error alert to the end users. USE THIS PROPERTY TO DISPLAY INFORMATION TO END USERS
        /// </summary>
        public string Message
        {
            get { return pubnubError.Message; }
        }

        /// <summary>
        ///     Gets the exception stack for .NET exceptions.
        /// </summary>
        public Exception DetailedDotNetException
        {
            get { return pubnubError.DetailedDotNetException; }
        }

        /// <summary>
        ///     Gets the channel name
        /// </summary>
        public string Channel
        {
            get { return pubnubError.Channel; }
        }

        /// <summary>
        ///     Gets the message description.
        /// </summary>
        public string Description
        {
            get { return pubnubError.Description; }
        }

        /// <summary>
        ///     Gets the error date time GMT.
        /// </summary>
        public DateTime ErrorDateTimeGMT
        {
            get { return pubnubError.ErrorDateTimeGMT; }
        }

        /// <summary>
        ///     Gets the web request object
        /// </summary>
        public DataStreamRequest WebRequest { get; private set; }

        /// <summary>
        ///     Gets the web response object.
        /// </summary>
        public DataStreamResponse WebResponse { get; private set; }

        /// <summary>
        /// Gets the severity.
        /// </summary>
        /// <value>The severity.</value>
        public DataStreamConsts.ErrorSeverity Severity { get; private set; }

        /// <summary>
        /// Gets the message source.
        /// </summary>
        /// <value>The message source.</value>
        public DataStreamConsts.MessageSource MessageSource { get; private set; }

        /// <summary>
        /// Any PubNub severity without a case here maps to ErrorSeverity.None instead of throwing.
        /// </summary>
        private static DataStreamConsts.ErrorSeverity GetSeverity(PubnubErrorSeverity pubnubSeverity)
        {
            switch (pubnubSeverity)
            {
                case PubnubErrorSeverity.Critical:
                    return DataStreamConsts.ErrorSeverity.Critical;
                case PubnubErrorSeverity.Info:
                    return DataStreamConsts.ErrorSeverity.Info;
                case PubnubErrorSeverity.Warn:
                    return DataStreamConsts.ErrorSeverity.Warn;
                default:
                    return DataStreamConsts.ErrorSeverity.None;
            }
        }

        /// <summary>
        /// Any source other than Client or Server maps to MessageSource.None.
        /// </summary>
        private static DataStreamConsts.MessageSource GetMessageSource(PubnubMessageSource pubnubMessageSource)
        {
            switch (pubnubMessageSource)
            {
                case PubnubMessageSource.Client:
                    return DataStreamConsts.MessageSource.Client;
                case PubnubMessageSource.Server:
                    return DataStreamConsts.MessageSource.Server;
                default:
                    return DataStreamConsts.MessageSource.None;
            }
        }
    }
}
