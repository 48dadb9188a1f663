/*
 * Service layer over an error-reporter repository, in which each method forwards to the matching
 * repository call. Rules such as ignoring calls made before Init therefore live in the repository,
 * as ErrorReporterRepository shows. The constructor rejects a null repository, which lets every
 * later method call it without checking.
 */
using BridaFen.Infrastructure.ErrorReporter.Repositories;

using System;

namespace BridaFen.Infrastructure.ErrorReporter.Services
{
	public class ErrorReporterService : IErrorReporterService
	{
		#region Members
		private IErrorReporterRepository _errorReporterRepository = null;
		#endregion

		#region Constructor
		public ErrorReporterService(IErrorReporterRepository errorReporterRepository)
		{
			if(errorReporterRepository == null)
			{ throw new System.ArgumentNullException("errorReporterRepository = null"); }
			_errorReporterRepository = errorReporterRepository;
		}
		#endregion

		#region IErrorReporterService Members
		#region Init
		public void Init(string appID, string clientVersion, string buildShortHash = "", string buildDate = "")
		{ _errorReporterRepository.Init(appID, clientVersion, String.Empty, String.Empty); }
		#endregion

		#region SetUserName
		public void SetUserName(string userName)
		{ _errorReporterRepository.SetUserName(userName); }
		#endregion

		#region ReportMessage
		public void ReportMessage(string message)
		{ _errorReporterRepository.ReportMessage(message); }
		#endregion

		#region ReportUnHandledException
		public void ReportUnHandledException(bool value)
		{ _errorReporterRepository.ReportUnHandledException(value); }
		#endregion

		#region ReportHandledException
		/// <summary>
		/// The params array is passed on whole, so the repository sees the same exceptions in the
		/// same order.
		/// </summary>
		public void ReportHandledException(params Exception[] exceptions)
		{ _errorReporterRepository.ReportHandledException(exceptions); }
		#endregion

		#region BeginTransaction
		public void BeginTransaction(string transactionName)
		{ _errorReporterRepository.BeginTransaction(transactionName); }
		#endregion

		#region FailTransaction
		public void FailTransaction(string transactionName)
		{ _errorReporterRepository.FailTransaction(transactionName); }
		#endregion

		#region EndTransaction
		public void EndTransaction(string transactionName)
		{ _errorReporterRepository.EndTransaction(transactionName); }
		#endregion

		#endregion
	}
}
