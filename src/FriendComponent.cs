// 친구 몬스터
using UnityEngine;

/// <summary>
/// Its own members are settable properties and an empty Awake.
/// </summary>
public class FriendComponent : ArcMonoBehaviour {

	public int Id {
		get;
		set;
	}

	public FriendType Type {
		get;
		set;
	}

	public AvatarParts FriendAvatarParts {
		get;
		set;
	}

	public GameObject NamePlate {
		get;
		set;
	}

	private void Awake () {
	}
}
