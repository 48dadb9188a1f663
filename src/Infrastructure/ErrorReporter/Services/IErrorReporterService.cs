using System;

namespace BridaFen.Infrastructure.ErrorReporter.Services {
    public interface IErrorReporterService {
        /// <summary>
        /// Build hash and date are optional.
        /// </summary>
        void Init(string appID, string clientVersion, string buildShortHash = "", string buildDate = "");
        void SetUserName(string userName);
        void ReportMessage(string message);
        void ReportHandledException(params Exception[] exceptions);
        /// <summary>
        /// Enable or disable UnHandled Exceptions report
        /// </summary>
        /// <param name="value">Enable the unhandled exception report if true</param>
        void ReportUnHandledException(bool value);
        /// <summary>
        /// Timed transaction marks passed to the reporter.
        /// </summary>
        void BeginTransaction(string transactionName);
        void FailTransaction(string transactionName);
        void EndTransaction(string transactionName);
    }
}
