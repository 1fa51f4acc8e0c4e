/*
 * Builds the detail panel for one friend from the L_FRIEND record in lFriend, which must be set
 * before InitLoad is called. InitLoad creates a FriendModel and looks up the named child objects
 * through setPrefabs. It then chooses the action buttons and the navigation title from
 * FriendListView.TargetMode, and fills each box it found. Each box gets a background sprite,
 * loaded by a coroutine from the UIParts asset path, and label text taken from CommonText or from
 * the friend record. SetButtonActive, SetFavoriteLabelText and SetCardDetailCollider are public
 * and can be called again after setup to change button, favorite or card tap state.
 */
using System.Collections.Generic;
using UnityEngine;
using BrireFen.AssetBundleSystem;
using BrireFen.WebApi;

public class FriendInfoView : ArcMonoBehaviour
{
    /// <summary>
    /// Asset bundle path passed to every sprite load in InitLoad; the sprite names passed with it
    /// come from ResourceName.
    /// </summary>
    private const string UiAssetPath = "UIParts";
    private const string UiAssetCardPath = "Card";

    /// <summary>
    /// Replaced with a new model on every InitLoad call; InitLoad uses it to turn LASTACCESSDATE
    /// into the last login text.
    /// </summary>
    public FriendModel friendModel = null;
    /// <summary>
    /// Sprite names looked up under UiAssetPath. Several boxes share one name: the attack, defense,
    /// HP and last login boxes all use CardDetailBackgroundCost.
    /// </summary>
    public struct ResourceName
    {
        public const string CardDetailBackgroundCost = "Player_Detail_Status_Background";
        public const string PlayerDetailCommentBackground = "Player_Detail_Comment_Background";
        public const string CostumeDetailUnlock = "Costume_Detail_Unlock";
        public const string BlankWhite = "Player_Detail_Comment_Background";
        public const string UIDialogSButtonNo = "_UI_Dialog_S_Button_No";
        public const string ButtonCircle = "Button_Circle";
        public const string CardCardBoxSecret = "Card_Card_Box_Secret";
        public const string PlayerDetailBackground = "Player_Detail_Background";
        public const string CostumeRecycleIconLock = "Costume_Recycle_Icon_Lock";
        public const string UITitleButton = "_UI_Title_Button";
        public const string UICardShadowM = "_UI_CardShadow_M";
    }
    /*
    //---------------------------------------
    //プロパティ
    //---------------------------------------
    */
    public BrireFen.WebApi.L_FRIEND lFriend { get; set; }

    /// <summary>
    /// Each child reference below starts null and is set only by setPrefabs. InitLoad skips any box
    /// whose reference is null, but SetButtonActive and SetFavoriteLabelText use the button
    /// references directly.
    /// </summary>
    private GameObject attBox { get; set; }

    private GameObject avatarSprite { get; set; }

    private GameObject background { get; set; }

    private GameObject cardSprite { get; set; }

    private GameObject defBox { get; set; }

    private GameObject hpBox { get; set; }

    private GameObject lastLoginBox { get; set; }

    private GameObject commentBox { get; set; }

    private GameObject favoriteButton { get; set; }

    private GameObject favoriteCancelButton { get; set; }

    private GameObject friendNameBox { get; set; }

    private GameObject hpLabel { get; set; }

    private GameObject removeButton { get; set; }

    private GameObject requestButton { get; set; }

    private GameObject requestCancelButton { get; set; }

    private GameObject approveButton { get; set; }

    private GameObject cancelButton { get; set; }

    /*
    //---------------------------------------
    //メソッド
    //---------------------------------------
    */

    /// <summary>
    /// 初期化
    /// </summary>
    public void Awake()
    {
    }

