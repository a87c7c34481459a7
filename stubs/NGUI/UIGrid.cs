// Stand-in for the NGUI plug-in's UIGrid: lays its active children out in cells, in rows (or columns)
// of maxPerLine, on Start and in the Update after repositionNow is set.
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine = 0;          // 0: one line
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

	// Children in sibling order; Horizontal fills a row left to right then goes down, Vertical fills a column then goes right.
	public void Reposition()
	{
		int line = 0, cell = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeSelf) continue;
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * cell, cellHeight * -line, z)
				: new Vector3(cellWidth * line, cellHeight * -cell, z);
			if (++cell >= maxPerLine && maxPerLine > 0)
			{
				cell = 0;
				line++;
			}
		}
	}
}
