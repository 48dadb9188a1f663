/*
 * Carries one GamerGuild as a server data model that Newtonsoft.Json can serialize.
 */
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;
using BridaFen.GuildModule.Models.Gamer;

namespace BridaFen.Pulse.Domain.GamerModule
{
	/// <summary>
	/// ユーザのプロフィールグループメンバー情報を保持するクラス
	/// </summary>
	public class GuildData : ServerDataModel, IDataModel, IServerDataModel
	{
		/// <summary>
		/// Binds this property to the JSON key "gamerGuild".
		/// </summary>
		[JsonProperty("gamerGuild")]
		public GamerGuild GamerGuild { get; set; }
	}
}
