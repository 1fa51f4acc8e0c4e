/*
 * Keeps the stage and quest selection state in static fields, so the values outlive any one
 * instance of this scene controller and can be read from elsewhere without a reference to it. The
 * back button does nothing in this scene. StageInfo pairs a stage key with the quest data array
 * for that stage.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using BrireFen;
using BrireFen.Dialog;
using BrireFen.WebApi;

public class StageSelectSceneController : SceneController
{
	// 最大クエスト数
	private const int MAXQUEST = 4;
	
	// ステージ、クエスト選択ビュー
	public QuestStageSelectView StageSelectViewInstance;
	
	// 地区ルートオブジェクト
	private GameObject areaRootObj;
	
    // ステージルートオブジェクト
	private GameObject stageRootObj;
	
	/// <summary>
    /// 地区画像Clickイベントデリゲート（イベントハンドラ格納用）
    /// </summary>
	private event Action areaImageOnClickEventHandler;
	
    /// <summary>
    /// ステージ画像Clickイベントデリゲート（イベントハンドラ格納用）
    /// </summary>
	private event Action stageImageOnClickEventHandler;
	
	// 次の地区への移行有無フラグ
	private static bool moving;
	
	///<summary>
	///地区のインデックス
	///</summary>
	
	public static int userArea = 0;
	
	#region 	フィールド
	#region    ステージ番号
	///<summary>
	///ステージ番号
	///</summary>
	public static int userStage;
	#endregion
	#region    クエスト番号
	///<summary>
	///クエスト番号
	///</summary>
	public static int userQuest;
	#endregion
	#region    デッキ番号
	/// <summary>
	/// Static like the fields around it, so whatever a previous screen wrote here is still present
	/// when this scene starts.
	/// </summary>
	public static int deckId;
	#endregion
	#region    フレンド番号
	public static int friendId;
	#endregion
	#region    地区配列
	public static int[] areaNotecount;
	#endregion
	#region   クエスト情報
	/// <summary>
	/// A three-level jagged array: the outer array and each inner array must be allocated before an
	/// element can be written.
	/// </summary>
	private static QuestInfo[][][] questInfoList;
	#endregion
	#region    M_AREAリスト
	public static List<BrireFen.WebApi.M_AREA> mAreaData;
	#endregion
	
	#region	M_MUSICリスト
	public static List<BrireFen.WebApi.M_MUSIC> musicMasterList;
	#endregion
	
	#endregion

	/// <summary>
	/// バックボタンが押下された際の処理.
	/// </summary>
	public override void OnBackButtonClick()
	{
	}
}

/// <summary>
/// ステージ情報管理クラス
/// </summary>
public class StageInfo
{
    public int StageId; //ステージ主キー
    public QuestInfo[] QuestInfoDatas;  //クエスト情報格納用配列
}
