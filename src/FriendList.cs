using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// クエストの結果画面のフレンド一覧 (プレハブ Graphics/Result/Prefab/FriendList): 一緒にクリアしたフレンドでない人
/// </summary>
public class FriendList : MonoBehaviour
{
	public List<L_FRIEND> listFriend;
}
