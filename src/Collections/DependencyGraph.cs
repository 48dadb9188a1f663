/*
 * Runs each registered node's callback once all of its dependencies have been satisfied. Register
 * checks that every dependency already exists, records the new node as a dependent of each one and
 * tries the new node's callback at once. Satisfy marks a node and re-checks its dependents through
 * Notify, where the completed flag limits each callback to one run. The shorter generic forms fix
 * the id type to string, and the non-generic form also fixes the payload to object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace BridaFen.Collections
{
    public class DependencyGraph : DependencyGraph<string, object>
    {
        public DependencyGraph() : base() {}
    }

    public class DependencyGraph<TPayload> : DependencyGraph<string, TPayload>
    {
        public DependencyGraph() : base() {}
    }

    public class DependencyGraph<TID, TPayload>
    {
        /// <summary>
        /// Post visits a node after the nodes it leads to, and Pre visits it before them. Both
        /// visits at both points, so each node is visited twice.
        /// </summary>
        public enum VisitOrder { Post, Pre, Both }
        /// <summary>
        /// Single visits only the start node; the other two kinds recurse along dependencies or
        /// along dependents.
        /// </summary>
        public enum VisitKind { Single, Dependencies, Dependents }

        /// <summary>
        /// View of a node handed to callbacks and visitors. Its lists are read-only wrappers over
        /// the node's own array and list, so dependents added later show through.
        /// </summary>
        public struct Package
        {
            public readonly TID id;
            public readonly TPayload payload;
            public readonly IList<TID> dependencies, dependents;

            public Package(TID id, TPayload payload, TID[] dependencies, List<TID> dependents)
            {
                this.id = id;
                this.payload = payload;
                this.dependencies = Array.AsReadOnly(dependencies);
                this.dependents = dependents.AsReadOnly();
            }
        }

        private class Node
        {
            public readonly TID id;
            public readonly TID[] dependencies;
            public List<TID> dependents;
            public Action<Package> callback;
            public TPayload payload;

            /// <summary>
            /// Only Satisfy sets satisfied. completed records that the callback has run, so Notify
            /// does not run it again.
            /// </summary>
            public bool satisfied, completed;

            public Node(TID id, TID[] dependencies, Action<Package> callback, TPayload payload)
            {
                this.id = id;
                this.dependencies = dependencies;
                this.dependents = new List<TID>();
                this.callback = callback;
                this.payload = payload;
            }

            public Package AsPackage()
            {
                return new Package(id, payload, dependencies, dependents);
            }
        }

        private Dictionary<TID, Node> _items;

        public DependencyGraph()
        {
            _items = new Dictionary<TID, Node>();
        }

        public int Count { get { return _items.Count; } }

        /// <summary>
        /// Every dependency must already be registered, so a node can never depend on itself or on
        /// a node added after it, which keeps the graph free of cycles. For example, Register("a",
        /// [], cb) runs cb at once, because an empty dependency list counts as satisfied.
        /// Register("b", ["a"], cb2) then waits until "a" is satisfied.
        /// </summary>
        public void Register(TID nodeId, TID[] dependencies, Action<Package> callback, [Optional] TPayload payload)
        {
            if (IsRegistered(nodeId))
                throw new ArgumentException(String.Format("Duplicate node {0}.", nodeId), "nodeId");

            foreach (TID dependency in dependencies)
            {
                if (!IsRegistered(dependency))
                    throw new ArgumentException(String.Format("Missing dependency: {0}", dependency), "dependencies");
            }

            // Both checks run before any change, so a rejected call leaves the graph untouched.
            RegisterDependents(nodeId, dependencies);
            _items.Add(nodeId, new Node(nodeId, dependencies, callback, payload));
            Notify(nodeId);
        }

        /// <summary>
        /// Throws unless every dependency is satisfied. On success each dependent is re-checked; in
        /// the example above, Satisfy("a") fires cb2. Satisfaction does not propagate on its own:
        /// "b" stays unsatisfied until Satisfy("b") is called.
        /// </summary>
        public void Satisfy(TID nodeId)
        {
            ValidateNodeId(nodeId);

            Node node = _items[nodeId];
            foreach (TID dependency in node.dependencies) 
            {
                if (!IsSatisfied(dependency))
                    throw new ArgumentException(String.Format("Dependency not fulfilled node:{0} dependency:{1}", nodeId, dependency));
            }

            node.satisfied = true;

            foreach (TID dependent in node.dependents)
                Notify(dependent);
        }

        /// <summary>
        /// Only a node with no dependents can be removed. It is first taken off each dependency's
        /// dependents list, which lets those dependencies be removed in turn.
        /// </summary>
        public void Unregister(TID nodeId)
        {
            ValidateNodeId(nodeId);

            Node node = _items[nodeId];
            if (node.dependents.Count != 0)
                throw new ArgumentException(String.Format("Cannot Unregister node with dependents {0}", nodeId), "nodeId");

            foreach (TID dependency in node.dependencies)
                _items[dependency].dependents.Remove(nodeId);
            _items.Remove(nodeId);
        }

        public bool IsRegistered(TID nodeId)
        {
            return _items.ContainsKey(nodeId);
        }

        public bool AreDependenciesSatisfied(TID nodeId)
        {
            ValidateNodeId(nodeId);

            Node node = _items[nodeId];
            // True for a node with no dependencies, because All over an empty array is true.
            return node.dependencies.All(id => IsSatisfied(id));
        }

        public bool IsSatisfied(TID nodeId)
        {
            ValidateNodeId(nodeId);

            Node node = _items[nodeId];
            return node.satisfied;
        }

        public bool IsComplete(TID nodeId)
        {
            ValidateNodeId(nodeId);

            return _items[nodeId].completed;
        }

        /// <summary>
        /// Checks that every id a node lists as a dependency or a dependent is registered, turning
        /// ValidateNodeId's ArgumentException into false.
        /// </summary>
        public bool IsValid()
        {
            try
            {
                foreach (Node node in _items.Values)
                {
                    foreach (TID dependency in node.dependencies)
                        ValidateNodeId(dependency);
                    foreach (TID dependent in node.dependents)
                        ValidateNodeId(dependent);
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
            return true;
        }

        public void VisitDependencies(TID nodeId, Action<Package> visit, VisitOrder order = VisitOrder.Post)
        {
            VisitFrom(nodeId, visit, order, VisitKind.Dependencies);
        }
        
        public void VisitDependents(TID nodeId, Action<Package> visit, VisitOrder order = VisitOrder.Post)
        {
            VisitFrom(nodeId, visit, order, VisitKind.Dependents);
        }

        /// <summary>
        /// Recursive depth-first walk with no visited set. A node reached along two paths, such as
        /// a shared dependency in a diamond, is visited once per path. With Post order and
        /// Dependencies, each node's dependencies are visited before the node itself.
        /// </summary>
        public void VisitFrom(TID nodeId, Action<Package> visit, VisitOrder order = VisitOrder.Post, VisitKind kind = VisitKind.Single)
        {
            ValidateNodeId(nodeId);

            Node node = _items[nodeId];

            if (order == VisitOrder.Pre || order == VisitOrder.Both)
                visit(node.AsPackage());

            if(kind == VisitKind.Dependents)
            {
                foreach (TID dependent in node.dependents)
                    VisitFrom(dependent, visit, order, kind);
            }

            if(kind == VisitKind.Dependencies)
            {
                foreach (TID dependency in node.dependencies)
                    VisitFrom(dependency, visit, order, kind);
            }

            if (order == VisitOrder.Post || order == VisitOrder.Both)
                visit(node.AsPackage());
        }

        private void RegisterDependents(TID nodeId, TID[] dependencies)
        {
            foreach (TID dependencyId in dependencies)
                _items[dependencyId].dependents.Add(nodeId);
        }

        private void ValidateNodeId(TID nodeId)
        {
            if (!IsRegistered(nodeId))
                throw new ArgumentException(String.Format("Missing node {0}.", nodeId), "nodeId");
        }

        /// <summary>
        /// Fires only when a callback is set, it has not run yet and every dependency is satisfied;
        /// completed is set after the callback returns.
        /// </summary>
        private void Notify(TID nodeId)
        {
            Node node = _items[nodeId];
            if (node.callback != null && !node.completed && AreDependenciesSatisfied(nodeId))
            {
                node.callback(node.AsPackage());
                node.completed = true;
            }
        }
    }
}
