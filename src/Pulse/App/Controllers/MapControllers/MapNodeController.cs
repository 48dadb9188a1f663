/*
 * Base for a map node that holds one T value and reports clicks. U is the concrete node class
 * itself, so OnClick can cast this to U and pass the typed node to the callback given to Init.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.MapControllers
{
    /// <summary>
    /// Node of a map
    /// </summary>
    /// <typeparam name="T">Type of object the node is holding</typeparam>
    public class MapNodeController<T, U> : MonoBehaviour where U : MapNodeController<T, U>
    {
        protected Button _buttonComponent;
        protected T _world;
        private Action<U> _callbackOnClick;

        /// <summary>
        /// World Getter
        /// </summary>
        public T World
        {
            get { return _world; }
        }

        public virtual void Init(T world, Action<U> callback)
        {
            // Only caches the first Button among the children; nothing here connects it to
            // OnClick.
            _buttonComponent = gameObject.GetComponentInChildren<Button>();
            _callbackOnClick = callback;
            _world = world;
        }

        public void OnClick()
        {
            if (_callbackOnClick != null)
            {
                _callbackOnClick((U) this);
            }
        }
    }
}
