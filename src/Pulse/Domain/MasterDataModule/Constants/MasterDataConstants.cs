/*
 * Collects master data names: key value keys for app store links, energy defaults and recovery
 * rates, inventory limits and other settings, plus file names and paths for the bundled and
 * downloaded master data files. It also defines an exception type for master data that fails to
 * load correctly.
 */
using System;
using System.IO;
using BridaFen.Pulse.Domain.MasterDataModule.Repositories;

namespace BridaFen.Pulse.Domain.MasterDataModule.Constants
{
	public class MasterDataConstants
	{
		public const string AndroidAppStoreURL = "android_appstore_url";
		public const string IOSAppStoreURL = "ios_appstore_url";

		public const string DefaultEnergyKey = "default_energy";
		public const string DefaultBattleEnergyKey = "default_battle_energy";
		
		public const string EnergyRecoverRateKey = "energy_recover_rate";
		public const string BattleEnergyRecoverRateKey = "battle_energy_recover_rate";
		
		/// <summary>
		/// Each inventory category has a maximum key and a matching extra-slots key below it.
		/// </summary>
		public const string InventoryMaxCharacters = "max_chars";
		public const string InventoryMaxCardBacks = "max_cardback";
		public const string InventoryMaxGear = "max_gear";
		public const string InventoryMaxSouls = "max_souls";
		
		public const string InventoryMaxExtraSlotsCharacters = "max_chars_extra_slots";
		public const string InventoryMaxExtraSlotsCardBacks = "max_cardback_extra_slots";
		public const string InventoryMaxExtraSlotsGear = "max_gear_extra_slots";
		public const string InventoryMaxExtraSlotsSouls = "max_souls_extra_slots";
        
		public const string InventoryMaxItemsToSell = "inventory_max_item_sell";
		
		/// <summary>
		/// Recomputed on each read from AppConfig, so it follows the streaming assets path current
		/// at call time. It uses "/" as the separator rather than the platform separator.
		/// </summary>
		public static string LocalMasterdataPath {
            get {
				return AppConfig.ApplicationStreamingAssetsPath+"/LocalMasterData/client_master.bin";
			} 
		}

		public const string ProjectMasterdataPath = "/LocalMasterData/";
		
		public const string MasterDataNameWithoutExtension = "client_master";
		/// <summary>
		/// The {0} token is filled with a master data version number, which keeps one file per
		/// version apart from the unversioned client_master file.
		/// </summary>
		public const string MasterDataNameWithoutExtensionTokenized = "client_master_{0}";
		public const string MasterDataNameWildCard = "client_master_*";
		public const string MasterDataNameWithExtension = "client_master.bin";
		public const string MasterDataNameTokenizedWithExtension = "client_master_{0}.bin";
		
        public const string MasterDataNameWithExtensionAsTxt = "client_master.bin.txt";

		public static string DownloadMasterDataPathWithoutFormat { 
			get {
				// Still contains the {0} placeholder; GetDownloadMasterDataPathForVersion fills
				// it.
				return AppConfig.ApplicationPersistentDataPath + Path.DirectorySeparatorChar + MasterDataNameTokenizedWithExtension;
			} 
		}

		public static string GetDownloadMasterDataPathForVersion(int masterDataVersion)
		{
			// For example, version 3 gives the persistent data path, the platform separator, then
			// client_master_3.bin.
			return string.Format(DownloadMasterDataPathWithoutFormat, masterDataVersion);
		}

		public const string MasterdataSalt = "MASTERDATA_SALT_PLACEHOLDER";

		public const long INVALID_MODEL_ID = 0;
		public const int INVALID_MASTER_DATA_VERSION = -1;

		public const string AssetVersion = "asset_version";
		public const int LOCAL_ASSETS_VERSION = 0;

		public const string GuildMaxMemberCount = "max_guild_size";

        public const string LoadingIdSystemKey = "loading_id_system";
        
        public const string PerformanceLimitKey = "performance_limit";
	}

    /// <summary>
    /// Carries an optional message only; it has no inner exception constructor.
    /// </summary>
    public class MasterDataCorruptedException : Exception
    {
        public MasterDataCorruptedException()
        { }

        public MasterDataCorruptedException(string message) : base(message)
        { }
    }
}
