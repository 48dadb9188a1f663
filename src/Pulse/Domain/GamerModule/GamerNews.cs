/*
 * Wraps a news entry together with a read flag; both are fixed at construction because the setters
 * are private.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class GamerNews : ServerDataModel, IGamerNews
    {
        public GamerNews(INews newsModel, bool read)
        {
            NewsModel = newsModel;
            Read = read;
        }

        public INews NewsModel { get; private set; }
        public bool Read { get; private set; }
    }
}
