/// <summary>
/// Resolves setting values by key. A static dictionary starts with built-in defaults, Init overlays
/// every M_SETTING row from local data, and Get runs a keyed query for keys not yet cached and
/// stores any rows it finds. Values may hold {0}, {1} style placeholders that Get fills from its
/// arguments. Get returns null for a key found neither in the dictionary nor in the data.
/// </summary>
public static class CommonSetting {
    private const string AppStoreRedirectURL = "{0}update/?platform={1}";
    private const string PolicyURL = "{0}policy/index.php";

    private const string STM_HEAL_MINUTE = "1";


    /// <summary>
    /// Filled with the defaults when the class loads, so Get works before Init is called.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, string> settingDic = initSettingDictionary();

    /// <summary>
    /// M_Settingデータの初期化
    /// </summary>
    public static void Init() {
        Log4u.Log(@"CommonSettingを初期化", LogErrorLevel.DEBUG);
        // Resetting first drops values cached by earlier Get lookups. Afterwards the dictionary
        // holds only the defaults plus the current M_SETTING rows.
        settingDic = initSettingDictionary();

        var mSettingList = LocalDataController.GetData<BrireFen.WebApi.M_SETTING>();
        // With no rows, only the defaults remain after the warning is logged.
        if (mSettingList == null || mSettingList.Count == 0) {
            Log4u.Log(@"M_SETTINGにデータがありません。", LogErrorLevel.WARN);
            return;
        }
        // M_Settingデータをセットする
        setSettingDic(mSettingList);
    }

    /// <summary>
    /// CommonSettingの表示文字取得
    /// </summary>
    /// <returns>表示文字列</returns>
    /// <param name="settingKey">SETTINGS_KEY</param>
    /// <param name="args">文字列に代入する項目</param>
    public static string Get(string settingKey, params string[] args) {
        string text = null;

        // 初期値か既に存在しているコードを取得
        if(settingDic.ContainsKey(settingKey)) {
            text = replaceArgs(settingDic[settingKey], args);
        }
        else {
            // データが存在しない場合検索してみる
            getMasterSettingData(settingKey);
            if(settingDic.ContainsKey(settingKey)) {
                text = replaceArgs(settingDic[settingKey], args);
            }
        }

        return text;
    }

    /// <summary>
    /// 設定テキストの初期化
    /// </summary>
    /// <returns>The setting dictionary.</returns>
    static System.Collections.Generic.Dictionary<string, string> initSettingDictionary() {
        System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();    // 空のSettings用Disctionaryを生成
        dictionary.Add("AppStoreRedirectURL", AppStoreRedirectURL);
        dictionary.Add("PolicyURL", PolicyURL);
        // Used as long as no M_SETTING row with this key overrides it.
        dictionary.Add("STM_HEAL_MINUTE", @"1");    // スタミナ回復時間の設定値が取得できなかった場合は、1分で固定する。

        return dictionary;
    }

    /// <summary>
    /// SETTINGデータをデータベースから取得
    /// </summary>
    static void getMasterSettingData(string settingKey) {
        var sqlCondition = new SqlCondition();
        sqlCondition.Where(@"SETTING_KEY", settingKey);

        var mSettingList = LocalDataController.GetData<BrireFen.WebApi.M_SETTING>(sqlCondition);
        if (mSettingList == null || mSettingList.Count == 0) {
            Log4u.Log(@"M_SETTINGに" + settingKey + "のデータがありません。", LogErrorLevel.WARN);
            return;
        }
        // データが存在する場合はセットする
        setSettingDic(mSettingList);
    }

    /// <summary>
    /// DictionaryにM_Settingのデータをセットする
    /// </summary>
    /// <param name="mSettingList">M_SETTINGのデータ</param>
    static void setSettingDic(System.Collections.Generic.List<BrireFen.WebApi.M_SETTING> mSettingList) {
        // Data rows overwrite defaults with the same key, and a later duplicate row overwrites an
        // earlier one.
        foreach (var mSettingData in mSettingList) {
            // DictionaryにKeyが既に存在していたら値を上書き、存在しないなら追加する
            if (settingDic.ContainsKey(mSettingData.SETTINGKEY)) {
                settingDic[mSettingData.SETTINGKEY] = mSettingData.SETTINGVALUE;
            }
            else {
                settingDic.Add(mSettingData.SETTINGKEY, mSettingData.SETTINGVALUE);
            }
        }
    }

    /// <summary>
    /// SETTING_VALUEに数字がある場合argsで渡された文字列と入れ替え
    /// </summary>
    /// <returns>置き換え後の文字列</returns>
    /// <param name="message">置き換えする文字列</param>
    /// <param name="args">引数</param>
    static string replaceArgs(string message, string[] args) {
        // A null or empty message, or no arguments, returns the message unchanged.
        if (!string.IsNullOrEmpty(message) && args != null && args.Length > 0) {
            // Each argument replaces every occurrence of its index token: "{0}/{1}" with args "3"
            // and "10" gives "3/10". A null argument erases its token, and tokens beyond the last
            // argument are left as written.
            for (int i = 0; i < args.Length; i++) {
                if (args[i] == null) {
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
