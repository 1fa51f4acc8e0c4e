/*
 * Drives the footer menu as a singleton that other code reaches through
 * SingletonMonoBehaviour<FooterController>.Instance. Refresh methods gather data from the friend,
 * quest and stage-select models, reduce it to a count or a flag, and pass the result to the
 * FooterView. The navigation methods change scenes through MainSceneController, but only after its
 * fade has ended. SwitchFooterMenu turns the six footer buttons on or off and recolours them from
 * the view's current selection.
 */
using System.Collections.Generic;
using BrireFen.WebApi;
using System.Runtime.CompilerServices;
using UnityEngine;

public class FooterController : SingletonMonoBehaviour<FooterController>
{
    public FooterView footerViewInstance;
    private FriendModel friendModel;
    private QuestModel questModel;
    private StageSelectModel stageSelectModel;

    /// <summary>
    /// The models are created once per controller and reused by every refresh call.
    /// </summary>
    public FooterController() : base()
    {
        this.friendModel = new FriendModel();
        this.questModel = new QuestModel();
        this.stageSelectModel = new StageSelectModel();
    }

    private void Awake()
    {
        // Registers this object as the singleton instance; until Awake runs, callers that
        // null-check Instance skip the footer.
        base.SetInstance(this);
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void RefreshFooterDisplay(BrireFen.WebApi.U_STATUS uStatus)
    {
        this.footerViewInstance.RefreshFooterDisplayCount(uStatus);
    }

    /// <summary>
    /// Counts only friends whose state is Applied, so the badge shows the number of pending
    /// requests.
    /// </summary>
    public void RefreshFooterFriendMenuDisplay()
    {
        List<FriendStateID> friendStateId = new List<FriendStateID>();
        friendStateId.Add(FriendStateID.Applied);

        // 申請ステータスの友達情報を取得
        List<BrireFen.WebApi.L_FRIEND> lFriend = this.friendModel.GetLocalUserFriend(friendStateId);

        this.RefreshFooterFriendMenuDisplay(lFriend);
    }

    /// <summary>
    /// A null list shows 0, and an empty list also shows 0 through Count.
    /// </summary>
    public void RefreshFooterFriendMenuDisplay(List<BrireFen.WebApi.L_FRIEND> lFriend)
    {
        if (null == lFriend)
        {
            this.footerViewInstance.RefreshFooterFriendMenuIconlabel(0);
        }
        else
        {
            this.footerViewInstance.RefreshFooterFriendMenuIconlabel(lFriend.Count);
        }
    }

    public void RefreshFooterQuestMenuDisplay()
    {
        List<BrireFen.WebApi.M_EVENT> mEvent = this.stageSelectModel.GetMEvent();
        this.RefreshFooterQuestMenuDisplay(mEvent);
    }

    /// <summary>
    /// Shows the quest badge only when some event is currently running; a null or empty list leaves
    /// it off.
    /// </summary>
    public void RefreshFooterQuestMenuDisplay(List<BrireFen.WebApi.M_EVENT> mEvent)
    {
        bool isEvent = false;
        if (null != mEvent && 0 < mEvent.Count)
        {
            // 受けとったデータからイベント期間表中のイベントかをチェック
            int i;
            for (i = 0; mEvent.Count > i; i++)
            {
                // イベント判定
                if (3 == mEvent[i].EVENTTYPE || 5 == mEvent[i].EVENTTYPE)
                {
                    // Both the start and the end date must pass the model's checks; the loop stops
                    // at the first event that passes, since one running event is enough to set the
                    // flag.
                    if (this.questModel.CheckEventStart(mEvent[i].STARTDATE)
                     && this.questModel.CheckEventEnd(mEvent[i].ENDDATE))
                    {
                        isEvent = true;
                        break;
                    }
                }
            }
        }
        this.footerViewInstance.RefreshFooterQuestMenuIconlabel(isEvent);
    }

    /// <summary>
    /// The scene name must be a key in SceneDisplayTypeDictionary, because the lookup is not
    /// guarded.
    /// </summary>
    public void MarkingFooterButton(string sceneName)
    {
        SceneNames.DisplayType displayType = SceneNames.SceneDisplayTypeDictionary[sceneName];

        Log4u.Log(displayType.ToString());

        // Only NormalMenu scenes highlight a footer button; every other display type is logged and
        // ignored, and the current highlight stays as it is.
        switch (displayType)
        {
            case SceneNames.DisplayType.NormalMenu:
            {
                this.footerViewInstance.MarkingFooterButton(sceneName);
                break;
            }
        }
    }

    public void MoveToHome()
    {
        moveToScene("MyRoom");
    }

    public void MoveToStageSelectBefore()
    {
        moveToScene("QuestAreaSelect");
    }

    public void MoveToCardMenu()
    {
        moveToScene("CardMenu");
    }

    public void MoveToCostumeMenu()
    {
        moveToScene("CostumeMenu");
    }

    public void MoveToShop()
    {
        moveToScene("GachaTypeSelection");
    }

    public void MoveToFriend()
    {
        moveToScene("FriendMenu");
    }

    /// <summary>
    /// A tap made while MainSceneController is still fading is dropped without a retry, which stops
    /// scene changes from overlapping.
    /// </summary>
    private void moveToScene(string sceneName)
    {
        if (SingletonMonoBehaviour<MainSceneController>.Instance.isFadeEnd)
        {
            SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene(sceneName);
        }
    }

    /// <summary>
    /// Each named child must exist and must contain a "Button" child that has BoxCollider,
    /// UI2DSprite and UIButton components, or SwitchBoxCollider fails.
    /// </summary>
    public void SwitchFooterMenu(bool isSet)
    {
        this.SwitchBoxCollider(this.gameObject.SearchChild("1_Home"), isSet);
        this.SwitchBoxCollider(this.gameObject.SearchChild("2_Quest"), isSet);
        this.SwitchBoxCollider(this.gameObject.SearchChild("3_Card"), isSet);
        this.SwitchBoxCollider(this.gameObject.SearchChild("4_Costume"), isSet);
        this.SwitchBoxCollider(this.gameObject.SearchChild("5_Shop"), isSet);
        this.SwitchBoxCollider(this.gameObject.SearchChild("6_Friend"), isSet);
    }

    /// <summary>
    /// Enabling restores the colour: the selected colour when Obj.name (for example "1_Home")
    /// equals the view's nowSelectedBtnName, otherwise the default colour. Disabling uses the
    /// button's own disabledColor.
    /// </summary>
    public void SwitchBoxCollider(GameObject Obj, bool isView)
    {
        var homeObj = Obj.SearchChild("Button");
        homeObj.GetComponent<BoxCollider>().enabled = isView;

        if (isView)
        {
            // With no button selected yet, every enabled button gets the default colour.
            if (null != this.footerViewInstance.nowSelectedBtnName)
            {
                if (Obj.name == this.footerViewInstance.nowSelectedBtnName)
                {
                    homeObj.GetComponent<UI2DSprite>().color = this.footerViewInstance.getSelectedColor();
                }
                else
                {
                    homeObj.GetComponent<UI2DSprite>().color = this.footerViewInstance.getDefaultColor();
                }
            }
            else
            {
                // 基本色にする
                homeObj.GetComponent<UI2DSprite>().color = this.footerViewInstance.getDefaultColor();
            }
        }
        else
        {
            homeObj.GetComponent<UI2DSprite>().color = homeObj.GetComponent<UIButton>().disabledColor;
        }
    }
}
