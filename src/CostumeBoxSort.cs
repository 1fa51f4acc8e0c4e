public class CostumeBoxSort
{
    /// <summary>
    /// 1:表示方法
    /// </summary>
    public int SortColumn;
    /// <summary>
    /// 1:キャラクター
    /// </summary>
    public int[] SortCharacter = {1, 1, 1, 1, 1, 1, 1};
    /// <summary>
    /// 1:並べ順
    /// </summary>
    public int SortSetting = 1;
    /// <summary>
    /// 1:アイテム種別
    /// </summary>
    public int[] SortItme = {1, 1, 1};
    /// <summary>
    /// 1:初期表示
    /// </summary>
    public bool isFirst = true;
}
