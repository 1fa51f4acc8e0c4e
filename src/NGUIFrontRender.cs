using UnityEngine;

/// <summary>
/// Pushes this object's and its direct children's materials into one render queue so they draw
/// after lower queues. Grandchildren are not changed.
/// </summary>
public class NGUIFrontRender : MonoBehaviour {

    // indicates render queue
    [SerializeField]
    private int renderQueue = 4000;

    void Start () {
        // Reading .material creates a material instance per renderer. The call fails if this
        // object has no renderer; direct children without one are skipped.
        gameObject.renderer.material.renderQueue = renderQueue;
        Transform nodeTransform = this.transform;

        for (int i = 0; i < nodeTransform.childCount; i++) {
            Renderer childRenderer = nodeTransform.GetChild(i).gameObject.renderer;
            if (childRenderer != null) {
                childRenderer.material.renderQueue = renderQueue;
            }
        }
    }      
}
