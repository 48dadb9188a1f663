/*
 * A thin facade over an injected error-reporter repository: each method forwards its arguments
 * unchanged, so any gating on initialization happens in the repository. With
 * ErrorReporterRepository as the injected repository, calls made before Init are silently ignored.
 */
using System; 
using BridaFen.Pulse.Domain.ErrorReporter.Repositories;

namespace BridaFen.Pulse.Domain.ErrorReporter.Services
{
	public class ErrorReporterService : IErrorReporterService
	{
		private bool _inited = false;
		private IErrorReporterRepository _errorReporterRepository;

		public ErrorReporterService (IErrorReporterRepository errorReporterRepository)
		{
			_errorReporterRepository = errorReporterRepository;
		}
		
		public void Init ()
		{
			_errorReporterRepository.Init();
		}
		
		public void SetUserName (string userName) {
			_errorReporterRepository.SetUserName(userName);
		}
		
		public void ReportMessage (string message) {
			_errorReporterRepository.ReportMessage(message);
		}
		
		public void ReportUnHandledException (bool value) {
			_errorReporterRepository.ReportUnHandledException(value);
		} 
		/// <summary>
		/// Passes the params array through as one array, so the repository sees the same exceptions
		/// in the same order.
		/// </summary>
		public void ReportHandledException (params System.Exception[] exceptions) {
			_errorReporterRepository.ReportHandledException(exceptions);
		} 
		
		public void BeginTransaction(string transactionName) {
			_errorReporterRepository.BeginTransaction(transactionName);
		} 
		
		public void FailTransaction(string transactionName) {
			_errorReporterRepository.FailTransaction(transactionName);
		}
		
		public void EndTransaction(string transactionName) {
			_errorReporterRepository.EndTransaction(transactionName);
		}
		
	}
}
