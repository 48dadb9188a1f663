/*
 * Instantiates copies of a template prefab under a chosen container transform and destroys them on
 * request. Subclasses call InstantiatePrefabs to build a row of items. They call CleanView to
 * remove the whole row before rebuilding it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class PrefabContainer : PrefabWithTransform
    {
        [SerializeField, Header("Container for new prefab instances")] protected Transform container = default;

        /// <summary>
        /// Returns the new instances in creation order, so index i in the list is the i-th child
        /// created. A count of zero or less gives an empty list.
        /// </summary>
        protected List<GameObject> InstantiatePrefabs(int count, GameObject prefabSource)
        {
            List<GameObject> prefabs = new List<GameObject>();
            for (int i = 0; i < count; i++)
            {
                GameObject prefab = InstantiatePrefab(prefabSource);
                prefabs.Add(prefab);
            }
            return prefabs;
        }

        protected virtual GameObject InstantiatePrefab(GameObject prefabSource)
        {
            GameObject instance = Instantiate(prefabSource);
            // Passing false keeps the prefab's local position, rotation and scale rather than its
            // world values, so UI layout under the container stays correct.
            instance.transform.SetParent(container, false);
            instance.transform.localScale = Vector3.one;
            // Activated explicitly, so the source template can be kept inactive in the scene.
            instance.SetActive(true);
            return instance;
        }

        /// <summary>
        /// Destroy only removes objects at the end of the frame. Because of that, childCount stays
        /// the same during this loop and every child is reached.
        /// </summary>
        public void CleanView()
        {
            for (int i = 0; i < container.childCount; i++)
            {
                Destroy(container.GetChild(i).gameObject);
            }
        }
    }
}
