// Stand-in for NGUI's TweenAlpha: playing applies the end alpha at once, then runs onFinished; resetting applies the start alpha.
using System.Collections.Generic;
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
    public float from = 1f;
    public float to = 1f;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    public void PlayForward()
    {
        UIRect rect = GetComponent<UIRect>();
        if (rect != null) rect.alpha = to;
        EventDelegate.Execute(onFinished);
    }

    public void ResetToBeginning()
    {
        UIRect rect = GetComponent<UIRect>();
        if (rect != null) rect.alpha = from;
    }
}
