using UnityEngine;
using System;

/// <summary>
/// Other is 9, not 3; code that relies on the values must not assume they run in sequence.
/// </summary>
public enum CastPattern
{
	Enemy = 0,
	Player = 1,
	Dummy = 2,
	Other = 9,
}



public enum ExchangeItemType
{
	/// <summary>
	/// 支払い項目タイプ
	/// </summary>
	Pay = 1,

	/// <summary>
	/// 振込項目タイプ
	/// </summary>
	Give = 2,
}



//天井交換チケットの回数タイプ
public enum GachaTimesType
{
	Single = 1, //単発
	Multi = 2, //マルチ
}

/// <summary>
/// MissionDisplayStatusマスタのdisplay_status_codeに使用する値
/// </summary>
public enum MissionDisplayStatusCode
{
	/// <summary>
	/// Stored values must match the master data codes, so gaps of 100 are part of the contract.
	/// </summary>
	Normal = 100,
	Log = 200,
}



/// <summary>
/// MissionMasterのmission_event_typeに使用する値
/// </summary>
public enum MissionEventType
{
	Normal = 0,
	Event = 1
}

/// <summary>
/// MissionMasterのtry_move_typeに使用する値
/// </summary>
public enum MissionTryMoveType
{
	None         = 0, //ミッション画面で操作できない
	Browser      = 1, //別ブラウザ開く
	WebView      = 2, //アプリ内WebView表示
	/// <summary>
	/// The Clear variants also set UserMissionStatus.status to clear, unlike Browser and WebView.
	/// </summary>
	BrowserClear = 3, //別ブラウザ開く＋UserMissionStatus.statusをclearにする
	WebViewClear = 4, //アプリ内WebView表示＋UserMissionStatus.statusをclearにする
	AppScene     = 5, //アプリ内のシーンへ移動
	EventQuest	 = 6, //イベントクエストへ
}

public enum QuestEnemyGimmickType
{
	Normal = 0,
	Boss   = 1,
	Mimic  = 2,
}
