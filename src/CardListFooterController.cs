/*
 * Handles the card list footer buttons. The OK, sell and deck multi-select buttons run static
 * actions assigned elsewhere, while the two clear buttons clear the selection in
 * CardListSceneController and zero their own footer values. Every handler shares one isAllowClick
 * flag: a handled press sets it false, and every press, handled or not, starts a coroutine that
 * sets it true again after 0.5 seconds, so rapid repeat presses are dropped.
 */
using System;
using System.Collections;

using UnityEngine;

/// <summary>
/// カード一覧画面フッターコントローラー基底クラス
/// </summary>
public class CardListFooterController : ArcMonoBehaviour
{
    /// <summary>
    /// カード選択時OKボタン押下時の処理を登録する。
    /// CardListSceneControlerの生成タイミングでセットすることが前提
    /// </summary>
    public static Action OnCardSelectOkButtonClickAction = null;

    /// <summary>
    /// カード選択時クリアボタン押下時の処理を登録する。
    /// CardListSceneControlerの生成タイミングでセットすることが前提
    /// </summary>
    public static Action OnCardSelectClearButtonClickAction = null;


    /// <summary>
    /// カード売却選択時クリアボタン押下時の処理を登録する。
    /// CardListSceneControlerの生成タイミングでセットすることが前提
    /// </summary>
    public static Action OnCardSellSelectClearButtonClickAction = null;

    /// <summary>
    /// カード売却ボタン押下時の処理を登録する。
    /// CardListSceneControlerの生成タイミングでセットすることが前提
    /// </summary>
    public static Action OnCardSellButtonClickAction = null;

    /// <summary>
    /// デッキに登録するカードを複数枚選択するとき使用するOKボタン押下時の処理を登録する。
    /// CardListSceneControlerの生成タイミングでセットすることが前提
    /// </summary>
    public static Action OnDeckMultiSelectOkButtonClickAction = null;

    /// <summary>
    /// Shared by all footer buttons, so one press blocks every button for the delay.
    /// </summary>
    private bool isAllowClick = true;

    /// <summary>
    /// Re-enables clicks immediately, without waiting for a pending delay.
    /// </summary>
    public void Init()
    {
        isAllowClick = true;
    }

    /// <summary>
    /// OKボタン押下イベント
    /// </summary>
    public void OnCardSelectOkButtonClick()
    {
        // Nothing runs while clicks are blocked or when no action is registered, but the re-enable
        // coroutine still starts.
        if (isAllowClick && OnCardSelectOkButtonClickAction != null)
        {
            isAllowClick = false;
            OnCardSelectOkButtonClickAction();
        }
        StartCoroutine(setIsAllowClick(true));
    }

    /// <summary>
    /// クリアボタン押下イベント
    /// </summary>
    public void OnCardSelectClearButtonClick()
    {
        if (isAllowClick)
        {
            isAllowClick = false;

            // 選択カードリストをクリアして、ヘッダーを更新する。
            CardListSceneController.ClearSelectedCards();
            // The selection footer's expense and gained-EXP values return to 0 along with the
            // cleared selection.
            CardListFooterView.SetCardSelectExpenseValue(0);
            CardListFooterView.SetCardSelectGetExpValue(0);
        }
        StartCoroutine(setIsAllowClick(true));
    }

    /// <summary>
    /// クリアボタン押下イベント
    /// </summary>
    public void OnCardSellSelectClearButtonClick()
    {
        if (isAllowClick)
        {
            isAllowClick = false;

            // 選択カードリストをクリアして、ヘッダーを更新する。
            CardListSceneController.ClearSelectedCards();
            // The sell footer's selected count and total price go back to 0.
            footerValIni();
        }
        StartCoroutine(setIsAllowClick(true));
    }

    /// <summary>
    /// OKボタン押下イベント
    /// </summary>
    public void OnCardSellButtonClick()
    {
        if (isAllowClick && OnCardSellButtonClickAction != null)
        {
            isAllowClick = false;
            OnCardSellButtonClickAction();
        }
        StartCoroutine(setIsAllowClick(true));
    }


    public void OnDeckMultiSelectOkButtonClick()
    {
        if (isAllowClick && OnDeckMultiSelectOkButtonClickAction != null)
        {
            isAllowClick = false;
            OnDeckMultiSelectOkButtonClickAction();
        }
        StartCoroutine(setIsAllowClick(true));
    }

    private void footerValIni()
    {
        CardListFooterView.SetCardSellSelectValue(0);
        CardListFooterView.SetCardSellPriceValue(0);
    }

    private IEnumerator setIsAllowClick(bool isAllow)
    {
        // Each press starts its own coroutine, so several may be pending at once; all of them pass
        // true, so whichever finishes last leaves clicks enabled.
        yield return new WaitForSeconds(0.5f);
        isAllowClick = isAllow;
    }
}
