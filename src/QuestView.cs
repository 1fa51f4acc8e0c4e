/*
 * Updates the in-quest HUD, covering the progress bar, the HP gauge and its labels, the coin
 * label, and a row of item icons. Init receives the widgets and collects one UI2DSprite slot for
 * each child of the "ItemIconList" object. The Init methods for the progress bar and HP gauge
 * store the maximums that the later value setters divide by, so they must be called first. Each
 * icon added fills the next free slot once its sprite has loaded.
 */
using BrireFen.AssetBundleSystem;
using BrireFen.WebApi;
using System.Collections;
using UnityEngine;

public class QuestView : ArcMonoBehaviour {

    #region Define
    const string ItemIconListObjectName = "ItemIconList";
    const string ItemIconResourceName = "QuestIcon_{0}_{1}";
    const string TresureIconResourceName = "Treasure_Texture";
    const string NoteIconResourceName = "QuestIcon_Note";
    #endregion

    public string AreaAssetPath;

    #region Private Valiable

    // コインの値を表示するラベル
    UILabel coinValueLabel;

    // 総合HP
    UIProgressBar totalHpGaugeProgressBar;
    // 総合HPラベル
    UILabel totalHpValueLabel;

    // 総合HPゲージ最大値
    UILabel totalHpMaxValueLabel;

    // エリア進捗バー
    UIProgressBar questProgressBar;

    // ゲージ最大値
    int hpGaugeMaxValue;

    // エリア進捗中間ゲージ最大値
    int questProgressMaxValue;

    // アイテムアイコンスプライト
    UI2DSprite[] itemIconSprites;

    int itemIconIndex;

    #endregion

    #region Unity
    /// <summary>
    /// 初期化
    /// </summary>
    void Awake() {

    }
    #endregion

    #region Public Method

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="totalHpGaugeProgressBar">レイドゲージ</param>
    public void Init(UIProgressBar questProgressBar, UIProgressBar totalHpGaugeProgressBar, UILabel totalHpValueLabel, UILabel totalHpMaxValueLabel, UILabel coinValueLabel) {
        this.totalHpGaugeProgressBar = totalHpGaugeProgressBar;
        this.totalHpValueLabel = totalHpValueLabel;
        this.totalHpMaxValueLabel = totalHpMaxValueLabel;
        this.coinValueLabel = coinValueLabel;
        this.questProgressBar = questProgressBar;

        // Slots follow the child order under the icon list. If the list object is missing or has
        // no children, itemIconSprites stays null and no icons are ever shown.
        var listObject = gameObject.SearchChild(ItemIconListObjectName);
        if (listObject != null && listObject.transform.childCount > 0) {
            itemIconSprites = new UI2DSprite[listObject.transform.childCount];
            Transform childObject = null;
            for (int i = 0; i < listObject.transform.childCount; i++) {
                childObject = listObject.transform.GetChild(i);
                if (childObject != null) {
                    itemIconSprites[i] = childObject.GetComponent<UI2DSprite>();
                }         
            }
        }
        // Icons fill slots from the first one each time Init runs.
        itemIconIndex = 0;
    }

    /// <summary>
    /// エリア進捗中間の初期化
    /// </summary>
    public void InitQuestProgressBar(int max) {
        questProgressMaxValue = max;
    }

    /// <summary>
    /// エリア進捗ゲージの現在値をセットする
    /// </summary>
    /// <param name="val">セットする値</param>
    public void SetQuestProgressBarValue(int val) {
        // The value is the fraction of the maximum set by InitQuestProgressBar. For example, 3 of
        // 12 gives 0.25.
        questProgressBar.value = (float)val / (float)questProgressMaxValue;
    }

    /// <summary>
    /// レイドゲージの初期化
    /// </summary>
    public void InitHpGauge(int max) {
        hpGaugeMaxValue = max;
        // The maximum is both stored for SetHpGaugeValue and displayed.
        totalHpMaxValueLabel.text = max.ToString();
    }

    /// <summary>
    /// レイドの現在値ゲージをセットする
    /// </summary>
    /// <param name="val">セットする値</param>
    public void SetHpGaugeValue(int val) {
        totalHpValueLabel.text = val.ToString();
        // The gauge fill is the current HP over the stored maximum. For example, 750 of 1000 gives
        // 0.75, while the label shows the raw 750.
        totalHpGaugeProgressBar.value = (float)val / (float)hpGaugeMaxValue;
    }

    /// <summary>
    /// コイン値ラベル設定
    /// </summary>
    /// <param name="val"></param>
    public void SetCoinValueLabel(int val) {
        coinValueLabel.text = val.ToString();
    }

    /// <summary>
    /// コイン値ラベル加算
    /// </summary>
    /// <param name="val"></param>
    public void AddCoinValueLabel(int val) {
        // The label text is the running total, so it must already hold an integer, for example one
        // set by SetCoinValueLabel. Otherwise int.Parse throws.
        SetCoinValueLabel(int.Parse(coinValueLabel.text) + val);
    }

    /// <summary>
    /// 宝箱アイコンの追加
    /// </summary>
    public void AddTreasureIcon() {
        // Treasure and note icons are loaded from the "Quest" bundle by fixed asset names.
        StartCoroutine(AddItemIcon(TresureIconResourceName, "Quest"));
    }

    /// <summary>
    /// ノートアイコンの追加
    /// </summary>
    public void AddNoteIcon() {
        StartCoroutine(AddItemIcon(NoteIconResourceName, "Quest"));
    }

    /// <summary>
    /// アイテムアイコンの追加
    /// </summary>
    /// <param name="getItam">クエスト情報:クエスト結果戦利品</param>
    public void AddItemIcon(BrireFen.WebApi.L_TEMP_GET_ITEM getItam) {
        // Like the other add methods, this starts a coroutine and returns at once; the icon
        // appears once its sprite has loaded.
        StartCoroutine(AddItemIcon(getItam.ICONASSETNAME, getItam.ICONASSETPATH));
    }

    #endregion

    #region Private Method
    
    /// <summary>
    /// ドロップアイテム戦利品アイコンを追加する
    /// </summary>
    /// <param name="assetName"></param>
    /// <param name="assetPath"></param>
    /// <returns></returns>
    IEnumerator AddItemIcon(string assetName, string assetPath) 
    {
        // Nothing is added once every slot is used, or when the current slot has no UI2DSprite.
        if (itemIconSprites != null && itemIconIndex < itemIconSprites.Length && itemIconSprites[itemIconIndex] != null)
        {
            Sprite sprite = null;
            yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(assetPath, assetName, r =>
            {
                sprite = r;
            }));
            // The index moves forward only after the sprite is stored, so each loaded icon takes
            // the next slot in order.
            itemIconSprites[itemIconIndex++].sprite2D = sprite;
        }
    }
    #endregion
}
