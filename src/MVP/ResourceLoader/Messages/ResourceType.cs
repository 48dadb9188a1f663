namespace BridaFen.MVP.ResourceLoader.Messages
{
    /// <summary>
    /// Represents the type of resource to load
    /// </summary>
    public enum ResourceType
    {
        /// <summary>
        /// Unknown resource type
        /// </summary>
        Unknown,

        /// <summary>
        /// Resource type - Prefab
        /// </summary>
        Prefab,

        /// <summary>
        /// Resource type - Scene
        /// </summary>
        Scene,
    }
}
