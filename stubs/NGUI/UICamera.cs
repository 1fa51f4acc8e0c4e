// Stand-in for NGUI's UICamera: the UI event camera; remembers the camera and point of the last event.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    static readonly List<UICamera> list = new List<UICamera>();

    // The camera that sent the event being handled, and the world point it hit.
    public static Camera currentCamera;
    public static Vector3 lastWorldPosition;

    // The camera of the first enabled UICamera.
    public static Camera mainCamera
    {
        get { return list.Count > 0 ? list[0].GetComponent<Camera>() : null; }
    }

    void OnEnable() { list.Add(this); }

    void OnDisable() { list.Remove(this); }
}
