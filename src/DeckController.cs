/*
 * Links a DeckModel holding the deck data to a DeckView that scrolls between five decks. Init
 * loads the model, sets up the view, picks the first deck (1 to 5, otherwise the main deck) and
 * starts a coroutine that keeps re-centering it until its position settles. When the scroll panel
 * stops, OnFinished reads which deck is centered and updates the selected id, page dots, main-deck
 * button, total stats and arrow buttons. The arrow handlers only ask the view to move;
 * SelectDeckId itself changes only in Init and OnFinished.
 */
using System.Collections;
using UnityEngine;

public class DeckController : ArcMonoBehaviour
{
    /// <summary>
    /// Created in Init and nulled in Dispose; every method dereferences it, so Init must run first.
    /// </summary>
    public DeckModel DeckModelInstance { get; private set; }

    [SerializeField]
    public DeckView DeckViewInstance;

    /*--↓-以下フィールド-↓--*/

    // 現在、選択しているデッキのID
    public int SelectDeckId { get; private set; }

    /*--↓-以下、メソッド-↓--*/

    #region コールバックメソッド

    /// <summary>スプリングパネルの位置調整が終わったら呼び出されるメソッド</summary>
    private void OnFinished()
    {
        // すでに表示されているデッキを取得
        int centerDeckIndex = DeckViewInstance.GetDeckObjectIndex(DeckViewInstance.DeckCenterOnChild.centeredObject);

        // -1 means the centered object is not one of the deck objects.
        if (centerDeckIndex == -1)
        {
            Log4u.Log("DeckController: OnFinishedでデッキIDが取得できませんでした。", LogErrorLevel.ERROR);
            return;
        }

        // デッキのIDは１スタート
        centerDeckIndex++;

        // 次のデッキページにドットを移動させる。
        DeckViewInstance.SetPageDot(SelectDeckId, centerDeckIndex);

        // デッキを更新
        SelectDeckId = centerDeckIndex;

        // メインデッキボタンの有効・無効設定
        StartCoroutine(updateMainDeckButtonEnable());

        // デッキ総ステータスの更新
        DeckViewInstance.SetDeckTotalParameter(SelectDeckId, DeckModelInstance.UserDeckData,
            DeckModelInstance.UserDeckStatus[SelectDeckId - 1]);

        // デッキ切り替えボタンの有効・無効設定
        updateChangeDeckButonEnable();
    }

    #endregion

    /// <summary>初期化処理を行うメソッド。</summary>
    /// <param name="initViewDeckId">初期表示デッキのID</param>
    public void Init(int initViewDeckId)
    {
        DeckModelInstance = new DeckModel();

        // モデルデータの初期化
        DeckModelInstance.GetUserDeckData();
        DeckModelInstance.GetUserDeckCardData();
        DeckModelInstance.GetUserDeckStatus();

        // ビューの初期化
        DeckViewInstance.Init();

        // コールバックメソッドの登録
        DeckViewInstance.DeckCenterOnChild.onFinished = OnFinished;

        // 各デッキにモデルデータから取得したデッキカード情報を設定
        DeckViewInstance.SetDeckCards(DeckModelInstance.UserDeckCardDatas);

        // 初期表示デッキの有効値チェック
        if (initViewDeckId < 1 || initViewDeckId > 5)
        {
            // 初期表示デッキのデフォルト値はメインデッキ
            SelectDeckId = DeckModelInstance.UserDeckData.MainDeckId;
        }
        else
        {
            // デッキ画面のボタンから遷移する場合はデッキIDが外部に設定される
            SelectDeckId = initViewDeckId;
        }

        // デッキ切り替えボタンの有効・無効設定
        updateChangeDeckButonEnable();

        // 初期表示デッキの表示設定
        DeckViewInstance.ChangeDeck(SelectDeckId);

        // ビュー更新
        StartCoroutine(updateViewDeck());
    }

    public void Dispose()
    {
        // Prefabを自分でDestroyしてはいけません
        DeckModelInstance = null;
    }

    public void OnChangeLeftButtonClick()
    {
        DeckViewInstance.ChangeDeck(SelectDeckId - 1);
    }

    public void OnChangeRightButtonClick()
    {
        DeckViewInstance.ChangeDeck(SelectDeckId + 1);
    }

    private void updateChangeDeckButonEnable()
    {
        // Left is enabled above deck 1 and right up to deck 4; for example, deck 5 disables right
        // and deck 1 disables left.
        DeckViewInstance.SetEnableChangeDeckButton(SelectDeckId > 1, SelectDeckId <= 4);
    }

    /// <summary>デッキ総ステータスを更新するメソッド</summary>
    /// <param name="deckId">デッキのID</param>
    public void UpdateDeckTotalParameter(int deckId)
    {
        // Only the model's status data is refreshed here; the view is left unchanged.
        DeckModelInstance.GetUserDeckStatus(deckId);
    }

    /// <summary>メインデッキを更新するメソッド</summary>
    /// <param name="deckId">デッキのID</param>
    public void UpdateMainDeck(int deckId)
    {
        DeckModelInstance.UpdateUserMainDeck(deckId);
    }

    /// <summary>メインデッキボタンの有効・無効設定を行うメソッド</summary>
    private IEnumerator updateMainDeckButtonEnable()
    {
        // フレームの終わりまで待機
        yield return new WaitForEndOfFrame();

        if (DeckModelInstance.UserDeckData.MainDeckId == SelectDeckId)
        {
            DeckViewInstance.DisaleChangeMainDeckButton();
        }
        else
        {
            DeckViewInstance.EnabaleChangeMainDeckButton();
        }
    }

    /// <summary>次のビュー更新を行うコルーチンメソッド</summary>
    private IEnumerator updateViewDeck()
    {
        // 参照するデッキオブジェクトのインデックス番号
        int index = SelectDeckId - 1;

        // 位置が落ち着くまで毎フレーム画面の更新
        Vector3 beforePos;
        // Re-applies ChangeDeck every frame until the deck object's position is unchanged between
        // two frames.
        do
        {
            beforePos = DeckViewInstance.DeckObjects[index].transform.position;
            DeckViewInstance.ChangeDeck(SelectDeckId);
            yield return null;
        } while (DeckViewInstance.DeckObjects[index].transform.position != beforePos);
    }

    /// <summary>指定されたカードをフレンドカードとしてデッキにセットするメソッド</summary>
    /// <param name="friendCardData">セットするカードデータ</param>
    public void SetFriendCard(UserCard friendCardData, CharacterType[] questCharacterTypes)
    {
        // 指定されたデッキのビューを更新
        DeckViewInstance.SetFriendCard(friendCardData);
        // The view is updated before the model, and the quest character types go only to the
        // model.
        DeckModelInstance.SetFriendCardData(friendCardData, questCharacterTypes);
    }
}
