/*
 * Checks on Start whether the player is over one of four limits and shows a dialog that leads to a
 * scene where the problem can be resolved. The checks run in a fixed order (card count, costume
 * item count, main-deck cost, avatar cost), and only the first failure produces a dialog before
 * the method returns. Every button changes scene through MainSceneController and marks the
 * matching footer button. All data comes from the local user status and LocalDataController
 * tables.
 */
using System.Collections.Generic;
using BrireFen.Dialog;
using BrireFen.WebApi;
using System.Runtime.CompilerServices;
using UnityEngine;

public class LimitOverDialogComponent : ArcMonoBehaviour
{
    /// <summary>
    /// Reloaded at the start of each CheckLimitOver; all four checks read limits and IDs from it.
    /// </summary>
    private BrireFen.WebApi.U_STATUS uStatus;
    private UserModel U_Model;

    public LimitOverDialogComponent()
    {
        this.U_Model = new UserModel();
    }

    private void Awake()
    {
    }

    private void Start()
    {
        this.CheckLimitOver();
    }

    /// <summary>
    /// Public, so it can be called again after Start; each call rereads the status and shows at
    /// most one dialog.
    /// </summary>
    public void CheckLimitOver()
    {
        this.uStatus = this.U_Model.GetLocalUserStatus();

        bool checkResult = false;
        string messegeText = string.Empty;
        string commonTitleText = string.Empty;
        string leftButText = string.Empty;
        string LeftButScene = string.Empty;
        string MiddleButText = string.Empty;
        string MiddleButScene = string.Empty;
        string RightButText = string.Empty;
        string RightButScene = string.Empty;

        // カード所持数チェック
        checkResult = this.isCardCountcheck();
        if (!checkResult)
        {
            messegeText = CommonText.Get("Card") + CommonText.Get("MessageOver") + "\n" + CommonText.Get("YouMayExpandBoxOrDecreaseCard");
            commonTitleText = CommonText.Get("Card") + CommonText.Get("Over");

            leftButText = CommonText.Get("BoxExpand");
            LeftButScene = "CardBoxExpand";

            MiddleButText = CommonText.Get("CardStrengthen");
            MiddleButScene = "CardStrengthen";

            RightButText = CommonText.Get("CardSell");
            RightButScene = "CardSell";

            // The middle button's text and callback come first, followed by the left and right
            // buttons, so the text order and the callback order match.
            CommonDialogs.CreateTripleButtonDialogMedium(commonTitleText, messegeText, MiddleButText, leftButText, RightButText,
                () =>
                {
                    // Each lambda captures the local scene-name strings, which are read when the
                    // button is pressed.
                    SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene(MiddleButScene);
                    SingletonMonoBehaviour<FooterController>.Instance.MarkingFooterButton("CardMenu");
                },
                () =>
                {
                    SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene(LeftButScene);
                    SingletonMonoBehaviour<FooterController>.Instance.MarkingFooterButton("CardMenu");
                },
                () =>
                {
                    SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene(RightButScene);
                    SingletonMonoBehaviour<FooterController>.Instance.MarkingFooterButton("CardMenu");
                }
            );

            // Returning here keeps a second dialog from opening when several limits are exceeded
            // at once.
            return;
        }

        // アイテム所持数チェック
        checkResult = this.isAvatarItemCountcheck();
        if (!checkResult)
        {
            messegeText = CommonText.Get("Costume_ItemCount") + CommonText.Get("MessageOver") + "\n" + CommonText.Get("YouMayExpandBoxOrDecreaseCostume");
            commonTitleText = CommonText.Get("Costume_ItemCount") + CommonText.Get("Over");

            leftButText = CommonText.Get("BoxExpand");
            LeftButScene = "CostumeBoxExpand";

            MiddleButText = CommonText.Get("CostumeRankUp");
            MiddleButScene = "CostumeEnhance";

            RightButText = CommonText.Get("Costume_RecycleShortName");
            RightButScene = "CostumeRecycle";

            CommonDialogs.CreateTripleButtonDialogMedium(commonTitleText, messegeText, MiddleButText, leftButText, RightButText,
                () =>
                {
                    SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene(MiddleButScene);
                    SingletonMonoBehaviour<FooterController>.Instance.MarkingFooterButton("CostumeMenu");
                },
                () =>
                {
                    SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene(LeftButScene);
                    SingletonMonoBehaviour<FooterController>.Instance.MarkingFooterButton("CostumeMenu");
                },
                () =>
                {
                    SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene(RightButScene);
                    SingletonMonoBehaviour<FooterController>.Instance.MarkingFooterButton("CostumeMenu");
                }
            );

            return;
        }

        // メインデッキコストチェック
        checkResult = this.isCardDeckCostcheck();
        if (!checkResult)
        {
            messegeText += CommonText.Get("CardCount") + CommonText.Get("MessageOver") + "\n";
            commonTitleText = CommonText.Get("CardCount") + CommonText.Get("Over");
            
            MiddleButText = CommonText.Get("DeckEdit");
            MiddleButScene = "EditDeck";

            // The deck-cost and avatar-cost dialogs offer only one way out, a scene for
            // rearranging the deck or the outfit.
            CommonDialogs.CreateOneButtonDialogMedium(commonTitleText, messegeText, MiddleButText,
                () =>
                {
                    SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene(MiddleButScene);
                    SingletonMonoBehaviour<FooterController>.Instance.MarkingFooterButton("CardMenu");
                }
            );

            return;
        }

        // アバターコストチェック
        checkResult = this.isAvatarCostcheck();
        if (!checkResult)
        {
            messegeText += CommonText.Get("Costume_CostLabel") + CommonText.Get("MessageOver") + "\n";
            commonTitleText = CommonText.Get("Costume_CostLabel") + CommonText.Get("Over");

            MiddleButText = CommonText.Get("Costume_Change");
            MiddleButScene = "CostumeChange";
            
            CommonDialogs.CreateOneButtonDialogMedium(commonTitleText, messegeText, MiddleButText,
                () =>
                {
                    SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene(MiddleButScene);
                    SingletonMonoBehaviour<FooterController>.Instance.MarkingFooterButton("CostumeMenu");
                }
            );

            return;
        }
    }

