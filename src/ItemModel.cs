/*
 * Defines two enums of item codes; ItemId holds the same values as ItemType plus purchaseStone at
 * 2, which ItemType has no entry for.
 */
using UnityEngine;

using BrireFen.WebApi;

public class ItemModel {
	
	public enum ItemType {
		freeStone = 1,
		goldPoint = 101,
		yellPoint = 102,
		card = 201,
		costume = 202,
		rankUpMaterial = 203,
		note = 301,
		exp = 302
	};

	public enum ItemId {
		freeStone = 1,
		purchaseStone = 2,
		goldPoint = 101,
		yellPoint = 102,
		card = 201,
		costume = 202,
		rankUpMaterial = 203,
		note = 301,
		exp = 302
	};
	
	public ItemModel() {
	}
		
}
