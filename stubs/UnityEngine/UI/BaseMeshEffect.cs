// Stand-in for uGUI's mesh effects (BaseMeshEffect, VertexHelper, UIVertex): an effect changes the vertices it is
// handed; nothing is drawn, so nothing hands it a mesh but a caller.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    public class VertexHelper
    {
        readonly List<UIVertex> vertices = new List<UIVertex>();

        public int currentVertCount => vertices.Count;
        public void AddVert(UIVertex v) => vertices.Add(v);
        public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = vertices[i];
        public void SetUIVertex(UIVertex vertex, int i) => vertices[i] = vertex;
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        protected Graphic graphic => GetComponent<Graphic>();
        public abstract void ModifyMesh(VertexHelper vh);
    }
}
