/*
 * Supplies a table view with column and cell counts, cell sizes, a reuse id for each row, and cell
 * creation and setup.
 */
using UnityEngine;

public interface IUITableViewDataSource {
    int NumberOfColumns { get; }
    int NumberOfCells { get; }
    float GetCellWidth();
    float GetCellHeightForRow(int row);
    string GetReusableIdForRow(int row);
    void InitializeCell(int row, int index, Transform cell);
    Transform InstantiateCell(int row, int index);
}
