/// <summary>
/// 再生中キューデータ
/// </summary>
public struct TrackData
{
	/// <summary>
	/// 楽曲ID
	/// </summary>
	public int MusicID { get; set; }

	/// <summary>
	/// 楽曲タイトル
	/// </summary>
	public string Title { get; set; }

	/// <summary>
	/// 楽曲タイトル（公表用）
	/// </summary>
	public string Title_Pub { get; set; }

	/// <summary>
	/// 表示レベル
	/// </summary>
	public string Lv { get; set; }

	/// <summary>
	/// 楽曲パス
	/// </summary>
	public string Path { get; set; }

	/// <summary>
	/// 楽曲ファイル名
	/// </summary>
	public string Name { get; set; }

	/// <summary>
	/// エリアまたはイベントID、レベル、レベル別ファイルの元の名前 (バージョンBの BGMSetting)
	/// </summary>
	public int AreaID { get; set; }
	public int Level { get; set; }
	public string AssetName { get; set; }
}


/// <summary>
/// 再生管理データ
/// </summary>
public struct TrackQueue
{
    /// <summary>
    /// 再生中オブジェクト 
    /// </summary>
    public UnityEngine.GameObject Obj { get; set; }
	
	/// <summary>
	/// 再生中キューデータ
	/// </summary>
	public TrackData Data { get; set; }
}
