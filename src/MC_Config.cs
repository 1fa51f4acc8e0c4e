using UnityEngine;
using System;

public class MC_Config : Singleton<MC_Config> {
    //API URL
    public string sApiUrl            = string.Empty;      // APIのURL
	public string sAssetBundleUrl  = string.Empty;      // AssetBundleのURL
    public string sWebUrl            = string.Empty;      // WebのURL

    //共通ステータス
    public string sVersion           = "0.0.0";           // バージョン
    public string sUserId            = "0";               // ユーザーID
    public string sUuId              = string.Empty;      // UUID
    public string sLicenseKey        = string.Empty;      // ライセンスキー
    public int    SPECIAL_COUNT;                            // 残り引いた回数
    public int    SHEET_COUNT;                              // 残り引ける回数(シート単位)

    public string SPECIAL_GACHA_ID            = string.Empty;      //スペシャルガチャのID
    public string GACHA_TIMES_TYPE            = string.Empty;      //問答無用ガチャタイプ(ビルボードセールのみ）
    public string SPECIAL_GACHA_RESULT_MESSAGE= string.Empty;      //結果画面でのメッセージ表示の有無

    public string    ROULETTE_SHEET_MAX       = string.Empty;      //ルーレットシート最大値

    public int    OWNED_POINT;       // 所持ポイント
    public int    OWEND_STONE;       // 所持マジカル☆クリスタル

    public int    ERR_CODE;          // エラーコード
    public int    MAIN_DECK_ID;      // メインデッキID
    public int    MAIN_PVP_DECK_ID;  // メインPvPデッキID
    public int    STATUS;            // ステータス

    public string ROULETTE_FLAG = string.Empty;

    /**
	 * アバター背景のソート条件
	 */
	public AvatarBoxSort avatarBoxSort = new AvatarBoxSort();

	/**
	 * カードボックスのソート条件
	 */
	public CardSortCondition cardBoxSort = new CardSortCondition();

    /**
     * 開催中のイベントにガチャがあるか.
     */
    public int    nEventFlag         = 0;
   
    /**
	 * API用APIのURLを設定する
     * @param  sApi
	 */
	public void setApiUrl( string sApi )
	{
        if(0 <= sApi.IndexOf("https"))
        {
            sApiUrl = sApi + "/" + sVersion + "/api";
        }
        else
        {
            sApiUrl = "https://" + sApi + "/" + sVersion + "/api";
        }
	}

	/**
	 * AssetBundle用のURLを設定する
	 * @param  sApi
	 */
	public void setAssetBundleUrl( string sApi )
	{
        if(0 <= sApi.IndexOf("https"))
        {
            sAssetBundleUrl = sApi + "/";
        }
        else
        {
            sAssetBundleUrl = "https://" + sApi + "/";
        }
	}

    /**
	 * Web用のURLを設定する
	 * @param  sApi
	 */
	public void setWebUrl(string sApi )
	{
	    // This follows the same rule as setAssetBundleUrl, and the stored URL ends with one added
	    // slash.
	    if (0 <= sApi.IndexOf("https"))
	    {
	        sWebUrl = sApi + "/";
	    }
	    else
	    {
	        sWebUrl = "https://" + sApi + "/";
	    }
	}
}
