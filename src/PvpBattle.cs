/*
 * Maps the JSON fields _id, current_battle and channel_id onto a plain data object.
 */
using Newtonsoft.Json;

public class PvpBattle
{
	public PvpBattle()
	{
	}

	[JsonProperty("_id")]
    public long Id { get; set; }

	[JsonProperty("current_battle")]
    public string CurrentBattle { get; set; }

	[JsonProperty("channel_id")]
    public string ChannelId { get; set; }

}
