/*
 * Progress data across worlds, regions and stages, each keyed by long, with the last started and
 * cleared stage ids. GetNextStageId takes a difficulty.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;
using UnityEngine;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerProgress : IDataModel, IServerDataModel
    {
        long Id { get; set; }

        Dictionary<long, IGamerWorld> Worlds { get; set; }

        Dictionary<long, IGamerRegion> Regions { get; set; }

        Dictionary<long, IGamerStage> Stages { get; set; }

        /// <summary>
        /// The last stage ids are ints, while the progress maps are keyed by long.
        /// </summary>
        int LastStartedStageId { get; set; }

        int LastClearedStageId { get; set; }
       
        long GetNextStageId(long difficulty);
    }
}