    /// <summary>
    /// 初期ロード
    /// </summary>
    public void InitLoad()
    {
        // モデル初期化
        friendModel = new FriendModel();

        // プレファブを設定する
        this.setPrefabs(this.gameObject);

        // ボタンの表示設定を行う
        this.SetButtonActive();

        // Naviタイトルの設定を行う
        this.setNaviTitle();

        // 背景を設定する
        if (this.background != null)
        {
            // The load runs as a coroutine on this object, so sprite2D is set in the callback,
            // possibly after InitLoad has returned. The same pattern repeats for every box below.
            UI2DSprite sprite = this.background.GetComponent<UI2DSprite>();
            if (sprite != null)
            {
                this.StartCoroutine(AssetBundleResources.Instance.LoadSprite(
                    UiAssetPath, ResourceName.PlayerDetailBackground, obj =>
                    {
                        sprite.sprite2D = obj;
                    }));
            }
        }

        // お気に入りボタンを設定する
        if (this.favoriteButton != null)
        {
            UI2DSprite sprite = this.favoriteButton.GetComponent<UI2DSprite>();
            if (sprite != null)
            {
                this.StartCoroutine(AssetBundleResources.Instance.LoadSprite(
                    UiAssetPath, ResourceName.CostumeRecycleIconLock, obj =>
                    {
                        sprite.sprite2D = obj;
                    }));
            }
        }

        // お気に入り解除ボタンを設定する
        if (this.favoriteCancelButton != null)
        {
            UI2DSprite sprite = this.favoriteCancelButton.GetComponent<UI2DSprite>();
            if (sprite != null)
            {
                this.StartCoroutine(AssetBundleResources.Instance.LoadSprite(
                    UiAssetPath, ResourceName.CostumeDetailUnlock, obj =>
                    {
                        sprite.sprite2D = obj;
                    }));
            }
        }

        // リクエスト拒否ボタンを設定する
        if (this.requestCancelButton != null)
        {
            UI2DSprite sprite = this.requestCancelButton.GetComponent<UI2DSprite>();
            if (sprite != null)
            {
                this.StartCoroutine(AssetBundleResources.Instance.LoadSprite(
                    UiAssetPath, ResourceName.UIDialogSButtonNo, obj =>
                    {
                        sprite.sprite2D = obj;
                    }));
            }
            // The caption sits on a child named Label. The caption and the sprite are set
            // independently, so the caption is still written when the object has no UI2DSprite.
            UILabel label = this.requestCancelButton.SearchChild("Label").GetComponent<UILabel>();
            if (label != null)
            {
                label.text = CommonText.Get("Refuse", new string[0]);
            }
        }

        // リクエストボタンを設定する
        if (this.requestButton != null)
        {
            UI2DSprite sprite = this.requestButton.GetComponent<UI2DSprite>();
            if (sprite != null)
            {
                this.StartCoroutine(AssetBundleResources.Instance.LoadSprite(
                    UiAssetPath, ResourceName.ButtonCircle, obj =>
                    {
                        sprite.sprite2D = obj;
                    }));
            }
            UILabel label = this.requestButton.SearchChild("Label").GetComponent<UILabel>();
            if (label != null)
            {
                label.text = CommonText.Get("Apply", new string[0]);
            }
        }

        // 削除ボタンを設定する
        if (this.removeButton != null)
        {
            // The remove, request cancel and cancel buttons all use the UIDialogSButtonNo sprite
            // and differ only in their caption key.
            UI2DSprite sprite = this.removeButton.GetComponent<UI2DSprite>();
            if (sprite != null)
            {
                this.StartCoroutine(AssetBundleResources.Instance.LoadSprite(
                    UiAssetPath, ResourceName.UIDialogSButtonNo, obj =>
                    {
                        sprite.sprite2D = obj;
                    }));
            }
            UILabel label = this.removeButton.SearchChild("Label").GetComponent<UILabel>();
            if (label != null)
            {
                label.text = CommonText.Get("Revert", new string[0]);
            }
        }

        // 解除ボタンを設定する
        if (this.cancelButton != null)
        {
            UI2DSprite sprite = this.cancelButton.GetComponent<UI2DSprite>();
            if (sprite != null)
            {
                this.StartCoroutine(AssetBundleResources.Instance.LoadSprite(
                    UiAssetPath, ResourceName.UIDialogSButtonNo, obj =>
                    {
                        sprite.sprite2D = obj;
                    }));
            }
            UILabel label = this.cancelButton.SearchChild("Label").GetComponent<UILabel>();
            if (label != null)
            {
                label.text = CommonText.Get("Release", new string[0]);
            }
        }

        // 承認ボタンを設定する
        if (this.approveButton != null)
        {
            UI2DSprite sprite = this.approveButton.GetComponent<UI2DSprite>();
            if (sprite != null)
            {
                this.StartCoroutine(AssetBundleResources.Instance.LoadSprite(
                    UiAssetPath, ResourceName.UITitleButton, obj =>
                    {
                        sprite.sprite2D = obj;
                    }));
            }
            UILabel label = this.approveButton.SearchChild("Label").GetComponent<UILabel>();
            if (label != null)
            {
                label.text = CommonText.Get("Approve", new string[0]);
            }
        }

        // フレンド名表示エリアを設定する
        if (this.friendNameBox != null)
        {
            UI2DSprite sprite = this.friendNameBox.GetComponent<UI2DSprite>();
            if (sprite != null)
            {
                this.StartCoroutine(AssetBundleResources.Instance.LoadSprite(
                    UiAssetPath, ResourceName.PlayerDetailCommentBackground, obj =>
                    {
                        sprite.sprite2D = obj;
                    }));
            }
            UILabel label = this.friendNameBox.SearchChild("Label").GetComponent<UILabel>();
            if (label != null)
            {
                // Reads lFriend directly, so lFriend must be non-null whenever a FriendNameBox
                // child exists.
                label.text = this.lFriend.FRIENDNAME;
            }
        }

        // カードエリアを設定する
        if (this.cardSprite != null)
        {
            // カードスプライト
            var cardSp = this.cardSprite.GetComponent<CardSpriteComponent>();
            // The card art is set only when a CardSpriteComponent exists. The tap is switched off
            // through SetCardDetailCollider in either case, which needs a UIButton on the same
            // object.
            if (cardSp != null)
            {
                // The leader card id from the friend record selects the card art, drawn at the
                // small size.
                cardSp.SetCardSprite(this.lFriend.LEADERCARDID, CardSpriteSize.Small);
            }
            // カード詳細コライダー
            this.SetCardDetailCollider(false);
        }

        // 攻撃表示エリアを設定する
        if (this.attBox != null)
        {
            UI2DSprite sprite = this.attBox.GetComponent<UI2DSprite>();
            if (sprite != null)
            {
                this.StartCoroutine(AssetBundleResources.Instance.LoadSprite(
                    UiAssetPath, ResourceName.CardDetailBackgroundCost, obj =>
                    {
                        sprite.sprite2D = obj;
                    }));
            }
            // Each stat box has two child labels: Label for the caption text and Value for the
            // number from the friend record.
            UILabel label = this.attBox.SearchChild("Label").GetComponent<UILabel>();
            if (label != null)
            {
                label.text = CommonText.Get("SongPower", new string[0]);
            }
            // The label variable is reused for the Value child. ATT goes through plain ToString
            // with no formatting, so a value of 1250 shows as 1250.
            label = this.attBox.SearchChild("Value").GetComponent<UILabel>();
            if (label != null)
            {
                label.text = this.lFriend.ATT.ToString();
            }
        }

        // 防御表示エリアを設定する
        if (this.defBox != null)
        {
            UI2DSprite sprite = this.defBox.GetComponent<UI2DSprite>();
            if (sprite != null)
            {
                this.StartCoroutine(AssetBundleResources.Instance.LoadSprite(
                    UiAssetPath, ResourceName.CardDetailBackgroundCost, obj =>
                    {
                        sprite.sprite2D = obj;
                    }));
            }
            UILabel label = this.defBox.SearchChild("Label").GetComponent<UILabel>();
            if (label != null)
            {
                label.text = CommonText.Get("Def", new string[0]);
            }
            label = this.defBox.SearchChild("Value").GetComponent<UILabel>();
            if (label != null)
            {
                label.text = this.lFriend.DEF.ToString();
            }
        }

        // HP表示エリアを設定する
        if (this.hpBox != null)
        {
            UI2DSprite sprite = this.hpBox.GetComponent<UI2DSprite>();
            if (sprite != null)
            {
                this.StartCoroutine(AssetBundleResources.Instance.LoadSprite(
                    UiAssetPath, ResourceName.CardDetailBackgroundCost, obj =>
                    {
                        sprite.sprite2D = obj;
                    }));
            }
            UILabel label = this.hpBox.SearchChild("Label").GetComponent<UILabel>();
            if (label != null)
            {
                label.text = CommonText.Get("HP", new string[0]);
            }
            label = this.hpBox.SearchChild("Value").GetComponent<UILabel>();
            if (label != null)
            {
                label.text = this.lFriend.HP.ToString();
            }
        }

        // 最終ログイン表示エリアを設定する
        if (this.lastLoginBox != null)
        {
            UI2DSprite sprite = this.lastLoginBox.GetComponent<UI2DSprite>();
            if (sprite != null)
            {
                this.StartCoroutine(AssetBundleResources.Instance.LoadSprite(
                    UiAssetPath, ResourceName.CardDetailBackgroundCost, obj =>
                    {
                        sprite.sprite2D = obj;
                    }));
            }
            UILabel label = this.lastLoginBox.SearchChild("Label").GetComponent<UILabel>();
            if (label != null)
            {
                label.text = CommonText.Get("LastLogin", new string[0]);
            }
            label = this.lastLoginBox.SearchChild("Value").GetComponent<UILabel>();
            if (label != null)
            {
                // CalDate on the model created at the top of InitLoad produces the display text
                // for LASTACCESSDATE. This is why the model is built before anything else in
                // InitLoad.
                label.text = this.friendModel.CalDate(this.lFriend.LASTACCESSDATE);
            }
        }

        // コメント表示エリアを設定する
        if (this.commentBox != null)
        {
            UI2DSprite sprite = this.commentBox.GetComponent<UI2DSprite>();
            if (sprite != null)
            {
                this.StartCoroutine(AssetBundleResources.Instance.LoadSprite(
                    UiAssetPath, ResourceName.PlayerDetailCommentBackground, obj =>
                    {
                        sprite.sprite2D = obj;
                    }));
            }
            UILabel label = this.commentBox.SearchChild("Label").GetComponent<UILabel>();
            if (label != null)
            {
                // The comment is shown exactly as stored in the record; this method does not trim
                // or shorten it.
                label.text = this.lFriend.COMMENT;
            }
        }
    }

