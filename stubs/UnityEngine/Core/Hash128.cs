// Stand-in for Unity's Hash128: a 128-bit hash parsed from hex.
namespace UnityEngine
{
    public struct Hash128
    {
        readonly string hex;
        Hash128(string hex) { this.hex = hex; }
        public static Hash128 Parse(string hashString) => new Hash128((hashString ?? "").ToLowerInvariant());
        public override string ToString() => (hex ?? "").PadLeft(32, '0');
    }
}
