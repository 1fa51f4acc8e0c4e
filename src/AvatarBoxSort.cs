/// <summary>
/// アバターボックスのソート条件: 衣装ボックスの条件 (CostumeBoxSort) に並べ替えの種類を足したもの
/// </summary>
public class AvatarBoxSort : CostumeBoxSort
{
	/// <summary>
	/// 並べ替えの種類 (ボタンごとに 1: 選択). 未設定は null.
	/// </summary>
	public int[] SortType;
}
