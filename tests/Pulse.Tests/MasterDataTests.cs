/*
 * Checks three parts of the data path. Master data is serialized with Thrift's compact protocol
 * into a memory buffer, loaded through the data-model service, and read back by predicate, by id
 * and as a filtered list. A float key value must parse with a dot as the decimal point whatever
 * the current culture. Clearing one network host must leave another registered host able to build
 * requests.
 */
using System.Collections.Generic;
using System.Globalization;
using BridaFen.Pulse.Domain.KeyValueModule.Repositories;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.ModuleTest;
using Thrift.Protocol;
using Thrift.Transport;
using ThriftMasterData;
using Xunit;

// The tests share the engine's static frame loop and its timing, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pulse.Tests
{
	public class MasterDataTests
	{
		[Fact]
		public void MasterDataWrittenCompactIsReadBackThroughTheDataModelService()
		{
			var masterData = new MasterData();
			masterData.KeyValue = new List<KeyValue> { new KeyValue { Key = "max_guild_size", Value = "30" } };
			masterData.World = new Dictionary<long, World> { { 1, new World(1, 0) { NameLK = "loc_world_1", UnlockedBy = new List<long>() } } };
			masterData.Stage = new Dictionary<long, Stage> { { 7, new Stage(7, 1, 2, 3, 0, true, false) { NameLK = "loc_stage_7", UnlockedBy = new List<long> { 5, 6 } } } };
			// Both rewards carry the id 40 that the list query filters on. It must return both in
			// written order: quantity 250 first, then the repeating one.
			masterData.Reward = new List<Reward> { new Reward(40, 4, 0, 250, false), new Reward(40, 0, 12, 1, true) };
			var buffer = new TMemoryBuffer();
			masterData.Write(new TCompactProtocol(buffer));

			IDataModelService service = DataModelTestUtils.CreateMockService();
			bool loaded = false;
			// The buffer's bytes are passed as the contents. The success callback only flags the
			// load, and no error callback is given.
			service.LoadMasterDataWithContents(1, buffer.GetBuffer(), () => loaded = true, null);

			Assert.True(loaded);
			Assert.Equal("30", service.GetMasterDataModelEntryWithPredicate<IKeyValue>(x => x.Key == "max_guild_size").Value);
			Assert.Equal("loc_world_1", service.GetMasterDataModelEntryById<IWorld>(1).NameLK);
			IStage stage = service.GetMasterDataModelEntryById<IStage>(7);
			Assert.Equal(new List<long> { 5, 6 }, stage.UnlockedBy);
			// Sid and the active flag are read back from the loaded stage, not from the object
			// built above.
			Assert.Equal(3, stage.Sid);
			Assert.True(stage.IsActive);
			List<IReward> rewards = service.GetListMasterDataModelWithPredicate<IReward>(x => x.RewardId == 40);
			Assert.Equal(2, rewards.Count);
			Assert.Equal(250, rewards[0].Quantity);
			Assert.True(rewards[1].Repeat);
		}

		[Fact]
		public void AFloatKeyValueReadsItsDotAsTheDecimalPointUnderACommaLocale()
		{
			var masterData = new MasterData();
			masterData.KeyValue = new List<KeyValue> { new KeyValue { Key = "energy_recover_rate", Value = "1.5" } };
			var buffer = new TMemoryBuffer();
			masterData.Write(new TCompactProtocol(buffer));
			IDataModelService service = DataModelTestUtils.CreateMockService();
			service.LoadMasterDataWithContents(1, buffer.GetBuffer(), () => { }, null);

			var culture = CultureInfo.CurrentCulture;
			// Under de-DE the comma is the decimal separator, so a culture-sensitive parse of
			// "1.5" would not give 1.5. The test shows GetFloatValue parses the same under any
			// culture.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				Assert.Equal(1.5f, new KeyValueService(new KeyValueRepository(service)).GetFloatValue("energy_recover_rate"));
			}
			finally
			{
				// Restored in finally so a failed assertion cannot leave the comma culture on
				// later tests.
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void ClearingTheGameServersHostKeepsTheMasterDataHostSetUp()
		{
			var network = new NetworkService(new MockTimerFactory());
			network.SetHost("http://127.0.0.1/");
			network.SetHost("http://127.0.0.1/masterdata");
			// The game server's host is a prefix of the master-data host, so clearing the shorter
			// one must not take the longer one with it.
			network.Clear("http://127.0.0.1/");
			Assert.NotNull(network.GetRestRequest("http://127.0.0.1/masterdata", string.Empty));
		}
	}
}
