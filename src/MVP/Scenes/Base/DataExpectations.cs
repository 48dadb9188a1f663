namespace BridaFen.MVP.Scenes.Base
{
    /// <summary>
    /// This enum is used to set different data expectations for scenes. 
    /// Mandatory - the scene loading will be denied, if no data is provided.
    /// Optional - the scene prefers to load only, if data is provided.
    /// None - scene will be loaded by default regardless of data given.
    /// </summary>
    public enum DataExpectations
    {
        /// <summary>
        /// The data should be null and the scene will not take it into account 
        /// </summary>
        None,

        /// <summary>
        /// The data is necessary for loading the scene. Scene will not be loaded if data is null
        /// </summary>
        Mandatory,

        /// <summary>
        /// The data is optional for loading the scene. Scene can be loaded even if the data is null
        /// </summary>
        Optional,
    }
}
