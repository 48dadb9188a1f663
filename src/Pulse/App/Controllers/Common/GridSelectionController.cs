/*
 * Base for a selectable grid driven by an EnhancedScroller. Subclasses supply cell counts, sizes
 * and views, and call ConfigureCell for each view they hand out. ConfigureCell registers the view
 * and binds its taps to HandleCellTapped, which sets SelectedIdx. The setter disables the button
 * of the cell showing the selected data index and enables all others. Load shows a spinner overlay
 * until loadingOperations drops to 0.
 */
using BridaFen.Pulse.App.Controllers.Common.Cells;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using EnhancedUI.EnhancedScroller;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Common
{
  public abstract class GridSelectionController : MonoBehaviour, IEnhancedScrollerDelegate
  {
    /// <summary>
    /// Counter owned by subclasses. Load waits while it is above 0, so each started operation needs
    /// a matching decrement before the spinner is stopped.
    /// </summary>
    protected int loadingOperations;
    [Inject]
    private ILoadingService _loadingService;

    protected int selectedIdx;
    public int SelectedIdx
    {
      get
      {
        return selectedIdx;
      }
      set
      {
        selectedIdx = value;

        for (int cellIdx = 0; cellIdx < cells.Count; cellIdx++)
        {
          DynamicSizeEnhancedScrollerCellView cell = cells[cellIdx];
          // Cells are recycled views, so the comparison uses the data index each cell shows now,
          // not its place in the list.
          cell.button.interactable = !(selectedIdx == cell.dataIndex);
        }
      }
    }

    public virtual void Init()
    {
      // Forgets every registered view, so later SelectedIdx changes reach only cells configured
      // afterwards.
      cells.Clear();
    }

    public abstract int GetNumberOfCells(EnhancedScroller scroller);
    public abstract void Clear();

    public virtual IEnumerator Load()
    {
      _loadingService.StartLoading(LoadingType.TimeBasedSpinnerOverlay);

      while (loadingOperations > 0)
      {
        yield return null;
      }

      _loadingService.StopLoading(LoadingType.TimeBasedSpinnerOverlay, LoadingSystemType.All);
    }

    public abstract float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
    public abstract EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);

    protected List<DynamicSizeEnhancedScrollerCellView> cells = new List<DynamicSizeEnhancedScrollerCellView>();

    protected virtual void ConfigureCell(int dataIdx, DynamicSizeEnhancedScrollerCellView cellView)
    {
      cellView.ResetOnTapped(HandleCellTapped);
      // Recycled views come through here again; this check keeps each view in the list only once.
      if (!cells.Contains(cellView))
      {
        cells.Add(cellView);
      }

      cellView.button.interactable = !(selectedIdx == dataIdx);
    }

    protected virtual void HandleCellTapped(int dataIdx)
    {
      SelectedIdx = dataIdx;
    }
  }
}
