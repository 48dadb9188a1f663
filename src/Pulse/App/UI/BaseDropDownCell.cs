using System;
using UnityEngine;

namespace BridaFen.Pulse.App.UI
{
    /// <summary>
    /// Base Cell for the DropDown
    /// </summary>
    public class BaseDropDownCell : MonoBehaviour
    {
        // ReSharper disable once InconsistentNaming
        protected object cellContent;
        protected Action<object> onClick;

        public int Index { get; private set; }

        /// <summary>
        /// Init the Cell
        /// </summary>
        /// <param name="index">Index</param>
        /// <param name="content">Content</param>
        /// <param name="onSelected">onSelected callback</param>
        public virtual void Init(int index, object content, Action<object> onSelected)
        {
            // Any earlier content and callback are replaced, so a cell can be reinitialised when
            // it is reused.
            cellContent = content;
            Index = index;
            onClick = onSelected;
        }

        public virtual void ChangeColor(Color color)
        {
            
        }
        
        public virtual string GetStringRepresentation()
        {
            return string.Empty;
        }
    }

    /// <inheritdoc />
    /// <summary>
    /// Custom Generic Base Cell for the Drop down
    /// </summary>
    /// <typeparam name="T">class T</typeparam>
    public class BaseDropDownCell<T> : BaseDropDownCell where T : class
    {
        /// <summary>
        /// Content is null when the stored object is not a T.
        /// </summary>
        public T Content => cellContent as T;
        /// <summary>
        /// Passes the cell itself to the callback, not its content.
        /// </summary>
        public void OnClick() => onClick?.Invoke(this);
    }
}
