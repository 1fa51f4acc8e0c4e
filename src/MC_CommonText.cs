/*
 * Supplies UI text by id. A dictionary is seeded with the built-in strings declared as constants
 * here and then overlaid with M_TEXT rows read through MC_LocalData, so a stored row replaces a
 * default with the same id. Get looks up the id, queries MC_LocalData for that single TEXT_ID on a
 * miss, and substitutes {0}, {1}… with its arguments; an id found nowhere yields null. Using a
 * constant directly skips any stored override.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// MC_Commonテキスト呼び出し
/// </summary>
public class MC_CommonText : Singleton<MC_CommonText>
{
    #region ---[TEXTID]

    /// <summary>
    /// とりあえずは、OKボタン
    /// </summary>
    public const string OkText = "OK";
    /// <summary>
    /// Full-width letters, unlike OkText. Its dictionary key is "OkButtonText", not the constant
    /// name.
    /// </summary>
    public const string OkButtonText = "ＯＫ";
    /// <summary>
    /// とりあえず、キャンセルボタン
    /// </summary>
    public const string CancelText = "キャンセル";
    /// <summary>
    /// とりあえず、はいボタン
    /// </summary>
    public const string YesText = "はい";
    /// <summary>
    /// とりあえず、いいえボタン
    /// </summary>
    public const string NoText = "いいえ";
    /// <summary>
    /// とりあえず、とじるボタン
    /// </summary>
    public const string CloseText = "閉じる";

    /// <summary>
    /// ダイアログ文言：デフォルトOKボタン
    /// </summary>
    public const string Btn_Ok = "ＯＫ";
    /// <summary>
    /// ダイアログ文言：Yesボタン
    /// </summary>
    public const string Btn_Yes = "はい";
    /// <summary>
    /// ダイアログ文言Noボタン
    /// </summary>
    public const string Btn_No = "いいえ";
    /// <summary>
    /// ダイアログ　Goto_Titleボタン
    /// </summary>
    public const string Btn_Title = "タイトル";

    /// <summary>
    /// 再接続ボタン
    /// </summary>
    public const string Btn_Reconnect = "再接続";

    /// <summary>
    /// データ削除ボタン
    /// </summary>
    public const string Btn_RemoveData = "データ削除";

    /// <summary>
    /// エラータイトル文言
    /// </summary>
    public const string Dialog_Title_Error = "Error!!";

    /// <summary>
    /// メンテナンスタイトル文言
    /// </summary>
    public const string Dialog_Title_Maintenance = "メンテナンス";

    /// <summary>
    /// 汎用メッセージ(サーバーエラーとかで)
    /// </summary>
    public const string Dialog_Mess_CriticalError = "通信エラーです。\n\nユーザーサポートより\n下記エラーコードを添えて\nお問い合わせしてください。\n";

    /// <summary>
    /// 汎用メッセージ（コネクションエラーとかで接続できなくて
    /// </summary>
    public const string Dialog_Mess_NormalError = "通信エラーです。\n";

    /// <summary>
    /// 汎用メッセージ（SQLiteデータダウンロード関連で)
    /// </summary>
    public const string Dialog_Mess_DownloadError = "ダウンロードエラーです。\n";

    /// <summary>
    /// 汎用メッセージ(クライアントエラーとかで)
    /// </summary>
    public const string Dialog_Mess_ClientError = "通信エラーです。\n\n端末の通信状況を確認して下さい。\n";

    /// <summary>
    /// メンテナンスメッセージ
    /// </summary>
    public const string Dialog_Mess_Maintenance = "申し訳ありません。\n只今メンテナンス中です。";

    /// <summary>
    /// タイトルに戻ります。
    /// </summary>
    public const string Dialog_Mess_Goto_Title = "データの更新のため\nタイトルに戻ります";

    /// <summary>
    /// タイトルに戻ります
    /// </summary>
    public const string Dialog_Title_Goto_Title = "データ更新";

    /// <summary>
    /// 日付が変更されたとき
    /// </summary>
    public const string Dialog_Mess_Date_Update = "日付が変更されたため\nタイトルに戻ります";

    /// <summary>
    /// 通信環境要確認メッセージ
    /// </summary>
    public const string ConnectConditionAnnounceMessage = "※通信状況の良いところでプレイしてください。※";

    /// <summary>
    /// 通信環境要確認メッセージ
    /// </summary>
    public const string ConnectConditionWarningMessage = "※3G回線では、しばらく時間が掛かることがあります。通信状況の良いところでプレイしてください。データが破損する可能性がございます。※";

    /// <summary>
    /// データ更新中メッセージ
    /// </summary>
    public const string DataUpdateMessage = "データ更新中";

    /// <summary>
    /// ダウンロード中メッセージ
    /// </summary>
    public const string DownloadUpdateDataMessage = "更新データのダウンロード中";

    /// <summary>
    /// ダウンロードエラーメッセージ
    /// </summary>
    public const string WWWDownloadErrorMessage = "WWWダウンロードにエラーがありました:{0}";

    /// <summary>
    /// チェックリストメッセージ
    /// </summary>
    public const string CheckListMessage = "リストチェック中...{0}";

    /// <summary>
    /// リストダウンロードメッセージ
    /// </summary>
    public const string DownloadListMessage = "リストをダウンロード中！";

    /// <summary>
    /// データ挿入メッセージ
    /// </summary>
    public const string InsertDataToSQLiteMessage = "SQLiteにデータを挿入中！";

    /// <summary>
    /// 進捗メッセージ
    /// </summary>
    public const string ProgressMessage = "進捗 {0}％ (現状)";

    /// <summary>
    /// ダウンロード中メッセージ
    /// </summary>
    public const string DownloadProgressMessage = "DL中！ {0}/{1} {2}%";

    /// <summary>
    /// ダウンロード終了メッセージ
    /// </summary>
    public const string EndOfDownloadMessage = "終了";

    /// <summary>
    /// アプリのバージョンを更新してください
    /// </summary>
    public const string AppVersionUpRequest_Dialog_Title = "アプリのバージョンを更新してください";

    /// <summary>
    /// アプリのストアへ遷移します。
    /// </summary>
    public const string AppVersionUpRequest_Dialog_Message = "アプリのストアへ遷移します。";

    /// <summary>
    /// 引継ぎ　check　認証失敗
    /// </summary>
    public const string Message_TransferConfirm = "引継ぎコード または パスワードが間違っているか、有効期限が切れています。";

    /// <summary>
    /// 引き継ぎ実行後のアプリ終了時
    /// </summary>
    public const string Message_TransferExitConfirm = "引継ぎを開始しました。\nアプリを終了します。\nアプリを起動し直すと引継ぎ完了となります。";

    /// <summary>
    /// メンテナンス終了メッセージ（ダイアログタイトルは上の共通にしてあります）
    /// </summary>
    public const string Maintenance_End_DialogMessage = "メンテナンスが終了しました。\nご迷惑をおかけしました。";

    /// <summary>
    /// ノーマルクエスト
    /// </summary>
    public const string NormalQuest = "ノーマル";

    /// <summary>
    /// イベントクエスト
    /// </summary>
    public const string EventQuest = "イベント";

    /// <summary>
    /// PvP中断中
    /// </summary>
    public const string ResumePvp = "PvP中断中";

    /// <summary>
    /// リザルト表示ダイアログメッセージ
    /// </summary>
    public const string Message_ResumePvp = "結果を見ていないＰｖＰが\nあります。結果を確認しますか？\n\n\n※結果を確認しない場合には実際のバトル結果にかかわらず「負け」となります。";

    #endregion

    /// <summary>
    /// textID、Messageを管理するDictionary
    /// </summary>
    public Dictionary<string, string> textDic = new Dictionary<string, string>();

    /// <summary>
    /// 初期化
    /// </summary>
    public void init()
    {
        //Master情報管理してるDictionaryの初期化
        this.textDic = this.initTextDictionary();

        //master読込
        List<M_TEXT> masterList = MC_LocalData.getInstance.loadData<M_TEXT>( null, MC_LocalData.E_CONDITION.AND );
        // With no rows, only the built-in defaults remain.
        if ( masterList == null || masterList.Count == 0 )
        {
            return;
        }

        // Rows with an id that is already present overwrite the default; see setTextDic.
        this.setTextDic( masterList );
    }

    /// <summary>
    /// textID/args
    /// </summary>
    /// <param name="textID"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    public string Get( string textID, params string[] args )
    {
        // Starts as null, so an unknown id returns null rather than an empty string, and display
        // code must handle that.
        string messsage = null;

        // A hit never touches the store, so a row changed after init for an id already cached is
        // only seen after init runs again.
        if ( this.textDic.ContainsKey( textID ) )
        {
            messsage = this.replaceArgs( this.textDic[textID], args );
        }
        else
        {
            //SQLiteDBから取得する
            this.getMasterTextData( textID );

            // 再度チェック
            if ( this.textDic.ContainsKey( textID ) )
            {
                // The second lookup picks up rows that getMasterTextData just added.
                messsage = this.replaceArgs( this.textDic[textID], args );
            }
        }

        return messsage;
    }

    /// <summary>
    /// 初期化リスト
    /// </summary>
    /// <returns></returns>
    public Dictionary<string, string> initTextDictionary()
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();

        // The key is the constant's value "OK", not the name OkText, so the entry is fetched with
        // Get("OK").
        dictionary.Add( OkText, OkText );

        dictionary.Add( "OkButtonText", "ＯＫ" );
        // Several keys differ from the constant names: Cancel, Yes, No and Close drop the Text
        // suffix.
        dictionary.Add( "Cancel", CancelText );
        // Yes and No hold literal strings equal to YesText and NoText rather than referencing
        // them, so editing those constants does not change these entries.
        dictionary.Add( "Yes", "はい" );
        dictionary.Add( "No", "いいえ" );
        dictionary.Add( "Close", CloseText );
        // A literal equal to Btn_Ok; the constant itself is not referenced here.
        dictionary.Add( "Btn_Ok", "ＯＫ" );
        dictionary.Add( "Btn_Yes", "はい" );
        dictionary.Add( "Btn_No", "いいえ" );
        dictionary.Add( "Btn_Title", Btn_Title );
        dictionary.Add( "Btn_Reconnect", Btn_Reconnect );
        dictionary.Add( "Btn_RemoveData", Btn_RemoveData );
        dictionary.Add( "Dialog_Title_Error", Dialog_Title_Error );
        dictionary.Add( "Dialog_Title_Maintenance", Dialog_Title_Maintenance );
        dictionary.Add( "Dialog_Mess_CriticalError", Dialog_Mess_CriticalError );
        dictionary.Add( "Dialog_Mess_NormalError", Dialog_Mess_NormalError );
        dictionary.Add( "Dialog_Mess_DownloadError", Dialog_Mess_DownloadError );
        dictionary.Add( "Dialog_Mess_ClientError", Dialog_Mess_ClientError );
        dictionary.Add( "Dialog_Mess_Maintenance", Dialog_Mess_Maintenance );
        dictionary.Add( "Dialog_Mess_Goto_Title", Dialog_Mess_Goto_Title );
        dictionary.Add( "Dialog_Title_Goto_Title", Dialog_Title_Goto_Title );
        dictionary.Add( "Dialog_Mess_Date_Update", Dialog_Mess_Date_Update );
        // From here the keys take a Message_ prefix and drop the Message suffix:
        // ConnectConditionAnnounceMessage is fetched with Get("Message_ConnectConditionAnnounce").
        dictionary.Add( "Message_ConnectConditionAnnounce", ConnectConditionAnnounceMessage );
        dictionary.Add( "Message_ConnectConditionWarning", ConnectConditionWarningMessage );
        dictionary.Add( "Message_DataUpdate", DataUpdateMessage );
        dictionary.Add( "Message_DownloadUpdateData", DownloadUpdateDataMessage );
        // One placeholder: Get("Message_WWWDownloadError", "404") yields the text with {0}
        // replaced by 404.
        dictionary.Add( "Message_WWWDownloadError", WWWDownloadErrorMessage );
        dictionary.Add( "Message_CheckList", CheckListMessage );
        dictionary.Add( "Message_DownloadList", DownloadListMessage );
        dictionary.Add( "Message_InsertDataToSQLite", InsertDataToSQLiteMessage );
        // The % sign is plain text; replaceArgs uses string.Replace rather than string.Format, so
        // braces and percent signs elsewhere do no harm.
        dictionary.Add( "Message_Progress", ProgressMessage );
        // Three placeholders in order: Get("Message_DownloadProgress", "3", "10", "30") fills the
        // template to show 3/10 and 30%.
        dictionary.Add( "Message_DownloadProgress", DownloadProgressMessage );
        dictionary.Add( "Message_EndOfDownload", EndOfDownloadMessage );
        dictionary.Add( "AppVersionUpRequest_Dialog_Title", AppVersionUpRequest_Dialog_Title );
        dictionary.Add( "AppVersionUpRequest_Dialog_Message", AppVersionUpRequest_Dialog_Message );
        dictionary.Add( "Message_TransferConfirm", Message_TransferConfirm );
        dictionary.Add( "Message_TransferExitConfirm", Message_TransferExitConfirm );
        dictionary.Add( "Maintenance_End_DialogMessage", Maintenance_End_DialogMessage );
        dictionary.Add( "NormalQuest", NormalQuest );
        dictionary.Add( "EventQuest", EventQuest );
        dictionary.Add( "ResumePvp", ResumePvp );
        // Dictionary.Add throws on a repeated key, so every key in this list must stay distinct.
        dictionary.Add( "Message_ResumePvp", Message_ResumePvp );

        return dictionary;
    }

    /// <summary>
    /// SQLiteDBからTextIDを取得する
    /// </summary>
    /// <param name="textID"></param>
    public void getMasterTextData( string textID )
    {
        // Where句の設定
        Dictionary<string, object> whereParam = new Dictionary<string, object>();
        // The query is narrowed to the requested TEXT_ID, so a miss fetches only the rows for that
        // id.
        whereParam.Add( "TEXT_ID", textID );

        //Select
        List<M_TEXT> dbList = MC_LocalData.getInstance.loadData<M_TEXT>( whereParam, MC_LocalData.E_CONDITION.AND );

        if ( dbList == null || dbList.Count == 0 )
        {
            return;
        }

        // Returned rows are cached, so the next Get for this id is a plain dictionary hit; an id
        // missing from the store is queried again on every call.
        this.setTextDic( dbList );

    }

    /// <summary>
    /// ディクショナリーに追加
    /// </summary>
    /// <param name="mTextList"></param>
    public void setTextDic( List<M_TEXT> mTextList )
    {
        foreach ( M_TEXT text in mTextList )
        {
            // A later row for the same TEXT_ID overwrites an earlier one; Add alone would throw on
            // the duplicate.
            if ( this.textDic.ContainsKey( text.TEXT_ID ) )
            {
                this.textDic[text.TEXT_ID] = text.MESSAGE;
            }
            else
            {
                this.textDic.Add( text.TEXT_ID, text.MESSAGE );
            }
        }
    }

    /// <summary>
    /// {0} {1} {2}......{x} 置換処理
    /// </summary>
    /// <param name="message"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    public string replaceArgs( string message, string[] args )
    {
        // Literal {i} replacement for each index in args, with null args becoming empty;
        // Get("Message_CheckList") with no args keeps "{0}" in the text.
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
