using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using System.Collections;
using System.Collections.Generic;
using System;

using System.Security.Cryptography;
using System.Text;
#if UNITY_EDITOR
using UnityEditor;
#endif

/// <summary>
/// PvPデッキ
/// </summary>
public class MC_PvPDeck : MonoBehaviour
{
    private struct ResourceName
    {
        public const string UiParts = "Parts_640x1136px";
        public const string UiCardSelectParts = "Parts_CardSelectMock";

        public const string PageDotDisable = "_UI_PageDot_Disable";
        public const string PageDotEnable = "_UI_PageDot_Enable";

        public const string UIArrowLsizeL = "_UI_Arrow_Lsize_L";
        public const string UIArrowLsizeR = "_UI_Arrow_Lsize_R";

        public const string SwitchMainDeckGrayButton = "_UI_Dialog_S_Button_No";
        public const string SwitchMainDeckButton = "_UI_Dialog_S_Button_Yes";
        public const string UIDialogButtonOK = "_UI_Dialog_Button_OK";

        public const string DeckStatusBackground = "Card_Deck_Formation_BackGround_info";

        public const string DeckBackground = "main_bg.png";
        public const string DeckFrame = "Card_Loading_BackCard";
        public const string DeckInfoBackground = "Card_Deck_Formation_DeckNumber";
        public const string DeckStatusHeadBackground = "Card_Deck_Parameter";

        public const string DeckStarImage = "deck_set_icon.png";

        public const string MultiSelectButton = "_UI_Dialog_S_Button_No";

        public const string GroupName = "deck_name.png";

        public const string DeckParam = "deck_bg_sub.png";
    }

    private struct TextName
    {
        public const string DeckName = "DeckName";
        public const string DeckNo = "DeckNo";
    }

    private Dictionary<int, UserCard[]> userDeckCardDataDic;
    private Dictionary<int, PvPDeckStatus> userDeckStatusDic;

    private GameObject deckScrollViewObject;
    public GameObject[] DeckObjects;

    private GameObject deckChangeLeftButton;
    private GameObject deckChangeRightButton;

    private Text deckNameLabel;
    private Text deckNoLabel;

    private Text valueAttTotalLabelA;
    private Text valueDefTotalLabelA;
    private Text valueHPTotalLabelA;
    private Text valueCostTotalLabelA;

    private Text valueAttTotalLabelB;
    private Text valueDefTotalLabelB;
    private Text valueHPTotalLabelB;
    private Text valueCostTotalLabelB;

    private Text valueAttTotalLabelC;
    private Text valueDefTotalLabelC;
    private Text valueHPTotalLabelC;
    private Text valueCostTotalLabelC;

    private Text valueTotalLabel;
    private Text valueCostLabel;

    private GameObject changeMainDeckButton;
    private GameObject buttonOK;

    private Image[] deckDotSprites;
    public HorizontalScrollSnap HorizontalScrollSnap;

    private Sprite selectDeckDotEnableSprite;
    private Sprite selectDeckDotDisableSprite;

    private Sprite switchMainDeckEnableSprite;
    private Sprite switchMainDeckDisableSprite;

    public List<int> UserPvPDeckCardIds = new List<int>();
    private int[] deckQueue = { 0, 0, 1, 2, 3, 4, 6, 7, 8, 9, 5 };

    private const string DeckParentObjectName = "DeckView";
    private const string DeckScrollViewObjectName = "DeckScrollView";

    private const string DeckObjectName = "Deck";
    private const string DeckCardObjectName = "Card";
    private const string DeckStatusObjectName = "DeckStatus";
    private const string DeckParamObjectName = "DeckParam";

    private const string ChangeLeftObjectName = "ChangeLeft";
    private const string ChangeRightObjectName = "ChangeRight";

    public int DeckIdStartNum = 1;
    public int DeckCardIdStartNum = 1;
    public int DeckMaxCount = 9;
    public int DeckCardMaxCount = 9;
    private const string FriendCardObjectName = "FriendCard";
    private const string CardFrameObjectName = "Frame";

    private const string UiPartsAssetPath = "uiparts";

    public int initViewDeckId { get; private set; }
    public int SelectDeckId { get; private set; }
    public int MainDeckId { get; private set; }
    public int DeckMaxCost { get; private set; }
    public int GroupId { get; set; }
    public UserCard[] UserCards { get; private set; }

    void Awake()
    {
        string DisabledPvPDecks = Singleton<MC_CommonSetting>.getInstance.Get("PVP_DECK_MAX_COUNT");
        if (string.IsNullOrEmpty(DisabledPvPDecks))
        {
            DeckMaxCount = 1;
        }
        //スワイプ取得
        if (GameObject.Find(DeckScrollViewObjectName) != null && DeckMaxCount != 1)
        {
            HorizontalScrollSnap = GameObject.Find(DeckScrollViewObjectName).GetComponent<HorizontalScrollSnap>();
            if (HorizontalScrollSnap != null)
            {
                HorizontalScrollSnap.onEndSnap = new HorizontalScrollSnap.OnEndSnapCallback(OnEndSnap);
            }
        }
    }
    void Start()
    {

    }

    public IEnumerator Init(int initViewDeckId)
    {
        GroupId = 1;//とりあえず１で固定

        loadUserDeckData();
        loadUserDeckCardData();
        loadUserDeckStatus(GroupId);

        UserCards = getDeckCards();

        if (initViewDeckId == 0)
        {
            initViewDeckId = MainDeckId;
        }
        StartCoroutine(settingObjects());
        SetDeckCards();
        if (initViewDeckId < DeckIdStartNum || initViewDeckId > DeckIdStartNum + DeckMaxCount - 1)
        {
            SelectDeckId = MainDeckId;
        }
        else
        {
            SelectDeckId = initViewDeckId;
        }

        StartCoroutine(ChangeDeck(SelectDeckId));
        yield break;
    }

    void Update()
    {
    }

    void OnEndSnap(int screen)
    {
        SelectDeckId = screen + DeckIdStartNum;
        UpdateDeckTotalParameter();
        ChangeDeckObject();
        SetDeckTotalParameter();
        updateMainDeckButtonEnable();
        Singleton<MC_GameMaster>.getInstance.LastSelectedDeckId = SelectDeckId;
    }

    public void TabChange(int groupId)
    {
    }

    public void DeckAnimation(int groupId)
    {
    }

    public void RegisterUserDeckList(List<U_PVP_DECK> userDeckList)
    {
        List<U_PVP_DECK> exUserDeckList = Singleton<MC_LocalData>.getInstance.loadData<U_PVP_DECK>();

        int cardId = 0;
        int deckId = 0;
        int deckOrder = 0;
        for (int i = 0; i < userDeckList.Count; i++)
        {
            cardId = userDeckList[i].ID_CARD_ID;
            deckId = userDeckList[i].DECK_ID;
            deckOrder = userDeckList[i].DECK_ORDER;
            if (cardId != -1)
            {
                exUserDeckList.RemoveAll(x => (x.DECK_ID == deckId && x.DECK_ORDER == deckOrder));
                exUserDeckList.Add(userDeckList[i]);
            }
            else
            {
                exUserDeckList.RemoveAll(x => (x.DECK_ID == deckId && x.DECK_ORDER == deckOrder));
            }
        }
        Singleton<MC_LocalData>.getInstance.saveData(exUserDeckList);

        loadUserDeckData();
        loadUserDeckCardData();
    }

