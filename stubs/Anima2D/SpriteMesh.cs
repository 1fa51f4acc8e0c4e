// Stand-in for Anima2D's SpriteMesh asset: keeps the sprite it is drawn from.
using UnityEngine;

namespace Anima2D
{
    public class SpriteMesh : ScriptableObject
    {
        public Sprite sprite;

        public void copy(SpriteMesh other)
        {
            sprite = other.sprite;
        }
    }
}
