/*
 * Turns an event type code into a new badge controller. Only "GW" produces a
 * GuildWarArenaEventBadgeController. Any other code, including null, returns null, so callers must
 * handle a missing controller.
 */
namespace BridaFen.Pulse.App.Controllers.Event
{
    public class ArenaEventBadgeControllerFactory : IArenaEventBadgeControllerFactory
    {
        private const string EVENT_TYPE_GUILD_WAR = "GW";

        public ArenaEventBadgeBaseController Create(string type)
        {
            ArenaEventBadgeBaseController handler = null;
            switch (type)
            {
                case EVENT_TYPE_GUILD_WAR:
                    {
                        // Each call builds a fresh instance, and nothing is cached.
                        handler = CreateGuildWarArenaEventController();
                        break;
                    }
            }

            return handler;
        }

        private GuildWarArenaEventBadgeController CreateGuildWarArenaEventController()
        {
            return new GuildWarArenaEventBadgeController();
        }
    }
}
