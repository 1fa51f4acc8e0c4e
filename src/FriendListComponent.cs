/*
 * Shows or hides a friend row by comparing the integer value of the given mode with the stored
 * friend's STATEID.
 */
using UnityEngine;

public class FriendListComponent : ArcMonoBehaviour {

	private BrireFen.WebApi.L_FRIEND lFriend = null;

	public void SetFriendData(BrireFen.WebApi.L_FRIEND lFriend){
		this.lFriend = lFriend;
	}

	public void SetVisible(FriendMode friendMode){
		if((int)friendMode == lFriend.STATEID){
			gameObject.SetActive(true);
		}else{
			gameObject.SetActive(false);
		
		}
	}
}
