/*
 * Holds the parts of the login bonus dialog and fills them from the bonus data in LoginModel.
 * InitView is the entry point, and its order matters. Sprites, including the stamp, load first,
 * then the sheet of day cells is filled, then the labels are written. The API data is cleared only
 * after that, since the sheet and labels read it. PlayAnimations waits for the controller to
 * finish opening before pushing today's stamp. The virtual SetSheet, SetLabels and ClearAPI,
 * together with isLogin, let a subclass read a different bonus response.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using BrireFen.WebApi;
using BrireFen.AssetBundleSystem;

public class LoginBonusDialogView : ArcMonoBehaviour
{
    #region  Resource Path
    private const string Path_Label = "OKButton";     // ラベル
    #endregion

    #region  Resources
    const int Layer_ForeGround = 12;
    const int MaxLoginBonus = 30;
    #endregion
    #region  Resources Path
    private const string UIBase = "UIParts";
    private const string OKButtonSpriteName = "_UI_Dialog_Button_No";
    #endregion
    #region Resource Path
    private const string UIPath = "UIParts02";
        private const string StampSpriteName = "LoginBonus_Stamp";
        private const string BubbleSpriteName = "LoginBonus_Bubble";
        private const string CharacterSpriteName = "LoginBonus_Jaxy";
    #endregion

    public string BackgroundSpriteName;
    public string TableSpriteName;

    public GameObject LoginBonusDialog;
    public UILabel TitleLabel;
    public UILabel SubTitleLabel;
    public UITable BonusSheet;
    public UILabel BonusMessageLabel;
    public UI2DSprite BonusBadgeSprite;
    public UI2DSprite BackGroundSprite;

    /// <summary>
    /// SetSheet indexes this by list position, so the bonus list must not have more entries than
    /// the array.
    /// </summary>
    public LoginBonusDialog_PartsComponent[] bonusIcons = new LoginBonusDialog_PartsComponent[MaxLoginBonus];

	List<Sprite> showSpriteList = new List<Sprite>();

    public GameObject OKButton;
    public UI2DSprite OKButtonSprite;

    public LoginModel LoginModelInstance
    {
        get;
        set;
    }
    /// <summary>
    /// Chooses which API response supplies the background name in preloadSprites.
    /// </summary>
    public bool isLogin = true;

    /// <summary>
    /// The cell whose stamp PlayAnimations pushes. It is the last status 2 entry set by
    /// SetBonusIcons, or null when there is none.
    /// </summary>
    LoginBonusDialog_PartsComponent todayBonus;
    /// <summary>
    /// Loaded in preloadSprites and given to every got cell in SetBonusIcons, so it must be loaded
    /// before SetSheet runs.
    /// </summary>
    Sprite stampSprite;

    protected Dictionary<string, Sprite> tempSpriteDic = null;

    /// <summary>
    /// Defaults only; preloadSprites replaces BackgroundSpriteName with the name from the API
    /// response.
    /// </summary>
    void Awake()
    {
        BackgroundSpriteName = "LoginBonus_Background_201504";
        TableSpriteName = "LoginBonus_Table";
    }

    /// <summary>
    /// タイトルのラベルの設定
    /// </summary>
    /// <param name="text">Text.</param>
    public void SetTitleLabel(string text)
    {
        if (TitleLabel != null)
            TitleLabel.text = text;
    }

    /// <summary>
    /// OKボタンのラベルの設定
    /// </summary>
    /// <param name="text">Text.</param>
    public void SetOkButtonLabel(string text)
    {
        
        var okLabel = GameObjectExtensions.SearchChild(OKButton, Path_Label).GetComponent<UILabel>();

        if (okLabel != null)
        {
            okLabel.text = text;
        }
    }

    /// <summary>
    /// サブタイトルのラベルの設定
    /// </summary>
    /// <param name="text">Text.</param>
    public void SetSubTitleLabel(string text)
    {
        if (SubTitleLabel != null)
            SubTitleLabel.text = text;
    }

    /// <summary>
    /// ボーナスメッセージラベルの設定
    /// </summary>
    /// <param name="text">Text.</param>
    public void SetBonusMessage(string text)
    {
        if (BonusMessageLabel != null)
            BonusMessageLabel.text = text;
    }

    /// <summary>
    /// バッヂの設定
    /// </summary>
    /// <param name="bonusBadge">Bonus badge.</param>
    public void SetBonusBadge(Sprite bonusBadge)
    {
        if (BonusBadgeSprite != null)
            BonusBadgeSprite.sprite2D = bonusBadge;
    }

    public IEnumerator InitView(Action callBack)
    {
        tempSpriteDic = new Dictionary<string, Sprite>();
        LoginModelInstance = LoginModel.GetInstance();
        yield return StartCoroutine(preloadSprites());
        SetOkButtonLabel(CommonText.Get("OkButtonText"));
        yield return StartCoroutine(SetSheet());
        SetLabels();
        yield return null;
        // Only this object's layer is set; child objects keep their own layers.
        gameObject.layer = Layer_ForeGround;
        ClearAPI();
        // The controller's callback activates the dialog, so the dialog appears only after its
        // content is filled.
        callBack();
        tempSpriteDic = null;
    }

    /// <summary>
    /// ダイアログが開き終わったら、今日のスタンプを押す
    /// </summary>
    /// <returns>The animations.</returns>
    /// <param name="controller">Controller.</param>
    public IEnumerator PlayAnimations(BrireFen.Dialog.LoginBonusDialogController controller)
    {
        // Waits one frame first, then polls isOpenCompleted every frame; with no status 2 cell
        // nothing is stamped.
        yield return null;
        while (!controller.isOpenCompleted)
        {
            yield return null;
        }
        if (todayBonus != null)
        {
            yield return StartCoroutine(todayBonus.PushStamp());
        }
    }


    #region SetBonusIcons
    /// <summary>
    /// ボーナスアイコンの表示設定
    /// </summary>
    /// <param name="bonusPars">Bonus pars.</param>
    /// <param name="bonusCount">Bonus count.</param>
    /// <param name="iconSprite">Icon sprite.</param>
    /// <param name="getStatus">Get status.</param>
    public void SetBonusIcons(LoginBonusDialog_PartsComponent bonusPars, int bonusCount, Sprite iconSprite, int getStatus)
    {
        if (bonusPars == null)
            return;

        bonusPars.BonusCount = bonusCount;
        bonusPars.BonusIcon = iconSprite;
        // Status 0 leaves the stamp as in the prefab, and 1 gets the stamp sprite. Status 2 also
        // gets it, but at alpha 0, and becomes todayBonus so PushStamp can reveal it later. If
        // several entries are 2, the last one wins.
        if (getStatus != 0)
        {
            bonusPars.BonusStamp = stampSprite;
            if (getStatus == 2)
            {
                bonusPars.StampSprite.alpha = 0f;
                todayBonus = bonusPars;
            }
        }
        bonusPars.gameObject.SetActive(true);
    }
    #endregion

    /// <summary>
    /// ログインボーナスのラベル設定
    /// </summary>
    public virtual void SetLabels()
    {
        string messageTemplate = CommonText.Get("Dialog_Message_LoginBonus_OutputTemplate");
        string messageFormat = CommonText.Get("Dialog_Message_LoginBonus");
        string itemString = string.Empty;
        // Each item becomes a line made from the template, with the name as argument 0 and the
        // count as argument 1. Every line starts with a newline, and the joined lines fill
        // argument 0 of the message format.
        if (LoginModelInstance.CheckLoginBonusAPI.LITEMINFO.Count > 0)
        {
            foreach (BrireFen.WebApi.L_ITEM_INFO value in LoginModelInstance.CheckLoginBonusAPI.LITEMINFO)
            {
                itemString = itemString + "\n" + string.Format(messageTemplate, value.ITEMNAME, value.ITEMCOUNT);
            }
        }

        // The title is filled with the login month from the same response.
        this.SetTitleLabel(CommonText.Get("Dialog_Title_LoginBonus", LoginModelInstance.CheckLoginBonusAPI.LOGINMONTH.ToString()));
        this.SetBonusMessage(string.Format(messageFormat, itemString));
    }

    /// <summary>
    /// APIデータのクリア
    /// </summary>
    public virtual void ClearAPI()
    {
        LoginModelInstance.ClearCheckLoginBonusAPI();
    }

    /// <summary>
    /// ボーナスのページを生成
    /// </summary>
    /// <returns>The sheet.</returns>
    public virtual IEnumerator SetSheet()
    {
		// Cell i gets entry i. The icon passed is always null, so each filled cell's icon sprite
		// is cleared. An empty list leaves every cell untouched.
		List<BrireFen.WebApi.L_LOGIN_BONUS> bonusList = LoginModelInstance.CheckLoginBonusAPI.LLOGINBONUS;

		if (bonusList.Count > 0)
        {
			Sprite iconSprite = null;
			int listCnt = 0;
            while (listCnt < bonusList.Count)
            {
				SetBonusIcons(bonusIcons[listCnt], bonusList[listCnt].LOGINCOUNT, iconSprite, bonusList[listCnt].GETSTATUS);
                listCnt++;
            }
        }
		yield return (0);
    }
    
    private IEnumerator preloadSprites()
    {
        yield return null;

        yield return StartCoroutine(loadSprite(OKButtonSpriteName, UIBase, (Sprite r) => { OKButtonSprite.sprite2D = r; }));


        if (isLogin)
        {
            BackgroundSpriteName = LoginModelInstance.CheckLoginBonusAPI.BACKGROUND;
        }
        else
        {
            BackgroundSpriteName = LoginModelInstance.CheckRookieBonusAPI.BACKGROUND;
        }

        yield return StartCoroutine(loadSprite(BackgroundSpriteName, UIPath, (Sprite r) => { BackGroundSprite.sprite2D = r; }));

        // Each load is awaited in turn, so the stamp sprite is ready when InitView moves on to
        // SetSheet.
        yield return StartCoroutine(loadSprite(StampSpriteName, UIPath, (Sprite r) => { stampSprite = r; })); 
    }

    /// <summary>
    /// Takes the asset name before the bundle path, the reverse of LoadSprite's order. The setter
    /// runs only when the loaded sprite is not named Card_Unknown; otherwise the target keeps its
    /// previous sprite.
    /// </summary>
    protected IEnumerator loadSprite(string assetName, string assetPath, Action<Sprite> tempSprite)
    {
        Sprite tempst = null;

        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(assetPath, assetName, (r) => { tempst = r; }));
		if (tempst.name != "Card_Unknown") {
			tempSprite (tempst);
		}
	}
}
