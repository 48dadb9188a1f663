/*
 * Sends breadcrumbs, user names, handled exceptions and transactions to the CrittercismAndroid
 * reporter. Init must run first: it starts the reporter and sets the flag that every other method
 * checks. Until Init has run, each call returns without doing anything.
 */
using UnityEngine;

namespace BridaFen.Infrastructure.ErrorReporter.Repositories
{
	public class ErrorReporterRepository : IErrorReporterRepository
	{
		#region IErrorReporterRepository Members
		private bool _inited = false;

		#region Init
		public void Init(string appID, string clientVersion, string buildShortHash = "", string buildDate = "")
		{
			CrittercismAndroid.Init(appID);

			// The flag is set before the SetValue calls because SetValue returns early while it is
			// false, which would drop the version and build fields.
			_inited = true;

			#region CrashReportKeys.txt fields
			// The keys are fixed strings, and the empty defaults of buildShortHash and buildDate
			// are sent as they are.
			SetValue("appVersion", clientVersion);
			SetValue("buildHash", buildShortHash);
			SetValue("buildDate", buildDate);
			#endregion
		}
		#endregion

		#region SetUserName
		public void SetUserName(string username)
		{
			if(!_inited) return;
			CrittercismAndroid.SetUsername(username);
		}
		#endregion

		#region ReportMessage
		public void ReportMessage(string message)
		{
			if(!_inited) return;
			CrittercismAndroid.LeaveBreadcrumb(message);
		}
		#endregion

		#region ReportHandledException
		public void ReportHandledException(params System.Exception[] exceptions)
		{
			if(!_inited)
			   return;

			// Each exception is logged on its own, in array order; an empty array logs nothing.
			foreach(var exception in exceptions)
			   CrittercismAndroid.LogHandledException(exception);
		}
		#endregion

		#region ReportUnHandledException
		public void ReportUnHandledException(bool value)
		{
			if(!_inited)
			   return;
			
			CrittercismAndroid.SetLogUnhandledExceptionAsCrash(value);
		}
		#endregion

		#region BeginTransaction
		public void BeginTransaction(string transactionName)
		{
			if(!_inited) return;
			CrittercismAndroid.BeginTransaction(transactionName);
		}
		#endregion

		#region FailTransaction
		public void FailTransaction(string transactionName)
		{
			if(!_inited) return;
			CrittercismAndroid.FailTransaction(transactionName);
		}
		#endregion

		#region EndTransaction
		public void EndTransaction(string transactionName)
		{
			if(!_inited) return;
			CrittercismAndroid.EndTransaction(transactionName);
		}
		#endregion

		#region Private Methods
		private void SetValue(string key, string value)
		{
			if(!_inited) return;
			CrittercismAndroid.SetValue(key, value);
		}

		private void SetMetadata(string[] key, string[] v)
		{
			if(!_inited) return;
			CrittercismAndroid.SetMetadata(key, v);
		}
		#endregion
		#endregion

	}
}
