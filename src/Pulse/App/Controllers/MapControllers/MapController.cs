/*
 * Base for maps whose nodes are Transforms under a child named NodeRoot, each paired by index with
 * one item of type T. InitStructure collects and sorts the nodes into the serialized _nodes list.
 * The Init coroutine hands each node-item pair to the subclass's InitializeNode, waits until every
 * node reports back, and hides unused nodes. Clicks come back through OnNodeClicked to the
 * subclass's ProcessClick, which uses the callbacks Init stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.MapControllers
{
    public class MapController<T, U> : MonoBehaviour
    {
        [SerializeField]
        private Transform _nodeRoot;

        [SerializeField]
        private List<Transform> _nodes;

        protected Action<U> _successCallback;
        protected Action<U> _lockedCallback;

        public void InitStructure()
        {
            _nodeRoot = transform.FindChildRecursive("NodeRoot");
            if (_nodeRoot == null)
            {
                return;
            }

            // activate node root so we can get controllers
            _nodeRoot.gameObject.SetActive(true);

            var nodes = new List<Transform>();
            foreach (Transform element in _nodeRoot)
            {
                nodes.Add(element);

                // Strips the prefix so "Node-12" becomes "12"; every child name must then parse as
                // an integer, or the sort below throws from Int32.Parse.
                if (element.name.StartsWith("Node-"))
                {
                    var newName = element.name.Split('-')[1];
                    element.name = newName;
                }
            }

            // Numeric order, so "10" sorts after "9" rather than after "1"; this order decides
            // which item each node receives.
            _nodes = nodes.OrderBy(x => Int32.Parse(x.name)).ToList();
        }

        public IEnumerator Init(List<T> items, Action<U> nodeInitializedCallback = null, Action<U> successCallback = null, Action<U> lockedCallback = null)
        {
            if (items == null || items.Count == 0)
            {
                yield break;
            }

            if (_nodeRoot == null)
            {
                yield break;
            }

            if (_nodes == null || _nodes.Count == 0)
            {
                yield break;
            }

            var count = items.Count;
            // Pairs only as many as both lists hold: with 5 nodes and 3 items, count is 3 and
            // nodes 3 and 4 are hidden below, while extra items are ignored.
            if (_nodes.Count != items.Count)
            {
                count = Math.Min(_nodes.Count, items.Count);
            }

            _lockedCallback = lockedCallback;
            _successCallback = successCallback;

            var i = 0;
            var finishedCount = 0;
            for (; i < count; i++)
            {
                // Each InitializeNode override must call its finishedInit exactly once per node,
                // or the wait below never reaches count.
                InitializeNode(_nodes[i], items[i], i, (controller) =>
                {
                    if (nodeInitializedCallback != null)
                    {
                        nodeInitializedCallback(controller);
                    }

                    finishedCount++;
                });
            }

            while (finishedCount != count) { yield return null; }

            // i equals count here, so this loop hides only the nodes past the last paired item.
            for (; i < _nodes.Count; i++)
            {
                _nodes[i].gameObject.SetActive(false);
            }

            var lineRenderer = GetComponentInChildren<UILineRenderer>();
            if (lineRenderer != null)
            {
                lineRenderer.SetAllDirty();
            }
        }

        protected void OnNodeClicked(U returnObj)
        {
            if (returnObj == null)
            {
                return;
            }

            ProcessClick(returnObj);
        }

        public Transform GetNodeAtPosition(int position)
        {
            if (position < 0 || position >= _nodes.Count)
            {
                return null;
            }

            return _nodes[position];
        }

        protected virtual void InitializeNode(Transform node, T item, int idx, Action<U> finishedInit)
        {
        }

        protected virtual void ProcessClick(U itemSelected)
        {
        }
    }
}
