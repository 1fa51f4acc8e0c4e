// Stand-in for Anima2D's SpriteMeshAnimation: keeps its frames (sprite meshes) and plays nothing.
using UnityEngine;

namespace Anima2D
{
    public class SpriteMeshAnimation : MonoBehaviour
    {
        public SpriteMesh[] frames = new SpriteMesh[0];
    }
}
