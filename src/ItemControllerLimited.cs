/*
 * Limits an InfiniteScroll to `max` items, sizes the scroll content to whole rows of five, and
 * fills each recycled item object as the scroll asks for it. After setup, OnUpdateItem is the
 * scroll's only update listener. For each in-range index it looks up, by name, a "CardList" object
 * and an object named sSceneName. It fills the item from whichever of their lists it finds, card
 * tile first and then avatar icon.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(InfiniteScroll))]
public class ItemControllerLimited :
    UIBehaviour, IInfiniteScrollSetup
{
    /// <summary>
    /// Name of the GameObject that OnUpdateItem looks up on every call to find the MC_AvatarList;
    /// if no object has this name, the avatar setup is skipped.
    /// </summary>
    public string sSceneName;

    /// <summary>
    /// Items with index at or above this count are hidden, so it caps how many entries show
    /// regardless of how many the scroll recycles.
    /// </summary>
    [SerializeField, Range(1, 999)]
    public int max = 30;

    /// <summary>
    /// Clears any earlier update listeners before adding OnUpdateItem, so running setup again does
    /// not register the handler twice.
    /// </summary>
    public void OnPostSetupItems()
    {
        var infScroll = GetComponent<InfiniteScroll>();
        infScroll.onUpdateItem.RemoveAllListeners();
        infScroll.onUpdateItem.AddListener(OnUpdateItem);

        var scrollRect = GetComponentInParent<ScrollRect>();
        // Clamped movement stops the scroll at the content edge, which matters because the content
        // height is set to exactly the rows needed.
        scrollRect.movementType = ScrollRect.MovementType.Clamped;

        var rtr = GetComponent<RectTransform> ();
        Vector2 vSizeDelta = rtr.sizeDelta;
        // Rounded up to whole rows: max 30 gives 6 × itemScaleY, and max 32 gives 7 so the
        // partial last row fits.
        vSizeDelta.y = (infScroll.itemScaleY * ((max + 4) / 5));
        rtr.sizeDelta = vSizeDelta;

        return;
    }
        

    public void OnUpdateItem(int itemCount, GameObject obj)
    {
        // Hides out-of-range objects, e.g. with max 30, index 30 and any negative index are hidden
        // while 0 to 29 are filled.
        if ( (0 > itemCount) || (itemCount >= max) ) {
            
            obj.SetActive(false);
        
        } else {
			
			obj.SetActive(true);
			
			//カードリスト用カードセットアップ処理
			GameObject goCardList = GameObject.Find("CardList");
			// The card and avatar lookups are independent: if both objects exist, the same item
			// gets both setups.
			if(null!=goCardList) {
				
				MC_CardList cl = goCardList.GetComponent<MC_CardList>();
				CardSprite icon = obj.GetComponent<CardSprite>();
				
				// This return leaves the whole method, so the avatar setup below is skipped too;
				// obj is hidden first.
				if(cl.ShowCardList.Count<=itemCount) { obj.SetActive(false); return; }	//表示カードリストに無い番号のカードはセットしない（間違ってきた時対策）
				
				UserCard userCard = cl.ShowCardList[itemCount];
				if(null!=userCard) {
				
					//カードタイル用カードセットアップ処理
					icon.SetCardData(userCard);
					
					//カードブック以外は画像を読み込む。
					if(MC_CardList.CardListType.CardBook != cl.eCardListType)
					{
						// Requires AssetName to be an integer string, because it is parsed to pick
						// the small card image.
						icon.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S,int.Parse(userCard.AssetName));
						MC_Master.createAttributeIcon((int)userCard.Attribute, "s", icon.gameObject);
						
						cl.setupCardListObject(obj);
					}else{
						// The card-book path only passes the index and object on, and the images
						// are not loaded here.
						cl.setupCardListBook(itemCount, obj);
					}
				}
			}
            
            GameObject goAvarListBook = GameObject.Find(sSceneName);
			if((null!=goAvarListBook))
            {
				MC_AvatarList avL = goAvarListBook.GetComponent<MC_AvatarList>();
                AvatarSprite icon = obj.GetComponent<AvatarSprite>();
				
				// Unlike the card branch, this early return leaves obj active.
				if(avL.ShowAvatarList.Count<=itemCount) return;	//表示アバターリストに無い番号のアバターはセットしない（間違ってきた時対策）
				
				UserAvatar userAvatar = avL.ShowAvatarList[itemCount];
                if(null!=userAvatar)
                {
                    icon.SetAvatarData(userAvatar);

                    //アバター用アイコンをセットアップする
                    string sSpriteName = string.Empty;
                    // At max rank the sprite name gains a "_Max" part, e.g. item id 105 gives
                    // "105_Max_Icon", otherwise "105_Icon".
                    if(userAvatar.Rank == userAvatar.MaxRank)
                        sSpriteName = userAvatar.AvatarItemId.ToString()+"_Max_Icon";
                    else
                        sSpriteName = userAvatar.AvatarItemId.ToString()+"_Icon";
					
					// シーン名で判定する！
					string eScene = SceneNames.AvatarBook;
					// Maps the list type to a scene name; a type not listed keeps the AvatarBook
					// default.
					switch (avL.eAvatarListType) {
						case MC_AvatarList.AvatarListType.AvatarBook:
							eScene = SceneNames.AvatarBook;
							break;
						case MC_AvatarList.AvatarListType.AvatarBox:
							eScene = SceneNames.AvatarBox;
							break;
						case MC_AvatarList.AvatarListType.AvatarChange:
							eScene = SceneNames.AvatarChange;
							break;
						case MC_AvatarList.AvatarListType.AvatarRankup:
							eScene = SceneNames.AvatarRankup;
							break;
						case MC_AvatarList.AvatarListType.AvatarRecycle:
							eScene = SceneNames.AvatarRecycle;
							break;
					}

                    // Book lists only receive the index, while the other lists get the avatar id
                    // on the touch handler before the icon is built.
                    if(eScene == SceneNames.AvatarBook)
                    {
                        avL.setupAvatarListBook(itemCount, obj);
                    }else{
                        // アバターBOXの場合はタッチ処理に AvatarId が必要なのでカード情報読み込み後にAvatarIdを入れる
                        icon.GetComponent<AvatarBoxItem>().ItemId = userAvatar.Id;
                        icon.GetComponent<MC_AvatarIcon>().setup(userAvatar.AvatarItemId.ToString(), sSpriteName, eScene);

                        avL.setupAvatarListObject(obj);
                    }
					
					//アバター風船の場合はタッチ処理に AvatarBoxIndex が必要なので読み込み後に AvatarBoxIndex を入れる
					if(eScene == SceneNames.AvatarChange)
					{
						// Only for the change scene, the ChangeItem touch handler also receives
						// the avatar id.
						icon.GetComponent<ChangeItem>().ItemId = userAvatar.Id;
					}
                }
            }
        }
    }
}
