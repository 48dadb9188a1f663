/*
 * Builds a grid of cells from an IUITableViewDataSource each time ReloadData is called. Cells are
 * pooled per reuse id in cellsById: TakeCell hands out pooled cells in order and asks the data
 * source to instantiate new ones only when a pool runs short. After layout, pooled cells that this
 * reload did not use are deactivated rather than destroyed. ScrollY moves the content's local y
 * position.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays the data source's cells out in rows of NumberOfColumns, left to right and top to bottom, under the content.
/// Cells made for a reuse id are kept and handed to later rows with the same id.
/// </summary>
public class UITableView : MonoBehaviour
{
	[SerializeField]
	private RectTransform content;

	[SerializeField]
	private float horizontalSpacing;

	[SerializeField]
	private float verticalSpacing;

	/// <summary>
	/// Pools grow but never shrink; cells stay parented and are only hidden when unused.
	/// </summary>
	private readonly Dictionary<string, List<Transform>> cellsById = new Dictionary<string, List<Transform>>();

	public IUITableViewDataSource DataSource { get; set; }

	public float HorizontalSpacing
	{
		get { return horizontalSpacing; }
	}

	public float ScrollY
	{
		get { return Content.localPosition.y; }
		set { Content.localPosition = new Vector3(Content.localPosition.x, value, Content.localPosition.z); }
	}

	private Transform Content
	{
		// Falls back to this object's own transform when no content is assigned.
		get { return content != null ? (Transform)content : transform; }
	}

	public void ReloadData()
	{
		// Counts, per reuse id, how many pooled cells this reload has handed out; the count is
		// also the index of the next cell to reuse.
		var used = new Dictionary<string, int>();
		if (DataSource != null)
		{
			// A zero or negative column count is treated as one column.
			int columns = Mathf.Max(1, DataSource.NumberOfColumns);
			int cells = DataSource.NumberOfCells;
			float cellWidth = DataSource.GetCellWidth();
			float y = 0f;
			// Example: 7 cells in 3 columns gives rows 0, 1 and 2, and the last row holds only
			// index 6.
			for (int row = 0; row * columns < cells; row++)
			{
				// A null id is mapped to the empty string so it can serve as a dictionary key.
				string reuseId = DataSource.GetReusableIdForRow(row) ?? string.Empty;
				for (int column = 0; column < columns && row * columns + column < cells; column++)
				{
					int index = row * columns + column;
					Transform cell = TakeCell(reuseId, used, row, index);
					cell.SetParent(Content, false);
					// Rows go downward as negative y; the row's height is added only after the row
					// is placed, so row 0 sits at y = 0.
					cell.localPosition = new Vector3(column * (cellWidth + horizontalSpacing), -y, 0f);
					cell.gameObject.SetActive(true);
					DataSource.InitializeCell(row, index, cell);
				}
				y += DataSource.GetCellHeightForRow(row) + verticalSpacing;
			}
		}
		// This also runs with no data source; every used count is then zero, so all pooled cells
		// are hidden.
		foreach (KeyValuePair<string, List<Transform>> pair in cellsById)
		{
			int count;
			used.TryGetValue(pair.Key, out count);
			for (int i = count; i < pair.Value.Count; i++)
			{
				pair.Value[i].gameObject.SetActive(false);
			}
		}
	}

	private Transform TakeCell(string reuseId, Dictionary<string, int> used, int row, int index)
	{
		List<Transform> cells;
		if (!cellsById.TryGetValue(reuseId, out cells))
		{
			cellsById[reuseId] = cells = new List<Transform>();
		}
		int count;
		used.TryGetValue(reuseId, out count);
		// The count is raised before any return, so the next call for the same id gets the
		// following cell.
		used[reuseId] = count + 1;
		if (count < cells.Count)
		{
			return cells[count];
		}
		Transform cell = DataSource.InstantiateCell(row, index);
		cells.Add(cell);
		return cell;
	}
}
