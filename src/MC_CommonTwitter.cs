/*
 * Holds text entries keyed by ID, seeded with three defaults (Title, Text, URL) and overlaid with
 * M_TWITTER rows from MC_LocalData, whose COMMENT column becomes the stored value. Get follows the
 * same path as MC_CommonText: a cache lookup, a single-ID query on a miss, then {n} substitution.
 * An ID found nowhere returns null.
 */
using UnityEngine;
using System.Collections.Generic;

public class MC_CommonTwitter : Singleton<MC_CommonTwitter>
{
    #region ---[ID]
    /// <summary>
    /// タイトル
    /// </summary>
    public const string Title = "OK";

    /// <summary>
    /// テキスト
    /// </summary>
    public const string Text = "ＯＫ";

    /// <summary>
    /// ＵＲＬ
    /// </summary>
    public const string URL = "キャンセル";

    #endregion

    /// <summary>
    /// twitterDic情報管理してるDictionary
    /// </summary>
    public Dictionary<string, string> textDic = new Dictionary<string, string>();

    /// <summary>
    /// 初期化
    /// </summary>
    public void init()
    {
        //Master情報管理してるDictionaryの初期化
        this.textDic = this.initTwitterDictionary();

        //master読込
        List<M_TWITTER> masterList = MC_LocalData.getInstance.loadData<M_TWITTER>( null, MC_LocalData.E_CONDITION.AND );
        // With no rows, the three defaults stay.
        if ( masterList == null || masterList.Count == 0 )
        {
            return;
        }

        this.setTwitterDic( masterList );
    }
    /// <summary>
    /// textID
    /// </summary>
    /// <param name="ID"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    public string Get( string ID, params string[] args )
    {
        // Starts as null, so an unknown ID returns null rather than an empty string.
        string messsage = null;

        // A cached ID never goes back to the store until init rebuilds the dictionary.
        if ( this.textDic.ContainsKey( ID ) )
        {
            messsage = this.replaceArgs( this.textDic[ID], args );
        }
        else
        {
            //SQLiteDBから取得する
            this.getMasterTwitterData( ID );

            // 再度チェック
            if ( this.textDic.ContainsKey( ID ) )
            {
                messsage = this.replaceArgs( this.textDic[ID], args );
            }
        }

        return messsage;
    }
    /// <summary>
    /// 初期化リスト
    /// </summary>
    /// <returns></returns>
    public Dictionary<string, string> initTwitterDictionary()
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();

        // The keys are the literal names and the values are the constants; a stored row with the
        // same ID replaces one of them in setTwitterDic.
        dictionary.Add( "Title", MC_CommonTwitter.Title );
        dictionary.Add( "Text", Text );
        dictionary.Add( "URL", URL );

        return dictionary;
    }

    /// <summary>
    /// SQLiteDBから取得する
    /// </summary>
    /// <param name="ID"></param>
    public void getMasterTwitterData( string ID )
    {
        // Where句の設定
        Dictionary<string, object> whereParam = new Dictionary<string, object>();
        // The query filters the ID column on the requested key.
        whereParam.Add( "ID", ID );

        //Select
        List<M_TWITTER> dbList = MC_LocalData.getInstance.loadData<M_TWITTER>( whereParam, MC_LocalData.E_CONDITION.AND );

        if ( dbList == null || dbList.Count == 0 )
        {
            return;
        }

        // Cached rows let later Get calls for this ID skip the store.
        this.setTwitterDic( dbList );

    }

    /// <summary>
    /// ディクショナリーに追加
    /// </summary>
    /// <param name="mTwitterList"></param>
    public void setTwitterDic( List<M_TWITTER> mTwitterList )
    {
        foreach ( M_TWITTER twitter in mTwitterList )
        {
            if ( this.textDic.ContainsKey( twitter.ID ) )
            {
                // COMMENT is the stored value; when an ID repeats, the last row wins.
                this.textDic[twitter.ID] = twitter.COMMENT;
            }
            else
            {
                this.textDic.Add( twitter.ID, twitter.COMMENT );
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
        // Same substitution as the other MC_Common classes: Get("Text", "x") turns every {0} into
        // x, and null args become nothing.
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
