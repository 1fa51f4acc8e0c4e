/*
 * Fills the profile-detail panel from player data that the caller assigns beforehand: uStatus for
 * name, level, invite code, comment and main deck id, deckStatus for the stat totals, and
 * userDeckCardDatas for the deck leader card. InitLoad first caches the named child objects
 * through setPrefabs, then works through each one. For each it sets label texts at once and starts
 * a sprite load whose callback paints that child's background later. A box that was not found is
 * skipped whole, and one without a UI2DSprite gets no background.
 */
using UnityEngine;
using BrireFen.WebApi;
using BrireFen;
using BrireFen.AssetBundleSystem;

/// <summary>
/// プロフィール詳細画面のViewクラス
/// </summary>
public class ProfileDetailView : ArcMonoBehaviour {
	//---------------------------------------
	// 定数
	//---------------------------------------
	/// <summary>
	/// UIのAssetbundleパス
	/// </summary>
	private const string UiAssetPath = "UIParts";

	/// <summary>
	/// リソース名定数クラス
	/// </summary>
	public struct ResourceName {
		/// <summary>
		/// ステータスウォール
		/// </summary>
		public const string PlayerDetailStatusBackground = "Player_Detail_Status_Background";

		/// <summary>
		/// コメントウォール
		/// </summary>
		public const string PlayerDetailCommentBackground = "Player_Detail_Comment_Background";

		/// <summary>
		/// コメント編集ボタン
		/// </summary>
		public const string UIDialogSButtonNo = "_UI_Dialog_S_Button_No";

		/// <summary>
		/// 名刺
		/// </summary>
		public const string PlayerDetailBackground = "Player_Detail_Background";
	}

	//---------------------------------------
	// Inspector
	//---------------------------------------
	/// <summary>
	/// ウォール部分
	/// </summary>
	private GameObject profileBox { get; set; }

	/// <summary>
	/// デッキリーダーの画像部分
	/// </summary>
	private GameObject cardSprite { get; set; }

	/// <summary>
	/// 名前部分
	/// </summary>
	private GameObject nameBox { get; set; }

	/// <summary>
	/// レベル部分
	/// </summary>
	private GameObject lvBox { get; set; }

	/// <summary>
	/// 勢い部分
	/// </summary>
	private GameObject attBox { get; set; }

	/// <summary>
	/// しっかり部分
	/// </summary>
	private GameObject defBox { get; set; }

	/// <summary>
	/// ゆとり部分
	/// </summary>
	private GameObject hpBox { get; set; }

	/// <summary>
	/// 招待部分
	/// </summary>
	private GameObject inviteBox { get; set; }

	/// <summary>
	/// コメント部分
	/// </summary>
	private GameObject commentBox { get; set; }

	/// <summary>
	/// プロフィール編集ボタン
	/// </summary>
	private GameObject profileEditButton { get; set; }

	/// <summary>
	/// 招待状ボタン
	/// </summary>
	private GameObject invitationButton { get; set; }

	/// <summary>
	/// ユーザーステータス情報
	/// </summary>
	public BrireFen.WebApi.U_STATUS uStatus { get; set; }

	/// <summary>
	/// デッキステータス情報
	/// </summary>
	public DeckStatus deckStatus { get; set; }

	/// <summary>
	/// ユーザーデッキカードデータ
	/// </summary>
	public DeckCardData[] userDeckCardDatas { get; set; }

