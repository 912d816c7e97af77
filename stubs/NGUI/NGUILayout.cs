// Stand-in for NGUI 3.x (the UI library), its layout classes as the game calls them: UIGrid and
// UITable. Reposition sets the local positions of the active children; repositionNow asks for a
// Reposition in the next Update.
using UnityEngine;

/// <summary>
/// Lays the active children out on a grid of equal cells, in child order: along a row
/// (Horizontal) or a column (Vertical), starting a new line after maxPerLine cells (0 = never).
/// Rows go down (negative y). Each child keeps its z.
/// </summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine = 0;
	public bool repositionNow = false;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public void Reposition()
	{
		int along = 0;
		int line = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeSelf)
			{
				continue;
			}
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * along, -cellHeight * line, z)
				: new Vector3(cellWidth * line, -cellHeight * along, z);
			along++;
			if (maxPerLine > 0 && along >= maxPerLine)
			{
				along = 0;
				line++;
			}
		}
	}
}

/// <summary>
/// Lays the active children out in rows, in child order, each taking the size of its widget (the
/// first UIWidget on it or below it) plus padding on every side: one row, or a new row after
/// every columns children (0 = one row). Rows go down (negative y). Each child keeps its z.
/// </summary>
public class UITable : MonoBehaviour
{
	public int columns = 0;
	public Vector2 padding = Vector2.zero;
	public bool repositionNow = false;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public void Reposition()
	{
		float x = 0f;
		float y = 0f;
		float rowHeight = 0f;
		int column = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeSelf)
			{
				continue;
			}
			UIWidget w = t.GetComponentInChildren<UIWidget>();
			float width = (w != null ? w.width : 0) + padding.x * 2f;
			float height = (w != null ? w.height : 0) + padding.y * 2f;
			t.localPosition = new Vector3(x + padding.x, -(y + padding.y), t.localPosition.z);
			x += width;
			if (height > rowHeight)
			{
				rowHeight = height;
			}
			if (columns > 0 && ++column >= columns)
			{
				column = 0;
				x = 0f;
				y += rowHeight;
				rowHeight = 0f;
			}
		}
	}
}