    public void RegisterUserDeckList(int deckId, List<U_PVP_DECK> userDeckList)
    {
        List<U_PVP_DECK> exUserDeckList = Singleton<MC_LocalData>.getInstance.loadData<U_PVP_DECK>();

        exUserDeckList.RemoveAll(x => x.DECK_ID == deckId);
        for (int i = 0; i < userDeckList.Count; i++)
        {
            exUserDeckList.Add(userDeckList[i]);
        }
        Singleton<MC_LocalData>.getInstance.saveData(exUserDeckList);

        loadUserDeckData();
        loadUserDeckCardData();
    }

    public void RegisterUserDeck(U_PVP_DECK userDeck)
    {
        List<U_PVP_DECK> exUserDeckList = Singleton<MC_LocalData>.getInstance.loadData<U_PVP_DECK>();

        for (int i = 0; i < exUserDeckList.Count; i++)
        {
            if (exUserDeckList[i].DECK_ID == userDeck.DECK_ID && exUserDeckList[i].DECK_ORDER == userDeck.DECK_ORDER)
            {
                exUserDeckList[i] = userDeck;
            }
        }
        Singleton<MC_LocalData>.getInstance.saveData(exUserDeckList);

        loadUserDeckCardData(userDeck.DECK_ID);
    }

    public void RegisterUserDeckStatusList(List<U_PVP_DECK_STATUS> userDeckStatusList)
    {
        List<U_PVP_DECK_STATUS> exUserDeckStatusList = Singleton<MC_LocalData>.getInstance.loadData<U_PVP_DECK_STATUS>();

        int deckId = 0;
        int groupId = 0;
        for (int i = 0; i < userDeckStatusList.Count; i++)
        {
            deckId = userDeckStatusList[i].DECK_ID;
            groupId = userDeckStatusList[i].GROUP_ID;
            if (deckId != -1 && groupId != -1)
            {
                exUserDeckStatusList.RemoveAll(x => (x.DECK_ID == deckId && x.GROUP_ID == groupId));
                exUserDeckStatusList.Add(userDeckStatusList[i]);
            }
            else
            {
                exUserDeckStatusList.RemoveAll(x => (x.DECK_ID == deckId && x.GROUP_ID == groupId));
            }
        }
        Singleton<MC_LocalData>.getInstance.saveData(exUserDeckStatusList);

        loadUserDeckStatus(GroupId);
    }

    public void RegisterUserDeckStatus(U_PVP_DECK_STATUS userDeckStatus)
    {

    }

    public void UpdateUserMainDeck(int mainDeckId)
    {
        MainDeckId = mainDeckId;
        List<U_STATUS> uStatusList = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>();
        if (uStatusList != null && uStatusList.Count > 0)
        {
            uStatusList[0].MAIN_DECK_ID = mainDeckId;
            MC_User.SetU_Status(uStatusList[0]);
        }
    }

    public bool CheckExistDeckLeaderCard(int deckId)
    {
        if (userDeckCardDataDic != null && userDeckCardDataDic.ContainsKey(deckId))
        {
            return userDeckCardDataDic[deckId][0] != null;
        }

        return false;
    }


    private void loadUserDeckData()
    {
        List<U_STATUS> uStatusList = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>();
        if (uStatusList == null || uStatusList.Count == 0)
        {
            MainDeckId = 0;
            DeckMaxCost = 0;
        }
        else
        {
            MainDeckId = uStatusList[0].MAIN_DECK_ID;
            DeckMaxCost = uStatusList[0].CARD_COST_MAX;
        }
    }

    private void loadUserDeckStatus(int groupId)
    {
        if (userDeckStatusDic == null)
        {
            userDeckStatusDic = new Dictionary<int, PvPDeckStatus>();
        }
        else
        {
            userDeckStatusDic.Clear();
        }
        List<U_PVP_DECK_STATUS> userDeckStatusList = Singleton<MC_LocalData>.getInstance.loadData<U_PVP_DECK_STATUS>();

        for (int i = DeckIdStartNum; i <= DeckMaxCount; i++)
        {
            userDeckStatusDic.Add(i, new PvPDeckStatus()
            {
                TotalAttack = 0,
                TotalCost = 0,
                TotalDefense = 0,
                TotalHp = 0
            });
        }

        if (userDeckStatusList != null)
        {
            int deckId = 0;
            for (int i = 0; i < userDeckStatusList.Count; i++)
            {
                deckId = userDeckStatusList[i].DECK_ID;
                if (userDeckStatusList[i].GROUP_ID == groupId && userDeckStatusDic.ContainsKey(deckId))
                {
                    userDeckStatusDic[deckId].TotalAttack = userDeckStatusList[i].ATT_TOTAL;
                    userDeckStatusDic[deckId].TotalDefense = userDeckStatusList[i].DEF_TOTAL;
                    userDeckStatusDic[deckId].TotalHp = userDeckStatusList[i].HP_TOTAL;
                    userDeckStatusDic[deckId].TotalCost = userDeckStatusList[i].COST_TOTAL;
                    userDeckStatusDic[deckId].BonusAttack = userDeckStatusList[i].ATT_BONUS;
                    userDeckStatusDic[deckId].BonusDefense = userDeckStatusList[i].DEF_BONUS;
                    userDeckStatusDic[deckId].BonusHp = userDeckStatusList[i].HP_BONUS;
                }
            }
        }
    }

    private void loadUserDeckCardData()
    {
        if (userDeckCardDataDic == null)
        {
            userDeckCardDataDic = new Dictionary<int, UserCard[]>();
        }
        else
        {
            userDeckCardDataDic.Clear();
        }

        List<U_PVP_DECK> userDeckList = Singleton<MC_LocalData>.getInstance.loadData<U_PVP_DECK>();
        if (userDeckList == null || userDeckList.Count == 0)
        {
            return;
        }

        List<UserCard> userCardList = GetUserCardList();
        if (userCardList == null || userCardList.Count == 0)
        {
            return;
        }

        int cardOrder = 0;
        for (int i = 0; i < userDeckList.Count; i++)
        {
            if (!userDeckCardDataDic.ContainsKey(userDeckList[i].DECK_ID))
            {
                userDeckCardDataDic.Add(userDeckList[i].DECK_ID, new UserCard[DeckCardMaxCount]);
            }

            cardOrder = userDeckList[i].DECK_ORDER - DeckCardIdStartNum;
            if (userDeckCardDataDic[userDeckList[i].DECK_ID][cardOrder] == null)
            {
                userDeckCardDataDic[userDeckList[i].DECK_ID][cardOrder] = userCardList.Find(card => (card.Id == userDeckList[i].ID_CARD_ID));
            }
        }
    }

