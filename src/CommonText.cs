/// <summary>
/// Resolves display text by ID in the same way CommonSetting resolves settings. A static dictionary
/// starts with built-in Japanese texts, Init overlays all M_TEXT rows, and Get queries M_TEXT by
/// TEXT_ID for IDs not yet cached and stores what it finds. Placeholders such as {0} are filled
/// from Get's arguments. An ID found nowhere yields null.
/// </summary>
public static class CommonText {
    //--------------------共通-----------------------
    private const string OkText = "OK";
    private const string CancelText = "キャンセル";
    private const string YesText = "はい";
    private const string NoText = "いいえ";
    private const string CloseText = "閉じる";
    private const string ReconnectText = "再接続";
    private const string Error = "エラー";

    private const string ConnectionErrorMessage = "通信接続エラーです。\n再接続を試みますか？";
    private const string AuthenticationErrorMessage = "認証エラーです！";
    private const string ConnectionUnstableErrorMessage = "通信が不安定ですので\n通信環境の良い場所で\n再接続を行ってください！";
    /// <summary>
    /// The {0} slot is filled from Get's args.
    /// </summary>
    private const string WWWDownloadErrorMessage = "WWWダウンロードにエラーがありました:{0}";

    /* ダウンロード用 */
    private const string CheckListMessage = "リストチェック中...{0}";
    private const string DownloadListMessage = "リストをダウンロード中！";
    private const string InsertDataToSQLiteMessage = "SQLiteにデータを挿入中！";
    private const string ProgressMessage = "進捗 {0}％ (現状)";
    /// <summary>
    /// This text has three slots, so Get("Message_DownloadProgress", "3", "10", "30") yields "DL中！
    /// 3/10 30%".
    /// </summary>
    private const string DownloadProgressMessage = "DL中！ {0}/{1} {2}%";
    private const string EndOfDownloadMessage = "終了";

    //--------------------バージョン更新リクエスト-------------------
    private const string AppVersionUpRequest_Dialog_Title = "アプリのバージョンを更新してください";
    private const string AppVersionUpRequest_Dialog_Message = "アプリのストアへ遷移します。";

    //-------------------引き継ぎ-------------------
    public const string Message_TransferConfirm = "引継ぎコード または パスワードが間違っているか、有効期限が切れています。";

    public const string Message_TransferExitConfirm = "引継ぎを開始しました。\nアプリを終了します。\nアプリを起動し直すと引継ぎ完了となります。";

    //--------------------メンテナンス用---------------------
    public const string Maintenance_Start_DialogMessage = "申し訳ありませんが、\n只今メンテナンス中です。";
    public const string Maintenance_Continue_DialogMessage = "申し訳ありませんが、\n只今メンテナンス中です。";
    public const string Maintenance_End_DialogMessage = "メンテナンスが終了しました。\nご迷惑をおかけしました。";


    /// <summary>
    /// Filled with the defaults when the class loads, so Get works before Init runs.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, string> textDic = initTextDictionary();


    /// <summary>
    /// テキストマスターデータの初期化
    /// </summary>
    public static void Init() {
        // Resetting to the defaults drops texts cached by earlier lookups. Unlike
        // CommonSetting.Init, nothing is logged when M_TEXT is empty.
        textDic = initTextDictionary();

        var mTexts = LocalDataController.GetData<BrireFen.WebApi.M_TEXT>();
        if (mTexts == null || mTexts.Count == 0) {
            return;
        }
        // テキストデータのセットをする
        setTextDic(mTexts);
    }

    /// <summary>
    /// 表示文字取得
    /// </summary>
    /// <returns>表示文字列</returns>
    /// <param name="textID">テキストのID</param>
    /// <param name="args">文字列に代入する項目</param>
    public static string Get(string textID, params string[] args) {
        string text = null;

        // 初期値か既に存在しているコードを取得
        if(textDic.ContainsKey(textID)) {
            text = replaceArgs(textDic[textID], args);
        }
        else {
            // データが存在しない場合検索してみる
            getMasterTextData(textID);
            if(textDic.ContainsKey(textID)) {
                text = replaceArgs(textDic[textID], args);
            }
        }

        return text;
    }

