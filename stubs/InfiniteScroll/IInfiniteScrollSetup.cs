// Stand-in for the uGUI InfiniteScroll library's setup interface, implemented by components beside an InfiniteScroll.
using UnityEngine;

public interface IInfiniteScrollSetup
{
    void OnPostSetupItems();
    void OnUpdateItem(int itemCount, GameObject obj);
}
