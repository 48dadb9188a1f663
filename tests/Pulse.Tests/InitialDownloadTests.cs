/*
 * Checks the minimal initial download once the asset bundles are set up for the server's asset
 * version: it must report progress in rising steps up to completion, without errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.AssetBundles;
using BridaFen.Pulse.Domain.InitialDownload.Enums;
using BridaFen.Pulse.Domain.InitialDownload.Services;
using BridaFen.Pulse.Domain.Models;
using Xunit;

namespace Pulse.Tests
{
	public class InitialDownloadTests
	{
		[Fact]
		public void TheMinimalDownloadFetchesTheStarterCardsAndTheFirstStageInChunksToTheEnd()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				Exception bundlesError = null;
				bool bundlesReady = false;
				// Both callbacks set bundlesReady, so the wait ends on failure too, and the error
				// is checked afterwards.
				new AssetBundlesInstaller().Initialize(Pulse.GameServer.MasterDataBuilder.AssetVersion, () => bundlesReady = true, e => { bundlesError = e; bundlesReady = true; });
				Assert.True(TestGame.RunUntil(() => bundlesReady));
				Assert.Null(bundlesError);

				var progress = new List<float>();
				IErrors errors = null;
				container.Resolve<IInitialDownloadService>().PreloadRequiredAssets(InitialDownloadType.Min, progress.Add, e => errors = e);

				// && binds tighter than ||, so the wait ends on an error or when the last progress
				// value reaches 1; sorting must leave the list unchanged, so progress never goes
				// back.
				Assert.True(TestGame.RunUntil(() => errors != null || progress.Count > 0 && progress.Last() >= 1f));
				Assert.Null(errors);
				Assert.Equal(progress.OrderBy(p => p), progress);
				Assert.Contains(progress, p => p > 0f && p < 1f);
			}
		}
	}
}
