// Stand-in for Unity's Material: keeps its shader, texture, render queue and the colours set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        private Material() { }
        public Material(Shader shader) { this.shader = shader; }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public int renderQueue { get; set; } = -1;

        public void SetColor(string name, Color value) { colors[name] = value; }
        // A colour never set reads as white, a shader's usual default tint.
        public Color GetColor(string name) { Color c; return colors.TryGetValue(name, out c) ? c : Color.white; }
    }
}
