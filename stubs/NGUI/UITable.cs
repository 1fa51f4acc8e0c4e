// Stand-in for NGUI's UITable: lists its active children in name order; places nothing (nothing is drawn).
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
    public int columns = 1; // a placeholder table has one column: the prefab that set it is missing

    // Set to ask for Reposition on the next update.
    public bool repositionNow;

    // The active child transforms, sorted by name as the table lays them out.
    public List<Transform> children
    {
        get
        {
            List<Transform> list = new List<Transform>();
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                if (child.gameObject.activeSelf) list.Add(child);
            }
            list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
            return list;
        }
    }

    void Update()
    {
        if (repositionNow) Reposition();
    }

    public void Reposition()
    {
        repositionNow = false;
    }
}