    /// <summary>
    /// 共通テキストの初期化
    /// </summary>
    /// <returns>The text dictionary.</returns>
    static System.Collections.Generic.Dictionary<string, string> initTextDictionary() {
        System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();    // 空のテキスト用Disctionaryを生成
        // Here the key is the text itself, "OK", while the other entries use English IDs.
        dictionary.Add(OkText, OkText);
        dictionary.Add("Cancel", CancelText);
        dictionary.Add("Yes", YesText);
        dictionary.Add("No", NoText);
        dictionary.Add("Close", CloseText);
        dictionary.Add("Reconnect", ReconnectText);
        dictionary.Add("Error", Error);

        dictionary.Add("Message_ConnectionError", ConnectionErrorMessage);
        dictionary.Add("Message_AuthenticationError", AuthenticationErrorMessage);
        dictionary.Add("Message_ConnectionUnstableError", ConnectionUnstableErrorMessage);
        dictionary.Add("Message_WWWDownloadError", WWWDownloadErrorMessage);
        dictionary.Add("Message_CheckList", CheckListMessage);
        dictionary.Add("Message_DownloadList", DownloadListMessage);
        dictionary.Add("Message_InsertDataToSQLite", InsertDataToSQLiteMessage);
        dictionary.Add("Message_Progress", ProgressMessage);
        dictionary.Add("Message_DownloadProgress", DownloadProgressMessage);
        dictionary.Add("Message_EndOfDownload", EndOfDownloadMessage);

        dictionary.Add("AppVersionUpRequest_Dialog_Title", AppVersionUpRequest_Dialog_Title);
        dictionary.Add("AppVersionUpRequest_Dialog_Message", AppVersionUpRequest_Dialog_Message);

        dictionary.Add("Message_TransferConfirm", Message_TransferConfirm);
        dictionary.Add("Message_TransferExitConfirm", Message_TransferExitConfirm);

        dictionary.Add("Maintenance_Start_DialogMessage", Maintenance_Start_DialogMessage);
        dictionary.Add("Maintenance_Continue_DialogMessage", Maintenance_Continue_DialogMessage);
        dictionary.Add("Maintenance_End_DialogMessage", Maintenance_End_DialogMessage);

        return dictionary;
    }

    /// <summary>
    /// テキストデータをデータベースから取得
    /// </summary>
    static void getMasterTextData(string textID) {
        var sqlCondition = new SqlCondition();
        sqlCondition.Where(@"TEXT_ID", textID);

        var mTexts = LocalDataController.GetData<BrireFen.WebApi.M_TEXT>(sqlCondition);
        if (mTexts == null || mTexts.Count == 0) {
            return;
        }
        // データが存在する場合はセットする
        setTextDic(mTexts);
    }

    /// <summary>
    /// Dictionaryにテキストデータをセットする
    /// </summary>
    /// <param name="mTextList">テキストデーターのリスト</param>
    static void setTextDic(System.Collections.Generic.List<BrireFen.WebApi.M_TEXT> mTextList) {
        foreach (var mText in mTextList) {
            // DictionaryにKeyが既に存在していたら値を上書き、存在しないなら追加する
            if (textDic.ContainsKey(mText.TEXTID)) {
                textDic[mText.TEXTID] = mText.MESSAGE;
            }
            else {
                textDic.Add(mText.TEXTID, mText.MESSAGE);
            }
        }
    }

    /// <summary>
    /// テキストにインデックス付きの変換文字列がある場合argsで渡された文字列と入れ替え
    /// </summary>
    /// <returns>置き換え後の文字列</returns>
    /// <param name="message">置き換えするテキスト</param>
    /// <param name="args">引数</param>
    static string replaceArgs(string message, string[] args) {
        // Null or empty text, or no arguments, returns the text unchanged, so "進捗 {0}％ (現状)" with
        // no args keeps its token.
        if (!string.IsNullOrEmpty(message) && args != null && args.Length > 0) {
            for (int i = 0; i < args.Length; i++) {
                if (args[i] == null) {
                    // A null argument removes its token entirely instead of leaving "{i}" in the
                    // text.
                    message = message.Replace("{" + i + "}", string.Empty);
                }
                else {
                    message = message.Replace("{" + i + "}", args[i]);
                }
            }
        }
        return message;
    }
}
