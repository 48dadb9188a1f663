namespace BridaFen.Pulse.Domain.Networking.Responses.ResearchOperations
{
	public static class MasterDataConst
	{
		/// <summary>
		/// The values of a research tree's unlock type in the master data.
		/// </summary>
		public static class UnlockType
		{
			public const int Stage = (int)Const.ResearchUnlockType.Story;
			public const int PvpTier = (int)Const.ResearchUnlockType.PVP;
		}
	}
}