    private void loadUserDeckCardData(int deckId)
    {
        if (DeckIdStartNum <= deckId && deckId <= DeckMaxCount)
        {
            if (userDeckCardDataDic.ContainsKey(deckId))
            {
                for (int i = 0; i < userDeckCardDataDic[deckId].Length; i++)
                {
                    userDeckCardDataDic[deckId][i] = null;
                }
            }
            else
            {
                userDeckCardDataDic.Add(deckId, new UserCard[DeckCardMaxCount]);
            }

            List<UserCard> userCardList = GetUserCardList();
            if (userCardList == null || userCardList.Count == 0)
            {
                return;
            }

            List<U_PVP_DECK> userDeckList = Singleton<MC_LocalData>.getInstance.loadData<U_PVP_DECK>();
            if (userDeckList != null)
            {
                int cardOrder = 0;
                for (int i = 0; i < userDeckList.Count; i++)
                {
                    if (userDeckList[i].DECK_ID != deckId)
                    {
                        continue;
                    }

                    cardOrder = userDeckList[i].DECK_ORDER - DeckCardIdStartNum;
                    userDeckCardDataDic[deckId][cardOrder] = userCardList.Find(card => (card.Id == userDeckList[i].ID_CARD_ID));
                }
            }
        }
    }

    private UserCard[] getDeckCards()
    {
        List<L_TEMP_DECK> tempDeckList = Singleton<MC_LocalData>.getInstance.loadData<L_TEMP_DECK>();
        if (tempDeckList == null || tempDeckList.Count == 0)
        {
            return null;
        }

        UserCard[] deckCards = new UserCard[10];
        for (int i = 0; i < tempDeckList.Count; i++)
        {
            deckCards[deckQueue[tempDeckList[i].DECK_ORDER]] = new UserCard(tempDeckList[i]);
        }

        return deckCards;
    }

    public int GetUserDeckCost(int deckId)
    {
        int deckCost = 0;
        if (userDeckCardDataDic == null)
        {
            loadUserDeckCardData();
        }
        UserCard[] cardData = null;
        if (!userDeckCardDataDic.TryGetValue(deckId, out cardData))
        {
            return deckCost;
        }

        for (int i = 0; i < cardData.Length; i++) 
        {
            if (cardData[i] != null)
            {
                deckCost += cardData[i].Cost;
            }
        }

        return deckCost;
    }

    public PvPDeckStatus GetUserDeckStatus(int deckId)
    {
        if (userDeckStatusDic == null)
        {
            loadUserDeckStatus(GroupId);
        }

        PvPDeckStatus deckStatus = null;
        if (!userDeckStatusDic.TryGetValue(deckId, out deckStatus))
        {
        }

        return deckStatus;
    }

    public PvPDeckStatus GetUserDeckStatus(int deckId, int groupId)
    {
        loadUserDeckStatus(groupId);
        PvPDeckStatus deckStatus = null;
        if (!userDeckStatusDic.TryGetValue(deckId, out deckStatus))
        {
        }

        return deckStatus;
    }

    public UserCard[] GetUserDeckCardDatas(int deckId)
    {
        if (userDeckCardDataDic == null)
        {
            loadUserDeckCardData();
        }

        UserCard[] cardData = null;
        if (!userDeckCardDataDic.TryGetValue(deckId, out cardData))
        {
        }

        return cardData;
    }

    public List<UserCard> GetUserCardList()
    {
        List<UserCard> userCardList = new List<UserCard>();
        List<L_CARD> localCardList = Singleton<MC_LocalData>.getInstance.loadData<L_CARD>();
        if (localCardList != null && localCardList.Count > 0)
        {
            for (int i = 0; i < localCardList.Count; i++)
            {
                userCardList.Add(new UserCard(localCardList[i]));
            }
        }

        updateDeckInfo(ref userCardList);
        return userCardList;
    }

    private void updateDeckInfo(ref List<UserCard> userCardList)
    {
        if (userCardList != null && userCardList.Count > 0)
        {
            List<U_PVP_DECK> uDeckList = Singleton<MC_LocalData>.getInstance.loadData<U_PVP_DECK>();
            if (uDeckList != null && uDeckList.Count > 0)
            {
                for (int i = 0; i < uDeckList.Count; i++)
                {
                    UserCard userCard = userCardList.Find(obj => (obj.Id == uDeckList[i].ID_CARD_ID));
                    if (userCard != null)
                    {
                        userCard.SetPvPDeckIdBit(uDeckList[i].DECK_ID);
                        userCard.SetPvPDeckOrder(uDeckList[i].DECK_ID, uDeckList[i].DECK_ORDER);
                    }
                }
            }
        }
    }
    private void updateChangeDeckButonEnable()
    {
        SetEnableChangeDeckButton((SelectDeckId > DeckIdStartNum), ((SelectDeckId <= DeckMaxCount - DeckIdStartNum)));
    }

    public void UpdateDeckTotalParameter()
    {
        GetUserDeckStatus(SelectDeckId);
    }
    public void UpdateMainDeck(int deckId)
    {
        UpdateUserMainDeck(deckId);
    }

    private void updateMainDeckButtonEnable()
    {
        if (MainDeckId == SelectDeckId)
        {
            DisaleChangeMainDeckButton();
        }
        else
        {
            EnabaleChangeMainDeckButton();
        }
    }

    public void OnChangeLeftButtonClick()
    {
        Home home = GetComponentInParent<Home>();
        home.GetComponent<Home>().playSe_Button();
    }
    public void OnChangeRightButtonClick()
    {
        Home home = GetComponentInParent<Home>();
        home.GetComponent<Home>().playSe_Button();
    }

    ///デッキ設定
    public IEnumerator settingObjects()
    {
        GameObject tempObject = null;
        GameObject cardObject = null;
        Text text = null;

        AssetBundle uiPartsAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiPartsAssetPath);
        Sprite newSprite = null;

        #region backgrounds
        Singleton<GX_Sprite>.getInstance.add("MC_SP_Home", uiPartsAssetBundle.LoadAssetWithSubAssets<Sprite>("MC_SP_Home"), GX_Sprite.E_LOAD_TYPE.GAME);
        Singleton<GX_Sprite>.getInstance.add("MC_SP_PvpTopUI", uiPartsAssetBundle.LoadAssetWithSubAssets<Sprite>("MC_SP_PvpTopUI"), GX_Sprite.E_LOAD_TYPE.GAME);
        GameObject pvpDeckContentObject = GameObject.Find("DeckContents").transform.Find(DeckParentObjectName).gameObject;
        if (pvpDeckContentObject != null)
        {
            //背景
            Image image = pvpDeckContentObject.GetComponent<Image>();
            if (image != null)
            {
                newSprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", ResourceName.DeckBackground);
                image.GetComponent<Image>().sprite = newSprite;
                image.GetComponent<Image>().type = Image.Type.Sliced;
                image.GetComponent<Image>().color = new Color(255, 255, 255, 255);
            }

            //カード部分
            deckScrollViewObject = pvpDeckContentObject.transform.Find(DeckScrollViewObjectName).gameObject;
            if (deckScrollViewObject != null)
            {
                DeckObjects = new GameObject[DeckMaxCount];
                for (int i = DeckCardIdStartNum; i < DeckIdStartNum + DeckMaxCount; i++)
                {
                    if (deckScrollViewObject.transform.Find("Content").transform.Find(DeckObjectName + i.ToString()) != null)
                    {
                        DeckObjects[i - DeckIdStartNum] = deckScrollViewObject.transform.Find("Content").transform.Find(DeckObjectName + i.ToString()).gameObject;
                    }
                }
            }
        }