    /// <summary>
    /// Passes while the number of held cards is at most CARDMAX; holding exactly CARDMAX cards is
    /// allowed.
    /// </summary>
    private bool isCardCountcheck()
    {
        // 所持カードデータ足きり
        List<BrireFen.WebApi.L_CARD> localUserCard = LocalDataController.GetData<BrireFen.WebApi.L_CARD>();

        if (localUserCard.Count > this.uStatus.CARDMAX)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Reads the deck-status row for this user's main deck and compares its total cost with
    /// CARDCOSTMAX. At least one row must exist, because mainDeck[0] is read without a check.
    /// </summary>
    private bool isCardDeckCostcheck()
    {
        // ユーザデータのメインデッキが重すぎないかをチェック
        SqlCondition conditions = new SqlCondition();
        conditions.Where("USER_ID", this.uStatus.USERID);
        conditions.Where("DECK_ID", this.uStatus.MAINDECKID);
        List<BrireFen.WebApi.U_DECK_STATUS> mainDeck = LocalDataController.GetData<BrireFen.WebApi.U_DECK_STATUS>(conditions);

        if (mainDeck[0].COSTTOTAL > this.uStatus.CARDCOSTMAX)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Counts the user's costume items whose STATUS matches either AVATAR_ITEM_HAVE or
    /// AVATAR_ITEM_ON, and fails only when the count is greater than COSTUMEMAX.
    /// </summary>
    private bool isAvatarItemCountcheck()
    {
        SqlCondition conditions = new SqlCondition();
        conditions.Where("USER_ID", this.uStatus.USERID);
        conditions.Where("STATUS", new int[] { AvatarItemModel.AVATAR_ITEM_HAVE, AvatarItemModel.AVATAR_ITEM_ON });
        List<BrireFen.WebApi.L_USER_AVATAR_ITEM> items =  LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_ITEM>(conditions);

        if (items.Count > uStatus.COSTUMEMAX)
        {
            return false;
        }
        return true;
    }

    //お取替え中の服コストチェック
    private bool isAvatarCostcheck()
    {
        // Reads the user's active avatar row and expects at least one, because Avatars[0] is read
        // without a check.
        SqlCondition conditions = new SqlCondition();
        conditions.Where("USER_ID", this.uStatus.USERID);
        conditions.Where("IS_ACTIVE", 1);

        List<BrireFen.WebApi.L_USER_AVATAR> Avatars = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR>(conditions);

        // A cost equal to AVATARCOSTMAX passes; only a larger cost opens the dialog.
        if (Avatars[0].AVATARCOSTS > uStatus.AVATARCOSTMAX)
        {
            return false;
        }
        else
        {
            return true;
        }

    }

}
