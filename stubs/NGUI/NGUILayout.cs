// Stand-in for NGUI's NGUIGrid and NGUITable: Reposition places the active children in cells, row by row (maxPerLine per row, 0 = one row), sorted by name.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NGUIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine;
    public bool sorted = true;  // the game names its items ("{0:00000}") for this order; equal names keep their order

    void Start() { Reposition(); }

    public void Reposition()
    {
        List<Transform> items = new List<Transform>();
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeSelf) items.Add(child);
        }
        if (sorted) items = items.OrderBy(t => t.gameObject.name, StringComparer.Ordinal).ToList();
        for (int i = 0; i < items.Count; ++i)
        {
            int x = maxPerLine > 0 ? i % maxPerLine : i;
            int y = maxPerLine > 0 ? i / maxPerLine : 0;
            items[i].localPosition = new Vector3(cellWidth * x, -cellHeight * y, items[i].localPosition.z);
        }
    }
}

// NGUI sizes a table's cells by their content; with nothing drawn, the stand-in lays it out as a grid.
public class NGUITable : NGUIGrid
{
}