        ChangeDeckObject();
        #endregion backgrounds
        GameObject changeDeckObject = pvpDeckContentObject.transform.Find("ChangeDeck").gameObject;
        deckChangeLeftButton = changeDeckObject.transform.Find(ChangeLeftObjectName).gameObject;
        if (deckChangeLeftButton != null)
        {
            newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.UIArrowLsizeL));
            deckChangeLeftButton.GetComponent<Image>().sprite = newSprite;
            deckChangeLeftButton.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        }

        deckChangeRightButton = changeDeckObject.transform.Find(ChangeRightObjectName).gameObject;
        if (deckChangeRightButton != null)
        {
            newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.UIArrowLsizeR));
            deckChangeRightButton.GetComponent<Image>().sprite = newSprite;
            deckChangeRightButton.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        }

        #region pageDots
        deckDotSprites = new Image[DeckMaxCount];
        for (int i = 0; i < DeckMaxCount; i++)
        {
            tempObject = transform.Find("DeckDots").transform.Find("DeckDots" + (i + 1).ToString()).gameObject;
            if (tempObject != null)
            {
                newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.PageDotDisable));
                tempObject.transform.Find("Background").GetComponent<Image>().sprite = newSprite;
                deckDotSprites[i] = tempObject.transform.Find("Background").GetComponent<Image>();
                selectDeckDotDisableSprite = newSprite;

                newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.PageDotEnable));
                tempObject.transform.Find("Background").transform.Find("Checkmark").GetComponent<Image>().sprite = newSprite;
                selectDeckDotEnableSprite = newSprite;
            }
        }

        if (transform.Find("DeckDots") != null)
        {
            if (DeckMaxCount == 1)
            {
                transform.Find("DeckDots").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("DeckDots").gameObject.SetActive(true);
            }
        }
        #endregion pageDots

        yield break;
    }


    /// <summary>
    /// デッキオブジェクトの変更
    /// </summary>
    public void ChangeDeckObject()
    {
        GameObject labelObject = null;
        GameObject valueObject = null;
        GameObject pvpDeckContentObject = null;
        GameObject tempObject = null;
        Text text = null;

        AssetBundle uiPartsAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiPartsAssetPath);
        Sprite newSprite = null;

        pvpDeckContentObject = GameObject.Find("DeckContents").transform.Find(DeckParentObjectName).gameObject;
        deckScrollViewObject = pvpDeckContentObject.transform.Find(DeckScrollViewObjectName).gameObject;

        if (SelectDeckId == 0)
        {
            return;
        }

        #region デッキ情報 echo
        GameObject deckStatusObject = deckScrollViewObject.transform.Find("Content").transform.Find(DeckObjectName + SelectDeckId.ToString()).gameObject.transform.Find(DeckStatusObjectName).gameObject;
        if (deckStatusObject != null)
        {
            //ボタン
            newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.SwitchMainDeckButton));
            switchMainDeckEnableSprite = newSprite;

            newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.SwitchMainDeckGrayButton));
            switchMainDeckDisableSprite = newSprite;

            Transform buttonTransform = transform.Find("ChangeMainDeckButton");
            if (buttonTransform != null)
            {
                changeMainDeckButton = buttonTransform.gameObject;
                newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.SwitchMainDeckButton));
                changeMainDeckButton.GetComponent<Image>().sprite = newSprite;
                changeMainDeckButton.GetComponent<Image>().color = new Color(255, 255, 255, 255);

                tempObject = changeMainDeckButton.transform.Find("Text").gameObject;
                if (tempObject != null)
                {
                    text = tempObject.GetComponent<Text>();
                    if (text != null)
                    {
                        text.text = Singleton<MC_CommonText>.getInstance.Get("SetMainDeck");
                    }
                }
            }

            TurnOffChangeMainDeckButton();
        }


        GameObject deckParamObject = deckScrollViewObject.transform.Find("Content").transform.Find(DeckObjectName + SelectDeckId.ToString()).gameObject.transform.Find(DeckParamObjectName).gameObject;
        if (deckParamObject != null)
        {
            newSprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", ResourceName.DeckParam);
            deckParamObject.GetComponent<Image>().sprite = newSprite;

            //合計値
            tempObject = deckParamObject.transform.Find("Total").gameObject;
            if (tempObject != null)
            {
                valueTotalLabel = tempObject.GetComponent<Text>();
            }

            //コスト
            tempObject = deckParamObject.transform.Find("Cost").gameObject;
            if (tempObject != null)
            {
                valueCostLabel = tempObject.GetComponent<Text>();
            }
        }
        #endregion

        #region グループ echo

        Transform groupATransform = deckScrollViewObject.transform.Find("Content").transform.Find(DeckObjectName + SelectDeckId.ToString()).Find("GroupA");
        if (groupATransform != null)
        {
            newSprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", ResourceName.GroupName);
            groupATransform.GetComponent<Image>().sprite = newSprite;
            groupATransform.GetComponent<Image>().color = new Color(255, 255, 255, 255);
            groupATransform.GetComponent<Image>().type = Image.Type.Sliced;

            tempObject = groupATransform.transform.Find("Text").gameObject;
            if (tempObject != null)
            {
                text = tempObject.GetComponent<Text>();
                if (text != null)
                {
                }
            }
        }

        Transform groupBTransform = deckScrollViewObject.transform.Find("Content").transform.Find(DeckObjectName + SelectDeckId.ToString()).Find("GroupB");
        if (groupBTransform != null)
        {
            newSprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", ResourceName.GroupName);
            groupBTransform.GetComponent<Image>().sprite = newSprite;
            groupBTransform.GetComponent<Image>().color = new Color(255, 255, 255, 255);
            groupBTransform.GetComponent<Image>().type = Image.Type.Sliced;

            tempObject = groupBTransform.transform.Find("Text").gameObject;
            if (tempObject != null)
            {
                text = tempObject.GetComponent<Text>();
                if (text != null)
                {
                }
            }
        }


        Transform groupCTransform = deckScrollViewObject.transform.Find("Content").transform.Find(DeckObjectName + SelectDeckId.ToString()).Find("GroupC");
        if (groupCTransform != null)
        {
            newSprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", ResourceName.GroupName);
            groupCTransform.GetComponent<Image>().sprite = newSprite;
            groupCTransform.GetComponent<Image>().color = new Color(255, 255, 255, 255);
            groupCTransform.GetComponent<Image>().type = Image.Type.Sliced;

            tempObject = groupCTransform.transform.Find("Text").gameObject;
            if (tempObject != null)
            {
                text = tempObject.GetComponent<Text>();
                if (text != null)
                {
                }
            }
        }

        #endregion グループ

        //マルチセレクトボタンのテキスト
        if (deckScrollViewObject.transform.Find("Content").transform.Find(DeckObjectName + SelectDeckId.ToString()).Find(DeckStatusObjectName).Find("MultiSelectButtonA") != null)
        {
            tempObject = deckScrollViewObject.transform.Find("Content").transform.Find(DeckObjectName + SelectDeckId.ToString()).Find(DeckStatusObjectName).Find("MultiSelectButtonA").gameObject;
            if (tempObject != null)
            {
                text = tempObject.GetComponentInChildren<Text>();
                if (text != null)
                {
                    text.text = Singleton<MC_CommonText>.getInstance.Get("DeckMultiSelectButton");//"全変更";
                }
                newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.MultiSelectButton));
                tempObject.GetComponent<Image>().sprite = newSprite;
                tempObject.GetComponent<Image>().color = new Color(255, 255, 255, 255);
            }
        }

        if (deckScrollViewObject.transform.Find("Content").transform.Find(DeckObjectName + SelectDeckId.ToString()).Find(DeckStatusObjectName).Find("MultiSelectButtonB") != null)
        {
            tempObject = deckScrollViewObject.transform.Find("Content").transform.Find(DeckObjectName + SelectDeckId.ToString()).Find(DeckStatusObjectName).Find("MultiSelectButtonB").gameObject;
            if (tempObject != null)
            {
                text = tempObject.GetComponentInChildren<Text>();
                if (text != null)
                {
                    text.text = Singleton<MC_CommonText>.getInstance.Get("DeckMultiSelectButton");//"全変更";
                }
                newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.MultiSelectButton));
                tempObject.GetComponent<Image>().sprite = newSprite;
                tempObject.GetComponent<Image>().color = new Color(255, 255, 255, 255);
            }
        }

        if (deckScrollViewObject.transform.Find("Content").transform.Find(DeckObjectName + SelectDeckId.ToString()).Find(DeckStatusObjectName).Find("MultiSelectButtonC") != null)
        {
            tempObject = deckScrollViewObject.transform.Find("Content").transform.Find(DeckObjectName + SelectDeckId.ToString()).Find(DeckStatusObjectName).Find("MultiSelectButtonC").gameObject;
            if (tempObject != null)
            {
                text = tempObject.GetComponentInChildren<Text>();
                if (text != null)
                {
                    text.text = Singleton<MC_CommonText>.getInstance.Get("DeckMultiSelectButton");//"全変更";
                }
                newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.MultiSelectButton));
                tempObject.GetComponent<Image>().sprite = newSprite;
                tempObject.GetComponent<Image>().color = new Color(255, 255, 255, 255);
            }
        }

        #region A
        tempObject = deckStatusObject.transform.Find("DeckAttA").gameObject;
        if (tempObject != null)
        {
            newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.DeckStatusHeadBackground));
            tempObject.GetComponent<Image>().sprite = newSprite;
            tempObject.GetComponent<Image>().color = new Color(255, 255, 255, 255);

            tempObject.transform.Find("LabelAttTotal").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("AttackTotal");
            valueAttTotalLabelA = tempObject.transform.Find("ValueAttTotal").gameObject.GetComponent<Text>();
        }

        tempObject = deckStatusObject.transform.Find("DeckDefA").gameObject;
        if (tempObject != null)
        {
            newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.DeckStatusHeadBackground));
            tempObject.GetComponent<Image>().sprite = newSprite;
            tempObject.GetComponent<Image>().color = new Color(255, 255, 255, 255);

            tempObject.transform.Find("LabelDefTotal").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("DefenseTotal");
            valueDefTotalLabelA = tempObject.transform.Find("ValueDefTotal").gameObject.GetComponent<Text>();
        }

        tempObject = deckStatusObject.transform.Find("DeckHPA").gameObject;
        if (tempObject != null)
        {
            newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.DeckStatusHeadBackground));
            tempObject.GetComponent<Image>().sprite = newSprite;
            tempObject.GetComponent<Image>().color = new Color(255, 255, 255, 255);

            tempObject.transform.Find("LabelHPTotal").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("HpTotal");
            valueHPTotalLabelA = tempObject.transform.Find("ValueHPTotal").gameObject.GetComponent<Text>();
        }

        tempObject = deckStatusObject.transform.Find("DeckCostA").gameObject;
        if (tempObject != null)
        {
            newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.DeckStatusHeadBackground));
            tempObject.GetComponent<Image>().sprite = newSprite;
            tempObject.GetComponent<Image>().color = new Color(255, 255, 255, 255);

            tempObject.transform.Find("LabelCostTotal").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("CostTotal");
            valueCostTotalLabelA = tempObject.transform.Find("ValueCostTotal").gameObject.GetComponent<Text>();
        }
        #endregion A

        #region B
        tempObject = deckStatusObject.transform.Find("DeckAttB").gameObject;
        if (tempObject != null)
        {
            newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.DeckStatusHeadBackground));
            tempObject.GetComponent<Image>().sprite = newSprite;
            tempObject.GetComponent<Image>().color = new Color(255, 255, 255, 255);

            tempObject.transform.Find("LabelAttTotal").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("AttackTotal");
            valueAttTotalLabelB = tempObject.transform.Find("ValueAttTotal").gameObject.GetComponent<Text>();
        }

        tempObject = deckStatusObject.transform.Find("DeckDefB").gameObject;
        if (tempObject != null)
        {
            newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.DeckStatusHeadBackground));
            tempObject.GetComponent<Image>().sprite = newSprite;
            tempObject.GetComponent<Image>().color = new Color(255, 255, 255, 255);

            tempObject.transform.Find("LabelDefTotal").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("DefenseTotal");
            valueDefTotalLabelB = tempObject.transform.Find("ValueDefTotal").gameObject.GetComponent<Text>();
        }

        tempObject = deckStatusObject.transform.Find("DeckHPB").gameObject;
        if (tempObject != null)
        {
            newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.DeckStatusHeadBackground));
            tempObject.GetComponent<Image>().sprite = newSprite;
            tempObject.GetComponent<Image>().color = new Color(255, 255, 255, 255);

            tempObject.transform.Find("LabelHPTotal").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("HpTotal");
            valueHPTotalLabelB = tempObject.transform.Find("ValueHPTotal").gameObject.GetComponent<Text>();
        }

        tempObject = deckStatusObject.transform.Find("DeckCostB").gameObject;
        if (tempObject != null)
        {
            newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.DeckStatusHeadBackground));
            tempObject.GetComponent<Image>().sprite = newSprite;
            tempObject.GetComponent<Image>().color = new Color(255, 255, 255, 255);

            tempObject.transform.Find("LabelCostTotal").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("CostTotal");
            valueCostTotalLabelB = tempObject.transform.Find("ValueCostTotal").gameObject.GetComponent<Text>();
        }
        #endregion B

        #region C
        tempObject = deckStatusObject.transform.Find("DeckAttC").gameObject;
        if (tempObject != null)
        {
            newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.DeckStatusHeadBackground));
            tempObject.GetComponent<Image>().sprite = newSprite;
            tempObject.GetComponent<Image>().color = new Color(255, 255, 255, 255);

            tempObject.transform.Find("LabelAttTotal").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("AttackTotal");
            valueAttTotalLabelC = tempObject.transform.Find("ValueAttTotal").gameObject.GetComponent<Text>();
        }

        tempObject = deckStatusObject.transform.Find("DeckDefC").gameObject;
        if (tempObject != null)
        {
            newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.DeckStatusHeadBackground));
            tempObject.GetComponent<Image>().sprite = newSprite;
            tempObject.GetComponent<Image>().color = new Color(255, 255, 255, 255);

            tempObject.transform.Find("LabelDefTotal").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("DefenseTotal");
            valueDefTotalLabelC = tempObject.transform.Find("ValueDefTotal").gameObject.GetComponent<Text>();
        }

        tempObject = deckStatusObject.transform.Find("DeckHPC").gameObject;
        if (tempObject != null)
        {
            newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.DeckStatusHeadBackground));
            tempObject.GetComponent<Image>().sprite = newSprite;
            tempObject.GetComponent<Image>().color = new Color(255, 255, 255, 255);

            tempObject.transform.Find("LabelHPTotal").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("HpTotal");
            valueHPTotalLabelC = tempObject.transform.Find("ValueHPTotal").gameObject.GetComponent<Text>();
        }

        tempObject = deckStatusObject.transform.Find("DeckCostC").gameObject;
        if (tempObject != null)
        {
            newSprite = uiPartsAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.DeckStatusHeadBackground));
            tempObject.GetComponent<Image>().sprite = newSprite;
            tempObject.GetComponent<Image>().color = new Color(255, 255, 255, 255);

            tempObject.transform.Find("LabelCostTotal").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("CostTotal");
            valueCostTotalLabelC = tempObject.transform.Find("ValueCostTotal").gameObject.GetComponent<Text>();
        }
        #endregion C
    }

    /// <summary>
    /// デッキにカードを設定する
    /// </summary>
    public void SetDeckCards()
    {
        UserCard[] cards = null;
        bool isCardDataNull = false;

        List<L_PVP_DECK_SPECIAL_CARD> LPvPDeckSpecialCard = Singleton<MC_LocalData>.getInstance.loadData<L_PVP_DECK_SPECIAL_CARD>();
        #region デッキ
        for (int deckIndex = DeckIdStartNum; deckIndex <= DeckMaxCount; deckIndex++)
        {
            cards = GetUserDeckCardDatas(deckIndex);
            isCardDataNull = (cards == null);

            Transform deckTransform = GameObject.Find("DeckContents").transform.Find(DeckParentObjectName).transform.Find(DeckScrollViewObjectName).transform.Find("Content").transform.Find(DeckObjectName + deckIndex.ToString());
            if (deckTransform != null)
            {

                #region カード
                int cardArrayIndex = 0; // この子は0スタートじゃないと行けない
                for (int cardIndex = DeckCardIdStartNum; cardIndex <= DeckCardMaxCount; cardIndex++)
                {
                    GameObject cardObject = deckTransform.transform.Find(DeckCardObjectName + cardIndex.ToString()).gameObject;
                    if (cardObject != null)
                    {
                        // 報酬とかカードの下にあるパーツをセットした
                        if (cardObject.transform.Find("Star") != null)
                        {
                            AssetBundle uiPartsAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiPartsAssetPath);
                            Sprite newSprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", ResourceName.DeckStarImage);
                            cardObject.transform.Find("Star").GetComponent<Image>().sprite = newSprite;
                        }

                        CardSprite cardSprite = cardObject.GetComponent<CardSprite>();
                        if (cardSprite == null)
                        {
                            cardSprite = cardObject.AddComponent<CardSprite>();
                        }

                        if (isCardDataNull || cards[cardArrayIndex] == null)
                        {
                            cardSprite.SetCardData(null);
                            cardSprite.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, 0);
                            cardSprite.GetComponent<MC_Card>().SetAttributeIcon(cardSprite.gameObject, 0, MC_Def.CardSpriteSize.Small);
                            cardObject.GetComponent<MC_Card>().unsetSpecialMarkPvP(cardObject); //特別カードマークを表示しない

                            cardSprite.SetNoSelectCardbackground();
                            cardObject.GetComponent<Button>().onClick.RemoveAllListeners();
                            cardObject.GetComponent<Button>().onClick.AddListener(() => gameObject.GetComponent<PvPDeckEdit>()._onShortTap(cardObject));
                        }
                        else
                        {
                            cardSprite.SetCardData(cards[cardArrayIndex]);

                            if (cardIndex == 1 || cardIndex == 4 || cardIndex == 7)
                            {
                                cardSprite.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, int.Parse(cards[cardArrayIndex].AssetName));
                            }
                            else
                            {
                                cardSprite.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, int.Parse(cards[cardArrayIndex].AssetName));
                            }

                            MC_Master.createAttributeIcon((int)cards[cardArrayIndex].Attribute, "s", cardSprite.gameObject, SpriteAlignment.TopLeft);
                            
                            cardObject.GetComponent<Button>().onClick.RemoveAllListeners();
                            cardObject.GetComponent<LongPress>().onLongPress.RemoveAllListeners();
                            
                            cardObject.GetComponent<Button>().interactable = true;
                            cardObject.GetComponent<Button>().onClick.AddListener(() => gameObject.GetComponent<PvPDeckEdit>()._onShortTap(cardObject));
                            cardObject.GetComponent<LongPress>().onLongPress.AddListener(() => gameObject.GetComponent<PvPDeckEdit>()._onLongTap(cardObject));

                            if (LPvPDeckSpecialCard != null)
                            {
                                if (LPvPDeckSpecialCard.Exists(specialCard =>  specialCard.DECK_ID == deckIndex && specialCard.DECK_ORDER == cardIndex))
                                {
                                    cardObject.GetComponent<MC_Card>().setSpecialMarkPvP(cardObject);
                                }
                                else
                                {
                                    cardObject.GetComponent<MC_Card>().unsetSpecialMarkPvP(cardObject);
                                }
                            }
                        }
                    }
                    cardArrayIndex++;
                }
                #endregion カード


            }
        }
        #endregion デッキ
    }

    public IEnumerator ChangeDeck(int deckId)
    {
        YieldInstruction endOfFrame = new WaitForEndOfFrame();

        if (DeckObjects == null)
        {
            yield return null;
        }

        int index = deckId - DeckIdStartNum;
        if (index >= 0 && index < DeckObjects.Length)
        {
            if (HorizontalScrollSnap != null)
            {
                HorizontalScrollSnap.GoToScreen(index);
            }
            else
            {
                OnEndSnap(0);
            }
        }
        yield break;
    }

    public void TurnOnChangeMainDeckButton()
    {
        if (changeMainDeckButton != null)
        {
            changeMainDeckButton.SetActive(true);
        }
    }
    public void TurnOffChangeMainDeckButton()
    {
        if (changeMainDeckButton != null)
        {
            changeMainDeckButton.SetActive(false);
        }
    }

    public void EnabaleChangeMainDeckButton()
    {
        setChangeMainDeckButton(switchMainDeckEnableSprite, true);
    }
    public void DisaleChangeMainDeckButton()
    {
        setChangeMainDeckButton(switchMainDeckDisableSprite, false);
    }

    private void setChangeMainDeckButton(Sprite sprite, bool isEnabled)
    {
        if (changeMainDeckButton != null)
        {
            Image image = changeMainDeckButton.GetComponent<Image>();
            if (image != null)
            {
                changeMainDeckButton.GetComponent<Image>().sprite = sprite;
            }

            changeMainDeckButton.GetComponent<Button>().interactable = isEnabled;
        }
    }

    public void SetEnableChangeDeckButton(bool isEnableLeft, bool isEnableRight)
    {
        if (deckChangeLeftButton != null)
        {
            deckChangeLeftButton.SetActive(isEnableLeft);
        }

        if (deckChangeRightButton != null)
        {
            deckChangeRightButton.SetActive(isEnableRight);
        }
    }

    public void SetPageDot(int beforeDeckId, int afterDeckId)
    {
        if (deckDotSprites != null)
        {
            if (deckDotSprites.Length > beforeDeckId - 1)
            {
                deckDotSprites[beforeDeckId - 1].sprite = selectDeckDotDisableSprite;
            }

            if (deckDotSprites.Length > afterDeckId - 1)
            {
                if (selectDeckDotEnableSprite == null)
                {
                    StartCoroutine(setPageDotEnableSprite(deckDotSprites[afterDeckId - 1]));
                }
                else
                {
                    deckDotSprites[afterDeckId - 1].sprite = selectDeckDotEnableSprite;
                }
            }
        }
    }
    private IEnumerator setPageDotEnableSprite(Image image)
    {
        while (selectDeckDotDisableSprite == null) yield return null;
        image.sprite = selectDeckDotEnableSprite;
    }

    /// <summary>
    /// デッキステータスのセット
    /// </summary>
    public void SetDeckTotalParameter()
    {
        int totalAttack = 0;
        int totalDefense = 0;
        int totalHp = 0;
        int totalCost = 0;

        //ラベル色の2024/10/08の要望でデフォルトの色に戻す LabelColorの格納
        List<L_PVP_DECK_SPECIAL_CARD> LPvPDeckSpecialCard = Singleton<MC_LocalData>.getInstance.loadData<L_PVP_DECK_SPECIAL_CARD>();

        PvPDeckStatus tatusData = null;
        tatusData = GetUserDeckStatus(SelectDeckId, 1);
        if (tatusData != null)
        {
            int attackValue = tatusData.TotalAttack;
            int defenseValue = tatusData.TotalDefense;
            int hpValue = tatusData.TotalHp;
            int costValue = tatusData.TotalCost;


            totalAttack += attackValue + defenseValue + hpValue;
            totalCost += costValue;

            valueAttTotalLabelA.text = attackValue.ToString();
            valueDefTotalLabelA.text = defenseValue.ToString();
            valueHPTotalLabelA.text = hpValue.ToString();
            valueCostTotalLabelA.text = costValue.ToString() + "/" + DeckMaxCost.ToString();

            SetLabelColor(1, 1, valueAttTotalLabelA, LPvPDeckSpecialCard);
            SetLabelColor(1, 2, valueDefTotalLabelA, LPvPDeckSpecialCard);
            SetLabelColor(1, 3, valueHPTotalLabelA, LPvPDeckSpecialCard);


        }
        else
        {
            valueAttTotalLabelA.text = 0.ToString();
            valueDefTotalLabelA.text = 0.ToString();
            valueHPTotalLabelA.text = 0.ToString();
            valueCostTotalLabelA.text = 0.ToString() + "/" + DeckMaxCost.ToString();
        }

        tatusData = GetUserDeckStatus(SelectDeckId, 2);
        if (tatusData != null)
        {
            int attackValue = tatusData.TotalAttack;
            int defenseValue = tatusData.TotalDefense;
            int hpValue = tatusData.TotalHp;
            int costValue = tatusData.TotalCost;

            totalAttack += attackValue + defenseValue + hpValue;
            totalCost += costValue;

            valueAttTotalLabelB.text = attackValue.ToString();
            valueDefTotalLabelB.text = defenseValue.ToString();
            valueHPTotalLabelB.text = hpValue.ToString();
            valueCostTotalLabelB.text = costValue.ToString() + "/" + DeckMaxCost.ToString();

            SetLabelColor(2, 1, valueAttTotalLabelB, LPvPDeckSpecialCard);
            SetLabelColor(2, 2, valueDefTotalLabelB, LPvPDeckSpecialCard);
            SetLabelColor(2, 3, valueHPTotalLabelB, LPvPDeckSpecialCard);
        }
        else
        {
            valueAttTotalLabelB.text = 0.ToString();
            valueDefTotalLabelB.text = 0.ToString();
            valueHPTotalLabelB.text = 0.ToString();
            valueCostTotalLabelB.text = 0.ToString() + "/" + DeckMaxCost.ToString();
        }

        tatusData = GetUserDeckStatus(SelectDeckId, 3);
        if (tatusData != null)
        {
            int attackValue = tatusData.TotalAttack;
            int defenseValue = tatusData.TotalDefense;
            int hpValue = tatusData.TotalHp;
            int costValue = tatusData.TotalCost;

            totalAttack += attackValue + defenseValue + hpValue;
            totalCost += costValue;

            valueAttTotalLabelC.text = attackValue.ToString();
            valueDefTotalLabelC.text = defenseValue.ToString();
            valueHPTotalLabelC.text = hpValue.ToString();
            valueCostTotalLabelC.text = costValue.ToString() + "/" + DeckMaxCost.ToString();

            SetLabelColor(3, 1, valueAttTotalLabelC, LPvPDeckSpecialCard);
            SetLabelColor(3, 2, valueDefTotalLabelC, LPvPDeckSpecialCard);
            SetLabelColor(3, 3, valueHPTotalLabelC, LPvPDeckSpecialCard);
        }
        else
        {
            valueAttTotalLabelC.text = 0.ToString();
            valueDefTotalLabelC.text = 0.ToString();
            valueHPTotalLabelC.text = 0.ToString();
            valueCostTotalLabelC.text = 0.ToString() + "/" + DeckMaxCost.ToString();
        }

        valueTotalLabel.text = Singleton<MC_CommonText>.getInstance.Get("TotalPower") + "：" + totalAttack;
        valueCostLabel.text = "使用" + Singleton<MC_CommonText>.getInstance.Get("CostTotal") + "：" + totalCost + "/" + DeckMaxCost.ToString();

        loadUserDeckStatus(GroupId);

    }

    // 特殊カードエフェクト持ちのラベル変更処理
    public void SetLabelColor(int GroupId, int EffectType, Text target,List<L_PVP_DECK_SPECIAL_CARD> lPvPDeckSpecialCard)
    {
        bool cardExist = false;

        for (int i = 0; lPvPDeckSpecialCard != null && i < lPvPDeckSpecialCard.Count; i++)
        {

            switch (GroupId)
            {
                //グループA
                case 1:
                    if (lPvPDeckSpecialCard[i].DECK_ID == SelectDeckId && lPvPDeckSpecialCard[i].DECK_ORDER == 1 || lPvPDeckSpecialCard[i].DECK_ID == SelectDeckId && lPvPDeckSpecialCard[i].DECK_ORDER == 2 || lPvPDeckSpecialCard[i].DECK_ID == SelectDeckId && lPvPDeckSpecialCard[i].DECK_ORDER == 3)
                    {
                        switch (EffectType)
                        {
                                //攻撃力
                            case 1:
                                if (lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 1 || lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 4 ||
                                    lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 5 || lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 7)
                                {
                                    cardExist = true;
                                }
                                break;
                                //防御力
                            case 2:
                                if (lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 2 || lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 4 || 
                                    lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 6 || lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 7)
                                {
                                    cardExist = true;
                                }
                                break;
                                //HP
                            case 3:
                                if (lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 3 || lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 5 ||
                                    lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 6 || lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 7)
                                {
                                    cardExist = true;
                                }
                                break;
                        }
                    }
                break;
                //グループB
                case 2:
                    if (lPvPDeckSpecialCard[i].DECK_ID == SelectDeckId && lPvPDeckSpecialCard[i].DECK_ORDER == 4 || lPvPDeckSpecialCard[i].DECK_ID == SelectDeckId && lPvPDeckSpecialCard[i].DECK_ORDER == 5 || lPvPDeckSpecialCard[i].DECK_ID == SelectDeckId && lPvPDeckSpecialCard[i].DECK_ORDER == 6)
                    {
                        switch (EffectType)
                        {
                            //攻撃力
                            case 1:
                                if (lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 1 || lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 4 ||
                                    lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 5 || lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 7)
                                {
                                    cardExist = true;
                                }
                                break;
                            //防御力
                            case 2:
                                if (lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 2|| lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 4 ||
                                    lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 6 || lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 7)
                                {
                                    cardExist = true;
                                }
                                break;
                            //HP
                            case 3:
                                if (lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 3 || lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 5 ||
                                    lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 6 || lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 7)
                                {
                                    cardExist = true;
                                }
                                break;
                        }
                    }
                break;
                //グループC
                case 3:
                    if (lPvPDeckSpecialCard[i].DECK_ID == SelectDeckId && lPvPDeckSpecialCard[i].DECK_ORDER == 7 || lPvPDeckSpecialCard[i].DECK_ID == SelectDeckId && lPvPDeckSpecialCard[i].DECK_ORDER == 8 || lPvPDeckSpecialCard[i].DECK_ID == SelectDeckId && lPvPDeckSpecialCard[i].DECK_ORDER == 9)
                    {
                        switch (EffectType)
                        {
                            //攻撃力
                            case 1:
                                if (lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 1 || lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 4 ||
                                    lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 5 || lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 7)
                                {
                                    cardExist = true;
                                }
                                break;
                            //防御力
                            case 2:
                                if (lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 2 || lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 4 || 
                                    lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 6 || lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 7)
                                {
                                    cardExist = true;
                                }
                                break;
                            //HP
                            case 3:
                                if (lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 3 || lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 5 ||
                                    lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 6 || lPvPDeckSpecialCard[i].PVP_SP_EFFECT_TYPE == 7)
                                {
                                    cardExist = true;
                                }
                                break;
                        }
                    }
                break;
            }

        }

        if (cardExist)
        {
            target.color = Color.red;
        }
        else
        {
            target.color = new Color(0.0f, 100/255.0f, 170/255.0f);
        }
    }

    /// <summary>
    /// 指定したデッキの運勢を取得する
    /// </summary>
    public string GetCriticalValue()
    {
        //userDeckCardDataDicに情報が無ければ終了　※起動時に生成されているはず
        if (!userDeckCardDataDic.ContainsKey(SelectDeckId))
        {
            return string.Empty;
        }

        UserCard[] userCardData = userDeckCardDataDic[SelectDeckId];
        string deckCode = string.Empty;
        string criticalValue = string.Empty;

        for (int i = 0; i < userCardData.Length; i++)
        {
            if (userCardData[i] != null)
            {
                switch (GroupId)
                {
                    //グループA
                    case 1:
                        if (i >= 0 && i < 3)
                        {
                            deckCode += userCardData[i].CardId;
                        }
                        break;
                    //グループB
                    case 2:
                        if (i >= 3 && i < 6)
                        {
                            deckCode += userCardData[i].CardId;
                        }
                        break;
                    //グループC
                    case 3:
                        if (i >= 6)
                        {
                            deckCode += userCardData[i].CardId;
                        }
                        break;
                }
            }
        }

        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(deckCode);
        byte[] hashBytes = md5.ComputeHash(inputBytes);

        // ハッシュを16進数文字列に変換
        StringBuilder sb = new StringBuilder();
        foreach (byte b in hashBytes)
        {
            sb.Append(b.ToString("x2"));
        }
        deckCode = sb.ToString();

        //MD5(デッキコード)の最初の1ケタで判定
        deckCode = deckCode.Substring(0, 1);

        switch (deckCode)
        {
            case "0":
            case "7":
            case "e":
                criticalValue = "E";
                break;
            case "1":
            case "8":
            case "f":
                criticalValue = "D";
                break;
            case "2":
            case "9":
                criticalValue = "C";
                break;
            case "3":
            case "a":
                criticalValue = "B";
                break;
            case "4":
            case "b":
                criticalValue = "A";
                break;
            case "5":
            case "c":
                criticalValue = "S";
                break;
            case "6":
            case "d":
                criticalValue = "SS";
                break;
        }
        return criticalValue;
    }

    /// <summary>
    /// 指定したオブジェクトのインデックス番号を取得する
    /// </summary>
    public int GetDeckObjectIndex(GameObject target)
    {
        if (target != null && DeckObjects != null)
        {
            return Array.FindIndex(DeckObjects, obj => obj.Equals(target));
        }

        return -1;
    }
}
