/*
 * Builds lookup tables of the quest's temporary coin, treasure, note, friend and enemy records
 * from local data once, at construction. It also turns a single map cell code into a BoardType
 * plus an optional numeric argument. The constructor reads each table with
 * LocalDataController.GetData and leaves the matching dictionary null when that table is missing
 * or empty, so anyone reading the public dictionaries must check for null first. ConvertMapElement
 * reads no instance state and can be called on its own.
 */
using System.Collections.Generic;
using BrireFen;

using BrireFen.WebApi;
using BrireFen.Dialog;
using System;
/// <summary>
/// マップ用モデルクラス
/// </summary>
public class MapModel
{
	//------------------------Const Variable

	/// <summary>
	/// Z軸を後ろにずらす量
	/// </summary>	
	private const float ChildAddZ = -10f;

	//------------------------Instance Variable

	public Dictionary<int, BrireFen.WebApi.L_TEMP_COIN> QuestCoinDataDic;
	public Dictionary<int, BrireFen.WebApi.L_TEMP_TREASURE> QuestTreasureDataDic;
	public Dictionary<int, BrireFen.WebApi.L_TEMP_NOTE> QuestNoteDataDic;
	public Dictionary<int, BrireFen.WebApi.L_TEMP_FRIEND> QuestFriendDataDic;
	public Dictionary<int, BrireFen.WebApi.L_TEMP_ENEMY> QuestEnemyDataDic;

	//------------------------Method Function
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public MapModel ()
	{
		//クエスト進行用データを取得
		var tempCoinData = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_COIN>();
		// A null or zero-row result leaves the dictionary null rather than empty; the same rule
		// holds for the four tables that follow.
		if( tempCoinData == null || tempCoinData.Count == 0){
			QuestCoinDataDic = null;
		}else{
			QuestCoinDataDic = new Dictionary<int, BrireFen.WebApi.L_TEMP_COIN>();
			foreach( var tempCoin in tempCoinData){
				// Dictionary.Add throws ArgumentException on a repeated key, so two coin rows with
				// the same ID stop construction.
				QuestCoinDataDic.Add(tempCoin.ID, tempCoin);
			}
		}

		//クエスト進行用データを取得
		var tempTreasureData = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_TREASURE>();
		if( tempTreasureData == null || tempTreasureData.Count == 0){
			QuestTreasureDataDic = null;
		}else{
			QuestTreasureDataDic = new Dictionary<int, BrireFen.WebApi.L_TEMP_TREASURE>();
			foreach( var tempTreasure in tempTreasureData){
				QuestTreasureDataDic.Add(tempTreasure.ID, tempTreasure);
			}
		}

		//クエスト進行用データを取得
		var tempNoteData = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_NOTE>();
		if( tempNoteData == null || tempNoteData.Count == 0 ){
			QuestNoteDataDic = null;
		}else{
			QuestNoteDataDic = new Dictionary<int, BrireFen.WebApi.L_TEMP_NOTE>();
			foreach( var tempNote in tempNoteData){
				QuestNoteDataDic.Add(tempNote.ID, tempNote);
			}
		}

		//クエスト進行用データを取得
		var tempFriendData = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_FRIEND>();
		if( tempFriendData == null || tempFriendData.Count == 0){
			QuestFriendDataDic = null;
		}else{
			QuestFriendDataDic = new Dictionary<int, BrireFen.WebApi.L_TEMP_FRIEND>();
			foreach( var tempFriend in tempFriendData){
				QuestFriendDataDic.Add(tempFriend.ID, tempFriend);
			}
		}

		//クエスト進行用データを取得
		var tempEnemyData = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_ENEMY>();
		if( tempEnemyData == null || tempEnemyData.Count == 0){
			QuestEnemyDataDic = null;
		}else{
			QuestEnemyDataDic = new Dictionary<int, BrireFen.WebApi.L_TEMP_ENEMY>();
			foreach( var tempEnemy in tempEnemyData){
				// Enemies are keyed by ENEMYGROUPID, not ID, so lookups take a group id, and two
				// rows sharing a group id make Add throw.
				QuestEnemyDataDic.Add(tempEnemy.ENEMYGROUPID, tempEnemy);
			}
		}
	}