    /// <summary>
    /// プレファブを照合する
    /// </summary>
    /// <param name="obj">GameObject.</param>
    private void setPrefabs(GameObject obj)
    {
        // Matches each field to a child of the given object by exact name; InitLoad passes this
        // view's own object. This must run before SetButtonActive, which calls SetActive on the
        // button references without checking them for null.
        this.attBox = obj.SearchChild("AttBox");
        this.avatarSprite = obj.SearchChild("AvatarSprite");
        this.background = obj.SearchChild("Background");
        this.cardSprite = obj.SearchChild("CardSprite");
        this.defBox = obj.SearchChild("DefBox");
        this.hpBox = obj.SearchChild("HpBox");
        this.lastLoginBox = obj.SearchChild("LastLoginBox");
        this.commentBox = obj.SearchChild("CommentBox");
        this.friendNameBox = obj.SearchChild("FriendNameBox");
        this.hpLabel = obj.SearchChild("HpLabel");
        this.removeButton = obj.SearchChild("RemoveButton");
        this.requestButton = obj.SearchChild("RequestButton");
        this.requestCancelButton = obj.SearchChild("RequestCancelButton");
        this.approveButton = obj.SearchChild("ApproveButton");
        this.cancelButton = obj.SearchChild("CancelButton");
    }

