// Stand-in for Anima2D's SpriteMeshInstance renderer: keeps its sprite mesh (a blank one until set), material and sorting layer; draws nothing.
using UnityEngine;

namespace Anima2D
{
    public class SpriteMeshInstance : MonoBehaviour
    {
        public SpriteMesh spriteMesh = new SpriteMesh();
        public Material sharedMaterial;
        public string sortingLayerName = "Default";
    }
}
