/*
 * An emotion's id and asset bundle load info, copied out of a PvP emotion entry.
 */
using BridaFen.Pulse.App.Tools.AssetBundleLoadInfo;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Emoticons.Model
{
	public struct Emoticon
	{
        public AssetBundleLoadInfo loadInfo;
        public long id;

        public Emoticon(IPvpEmotion emotion)
        {
            this.loadInfo = emotion.AssetBundleLoadInfo;
            this.id = emotion.Id;
        }
    }
}
