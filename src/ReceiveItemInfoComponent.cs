using UnityEngine;
using BrireFen.WebApi;

////////////////////////////////////////////////////////////
/// 
/// プレゼント受け取りボタンにつけるコンポーネント
/// 
////////////////////////////////////////////////////////////
public class ReceiveItemInfoComponent : ArcMonoBehaviour
{
    /// <summary>プレゼント情報ID</summary>
    public int presentId;
}
