/// <summary>
/// Holds the text and the asset name and path for one dialog, all strings starting at string.Empty.
/// copy overwrites all four properties from another L_DIALOG.
/// </summary>
public class L_DIALOG : DB_TableBase
{
    public L_DIALOG()
    {
        TITLE = string.Empty;
        DESCRIPTION = string.Empty;
        ASSET_NAME = string.Empty;
        ASSET_PATH = string.Empty;
    }

    /// <summary>
    /// 表示タイトル
    /// </summary>
    public string TITLE { get; set; }

    /// <summary>
    /// 説明文
    /// </summary>
    public string DESCRIPTION { get; set; }

    /// <summary>
    /// ファイル名
    /// </summary>
    public string ASSET_NAME { get; set; }

    /// <summary>
    /// ファイルパス
    /// </summary>
    public string ASSET_PATH { get; set; }
    /// <summary>
    /// String references are copied as they are, so a null in the source becomes null here despite
    /// the empty-string defaults.
    /// </summary>
    public override void copy(object objParam)
    {
        L_DIALOG param = (L_DIALOG)objParam;

        this.TITLE = param.TITLE;
        this.DESCRIPTION = param.DESCRIPTION;
        this.ASSET_NAME = param.ASSET_NAME;
        this.ASSET_PATH = param.ASSET_PATH;
    }
}
