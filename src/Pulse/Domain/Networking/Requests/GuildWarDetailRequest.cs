/*
 * Requests the guild war detail for one event id from /guildWar/detail.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class GuildWarDetailRequest : BaseRequest
	{
		public GuildWarDetailRequest( long eventId )
		{
			var eventIdEncoded = WWW.EscapeURL( string.Empty + eventId );
			AdditionalQueries = new Dictionary<string, string>();
			AdditionalQueries.Add( "eventId",eventIdEncoded );
		}
		
		override public string Path { get { return "/guildWar/detail"; } }
	}
}
