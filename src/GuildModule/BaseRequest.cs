/*
 * Subclasses override Path, empty by default, and may set AdditionalQueries, which starts null.
 */
using System.Collections.Generic;

namespace BridaFen.GuildModule
{
    public abstract class BaseRequest
    {
        public virtual string Path
        { get { return string.Empty; } }

        public virtual Dictionary<string, string> AdditionalQueries
        { get; protected set; }
    }
}
