/*
 * Labels a GameObject with a string tag so other code can find it or be told when it appears. A
 * static registry maps each tag to callbacks, which run whenever an object with that tag is
 * enabled or its tag is set. Static finders walk every scene root and all its children, inactive
 * ones included, and compare tags. With useName on, the tag follows the GameObject's name each
 * time the component is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public class ReferenceTag : MonoBehaviour
    {
        [SerializeField]
        private string referenceTag;
        [SerializeField]
        private bool useName;

        /// <summary>
        /// Shared by every instance and kept as long as the static data lives, regardless of scene
        /// loads. Lists left empty by unregistering stay in the dictionary.
        /// </summary>
        static Dictionary<string, List<Action<GameObject>>> creationCallbacks = new Dictionary<string, List<Action<GameObject>>>();

        public string Tag
        {
            get { return referenceTag; }
            // Setting the tag runs the callbacks for the new value even when it did not change.
            set
            {
                referenceTag = value;
                CallCreationCallbacks();
            }
        }

        public bool UseName
        {
            get
            {
                return useName;
            }
            // Turning useName on copies the current name into the tag, which fires callbacks.
            // Turning it off keeps the last tag.
            set
            {
                useName = value;
                if(useName)
                {
                    Tag = gameObject.name;
                }
            }
        }

        private void OnEnable()
        {
            // Either branch runs the callbacks exactly once per enable.
            if(useName)
            {
                UseName = true;
            }
            else
            {
                CallCreationCallbacks();
            }
        }

        private void CallCreationCallbacks()
        {
            try
            {
                if (string.IsNullOrEmpty(Tag))
                    return;

                if (creationCallbacks.ContainsKey(Tag) == false)
                    return;

                // Iterates a copy so a callback may register or unregister for this tag without
                // breaking the loop.
                var referenceCallbacks = new List<Action<GameObject>>(creationCallbacks[Tag]);
                foreach (var callback in referenceCallbacks)
                {
                    // Callbacks with no target object, such as ones bound to static methods, are
                    // not called.
                    if (callback != null && callback.Target != null)
                    {
                        // Exceptions from a callback are logged, and the remaining callbacks
                        // still run for this enable.
                        try
                        {
                            callback(gameObject);
                        }
                        catch (Exception ex)
                        {
                            Debug.LogException(ex, this);
                        }
                    }
                }
            }
            catch(Exception e)
            {
                Debug.LogException(e, this);
            }
        }

        public static GameObject[] SceneRoots
        {
            get
            {
                // FindObjectsOfType skips inactive objects, so nothing under an inactive root is
                // ever found, while the finders below still reach inactive children of active
                // roots. Each call allocates a new array of all roots.
                return UnityEngine.Object
                    .FindObjectsOfType<Transform>()
                    .Where((t) => { return t.parent == null; })
                    .Select((t) => t.gameObject)
                    .ToArray();

            }
        }

        public static List<GameObject> FindAllObjects(string refTag)
        {
            var referencedObjects = new List<GameObject>();
            foreach (var rootObj in SceneRoots)
            {
                ReferenceTag[] tags = rootObj.GetComponentsInChildren<ReferenceTag>(true);
                foreach (var tag in tags)
                {
                    // Exact, case-sensitive match. Results follow root order, then hierarchy order
                    // within each root.
                    if (tag.Tag == refTag)
                    {
                        referencedObjects.Add(tag.gameObject);
                    }
                }
            }
            return referencedObjects;
        }

        public static List<GameObject> FindAllObjectsWithPartialTag(string partialTag)
        {
            var referencedObjects = new List<GameObject>();
            foreach (var rootObj in SceneRoots)
            {
                var tags = rootObj.GetComponentsInChildren<ReferenceTag>(true);
                foreach (var tag in tags)
                {
                    // Ordinal substring match. For example, the partial tag Shop matches
                    // ShopButton and TopShop but not shop.
                    if (tag.Tag.Contains(partialTag))
                    {
                        referencedObjects.Add(tag.gameObject);
                    }
                }
            }
            return referencedObjects;
        }

        public static List<GameObject> FindAllObjects(string refTag, Func<GameObject, bool> predicate)
        {
            return FindAllObjects(refTag).Where(predicate).ToList();
        }

        public static List<GameObject> FindAllActiveObjects(string refTag)
        {
            // Keeps only objects active in the whole hierarchy, not just those active themselves.
            return FindAllObjects(refTag, go => go != null && go.activeInHierarchy);
        }

        public static List<GameObject> FindAllActiveObjects(string refTag, Func<GameObject, bool> predicate)
        {
            return FindAllActiveObjects(refTag).Where(predicate).ToList();
        }

        /// <summary>
        /// Returns the first match in the same order FindAllObjects uses, or null.
        /// </summary>
        public static GameObject FindObject(string refTag)
        {
            foreach (var rootObj in SceneRoots)
            {
                var tags = rootObj.GetComponentsInChildren<ReferenceTag>(true);
                foreach (var tag in tags)
                {
                    if (tag.Tag == refTag)
                    {
                        return tag.gameObject;
                    }
                }
            }
            return null;
        }

        public static T FindComponent<T>(string refTag)
            where T : Component
        {
            GameObject go = FindObject(refTag);
            if (go == null)
                return null;
            // Null both when no object has the tag and when the first tagged object lacks a T.
            return go.GetComponent<T>();
        }

        /// <summary>
        /// Registers the action to be called when a reference tag with the given refTag (must be exact) has OnEnable called.
        /// </summary>
        /// <param name="refTag">The refTag for a specific reference tag.</param>
        /// <param name="onObjectCreation">The action to call with the game object that got enabled and was the given reference tag.</param>
        public static void RegisterForCreation(string refTag, Action<GameObject> onObjectCreation)
        {
            if (creationCallbacks.ContainsKey(refTag) == false)
            {
                creationCallbacks.Add(refTag, new List<Action<GameObject>>());
            }
            // The same delegate is stored once, and registering it again is ignored.
            if (creationCallbacks[refTag].Contains(onObjectCreation))
                return;

            creationCallbacks[refTag].Add(onObjectCreation);
        }

        public static void UnregisterForCreation(string refTag, Action<GameObject> onObjectCreation)
        {
            if (creationCallbacks.ContainsKey(refTag) == false)
            {
                return;
            }
            if (creationCallbacks[refTag].Contains(onObjectCreation) == false)
                return;

            creationCallbacks[refTag].Remove(onObjectCreation);
        }
    }
}
