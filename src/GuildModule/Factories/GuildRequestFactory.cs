/*
 * Builds each guild request from plain arguments and returns it as the BaseRequest type the caller
 * asks for. Each method constructs one concrete request and passes it through TryCast, so the
 * generic argument should match that request; GuildRepository always asks for the exact concrete
 * class. The factory keeps no state between calls, so one instance can serve any number of
 * requests.
 */
using System.Collections.Generic;
using BridaFen.GuildModule.Models;

namespace BridaFen.GuildModule.Factories
{
    public class GuildRequestFactory : IGuildRequestFactory
    {
        public GuildRequestFactory ()
        {
        }

        #region Implement IGuildRequestFactory

        /// <summary>
        /// T only shapes the return type: the object built is always a CreateGuildRequest, and what
        /// comes back when T differs depends on TryCast.
        /// </summary>
        public T CreateGuildRequest<T>(string name,string introduction,string announcement,long iconId,bool locked,Dictionary<string,Permission> permissions) where T : BaseRequest
        {
            var req = new CreateGuildRequest(name, introduction, announcement, iconId,locked, permissions);
            return req.TryCast<T>();
        }

        public T EditGuildRequest<T>(string introduction,string announcement,long iconId,bool locked,Dictionary<string,Permission> permissions) where T : BaseRequest
        {
            var req = new EditGuildRequest(introduction, announcement, iconId, locked, permissions);
            return req.TryCast<T>();
        }

        public T RefreshGuildRequest<T>() where T : BaseRequest
        {
            var req = new RefreshGuildRequest();
            return req.TryCast<T>();
        }

        public T SearchGuildRequest<T>(string name) where T : BaseRequest
        {
            var req = new SearchGuildRequest(name);
            return req.TryCast<T>();
        }

        public T JoinGuildRequest<T>(long guildId) where T : BaseRequest
        {
            var req = new JoinGuildRequest(guildId);
            return req.TryCast<T>();
        }

        public T KickGuildRequest<T>(long memberId) where T : BaseRequest
        {
            var req = new KickGuildRequest(memberId);
            return req.TryCast<T>();
        }

        public T LeaveGuildRequest<T>() where T : BaseRequest
        {
            var req = new LeaveGuildRequest();
            return req.TryCast<T>();
        }

        public T RecommendGuildRequest<T>() where T : BaseRequest
        {
            var req = new RecommendGuildRequest();
            return req.TryCast<T>();
        }

        /// <summary>
        /// The first argument becomes the request's Id, so change-rank addresses a member; the int
        /// rank is widened into the request's long Rank.
        /// </summary>
        public T ChangeRankGuildRequest<T>(long memberId, int rank) where T : BaseRequest
        {
            var req = new ChangeRankGuildRequest(memberId, rank);
            return req.TryCast<T>();
        }

        public T ProcessGuildRequest<T>(long guildId, bool accept) where T : BaseRequest
        {
            var req = new ProcessGuildRequest(guildId, accept);
            return req.TryCast<T>();
        }

        public T DetailGuildRequest<T>(long guildId) where T : BaseRequest
        {
            var req = new DetailGuildRequest(guildId);
            return req.TryCast<T>();
        }

        #endregion
    }
}
