using BridaFen.MVP.ResourceLoader.Messages;
using UnityEngine;

namespace BridaFen.MVP.ResourceLoader
{
    /// <summary>
    /// The main interface for loading and unloading resources.
    /// </summary>
    public interface ILoader
    {
        /// <summary>
        /// The main function for loading a resource
        /// </summary>
        /// <param name="request">Request contains the resource name, and the resource type</param>
        /// <returns>Response contains the state of the resource loading process</returns>
        LoadResponse Load(ProcessRequest request);

        /// <summary>
        /// The main function for loading a resource IMMEDIATELY
        /// </summary>
        /// <param name="request">Request contains the resource name, and the resource type</param>
        /// <returns>Response contains the state of the resource loading process</returns>
        LoadResponse LoadNow(ProcessRequest request);

        /// <summary>
        /// The main function for unloading a resource
        /// </summary>
        /// <param name="request">Request contains the resource name, and the resource type</param>
        /// <returns>Response contains the state of the resource unloading process</returns>
        UnloadResponse Unload(ProcessRequest request);

        /// <summary>
        /// The main function for unloading a resource IMMEDIATELY
        /// </summary>
        /// <param name="request">Request contains the resource name, and the resource type</param>
        /// <returns>Response contains the state of the resource unloading process</returns>
        UnloadResponse UnloadNow(ProcessRequest request);

        /// <summary>
        /// Checks, if a requested resource is already loaded
        /// </summary>
        bool IsResourceLoaded(string name);

        /// <summary>
        /// Returns a loaded resource
        /// </summary>
        Object GetResource(string name);
    }
}
