/*
 * Registers itself as the singleton instance in Awake. On UpdateDeck, it loads the stored deck
 * rows with DECK_ID 1 and passes them to the view's coroutine that sets the deck cards; the
 * completion callback does nothing.
 */
using System.Collections.Generic;
using BrireFen;
using BrireFen.WebApi;

public class MyRoomComponent : SingletonMonoBehaviour<MyRoomComponent>
{
	/// <summery>
	/// マイルーム表示View
	/// </summery>
	public MyRoomView mRoomView;


	private void Awake()
	{
		SetInstance(this);
	}

	/// <summery>
	/// デッキの更新
	/// </summery>
	public void UpdateDeck()
	{
		Log4u.Log("@@_myRoomDeck Update");

		SqlCondition cond = new SqlCondition();
		//デッキID1を取得
		cond.Where("DECK_ID", 1);
		List<BrireFen.WebApi.U_DECK> deckList = LocalDataController.GetData<BrireFen.WebApi.U_DECK>(cond);

		//デッキに所属するカードを更新
		StartCoroutine(this.mRoomView.SetDeckCard(deckList, () =>{
			//更新完了
		}));

	}
}
