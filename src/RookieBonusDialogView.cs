/*
 * Rookie bonus variant of the login bonus view, reading CheckRookieBonusAPI instead of
 * CheckLoginBonusAPI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen.WebApi;


public class RookieBonusDialogView : LoginBonusDialogView
{
    void Awake()
    {
        BackgroundSpriteName = "BeginnersBonus_Background_01";
        TableSpriteName = "BeginnersBonus_Table";
        // isLogin false makes preloadSprites take the background name from the rookie response.
        isLogin = false;
    }

    public override void ClearAPI()
    {
        // Clears the rookie response instead; InitView calls this after SetSheet and SetLabels
        // have read it.
        LoginModelInstance.ClearCheckRookieBonusAPI();
    }

    /// <summary>
    /// ボーナスのページを生成
    /// </summary>
    /// <returns>The sheet.</returns>
    public override IEnumerator SetSheet()
    {
        // Fills cells as the base does, but each cell shows BONUSCOUNT; cell i gets entry i and
        // the icon is always null.
        List<BrireFen.WebApi.L_ROOKIE_BONUS> bonusList = LoginModelInstance.CheckRookieBonusAPI.LROOKIEBONUS;

        if (bonusList.Count > 0)
        {
            Sprite iconSprite = null;
            int listCnt = 0;
            while (listCnt < bonusList.Count)
            {
				SetBonusIcons(bonusIcons[listCnt], bonusList[listCnt].BONUSCOUNT, iconSprite, bonusList[listCnt].GETSTATUS);
                listCnt++;
            }
        }
        yield return (0);
    }

    /// <summary>
    /// ログインボーナスのラベル設定
    /// </summary>
    public override void SetLabels()
    {
        // Unlike the base, this sets no title. The message format gets the rookie LOGINCOUNT as
        // argument 0 and the item lines as argument 1.
        string messageTemplate = CommonText.Get("Dialog_Message_RookieBonus_OutputTemplate");
        string messageFormat = CommonText.Get("Dialog_Message_RookieBonus");
        string itemString = string.Empty;
        if (LoginModelInstance.CheckRookieBonusAPI.LITEMINFO.Count > 0)
        {
            foreach (BrireFen.WebApi.L_ITEM_INFO value in LoginModelInstance.CheckRookieBonusAPI.LITEMINFO)
            {
                itemString = itemString + "\n" + string.Format(messageTemplate, value.ITEMNAME, value.ITEMCOUNT);
            }
        }

        this.SetBonusMessage(string.Format(messageFormat, LoginModelInstance.CheckRookieBonusAPI.LOGINCOUNT, itemString));
    }
}
