/*
 * Master-data privileges for a rank: the Desc and DescLK text fields, int lists for ChangeRank and
 * Kick, and the ProcessRequest and Edit flags.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.GuildModule.Models.MasterData {
    public interface IGuildPrivilege: IDataModel, IMasterDataModel {
        string Desc { get; set; }
        string DescLK { get; set; }
        int Rank { get; set; }
        List<int> ChangeRank { get; set; }
        List<int> Kick { get; set; }
        bool ProcessRequest { get; set; }
        bool Edit { get; set; }
    }
}
