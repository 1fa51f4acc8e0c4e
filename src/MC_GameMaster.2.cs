/// <summary>
/// MC_GameMaster の続き: 画面(アイテム一覧, ガチャ, カード一覧)の中の型で持つ画面の状態
/// </summary>
public partial class MC_GameMaster
{
	public ItemList.E_ITEM_TYPES eItemEventType;
	public GachaDetail.DialogType dialogType;
	public MC_CardList.E_CARD_SCENE eSceneId;
	public MC_CardList.CardListType eCardListType;
}
