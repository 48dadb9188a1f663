/*
 * Holds three guild permission flags that are sent with guild creation and editing.
 */
using BridaFen.GuildModule.Enums;
using Newtonsoft.Json;

namespace BridaFen.GuildModule.Models
{
	public class Permission : IPermission
	{
        public Permission ()
        {
        }

        [JsonProperty("canChangeRank")]
        public bool CanChangeRank { get; set; }
        
        [JsonProperty("canKick")]
        public bool CanKick { get; set; }
        
        [JsonProperty("canProcessRequest")]
        public bool CanProcessRequest { get; set; }

        /// <summary>
        /// Prints the flags in field order, e.g. "[ True False True ]" when changing rank and
        /// processing requests are allowed.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[ {0} {1} {2} ]", CanChangeRank, CanKick, CanProcessRequest);
        }

    }
}
