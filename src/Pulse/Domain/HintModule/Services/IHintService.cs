/*
 * Service-layer mirror of IHintRepository, with the same two read-only members.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.HintModule.Services {
    public interface IHintService {
        string NextHint { get; }
        ILoadingTips BattleResultHint { get; }
    }
}
