/*
 * Exposes a read-only NextHint string and a read-only battle-result ILoadingTips.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.HintModule.Repositories {
    public interface IHintRepository {
        string NextHint { get; }
        ILoadingTips BattleResultHint { get; }
    }
}
