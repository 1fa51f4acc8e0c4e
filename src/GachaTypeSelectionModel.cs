/*
 * Answers gacha-screen questions from locally stored master and user tables. It finds which gacha
 * rows are open now, looks up a gacha row by type or id and a card row by card id, checks whether
 * the user holds enough points or stones for a chosen pull, and checks whether the card count is
 * within the limit. All reads go through LocalDataController.GetData with a SqlCondition, and user
 * values come from a UserModel created with each instance. Single-row lookups return a freshly
 * constructed default object rather than null when nothing matches, so callers cannot use null to
 * detect a miss.
 */
using UnityEngine;

using BrireFen.WebApi;
using System.Collections.Generic;

public class GachaTypeSelectionModel{

	//ガチャ種類の種類
	//ガチャ種別(0：ポイント1：ストーン）
	private const int gachaTypeNormal = 0;

	/// <summary>
	/// Overwritten with the local DateTime.Now on each judgeGachaAvailable call, so it holds the
	/// time of the most recent check.
	/// </summary>
	private System.DateTime mobileSetTime;
	private UserModel uModel = new UserModel();

	public GachaTypeSelectionModel() {
	}

	/// <summary>
	///開催中のガチャのリストを返す
	/// </summary>
	/// <returns>The gacha events.</returns>
	public List<BrireFen.WebApi.M_GACHA_LIST> getAvailableGachaEvents(){
		List<BrireFen.WebApi.M_GACHA_LIST> onGoingGachaEvents = new List<BrireFen.WebApi.M_GACHA_LIST>();

		// Rows arrive sorted by VIEW_ORDER, and the filter below keeps that order.
		List<BrireFen.WebApi.M_GACHA_LIST> gachaEvents = getGachaList();

		foreach (BrireFen.WebApi.M_GACHA_LIST gachaEvent in gachaEvents){
			System.DateTime startDate;
			// An unparsable start counts as open since forever and an unparsable end as never
			// closing, so a row with neither date readable is always listed.
			if (!System.DateTime.TryParse(gachaEvent.STARTDATE, out startDate)) startDate = System.DateTime.MinValue;
			System.DateTime endDate;
			if (!System.DateTime.TryParse(gachaEvent.ENDDATE, out endDate)) endDate = System.DateTime.MaxValue;
			
			if (judgeGachaAvailable(startDate, endDate)){
				onGoingGachaEvents.Add(gachaEvent);
			}
		}

		return onGoingGachaEvents;
	}

	private bool judgeGachaAvailable(System.DateTime startDate, System.DateTime endDate){
		bool gachaOpen = false;
		mobileSetTime = System.DateTime.Now;
		
		// Both bounds are inclusive: with start 10:00 and end 18:00, a check at exactly 18:00
		// still returns true.
		if (startDate <= mobileSetTime
		    && mobileSetTime <= endDate){
			gachaOpen = true;
		}
		return gachaOpen;
	}


	/// <summary>
	/// 開催中ガチャを取得する
	/// </summary>
	/// <returns>The gacha list.</returns>
	public List<BrireFen.WebApi.M_GACHA_LIST> getGachaList(){
		List<BrireFen.WebApi.M_GACHA_LIST> gachaList = new List<BrireFen.WebApi.M_GACHA_LIST>();
		SqlCondition condition = new SqlCondition();
		// 並び順
		condition.OrderBy("VIEW_ORDER", Order.Asc);
		List<BrireFen.WebApi.M_GACHA_LIST> lGachaList = LocalDataController.GetData<BrireFen.WebApi.M_GACHA_LIST>(condition);
		// With no rows, the empty list built above is returned, never null.
		if (lGachaList.Count > 0) {
			gachaList = lGachaList;
		}

		return gachaList;
	}

	/// <summary>
	/// ガチャ種類を取得する。
	/// </summary>
	/// <returns>The gacha list.</returns>
	/// <param name="gachaType">Gacha type.</param>
	public BrireFen.WebApi.M_GACHA_LIST getGachaList(int gachaType) {
		BrireFen.WebApi.M_GACHA_LIST gachaList = new BrireFen.WebApi.M_GACHA_LIST();
		SqlCondition condition = new SqlCondition();
		condition.Where("GACHA_TYPE", gachaType);
		List<BrireFen.WebApi.M_GACHA_LIST> tmpList = LocalDataController.GetData<BrireFen.WebApi.M_GACHA_LIST>(condition);
		// If several rows share the type, only the first one returned is used; no order is set on
		// this query.
		if (tmpList.Count > 0) {
			gachaList = tmpList[0];
		}

		return gachaList;
	}

