/*
 * Checks, through printed output with a server running, that a timed perf-lib measure is sent as
 * an event through the LCD SDK and that a handled exception reaches the crash reporter service.
 */
using System;
using BridaFen.Infrastructure.ErrorReporter.Services;
using BridaFen.Pulse.Infrastructure.Services.Analytics;
using Xunit;

namespace Pulse.Tests
{
	public class AnalyticsTests
	{
		[Fact]
		public void ATimedSceneLoadGoesToTheAccountSdkAndAHandledErrorToTheCrashReporter()
		{
			using (var server = TestGame.StartServer())
			{
				var container = TestGame.Load();
				var analytics = container.Resolve<IAnalyticsService>();
				var errors = container.Resolve<IErrorReporterService>();

				string printed = TestGame.Printed(() =>
				{
					analytics.SwitchPerfLibContext("HomeScene");
					analytics.StartPerfLibTimer("home_load");
					analytics.StopPerfLibTimer("home_load");
					analytics.SendAnalyticsPerfLib("TECH", "LOAD");
					errors.Init("pulse", "1.0");
					errors.ReportHandledException(new InvalidOperationException("bundle missing"));
				});

				// The pattern needs a number after the event names and a JSON body that holds a
				// numeric elapsed_ms and the scene set by SwitchPerfLibContext.
				Assert.Matches("LCDSDK.ReportEvent TECH LOAD \\d+ \\{.*\"elapsed_ms\":\\d+.*\"scene\":\"HomeScene\"", printed);
				Assert.Contains("Crittercism handled exception System.InvalidOperationException: bundle missing", printed);
			}
		}
	}
}
