/*
 * Nickname length limits, and the server error codes that mark a proposed nickname as rejected.
 */
namespace BridaFen.Pulse.Domain.NicknameModule.Constants
{
	public static class NicknameConstants
	{
		public static int MinCharacters = 4;
		public static int MaxCharacters = 9;
	}

	public static class NicknameErrors
	{
		#region rejection const
		public const int InvalidNameFormat = 1003001;
		public const int InvalidWordInName = 1003002;
		public const int NotUniqueName = 1003003;

		/// <summary>
		/// Returns true only for the three rejection codes. For example, 1003002 gives true and any
		/// other code gives false.
		/// </summary>
		public static bool IsNameRejected(int errorCode)
		{
			return errorCode == InvalidNameFormat || errorCode == InvalidWordInName || errorCode == NotUniqueName;
		}
		#endregion
	}
}
