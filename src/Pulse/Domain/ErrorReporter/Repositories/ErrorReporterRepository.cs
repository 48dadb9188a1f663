/*
 * Sends diagnostics through the CrittercismAndroid calls. Init starts the SDK with the configured
 * token and tags the session with the app version, build hash and build date. After that,
 * breadcrumbs, handled exceptions, the username and transactions are forwarded. Every public
 * method checks the _inited flag and does nothing until Init has run.
 */
using System;
using UnityEngine;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.ErrorReporter.Repositories
{
	public class ErrorReporterRepository : IErrorReporterRepository
	{
		private bool _inited = false;

		public ErrorReporterRepository ()
		{
		}

		public void Init () {
			string token = AppConfig.ErrorReporterToken;

			CrittercismAndroid.Init(token);

			// The flag must be set before the SetValue calls below, because SetValue returns early
			// while it is false and the build tags would be dropped.
			_inited = true;

			SetValue("appVersion", AppConfig.clientVersion);
			SetValue("buildHash", AppConfig.buildShortHash);
			SetValue("buildDate", AppConfig.buildDate);
		}

		public void SetUserName (string username) 
		{
			if (_inited == false) 
				return;
			
			CrittercismAndroid.SetUsername(username);
		}

		public void ReportMessage (string message) {
			if (_inited == false) 
				return;

			CrittercismAndroid.LeaveBreadcrumb(message);

		}

		/// <summary>
		/// Logs each exception separately in array order; an empty call logs nothing.
		/// </summary>
		public void ReportHandledException (params System.Exception[] exceptions) {
			if (_inited == false) 
				return;
			
			foreach(System.Exception exception in exceptions)
				CrittercismAndroid.LogHandledException(exception);
			
		}

		public void ReportUnHandledException(bool value) {
			if (_inited == false) 
				return;
			
			CrittercismAndroid.SetLogUnhandledExceptionAsCrash(value);
		}

		public void BeginTransaction (string transactionName) 
		{
			if (_inited == false) 
				return;
			
			CrittercismAndroid.BeginTransaction(transactionName);
		}

		public void FailTransaction (string transactionName) 
		{
			if (_inited == false) 
				return;
			
			CrittercismAndroid.FailTransaction(transactionName);
		}

		public void EndTransaction (string transactionName) 
		{
			if (_inited == false) 
				return;
			
			CrittercismAndroid.EndTransaction(transactionName);
		}

		private void SetValue (string key, string value) {
			if (_inited == false) 
				return;

			CrittercismAndroid.SetValue(key, value); 
		}

		private void SetMetadata(string[] key, string[] v) {
			if (_inited == false) 
				return;

			CrittercismAndroid.SetMetadata (key, v); 
		}
	}
}