    /// <summary>
    /// Setups the navi title.
    /// </summary>
    private void setNaviTitle()
    {
        // Stays empty for any mode the switch does not list, and that empty text is then sent to
        // the navigation bar.
        string labelText = string.Empty;

        // Apply, Search and Reservation all get the not-friend title, and List gets the friend
        // info title.
        switch (FriendListView.TargetMode)
        {
            case FriendMode.Apply:
                labelText = CommonText.Get("Title_Not_Friend", new string[0]);
                break;

            case FriendMode.List:
                labelText = CommonText.Get("Title_FriendInfo", new string[0]);
                break;

            case FriendMode.Search:
                labelText = CommonText.Get("Title_Not_Friend", new string[0]);
                break;

            case FriendMode.Reservation:
                labelText = CommonText.Get("Title_Not_Friend", new string[0]);
                break;

            case FriendMode.StageSelect:
                // From stage select the title depends on the friend record. Only STATEID 1 gets
                // the friend info title; any other value, such as 0 or 2, gets the not-friend
                // title.
                if (this.lFriend.STATEID == 1)
                {
                    labelText = CommonText.Get("Title_FriendInfo", new string[0]);
                }
                else
                {
                    labelText = CommonText.Get("Title_Not_Friend", new string[0]);
                }
                break;
        }
        // Writes to the shared CommonRootView singleton, so the navigation bar label changes for
        // the whole screen and not just for this view.
        SingletonMonoBehaviour<CommonRootView>.Instance.SetNavigationBarLable(labelText);
    }