	/// <summary>
	/// マップ文字列を二次元配列に整形
	/// </summary>
	public string[][] ConvertMapData(string text)
	{
		//文字列から二次元配列を生成
		string[][] mapData = null;
		if(!string.IsNullOrEmpty(text)){
		}

		return mapData;

	}

	/// <summary>
	/// マップ要素からタイプを指定
	/// </summary>
	public BoardType ConvertMapElement(string mapElement, out int args){
		// -1 is what callers get for codes that carry no number; mapElement must be non-null,
		// since StartsWith is called on it directly.
		args = -1;

		if (mapElement.StartsWith ("-")) {
			return BoardType.Blank;
		}
		if (mapElement.StartsWith ("*")) {
			return BoardType.Board;
		}
		if (mapElement.StartsWith ("N")) {
			// Replace removes every N in the code and the rest is parsed, so N5 gives args 5; when
			// parsing fails, int.TryParse writes 0, not -1, so a bare N gives args 0.
			int.TryParse (mapElement.Replace ("N", string.Empty), out args);
			return BoardType.Note;
		}
		// No two-letter prefix such as DS or DL starts with a letter that has its own
		// single-letter test, so the order of these checks does not change the result.
		if (mapElement.StartsWith ("DS")) {
			return BoardType.Damage;
		}
		if (mapElement.StartsWith ("DL")) {
			return BoardType.LargeDamage;
		}
		if (mapElement.StartsWith ("E")) {
			int.TryParse (mapElement.Replace ("E", string.Empty), out args);
			return BoardType.Enemy;
		}
		if (mapElement.StartsWith ("F")) {
			int.TryParse (mapElement.Replace ("F", string.Empty), out args);
			return BoardType.Friend;
		}
		if (mapElement.StartsWith ("@")) {
			return BoardType.Goal;
		}
		if (mapElement.StartsWith ("C")) {
			int.TryParse (mapElement.Replace ("C", string.Empty), out args);
			return BoardType.Coin;
		}
		if (mapElement.StartsWith ("ID")) {
			return BoardType.IncreaseLower;
		}
		if (mapElement.StartsWith ("IU")) {
			return BoardType.IncreaseUpper;
		}
		if (mapElement.StartsWith ("JD")) {
			// JD7 has its prefix removed and yields JumpLower with args 7.
			int.TryParse (mapElement.Replace ("JD", string.Empty), out args);
			return BoardType.JumpLower;
		}
		if (mapElement.StartsWith ("JU")) {
			int.TryParse (mapElement.Replace ("JU", string.Empty), out args);
			return BoardType.JumpUpper;
		}
		if (mapElement.StartsWith ("R")) {
			return BoardType.Reverse;
		}
		if (mapElement.StartsWith ("S")) {
			return BoardType.Start;
		}
		if (mapElement.StartsWith ("T")) {
			int.TryParse (mapElement.Replace ("T", string.Empty), out args);
			return BoardType.Treasure;
		}
		if (mapElement.StartsWith ("WI")) {
			int.TryParse (mapElement.Replace ("WI", string.Empty), out args);
			return BoardType.WarpIn;
		}
		if (mapElement.StartsWith ("WO")) {
			int.TryParse (mapElement.Replace ("WO", string.Empty), out args);
			return BoardType.WarpOut;
		}
		if (mapElement.StartsWith ("OB")) {
			int.TryParse (mapElement.Replace ("OB", string.Empty), out args);
			return BoardType.Obstacle;
		}
			
		// A code that matches no prefix is logged as an error and falls back to Blank, with args
		// still -1.
		Log4u.Log ("不明なボードタイプが指定されました。 BoardType=" + mapElement, LogErrorLevel.ERROR);

		return BoardType.Blank;
	}

}
