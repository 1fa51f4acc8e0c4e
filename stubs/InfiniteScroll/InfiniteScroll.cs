// Stand-in for the uGUI InfiniteScroll library: on Start it makes its item copies, lets the IInfiniteScrollSetup components beside it set up, then fills each item once through onUpdateItem (no scrolling).
using System;
using UnityEngine;
using UnityEngine.Events;

public class InfiniteScroll : MonoBehaviour
{
    [Serializable]
    public class OnItemPositionChange : UnityEvent<int, GameObject> { }

    public RectTransform itemBase;
    public int instantateItemCount = 9;
    public float itemScaleY = 100f;
    public OnItemPositionChange onUpdateItem = new OnItemPositionChange();

    private void Start()
    {
        var items = new GameObject[itemBase != null ? instantateItemCount : 0];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = Instantiate(itemBase.gameObject, transform);
            items[i].name = itemBase.name + i;
        }
        foreach (var setup in GetComponents<IInfiniteScrollSetup>()) setup.OnPostSetupItems();
        for (int i = 0; i < items.Length; i++) onUpdateItem.Invoke(i, items[i]);
    }
}
