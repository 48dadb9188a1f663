/*
 * Stage progress entry: it inherits the progress status and adds the stage id, stars per string
 * key, star and stage info lookups by difficulty, and the stage model.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.StageModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerStage : IGamerProgressItem
    {
        long StageId { get; set; }

        long GetStarsForDifficulty(long difficulty);

        long GetNextStarsForDifficulty(long difficulty);

        /// <summary>
        /// Stars uses string keys, while the lookups above take a long difficulty.
        /// </summary>
        Dictionary<string, long> Stars { get; set; }

        IStage Stage { get; }
        
        IStageInfo GetStageInfoForDifficulty(long difficulty);
    }
}
