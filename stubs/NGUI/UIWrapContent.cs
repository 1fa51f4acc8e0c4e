// Stand-in for NGUI's UIWrapContent: its children keep their places, since nothing scrolls on screen.
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
    public void SortBasedOnScrollMovement()
    {
    }
}
