/*
 * One owned soul entry as cloneable server data: its id, souls model, a count and an obtain time.
 */
using System;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerSoul : ICloneable, IDataModel, IServerDataModel
    {
        long Id { get; set; }
        ISouls SoulsModel { get; }
        int Num { get; set; }
        int ObtainedAt { get; set; }
    }
}
