/*
 * Factory for guild request objects, with one method per guild action. Each method is generic in a
 * result type that must derive from BaseRequest. Create and Edit take the same guild settings,
 * except that Edit has no name; permissions are a map keyed by string. The other actions take only
 * the ids, names or flags they need.
 */
using System.Collections.Generic;

namespace BridaFen.GuildModule.Factories {
    public interface IGuildRequestFactory {
        T CreateGuildRequest<T>(string name, string introduction, string announcement, long iconId, bool locked, Dictionary<string, BridaFen.GuildModule.Models.Permission> permissions) where T : BaseRequest;
        T EditGuildRequest<T>(string introduction, string announcement, long iconId, bool locked, Dictionary<string, BridaFen.GuildModule.Models.Permission> permissions) where T : BaseRequest;
        T RefreshGuildRequest<T>() where T : BaseRequest;
        T SearchGuildRequest<T>(string name) where T : BaseRequest;
        T JoinGuildRequest<T>(long guildId) where T : BaseRequest;
        T KickGuildRequest<T>(long memberId) where T : BaseRequest;
        T LeaveGuildRequest<T>() where T : BaseRequest;
        T RecommendGuildRequest<T>() where T : BaseRequest;
        /// <summary>
        /// rank is a plain int here rather than a GuildRank value.
        /// </summary>
        T ChangeRankGuildRequest<T>(long memberId, int rank) where T : BaseRequest;
        T ProcessGuildRequest<T>(long guildId, bool accept) where T : BaseRequest;
        T DetailGuildRequest<T>(long guildId) where T : BaseRequest;
    }
}