    /// <summary>
    /// ボタンの表示設定
    /// </summary>
    public void SetButtonActive()
    {
        // 全てのボタンを非表示にする
        this.removeButton.SetActive(false);
        // All five buttons are hidden first, so a repeated call after a mode change leaves only
        // the new mode's buttons showing. Every one of these references must be set, or SetActive
        // throws a NullReferenceException.
        this.requestButton.SetActive(false);
        this.requestCancelButton.SetActive(false);
        this.approveButton.SetActive(false);
        this.cancelButton.SetActive(false);

        switch (FriendListView.TargetMode)
        {
            case FriendMode.Apply:
                this.removeButton.SetActive(true);
                break;

            case FriendMode.List:
                this.cancelButton.SetActive(true);
                // In list mode the cancel button is shown first. When FAVORITE is 1,
                // SetFavoriteLabelText then hides it again, so a favorite friend ends up with no
                // cancel button; any other value keeps it shown.
                if (this.lFriend.FAVORITE == 1)
                {
                    this.SetFavoriteLabelText(true);
                }
                else
                {
                    this.SetFavoriteLabelText(false);
                }
                break;

            case FriendMode.Search:
                this.requestButton.SetActive(true);
                break;

            case FriendMode.Reservation:
                this.approveButton.SetActive(true);
                this.requestCancelButton.SetActive(true);
                break;

            // Stage select shows no action buttons; all of them stay hidden from the reset above.
            case FriendMode.StageSelect:
                break;
        }
    }

    /// <summary>
    /// Fs the favorite label text.
    /// </summary>
    /// <param name="isFavorite">お気に入りかどうか</param>
    public void SetFavoriteLabelText(bool isFavorite)
    {
        // Updates the option button on the shared CommonRootController. A favorite gets the
        // FavoriteUnset caption and the cancel button is hidden; a non-favorite gets the
        // FavoriteSet caption and the cancel button is shown. cancelButton must already be set.
        if (isFavorite)
        {
            this.cancelButton.SetActive(false);
            SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(CommonText.Get("FavoriteUnset", new string[0]));
        }
        else
        {
            this.cancelButton.SetActive(true);
            SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(CommonText.Get("FavoriteSet", new string[0]));
        }
    }

    /// <summary>
    /// カード詳細を有効にするかどうかを設定する
    /// </summary>
    /// <param name="isView">表示している時 : <c>true</c>, 表示していない時 : <c>false</c></param>
    public void SetCardDetailCollider(bool isView)
    {
        // カードの表示を切り替え
        this.cardSprite.GetComponent<UIButton>().isEnabled = isView;
    }
}
