/*
 * Loads the Common/EventSystem prefab through ResourceLoaderController on Awake and instantiates
 * it as a child of this object, with local position, scale and rotation reset. Error states go to
 * ProcessError, and states the switch does not list do nothing.
 */
using UnityEngine;

using BridaFen.Common.Singleton;
using BridaFen.MVP.ResourceLoader;
using BridaFen.MVP.ResourceLoader.Messages;

namespace BridaFen.Robocon.App.Common.EventSystem
{
    public class EventSystemController : Singleton<EventSystemController>
    {
        /// <summary>
        /// Holds the instantiated copy, not the loaded prefab; Awake loads only while this is null.
        /// </summary>
        private GameObject _prefab;

        private void Awake()
        {
            if (_prefab == null)
            {
                ResourceLoaderController.instance.LoadPrefab("Common/EventSystem", ProcessResponse);
            }
        }

        private void ProcessResponse(LoadResponse response)
        {
            switch(response.CurrentState)
            {
                case LoadState.NullRequest:
                case LoadState.UnknownResource:
                case LoadState.UnsupportedType:
                case LoadState.Error:

                    ProcessError(response);
                    break;

                case LoadState.Loaded:
                case LoadState.AlreadyLoaded:

                    ProcessObject(response.Content);
                    break;
            }
        }

        private void ProcessError(LoadResponse errorResponse)
        {
        }

        private void ProcessObject(UnityEngine.Object content)
        {
            // The response content is the loaded prefab, and it is cloned here so that the copy
            // can be parented.
            _prefab = Instantiate(content) as GameObject;
            _prefab.transform.SetParent(gameObject.transform);
            _prefab.transform.localPosition = Vector3.zero;
            _prefab.transform.localScale = Vector3.one;
            _prefab.transform.localRotation = Quaternion.identity;
        } 
    }
}
