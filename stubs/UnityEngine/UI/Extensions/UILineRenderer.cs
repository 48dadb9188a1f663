// Stand-in for the Unity UI Extensions line renderer: nothing is drawn; a rebuild keeps the points the line passes through.
using UnityEngine;
using UnityEngine.UI;

public class UILineRenderer : MaskableGraphic
{
	[SerializeField]
	private Vector2[] m_Points = new Vector2[0];

	private Vector2[] m_DrawnPoints = new Vector2[0];

	protected virtual Vector2[] GetPoints()
	{
		return m_Points;
	}

	public override void SetAllDirty()
	{
		m_DrawnPoints = GetPoints() ?? new Vector2[0];
		base.SetAllDirty();
	}
}
