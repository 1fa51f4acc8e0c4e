/*
 * Drives a shared menu screen whose buttons depend on which menu scene opened it. Start waits one
 * frame, then builds four static tables of entries: card, costume, friend and other. Each entry
 * names either a scene to change to or a URL to open in the browser. InitializeScene picks the
 * table for OriginSceneName, adjusts per-visit state, labels the numbered buttons in order and
 * records index-to-key pairs in ViewMenuList. The sixteen OnButtonNNNClick handlers pass their
 * index to ButtonClick, which looks up the key and acts on the entry, while FinalizeScene hides
 * the buttons again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//
//共通のバナーボタン用のシーン
//
public class ShareMenuSceneController : SceneController
{
    //メニューの名前と遷移先SceneListの構造
    private class MeunList
    {
        public string Name;
        /// <summary>
        /// Scene passed to ChangeScene. FriendList, FriendApply and FriendReservation all name the
        /// FriendList scene.
        /// </summary>
        public string JumpSceneName;
        /// <summary>
        /// When true, ButtonClick changes to JumpSceneName. It is checked before IsJumpBrowser, so
        /// an entry with both flags set only changes scene.
        /// </summary>
        public bool IsChangeScene;
        public string JumpUrl;
        /// <summary>
        /// Opens JumpUrl in the external browser, but only when IsChangeScene is false.
        /// </summary>
        public bool IsJumpBrowser;
        /// <summary>
        /// Badge count. Above zero it shows the CountIcon, and values over countLabelMax show as
        /// 99+.
        /// </summary>
        public int CountLabel;
        //メニュー有効無効状態  [false=ボタンを使用不可]
        public bool isActive=true;
    }
    
    //スタンバイ状態
    public bool IsStandby = false;
    /// <summary>
    /// Chooses the table InitializeScene shows and decides how ButtonClick and OnBackButtonClick
    /// behave. It must be set before InitializeScene runs.
    /// </summary>
    public string OriginSceneName = string.Empty;
    private const int countLabelMax = 99;
    
    // Viewクラス
    public ShareMenuView shareMenuView;

    // Inquiryクラス
    private InquiryComponent inquiryComponent = new InquiryComponent();
    //カードメニュー
    static Dictionary<string, MeunList> CardMenuList;
    //衣装メニュー
    static Dictionary<string, MeunList> CostumeMenuList;
    //フレンドメニュー
    static Dictionary<string, MeunList> FriendMenuList;
    //その他メニュー
    static Dictionary<string, MeunList> EtcMenuList;
    //表示しているメニューリスト
    static Dictionary<int, string> ViewMenuList;

    private bool isBackButton = false;
    /// <summary>
    /// Set on a menu press and cleared only after a delay by buttonPressedFlgManupilator, so
    /// presses in between do nothing.
    /// </summary>
    private bool isMenuButtonPressed = false;

    void Start()
    {
        // IsStandby stays false until InitializeScene has labeled the buttons.
        IsStandby = false;
        StartCoroutine(InitLoad());
    }

    // 初期化時読み込み。 
    IEnumerator InitLoad()
    {
        // Waits one frame before building the tables.
        yield return 0;
        
        //共通TEXT呼出

        CardMenuList = new Dictionary<string, MeunList>();
        // The tables are static and rebuilt on each Start, which drops any isActive, JumpUrl or
        // CountLabel values set by an earlier InitializeScene.
        MeunList tempMenu = new MeunList();
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("DeckEdit");
        tempMenu.JumpSceneName = "EditDeck";
        tempMenu.IsChangeScene = true;
        // The dictionary key is what ViewMenuList stores. InitializeScene and ButtonClick look
        // entries up by this name, for example CostumeCharacterChange or FriendReservation.
        CardMenuList.Add("EditDeckButton", tempMenu);
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("CardStrengthen");
        tempMenu.JumpSceneName = "CardStrengthen";
        tempMenu.IsChangeScene = true;
        CardMenuList.Add("CardStrengthenButton", tempMenu);
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("CardLimitBreak");
        tempMenu.JumpSceneName = "CardLimitBreak";
        tempMenu.IsChangeScene = true;
        CardMenuList.Add("CardLimitBreakButton", tempMenu);
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("CardSell");
        tempMenu.JumpSceneName= "CardSell";
        tempMenu.IsChangeScene = true;
        CardMenuList.Add("SellCardButton", tempMenu);
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("CardBox");
        tempMenu.JumpSceneName = "CardBox";
        tempMenu.IsChangeScene = true;
        CardMenuList.Add("CardBoxButton", tempMenu);
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("CardBook");
        
        tempMenu.JumpSceneName = "CardBook";
        tempMenu.IsChangeScene = true;
        CardMenuList.Add("CardBookButton", tempMenu);

        //カードボックス拡張
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("CardLimitUp");
        
        tempMenu.JumpSceneName = "CardBoxExpand";
        tempMenu.IsChangeScene = true;
        CardMenuList.Add("CardLimitUp", tempMenu);

        CostumeMenuList = new Dictionary<string, MeunList>();
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("Costume_Change");
        tempMenu.JumpSceneName = "CostumeChange";
        tempMenu.IsChangeScene = true;
        CostumeMenuList.Add("CostumeChange", tempMenu);

        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("Costume_CharacterChange");
        tempMenu.JumpSceneName = "CostumeCharacterChange";
        tempMenu.IsChangeScene = true;
        CostumeMenuList.Add("CostumeCharacterChange", tempMenu);

        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("Costume_Enhance");
        tempMenu.JumpSceneName = "CostumeEnhance";
        tempMenu.IsChangeScene = true;
        CostumeMenuList.Add("CostumeEnhance", tempMenu);

        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("Costume_Book");
        tempMenu.JumpSceneName = "CostumeBook";
        tempMenu.IsChangeScene = true;
        CostumeMenuList.Add("CostumeBook", tempMenu);

        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("Costume_Recycle");
        tempMenu.JumpSceneName = "CostumeRecycle";
        tempMenu.IsChangeScene = true;
        CostumeMenuList.Add("CostumeRecycle", tempMenu);

        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("Costume_Box");
        tempMenu.JumpSceneName = "CostumeBox";
        tempMenu.IsChangeScene = true;
        CostumeMenuList.Add("CostumeBox", tempMenu);

        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("Costume_MaterialBox");
        tempMenu.JumpSceneName = "CostumeMaterialBox";
        tempMenu.IsChangeScene = true;
        CostumeMenuList.Add("CostumeMaterialBox", tempMenu);

        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("DressLimitUp");
        tempMenu.JumpSceneName = "CostumeBoxExpand";
        tempMenu.IsChangeScene = true;
        CostumeMenuList.Add("DressLimitUp", tempMenu);

        FriendMenuList = new Dictionary<string, MeunList>();
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("FriendList");
        tempMenu.JumpSceneName = "FriendList";
        tempMenu.IsChangeScene = true;
        // The three FriendList-scene entries are told apart in ButtonClick, which sets
        // FriendListView.TargetMode from the key.
        FriendMenuList.Add("FriendList", tempMenu);

        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("FriendApply");
        tempMenu.JumpSceneName = "FriendList";
        tempMenu.IsChangeScene = true;
        FriendMenuList.Add("FriendApply", tempMenu);
        
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("FriendRequest");
        tempMenu.JumpSceneName = "FriendList";
        tempMenu.IsChangeScene = true;
        FriendMenuList.Add("FriendReservation", tempMenu);
        
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("FriendSearch");
        tempMenu.JumpSceneName = "FriendSearch";
        tempMenu.IsChangeScene = true;
        FriendMenuList.Add("FriendSearch", tempMenu);
        
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("FriendInvitation");
        // The setting value is used as a format string with WebUrl as argument 0. InitializeScene
        // rebuilds this URL with the invite code appended.
        tempMenu.JumpUrl = string.Format(CommonSetting.Get("InviteURL"), SingletonMonoBehaviour<WebApiController>.Instance.WebUrl);
        tempMenu.IsJumpBrowser = true;
        FriendMenuList.Add("FriendInvitation", tempMenu);

        //EtcMenuList
        EtcMenuList = new Dictionary<string, MeunList>();
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("BGMSetting");
        tempMenu.JumpSceneName = "BGMSetting";
        tempMenu.IsChangeScene = true;
        EtcMenuList.Add("BGMSetting", tempMenu);
        
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("SoundSetting");
        tempMenu.JumpSceneName = "SoundSetting";
        tempMenu.IsChangeScene = true;
        EtcMenuList.Add("SoundSetting", tempMenu);
        
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("Profile");
        tempMenu.JumpSceneName = "ProfileDetail";
        tempMenu.IsChangeScene = true;
        EtcMenuList.Add("Profile", tempMenu);
        
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("Transfer");
        tempMenu.JumpSceneName = "TransferMenu";
        tempMenu.IsChangeScene = true;
        EtcMenuList.Add("Transfer", tempMenu);
        
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("Help");
        // Browser entries leave IsChangeScene false, so ButtonClick takes the OpenURL branch.
        tempMenu.JumpUrl = string.Format(CommonSetting.Get("HelpURL"), SingletonMonoBehaviour<WebApiController>.Instance.WebUrl);
        tempMenu.IsJumpBrowser = true;
        EtcMenuList.Add("Help", tempMenu);
        
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("Special");
        tempMenu.JumpSceneName = "Special";
        tempMenu.IsChangeScene = true;
        EtcMenuList.Add("Special", tempMenu);
        
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("WalkThrough");
        tempMenu.JumpSceneName = "WalkThrough";
        tempMenu.IsChangeScene = true;
        EtcMenuList.Add("WalkThrough", tempMenu);
        
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("PurchaseHistory");
        tempMenu.JumpSceneName = "PurchaseHistory";
        tempMenu.IsChangeScene = true;
        EtcMenuList.Add("PurchaseHistory", tempMenu);
        
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("Rule");
        tempMenu.JumpUrl = string.Format(CommonSetting.Get("PolicyURL"),SingletonMonoBehaviour<WebApiController>.Instance.WebUrl);
        tempMenu.IsJumpBrowser = true;
        EtcMenuList.Add("Rule", tempMenu);
        
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("Inquiry");
        tempMenu.JumpUrl = string.Format(CommonSetting.Get("InquiryURL"), SingletonMonoBehaviour<WebApiController>.Instance.WebUrl);
        tempMenu.IsJumpBrowser = true;
        // When the Etc menu opens, InitializeScene replaces this URL with the one from
        // InquiryComponent.
        EtcMenuList.Add("Inquiry", tempMenu);
        
        tempMenu = new MeunList();
        tempMenu.Name = CommonText.Get("Credit");
        tempMenu.JumpUrl = string.Format(CommonSetting.Get("CreditURL"),SingletonMonoBehaviour<WebApiController>.Instance.WebUrl);
        tempMenu.IsJumpBrowser = true;
        EtcMenuList.Add("Credit", tempMenu);

        // Menu presses are accepted once the tables exist.
        isMenuButtonPressed = false;
    }

    // <summary>
    // 初期化
    // </summary>
    public override void InitializeScene()
    {
        // Falls back to the card table when OriginSceneName matches no case. Copying a dictionary
        // copies only references, so its values are the same MeunList objects the static table
        // holds. The isActive, JumpUrl and CountLabel values set below therefore persist, and
        // ButtonClick reads them from the static table.
        Dictionary<string, MeunList> defaultMenuList = new Dictionary<string, MeunList>(CardMenuList);
        ViewMenuList = new Dictionary<int, string>();
        switch (OriginSceneName)
        {
            case "CardMenu":
                defaultMenuList = new Dictionary<string, MeunList>(CardMenuList);
                break;
            case "CostumeMenu":
                defaultMenuList = new Dictionary<string, MeunList>(CostumeMenuList);
                SqlCondition condition = new SqlCondition();
                condition.OrderBy("CHARACTER_ID");
                // Avatar rows are sorted by CHARACTER_ID. Row 0 is read directly, so at least one
                // row is required.
                List<BrireFen.WebApi.L_USER_AVATAR> tusr_avt = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR>(condition);
                int tempCheck = tusr_avt[0].CHARACTERID;
                // The loop stops at the first row whose CHARACTERID differs from the first row's,
                // so countAvt ends as 1 or 2. It only tells one distinct character apart from more
                // than one. Example: IDs 3,3,5 give 2, and IDs 3,3 give 1.
                int countAvt = 1;
                foreach (BrireFen.WebApi.L_USER_AVATAR d in tusr_avt)
                {
                    if (tempCheck != d.CHARACTERID)
                    {
                        countAvt++;
                        tempCheck = d.CHARACTERID;
                        break;
                    }
                }
                if (countAvt == 1)
                {
                    // With only one distinct character, the character change entry is marked
                    // inactive.
                    defaultMenuList["CostumeCharacterChange"].isActive = false;
                }
                else
                {
                    // Set to true explicitly because the shared entry may still hold false from an
                    // earlier visit.
                    defaultMenuList["CostumeCharacterChange"].isActive = true;
                }

                break;
            case "FriendMenu":
                defaultMenuList = new Dictionary<string, MeunList>(FriendMenuList);

                //ユーザデータから現在の招待コードのURLをつけて設定
                UserModel userModel = new UserModel();
                BrireFen.WebApi.U_STATUS userStatus = userModel.GetLocalUserStatus();
                // Appends ?k= and the invite code from local user status to the formatted invite
                // URL.
                defaultMenuList["FriendInvitation"].JumpUrl =  string.Format(CommonSetting.Get("InviteURL"), SingletonMonoBehaviour<WebApiController>.Instance.WebUrl) + "?k=" + userStatus.INVITECODE;

                //フレンド申請をしてる人数で表示を変更キャンセルはしてない
                defaultMenuList["FriendReservation"].CountLabel = 0;
                FriendModel fm = new FriendModel();
                List<FriendStateID> findst = new List<FriendStateID>();
                findst.Add(FriendStateID.Applied);
                List<BrireFen.WebApi.L_FRIEND> lf = fm.GetLocalUserFriend(findst);
                // Only friends in the Applied state are counted. The count is reset to 0 first
                // because the entry is shared and would otherwise keep an old number. A null or
                // empty result leaves 0, so no badge shows.
                if (lf != null && lf.Count > 0)
                {
                    defaultMenuList["FriendReservation"].CountLabel = lf.Count;
                }
                break;
            case "EtcMenu":
                defaultMenuList = new Dictionary<string, MeunList>(EtcMenuList);
                // The Inquiry URL is taken from InquiryComponent on each visit, replacing the one
                // built in InitLoad.
                defaultMenuList["Inquiry"].JumpUrl = inquiryComponent.getInquiryUrl();

                break;
        }

        // ボタンの名前から、リストを参照してボタンメニューをViewに送る
        int menuCount = 0;
        MeunList pList = new MeunList();
        // Buttons are filled in the order the dictionary enumerates its keys. ViewMenuList records
        // that order so a button index maps back to its key.
        foreach (string key in defaultMenuList.Keys)
        {
            defaultMenuList.TryGetValue(key, out pList);

            // Builds a two-digit suffix: 3 becomes 03 and 12 stays 12. This gives object names
            // MenuButton003 and MenuButton012, the same naming FinalizeScene uses.
            string orinName = menuCount.ToString();
            if (menuCount < 10)
            {
                orinName = "0" + orinName;
            }
Debug.Log("@@_Number=" + orinName);
            // ボタンテキストを設定する
            setLabelText("MenuButton0" + orinName, pList.Name, pList.isActive, pList.CountLabel);

            // ViewMenuList値の設定
            ViewMenuList.Add(menuCount, key);

            menuCount++;
        }

        // テーブルを敷き詰める
        GameObject table = gameObject.SearchChild("MenuTable");
        // repositionNow asks the UITable to lay out its children again now that the used buttons
        // are active.
        table.GetComponent<UITable>().repositionNow = true;

        // バックボタン、バナーの設定
        SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();

        string viewName = CommonText.Get("Title_" + OriginSceneName);
        // When no text exists for Title_ plus the scene name, the raw scene name is shown instead.
        if (viewName == null)
        {
            viewName = OriginSceneName;
        }
        SingletonMonoBehaviour<CommonRootView>.Instance.SetNavigationBarLable(viewName);


        //アクティブ解除
        IsStandby = true;
        // Clears isMenuButtonPressed after 0.30 seconds, which releases any flag left set by an
        // earlier menu press.
        StartCoroutine(buttonPressedFlgManupilator(false, 0.30f));

        // Back presses are accepted again for this visit.
        isBackButton = false;
    }

    // <summary>
    // 終了
    // </summary>
    public override void FinalizeScene()
    {
        base.FinalizeScene();

        IsStandby = false;
        
        gameObject.SearchChild("ScrollView").GetComponent<UIScrollView>().ResetPosition();
        // Walks the sixteen objects MenuButton000 to MenuButton015, hiding each one and its
        // CountIcon. The next InitializeScene then shows only the entries it labels. Missing
        // objects are skipped.
        for (int i = 0; i != 16; i++)
        {
            string orinName = i.ToString();
            if (i < 10)
            {
                orinName = "0" + orinName;
            }
            GameObject o = gameObject.SearchChild("MenuButton0" + orinName);
            if (o != null)
            {
                o.SetActive(false);

                o = o.SearchChild("CountIcon");
                if (o != null)
                {
                    o.SetActive(false);
                }
            }
        }

        // Clears the index-to-key pairs so none remain after the scene ends.
        ViewMenuList.Clear();
        
    }

    //　バックボタンが押された
    public override void OnBackButtonClick()
    {
        // Every known origin returns to MyRoom. The flag is cleared only if ChangeScene reports
        // failure. An unknown OriginSceneName leaves the flag set until the next InitializeScene.
        if (!isBackButton)
        {
            isBackButton = true;
            switch (OriginSceneName)
            {
                case "CardMenu":
                    if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("MyRoom"))
                    {
                        isBackButton = false;
                    }
                    break;
                case "CostumeMenu":
                    if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("MyRoom"))
                    {
                        isBackButton = false;
                    }
                    break;
                case "FriendMenu":
                    if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("MyRoom"))
                    {
                        isBackButton = false;
                    }
                    break;
                case "EtcMenu":
                    if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("MyRoom"))
                    {
                        isBackButton = false;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Each handler forwards a fixed index from 0 to 15, matching the indexes InitializeScene put
    /// in ViewMenuList. Unused buttons stay hidden because only setLabelText activates button
    /// objects.
    /// </summary>
    public void OnButton000Click()
    {
        ButtonClick(0);
    }
    public void OnButton001Click()
    {
        ButtonClick(1);
    }
    public void OnButton002Click()
    {
        ButtonClick(2);
    }
    public void OnButton003Click()
    {
        ButtonClick(3);
    }
    public void OnButton004Click()
    {
        ButtonClick(4);
    }
    public void OnButton005Click()
    {
        ButtonClick(5);
    }
    public void OnButton006Click()
    {
        ButtonClick(6);
    }
    public void OnButton007Click()
    {
        ButtonClick(7);
    }
    public void OnButton008Click()
    {
        ButtonClick(8);
    }
    public void OnButton009Click()
    {
        ButtonClick(9);
    }
    public void OnButton010Click()
    {
        ButtonClick(10);
    }
    public void OnButton011Click()
    {
        ButtonClick(11);
    }
    public void OnButton012Click()
    {
        ButtonClick(12);
    }
    public void OnButton013Click()
    {
        ButtonClick(13);
    }
    public void OnButton014Click()
    {
        ButtonClick(14);
    }
    public void OnButton015Click()
    {
        ButtonClick(15);
    }

    //ボタンを押されたとき
    private void ButtonClick(int meunId)
    {
        if (!isMenuButtonPressed)
        {
            // The flag is not cleared after navigating. The else branch below and InitializeScene
            // release it later.
            isMenuButtonPressed = true;

            // If OriginSceneName matches no case, this blank entry remains with both flags false,
            // so nothing happens.
            MeunList meuList = new MeunList();
            string meunKey = string.Empty;
            // Index to key through ViewMenuList, then key to entry through the static table. These
            // are the same objects InitializeScene adjusted.
            ViewMenuList.TryGetValue(meunId, out meunKey);

            switch (OriginSceneName)
            {
                case "CardMenu":
                    CardMenuList.TryGetValue(meunKey, out meuList);
                    break;
                case "CostumeMenu":
                    CostumeMenuList.TryGetValue(meunKey, out meuList);
                    break;
                case "FriendMenu":
                    // TargetMode is static and set before the scene changes, so FriendListView
                    // opens in the mode matching the key.
                    if (meunKey == "FriendList")
                    {
                        FriendListView.TargetMode = FriendMode.List;
                    }
                    if (meunKey == "FriendApply")
                    {
                        FriendListView.TargetMode = FriendMode.Apply;
                    }
                    if (meunKey == "FriendReservation")
                    {
                        FriendListView.TargetMode = FriendMode.Reservation;
                    }
                    if (meunKey == "FriendSearch")
                    {
                        FriendListView.TargetMode = FriendMode.Search;
                    }
                    FriendMenuList.TryGetValue(meunKey, out meuList);

                    break;
                case "EtcMenu":
                    EtcMenuList.TryGetValue(meunKey, out meuList);
                    break;
            }

            // A scene change wins over the browser when both flags are set. URL entries were built
            // with IsChangeScene false.
            if (meuList.IsChangeScene)
            {
                SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene(meuList.JumpSceneName);
            }
            else if (meuList.IsJumpBrowser)
            {
                Application.OpenURL(meuList.JumpUrl);
            }
        }
        else
        {
            // A press while the flag is set does nothing itself, but it clears the flag 0.50
            // seconds later so the next press goes through.
            StartCoroutine(buttonPressedFlgManupilator(false, 0.50f));
        }
    }

    /// <summary>
    /// Shows the named button, sets its caption, shows a badge when countLabel is above zero and
    /// passes the active state to the view. Does nothing when the object is missing.
    /// </summary>
    private void setLabelText(string name, string text, bool isActive, int countLabel)
    {
        GameObject obj = gameObject.SearchChild(name);
        if (obj != null)
        {
            obj.SetActive(true);
            UILabel label = obj.GetComponentInChildren<UILabel>();
            if (label != null)
            {
                label.text = text;
            }

            if (countLabel > 0)
            {
                GameObject countIcon = obj.SearchChild("CountIcon");
                if (countIcon != null)
                {
                    countIcon.SetActive(true);
                    label = countIcon.SearchChild("CountIconLabel").GetComponent<UILabel>();
                    if (label != null)
                    {
                        // Example: 150 shows 99+, 99 shows 99 and 5 shows 5.
                        if (countLabel > countLabelMax)
                        {
                            label.text = countLabelMax.ToString() + "+";
                        }
                        else
                        {
                            label.text = countLabel.ToString();
                        }
                    }
                }
            }
            // isActive is false only for an entry marked inactive, such as character change with a
            // single character.
            shareMenuView.isActiveButton(obj, isActive);
        }
        
    }
    /// <summary>
    /// Sets isMenuButtonPressed to isEnable after delayTime seconds. Every caller here passes
    /// false, so it only ever releases the flag.
    /// </summary>
    private IEnumerator buttonPressedFlgManupilator(bool isEnable, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        if (isEnable)
        {
            isMenuButtonPressed = true;
        }
        else
        {
            isMenuButtonPressed = false;
        }
    }
}
