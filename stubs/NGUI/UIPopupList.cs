// Stand-in for NGUI's UIPopupList: keeps its items and the chosen value; opens no list.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
    public List<string> items = new List<string>();
    public string value;
}
