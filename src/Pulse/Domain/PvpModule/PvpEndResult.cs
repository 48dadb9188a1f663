/*
 * The outcome of a PvP match: the winner's id as a string, and per-gamer results keyed by gamer id
 * as a string. Lookups by numeric id convert the id with ToString first, so JSON keys must be in
 * that same decimal text form.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public class PvpEndResult : IPvpEndResult
    {
        #region Constructor

        public PvpEndResult ()
        {
        }

        #endregion

        #region IPvpEndResult

        [JsonProperty ("winner")] public string Winner { get; set; }

        public Dictionary<string, IPvpResultGamer>  Gamers { get; set; }

        [JsonProperty ("gamers")]
        private Dictionary<string, PvpResultGamer>  gamers {
            get { return this.Gamers.CastToDictionary<string, PvpResultGamer, string, IPvpResultGamer> (); }
            set  {  this.Gamers = value.CastToDictionary<string, IPvpResultGamer, string, PvpResultGamer> (); }
        }

        public bool GetGamerWinResult (long gamerId)
        {
            // For example, 1001 becomes "1001" and is compared with Winner. A null or different
            // Winner gives false.
            string gamerIdStr = gamerId.ToString ();
            return (this.Winner == gamerIdStr);
        }
        public IPvpResultGamer GetPvpResultGamer (long gamerId)
        {
            string gamerIdStr = gamerId.ToString ();
            IPvpResultGamer gamer = null;

            // A missing id returns null. A null Gamers dictionary throws NullReferenceException.
            if (this.Gamers.TryGetValue (gamerIdStr, out gamer)) {
                return gamer;
            }
            return null;                
        }

        #endregion
    }
}
