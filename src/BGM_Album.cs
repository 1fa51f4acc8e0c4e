using System.Collections.Generic;
/// <summary>
/// プレイリストアルバム
/// </summary>
public struct BGM_Album
{
	/// <summary>
	/// アルバムタイプ
	/// </summary>
	public AreaType AlbumAreaType { get; set; }
	
	/// <summary>
	/// エリアまたはイベントID
	/// </summary>
	public int AreaID { get; set; }
	
	/// <summary>
	/// アルバムタイトル
	/// </summary>
	public string AlbumTitle { get; set; }
	
	/// <summary>
	/// アルバム画像のパス
	/// </summary>
	public string AlbumArt_Path { get; set; }
	
	/// <summary>
	/// アルバム画像のファイル名
	/// </summary>
	public string AlbumArt_File { get; set; }
	
	/// <summary>
	/// 楽曲リスト
	/// </summary>
	public List< TrackData > TrackList { get; set; }
}
