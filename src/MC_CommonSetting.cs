/*
 * Keeps a string-keyed cache of settings, seeded with built-in defaults and then overwritten by
 * M_SETTING rows loaded through MC_LocalData. init rebuilds the defaults and merges every row. Get
 * reads the cache, queries MC_LocalData again on a miss, and fills {0}, {1}… placeholders from its
 * arguments. Values are strings, so numeric settings have to be parsed by callers. Before init
 * only the field initializer's empty dictionary exists, so no defaults are found.
 */
using UnityEngine;
using System.Collections.Generic;


public class MC_CommonSetting : Singleton<MC_CommonSetting>
{

    #region ---[SETTING_KEY]

    /// <summary>
    /// アプリバージョンアップ誘導URL
    /// </summary>
    private const string AppStoreRedirectURL = "{0}update/?platform={1}";

    /// <summary>
    /// ポリシーページURL
    /// </summary>
    private const string PolicyURL = "{0}policy/index.php";

    /// <summary>
    /// スタミナ回復間隔分数
    /// </summary>
    private const string STM_HEAL_MINUTE = "1";

    /// <summary>
    /// 本家ツイッターのURL
    /// </summary>
    private const string TWITTER_URL = "https://twitter.com/example_game";

    /// <summary>
    /// PvPヘルプURL
    /// </summary>
    private const string PvpHowtoURL = "{0}notice/?pn=pvp_howto";


    #endregion

    /// <summary>
    /// 設定情報を管理してるDictionary
    /// </summary>
    private Dictionary<string, string> settingDic = new Dictionary<string, string>();

    /// <summary>
    /// 初期化
    /// </summary>
    public void init()
    {
        //Master情報管理してるDictionaryの初期化
        this.settingDic = this.initSettingDictionary();

        //master読込
        List<M_SETTING> masterList = MC_LocalData.getInstance.loadData<M_SETTING>( null, MC_LocalData.E_CONDITION.AND );
        // With no rows, the defaults from initSettingDictionary stay in place.
        if ( masterList == null || masterList.Count == 0 )
        {
            return;
        }

        // Rows override defaults that share a key; see setSettingDic.
        this.setSettingDic( masterList );
    }

    /// <summary>
    /// key
    /// </summary>
    /// <param name="settingKey"></param>
    /// <param name="args"></param>
    /// <returns></returns>

    public string Get( string settingKey, params string[] args )
    {
        string message = string.Empty;

        // If the key is still absent after the reload, the result stays an empty string, whereas
        // MC_CommonText returns null.
        if ( this.settingDic.ContainsKey( settingKey ) )
        {
            message = this.replaceArgs( this.settingDic[settingKey], args );
        }
        else
        {
            //SQLiteDBから取得する
            this.getMasterSettingData( settingKey );

            // 再度チェック
            if ( this.settingDic.ContainsKey( settingKey ) )
            {
                message = this.replaceArgs( this.settingDic[settingKey], args );
            }
        }

        return message;
    }

    /// <summary>
    /// 初期化リスト
    /// </summary>
    /// <returns></returns>
    public Dictionary<string, string> initSettingDictionary()
    {
        // The URL defaults keep {0}/{1} placeholders. For example, Get("PolicyURL", baseUrl)
        // replaces {0} with baseUrl.
        Dictionary<string, string> dictionary = new Dictionary<string, string>();

        // アプリバージョンアップ誘導URL
        dictionary.Add( "AppStoreRedirectURL", MC_CommonSetting.AppStoreRedirectURL );

        // ポリシーページURL
        dictionary.Add( "PolicyURL", MC_CommonSetting.PolicyURL );

        // スタミナ回復間隔分数
        dictionary.Add( "STM_HEAL_MINUTE", MC_CommonSetting.STM_HEAL_MINUTE );

        // 戦闘画面最大ダメージ数値
        dictionary.Add( "BATTLE_MAX_DAMAGE", "10000000" );

        // クエストスコア最大値
        dictionary.Add( "QUEST_MAX_SCORE", "999999999" );

        // 本家ツイッターのURL
        dictionary.Add( "TWITTER_URL", MC_CommonSetting.TWITTER_URL );

        // PvPヘルプURL
        dictionary.Add( "PvpHowtoURL", MC_CommonSetting.PvpHowtoURL);
        

        return dictionary;
    }

    /// <summary>
    /// SQLiteDBから取得する
    /// </summary>
    /// <param name="settingKey"></param>
    public void getMasterSettingData( string settingKey )
    {
        // Where句の設定
        Dictionary<string, object> whereParam = new Dictionary<string, object>();

        //Select
        List<M_SETTING> dbList = MC_LocalData.getInstance.loadData<M_SETTING>( whereParam, MC_LocalData.E_CONDITION.AND );

        if ( dbList == null || dbList.Count == 0 )
        {
            return;
        }

        // Returned rows are merged through setSettingDic, the same path init uses.
        this.setSettingDic( dbList );

    }

    /// <summary>
    /// ディクショナリーに追加
    /// </summary>
    /// <param name="mSettingList"></param>
    public void setSettingDic( List<M_SETTING> mSettingList )
    {
        foreach ( M_SETTING setting in mSettingList )
        {
            // Indexer assignment lets a later row replace an earlier value; Add alone would throw
            // ArgumentException on a repeated key.
            if ( this.settingDic.ContainsKey( setting.SETTING_KEY ) )
            {
                this.settingDic[setting.SETTING_KEY] = setting.SETTING_VALUE;
            }
            else
            {
                this.settingDic.Add( setting.SETTING_KEY, setting.SETTING_VALUE );
            }
        }
    }

    /// <summary>
    /// 置換処理
    /// </summary>
    /// <param name="message"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    public string replaceArgs( string message, string[] args )
    {
        // Placeholders are replaced as literal text, index by index: args {"a", null} turn
        // "{0}-{1}" into "a-". A null or empty message, or no args, returns message unchanged, and
        // a placeholder beyond args.Length stays in the text.
        if ( !string.IsNullOrEmpty( message ) && args != null && args.Length > 0 )
        {
            for ( int i = 0; i < args.Length; i++ )
            {
                if ( args[i] == null )
                {
                    message = message.Replace( "{" + i.ToString() + "}", string.Empty );
                }
                else
                {
                    message = message.Replace( "{" + i.ToString() + "}", args[i] );
                }
            }
        }
        return message;
    }
}
