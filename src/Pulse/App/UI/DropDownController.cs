/*
 * Simple dropdown that builds one pooled cell per data item under a layout grid. It tracks the
 * selected index, colors the selected cell and shows its text in the label. A cell reports a pick
 * through OnItemSelected, which updates the state, collapses the list and calls the onSelect
 * callback given to Initialize. Focus loss is checked one frame later, so a tap on one of the
 * dropdown's own cells does not close it first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.UI
{
    public class DropDownController : MonoBehaviour
    {
        public VerticalLayoutGroup grid;
        public BaseDropDownCell prefab;
        public Color selectedColor;
        public Color defaultColor;
        public Text text;

        public bool blockFocusLost;


        /// <summary>
        /// Cells hold the visible items in index order. cellPool holds deactivated cells waiting
        /// for reuse, so rebuilding the list does not instantiate again.
        /// </summary>
        protected List<BaseDropDownCell> cells = new List<BaseDropDownCell>();
        protected List<BaseDropDownCell> cellPool = new List<BaseDropDownCell>();

        protected Action<int ,object> selectItem;
        protected bool expanded;
        protected int currentIndex;

        /// <summary>
        /// Starts as a no-op, so Expand can invoke it without a null check.
        /// </summary>
        protected event Action OnExpand = () => { };

        /// <summary>
        /// Any earlier cells are recycled first, so calling this again rebuilds the list from
        /// scratch. The dropdown always ends collapsed.
        /// </summary>
        public virtual void Initialize(List<object> dataSource, int currentIndex, Action<int, object> onSelect,
                Action onExpand = null)
        {
            selectItem = onSelect;

            if (cells.Count > 0)
            {
                RecycleOptions();
            }

            for (int i = 0; i < dataSource.Count; i++)
            {
                var cell = GetCell();

                this.currentIndex = currentIndex;
                if (cell != null)
                {
                    var data = dataSource[i];
                    cell.Init(i, data, OnItemSelected);
                    // If currentIndex is not below dataSource.Count, no cell gets the selected
                    // color and the label is left unchanged.
                    if (i == this.currentIndex)
                    {
                        cell.ChangeColor(selectedColor);
                        if (text != null)
                        {
                            text.text = cell.GetStringRepresentation();
                        }
                    }
                    else
                    {
                        cell.ChangeColor(defaultColor);
                    }

                    cells.Add(cell);
                }
            }

            // Passing null keeps whatever expand handler was set before.
            if (onExpand != null)
            {
                OnExpand = onExpand;
            }

            Expand(false);
        }

        private void RecycleOptions()
        {
            // Cells go to the pool in index order. Because GetCell takes from the front of the
            // pool, rebuilt items reuse the earlier sibling slots in the grid.
            while (cells.Count > 0)
            {
                var cell = cells[0];
                cells.RemoveAt(0);
                PoolCell(cell);
            }

            cells.Clear();
        }

        private void PoolCell(BaseDropDownCell cell)
        {
            cell.gameObject.SetActive(false);
            cellPool.Add(cell);
        }

        private BaseDropDownCell GetCell()
        {
            BaseDropDownCell cell;
            if (cellPool.Count > 0)
            {
                cell = cellPool[0];
                cellPool.Remove(cell);
            }
            else
            {
                // New cells are parented to the grid, so they end up after the cells already
                // there.
                cell = Instantiate(prefab);
                cell.transform.SetParent(grid.transform);
            }

            // Resets local position and scale after SetParent. The grid's layout then places the
            // cell.
            cell.transform.localPosition = Vector3.zero;
            cell.transform.localScale = Vector3.one;
            cell.gameObject.SetActive(true);
            return cell;
        }

        public void OnClick()
        {
            Expand(!expanded);

            // On closing, the EventSystem selection is cleared unless another dropdown holds it.
            if (!expanded)
            {
                var eventSystem = EventSystem.current;
                var currentSelected = eventSystem.currentSelectedGameObject;
                if (currentSelected == null || currentSelected.GetComponent<DropDownController>() == null)
                {
                    eventSystem.SetSelectedGameObject(null);
                }
            }
        }

        public BaseDropDownCell GetCurrentSelectedCell()
        {
            // There is no bounds check: with no cells or an index out of range, this throws
            // ArgumentOutOfRangeException.
            return cells[currentIndex];
        }

        /// <summary>
        /// Only moves the index and updates the label. Cell colors are not changed, the onSelect
        /// callback is not called, and selecting the same index does nothing.
        /// </summary>
        public virtual void SelectItem(int item)
        {
            if (item == currentIndex)
            {
                return;
            }

            currentIndex = item;
            if(text != null)
            {
                text.text = cells[item].GetStringRepresentation();
            }
        }

        /// <summary>
        /// Cells pass themselves in as an object. The highlight, collapse, label and index are all
        /// updated before the callback, so the callback sees the new state.
        /// </summary>
        protected virtual void OnItemSelected(object cell)
        {
            var cellToSend = cell as BaseDropDownCell;

            HightLightCell(cellToSend);
            Expand(false);

            if (text != null)
            {
                text.text = cellToSend.GetStringRepresentation();
            }

            currentIndex = cellToSend.Index;
            selectItem(cellToSend.Index, cell);
        }

        public void Expand(bool flag)
        {
            expanded = flag;
            grid.gameObject.SetActive(expanded);

            // OnExpand fires only when opening, never on collapse.
            if (flag)
            {
                OnExpand();
            }
        }

        /// <summary>
        /// Resets the color of the cells and sets a new color for the cell to highlight
        /// </summary>
        /// <param name="cellToHighLight"></param>
        private void HightLightCell(BaseDropDownCell cellToHighLight)
        {
            Color cellColor = Color.white;
            for (int i = 0; i < cells.Count; i++)
            {
                cellColor = (cells[i] == cellToHighLight) ? selectedColor : defaultColor;
                cells[i].ChangeColor(cellColor);
            }
        }

        public void OnFocusLost()
        {
            if (!blockFocusLost)
            {
                // The check is deferred with a coroutine because the selection has not moved yet
                // when focus is lost. blockFocusLost turns the auto-close off.
                StartCoroutine(OnFocusLostActual());
            }
        }

        public GameObject GetCellGameObject(int index)
        {
            if (index < 0 || index >= cells.Count)
                return null;
            
            return cells[index].gameObject;
        }
        
        private IEnumerator OnFocusLostActual()
        {
            // Waits one frame so that EventSystem.current holds the newly tapped object.
            yield return 0;
            if (gameObject != null && EventSystem.current != null)
            {
                var currentObject = EventSystem.current.currentSelectedGameObject;
                var childTouched = false;
                if (currentObject != null)
                {
                    var dropDownCell = currentObject.GetComponent<BaseDropDownCell>();
                    if (dropDownCell != null)
                    {
                        // The list stays open when the tap landed on one of its own cells, so that
                        // cell's selection can run.
                        childTouched = cells.Contains(dropDownCell);
                    }
                }

                if (!childTouched)
                {
                    Expand(false);
                }
            }
        }
    }
}
