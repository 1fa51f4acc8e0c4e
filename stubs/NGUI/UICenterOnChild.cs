// Stand-in for NGUI's UICenterOnChild: remembers the child it centres on; centring ends at once.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    GameObject mCentered;

    public GameObject centeredObject { get { return mCentered; } }

    // Called when centring has finished.
    public System.Action onFinished;

    // Centres on the active child nearest to the parent panel's position.
    public void Recenter()
    {
        Vector3 center = transform.parent != null ? transform.parent.position : transform.position;
        Transform nearest = null;
        float best = float.MaxValue;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (!child.gameObject.activeInHierarchy) continue;
            float d = (child.position - center).sqrMagnitude;
            if (d < best) { best = d; nearest = child; }
        }
        if (nearest != null) CenterOn(nearest);
    }

    public void CenterOn(Transform target)
    {
        mCentered = target != null ? target.gameObject : null;
        if (onFinished != null) onFinished();
    }
}
