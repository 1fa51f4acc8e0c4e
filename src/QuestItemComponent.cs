/*
 * Animates a picked-up item: it pops up above the player, then flies off along a curve and
 * destroys itself. An optional onstart callback fires when the second tween begins.
 */
using UnityEngine;
using System.Collections;

public class QuestItemComponent : ArcMonoBehaviour {
	
	public int 			Id { get; set; }
	public int 			ItemId { get; set; }
	public BoardType	Type { get; set; }
	public QuestItemType	ItemType { get; set; }
	public int			Count { get; set; }

	private void Awake()
	{
		// -1 marks values that have not been assigned yet.
		Id		= -1;
		ItemId	= -1;
		Count	= -1;
	}

	private void itemObjDestory()
	{
		Destroy(gameObject);
	}

	/// <summary>
	/// アイテム取得後移動
	/// </summary>
	/// <param name='player'>
	/// Player.
	/// </param>
	public void MoveItem(PlayerController player)
	{
		MoveItem(player, null, null, null);
	}

	public void MoveItem(PlayerController player, string methodName, GameObject callBackObj, object callBackParam)
	{
		var 	fromX 	= player.transform.position.x;
		var 	fromY 	= player.transform.position.y;
		var	fromZ	= player.transform.position.z;
		var	moveY	= 3f;

		// アイテムを上に上げる
		var	hash	= new Hashtable();
		// Only y is tweened: the item rises to 3 above the player's height over 0.2 s.
		hash.Add("y", fromY + moveY);
		hash.Add("time", 0.2f);
		hash.Add("delay", 0f);
		hash.Add("easetype", iTween.EaseType.easeOutBack);
		iTween.MoveTo(gameObject, hash);

		// 曲線になるように移動させる
		var 	moveGroundY	= 1;
		var 	moveRightX	= 4.2f;
		var	fromGroundY		= fromY + moveGroundY;
		var 	fromRightX		= fromX + moveRightX;
		Vector3[]	pathArray		= new Vector3[2];
		pathArray[0].Set(fromRightX, fromGroundY, fromZ);
		// The path runs from 4.2 right and 1 above the player to 18 right and 17 below (1 + -18).
		// It starts after a 0.8 s delay and lasts 0.8 s.
		var 	moveUpY			= -18f;
		var	toUpY			= fromGroundY + moveUpY;
		var	moveLeftX		= 18f;
		var 	toLeftX		= fromX + moveLeftX;
		pathArray[1].Set(toLeftX, toUpY, fromZ);
		hash	= new Hashtable();
		hash.Add("path", pathArray);
		hash.Add("time", 0.8f);
		hash.Add("delay", 0.8f);
		hash.Add("easetype", iTween.EaseType.easeOutBack);
		if(methodName != null) hash.Add("onstart", methodName);
		if(callBackObj != null) hash.Add("onstarttarget", callBackObj);
		// Params are attached only when a method or a target was given.
		if(methodName != null || callBackObj != null) {
			if(callBackParam != null) hash.Add("onstartparams", callBackParam);
		}
		hash.Add("oncomplete", "itemObjDestory");
		// The completion handler is called on this item's own object, which destroys it.
		hash.Add("oncompletetarget", gameObject);
		iTween.MoveTo(gameObject, hash);
	}
}