	/// <summary>
	/// ガチャ情報を取得する。
	/// </summary>
	/// <returns>The gacha list.</returns>
	/// <param name="gachaID">Gacha ID.</param>
	public BrireFen.WebApi.M_GACHA_LIST getGachaEvent(int gachaID){
		BrireFen.WebApi.M_GACHA_LIST gachaEvent = new BrireFen.WebApi.M_GACHA_LIST();
		SqlCondition condition = new SqlCondition();
		condition.Where("GACHA_ID", gachaID);
		List<BrireFen.WebApi.M_GACHA_LIST> tmpList = LocalDataController.GetData<BrireFen.WebApi.M_GACHA_LIST>(condition);
		if (tmpList.Count > 0) {
			gachaEvent = tmpList[0];
		}

		return gachaEvent;
	}

	/// <summary>
	/// M_CARDを取得する
	/// </summary>
	/// <returns>The M card.</returns>
	/// <param name="cardId">Card identifier.</param>
	public BrireFen.WebApi.M_CARD getMCard(int cardId) {
		BrireFen.WebApi.M_CARD mCard = new BrireFen.WebApi.M_CARD();
		
		SqlCondition condition = new SqlCondition();
		condition.Where("CARD_ID", cardId);
		List<BrireFen.WebApi.M_CARD> tmpList = LocalDataController.GetData<BrireFen.WebApi.M_CARD>(condition);
		if (tmpList.Count > 0) {
			mCard = tmpList [0];
		}
		
		return mCard;
	}

	/// <summary>
	/// L_CARDを取得する
	/// </summary>
	/// <returns>The L card.</returns>
	/// <param name="cardId">Card identifier.</param>
	public BrireFen.WebApi.L_CARD getLCard(int cardId) {
		BrireFen.WebApi.L_CARD lCard = new BrireFen.WebApi.L_CARD();

		SqlCondition condition = new SqlCondition();
		condition.Where("CARD_ID", cardId);
		List<BrireFen.WebApi.L_CARD> tmpList = LocalDataController.GetData<BrireFen.WebApi.L_CARD>(condition);
		if (tmpList.Count > 0) {
			lCard = tmpList [0];
		}
		
		return lCard;
	}
	

	/// <summary>
	/// 選択されたガチャを回せるかどうか
	/// </summary>
	/// <returns><c>true</c>, if enough for gacha was ised, <c>false</c> otherwise.</returns>
	/// <param name="mGachaEvent">M Gacha event.</param>
	public bool isItEnoughForGacha(BrireFen.WebApi.M_GACHA_LIST mGachaEvent, string whichButtonPressed){
		bool canPlayGacha = false;
		int userResource = 0;
		// Point gachas compare only the single price, whatever button was pressed.
		if (mGachaEvent.GACHATYPE == gachaTypeNormal){
			userResource = uModel.GetUserPoint();

			if (mGachaEvent.SINGLEPAYVALUE <= userResource){
				canPlayGacha = true;
			}
		} else {
			userResource = uModel.GetUserStone();

			// The button name selects the price: with 300 stones, a single price of 50 and a
			// ten-pull price of 500, a single pull passes and a ten pull fails. Any other button
			// name leaves the result false.
			if (whichButtonPressed == "01TimeRareGachaButton" || whichButtonPressed == "RareGachaBanner"){
				if (mGachaEvent.SINGLEPAYVALUE <= userResource){
					canPlayGacha = true;
				}
			} else if (whichButtonPressed == "10TimeRareGachaButton"){
				if (mGachaEvent.NTIMESPAYVALUE <= userResource){
					canPlayGacha = true;
				}
			}
		}

		return canPlayGacha;
	}

	public BrireFen.WebApi.U_STATUS getYourUserStatus(){
		return uModel.GetLocalUserStatus();
	}

	/// <summary>
	/// カードの所持数上限のチェック
	/// </summary>
	/// <returns><c>true</c>, if card countcheck was ised, <c>false</c> otherwise.</returns>
	public bool isCardCountcheck(){
		BrireFen.WebApi.U_STATUS uStatus = uModel.GetLocalUserStatus();

		List<BrireFen.WebApi.L_CARD> localCardList = LocalDataController.GetData<BrireFen.WebApi.L_CARD>();
		// Fails only when the count is strictly above CARDMAX; with CARDMAX 100, holding exactly
		// 100 cards still returns true.
		if (localCardList.Count > uStatus.CARDMAX){
			return false;
		}
		return true;
	}
}