	//---------------------------------------
	// Instance Method
	//---------------------------------------
	/// <summary>
	/// 汎用初期化処理
	/// </summary>
	public void InitLoad()
	{
		// Must run first: every block below reads the properties that setPrefabs fills from the
		// current children.
		setPrefabs(gameObject);

		//ボックスの背景
		if (profileBox != null) {
			UI2DSprite ui2DSprite = profileBox.GetComponent<UI2DSprite>();
			if (ui2DSprite != null) {
				// The load is not awaited, so InitLoad returns before any background appears. Each
				// callback writes to the ui2DSprite local of its own block, so sprites can land in
				// any order without mixing up targets.
				StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.PlayerDetailBackground,
					(Sprite obj) => {
						ui2DSprite.sprite2D = obj;
				}));
			}
		}

		//デッキリーダー画像
		if (cardSprite != null) {
			CardSpriteComponent cardSpriteComponent = cardSprite.GetComponent<CardSpriteComponent>();
			if (cardSpriteComponent != null) {
				// MAINDECKID counts from 1 while the array counts from 0, so a main deck id of 1
				// reads userDeckCardDatas[0]. uStatus and userDeckCardDatas must be set before
				// InitLoad, and the id must not exceed the array length, or this line throws.
				DeckCardData deckCardData = userDeckCardDatas[uStatus.MAINDECKID - 1];
				// The first card of the deck is drawn as its leader in the small size; if the deck
				// entry or that card is null, only an error is logged and the card sprite is left
				// as it was.
				if(deckCardData != null && deckCardData.CardDatas[0] != null){
					cardSpriteComponent.SetCardSprite(deckCardData.CardDatas[0].CardId, CardSpriteSize.Small);
				}else{
					Log4u.Log("メインデッキ 又はメインデッキのリーダーカードが取得できませんでした。", LogErrorLevel.ERROR);
				}
			}
		}

		//名前ボックス
		if (nameBox != null) {
			UI2DSprite ui2DSprite = nameBox.GetComponent<UI2DSprite>();
			if (ui2DSprite != null) {
				StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.PlayerDetailCommentBackground,
					(Sprite obj) => {
					ui2DSprite.sprite2D = obj;
				}));
			}

			//ラベル
			UILabel label = nameBox.SearchChild("Label").GetComponent<UILabel>();
			// The text is set only when the Label child carries a UILabel.
			if (label != null) {
				label.text = uStatus.USERNAME;
			}
		}

		//レベルボックス
		if (lvBox != null) {
			UI2DSprite ui2DSprite = lvBox.GetComponent<UI2DSprite>();
			if (ui2DSprite != null) {
				// The level box reuses the same background sprite as the name and comment boxes.
				StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.PlayerDetailCommentBackground,
					(Sprite obj) => {
					ui2DSprite.sprite2D = obj;
				}));
			}

			//ラベル
			UILabel label = lvBox.SearchChild("Label").GetComponent<UILabel>();
			if (label != null) {
				// The localized level prefix is joined with the number, so level 12 shows the
				// prefix followed directly by 12.
				label.text = CommonText.Get("LevelHead") + uStatus.LV;
			}
		}

		//勢いボックス
		if (attBox != null) {
			UI2DSprite ui2DSprite = attBox.GetComponent<UI2DSprite>();
			if (ui2DSprite != null) {
				StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.PlayerDetailStatusBackground,
					(Sprite obj) => {
					ui2DSprite.sprite2D = obj;
				}));
			}

			//ラベル
			UILabel attLabel = attBox.SearchChild("Label").GetComponent<UILabel>();
			// Each stat box holds a fixed localized caption in Label and the matching deck total
			// in Value.
			if (attLabel != null) {
				attLabel.text = CommonText.Get("SongPower");
			}

			//バリュー
			UILabel attValue = attBox.SearchChild("Value").GetComponent<UILabel>();
			if (attValue != null) {
				// deckStatus is read here without a null check, so it must be assigned before
				// InitLoad whenever this box exists.
				attValue.text = deckStatus.TotalAttack.ToString();
			}

		}

		//しっかりボックス
		if (defBox != null) {
			UI2DSprite ui2DSprite = defBox.GetComponent<UI2DSprite>();
			if (ui2DSprite != null) {
				StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.PlayerDetailStatusBackground,
					(Sprite obj) => {
					ui2DSprite.sprite2D = obj;
				}));
			}

			//ラベル
			UILabel defLabel = defBox.SearchChild("Label").GetComponent<UILabel>();
			if (defLabel != null) {
				defLabel.text = CommonText.Get("Def");
			}

			//バリュー
			UILabel defValue = defBox.SearchChild("Value").GetComponent<UILabel>();
			if (defValue != null) {
				defValue.text = deckStatus.TotalDefense.ToString();
			}

		}

		//ゆとりボックス
		if (hpBox != null) {
			UI2DSprite ui2DSprite = hpBox.GetComponent<UI2DSprite>();
			if (ui2DSprite != null) {
				StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.PlayerDetailStatusBackground,
					(Sprite obj) => {
					ui2DSprite.sprite2D = obj;
				}));
			}

			//ラベル
			UILabel hpLabel = hpBox.SearchChild("Label").GetComponent<UILabel>();
			if (hpLabel != null) {
				hpLabel.text = CommonText.Get("HP");
			}

			//バリュー
			UILabel hpValue = hpBox.SearchChild("Value").GetComponent<UILabel>();
			if (hpValue != null ) {
				hpValue.text = deckStatus.TotalHp.ToString();
			}

		}

		//招待ボックス
		if (inviteBox != null) {
			UI2DSprite ui2DSprite = inviteBox.GetComponent<UI2DSprite>();
			if (ui2DSprite != null) {
				StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.PlayerDetailStatusBackground,
					(Sprite obj) => {
					ui2DSprite.sprite2D = obj;
				}));
			}

			//ラベル
			UILabel inviteLabel = inviteBox.SearchChild("Label").GetComponent<UILabel>();
			if (inviteLabel != null) {
				inviteLabel.text = CommonText.Get("InviteID");
			}

			//バリュー
			UILabel inviteValue = inviteBox.SearchChild("Value").GetComponent<UILabel>();
			if (inviteValue != null) {
				// uStatus is dereferenced without a check here as in the other boxes, so it has to
				// be set whenever the invite box is present.
				inviteValue.text = uStatus.INVITECODE;
			}

		}

		//コメントボックス
		if (commentBox != null) {
			UI2DSprite ui2DSprite = commentBox.GetComponent<UI2DSprite>();
			if (ui2DSprite != null) {
				StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.PlayerDetailCommentBackground,
					(Sprite obj) => {
					ui2DSprite.sprite2D = obj;
				}));
			}

			//ラベル
			UILabel commentLabel = commentBox.SearchChild("Label").GetComponent<UILabel>();
			if (commentLabel != null) {
				commentLabel.text = uStatus.COMMENT;
			}

		}

		//プロフィール編集ボタン
		if (profileEditButton != null) {
			UI2DSprite ui2DSprite = profileEditButton.GetComponent<UI2DSprite>();
			if (ui2DSprite != null) {
				// Both buttons below share the small dialog button sprite and differ only in their
				// label text.
				StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.UIDialogSButtonNo,
					(Sprite obj) => {
					ui2DSprite.sprite2D = obj;
				}));
			}

			//ラベル
			UILabel label = profileEditButton.SearchChild("Label").GetComponent<UILabel>();
			if (label != null) {
				label.text = CommonText.Get("CommentEdit");
			}
		}

		//招待状ボタン
		if (invitationButton != null) {
			UI2DSprite ui2DSprite = invitationButton.GetComponent<UI2DSprite>();
			if (ui2DSprite != null) {
				StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.UIDialogSButtonNo,
					(Sprite obj) => {
					ui2DSprite.sprite2D = obj;
				}));
			}

			//ラベル
			UILabel label = invitationButton.SearchChild("Label").GetComponent<UILabel>();
			if (label != null) {
				label.text = CommonText.Get("Invite");
			}
		}
	}

	/// <summary>
	/// Prefabインスタンスセット
	/// </summary>
	/// <param name="obj">テーブルViewプレハブ</param>
	private void setPrefabs(GameObject obj)
	{
		// Each lookup is by exact child name; if a lookup yields null, InitLoad skips the matching
		// block.
		profileBox = obj.SearchChild("ProfileBox");
		cardSprite = obj.SearchChild("CardSprite");
		nameBox = obj.SearchChild("NameBox");
		lvBox = obj.SearchChild("LvBox");
		attBox = obj.SearchChild("AttBox");
		defBox = obj.SearchChild("DefBox");
		hpBox = obj.SearchChild("HpBox");
		inviteBox = obj.SearchChild("InviteBox");
		commentBox = obj.SearchChild("CommentBox");
		profileEditButton = obj.SearchChild("ProfileEditButton");
		invitationButton = obj.SearchChild("InvitationButton");
	}
}
