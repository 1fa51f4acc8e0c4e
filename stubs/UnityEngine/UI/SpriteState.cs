// Stand-in for uGUI's SpriteState: the sprites a button shows per state.
namespace UnityEngine.UI
{
    public struct SpriteState
    {
        public Sprite disabledSprite { get; set; }
    }
}
