using System;

namespace BridaFen.Infrastructure.ErrorReporter.Repositories{
    /// <summary>
    /// IErrorReporterRepository. The repository to handle errors reported in the app
    /// </summary>
    public interface IErrorReporterRepository{

        /// <summary>
        /// Inits the ErrorReporter.
        /// </summary>
        /// <param name="appID">App ID.</param>
        /// <param name="clientVersion">Client version.</param>
        /// <param name="buildShortHash">Build short hash.</param>
        /// <param name="buildDate">Build date.</param>
        void Init(string appID, string clientVersion, string buildShortHash = "", string buildDate = "");

        /// <summary>
        /// Sets the name of the user.
        /// </summary>
        /// <param name="userName">User name.</param>
        void SetUserName(string userName);

        /// <summary>
        /// Reports a message
        /// </summary>
        /// <param name="message">Message.</param>
        void ReportMessage(string message);

        /// <summary>
        /// Reports handled exceptions
        /// </summary>
        /// <param name="exceptions">Exceptions handled to report.</param>
        void ReportHandledException(params Exception[] exceptions);
        /// <summary>
        /// Turns unhandled exception capture on or off.
        /// </summary>
        void ReportUnHandledException(bool value);

        /// <summary>
        /// Transactions are named; Fail or End must use the same name.
        /// </summary>
        void BeginTransaction(string transactionName);
        void FailTransaction(string transactionName);
        void EndTransaction(string transactionName);
    }
}
