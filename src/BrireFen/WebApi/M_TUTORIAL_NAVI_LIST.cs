/*
 * Holds one row of M_TUTORIAL_NAVI_LIST and converts it to and from JSON. The row is a single
 * navigation entry of a tutorial, with its scene, trigger, grouping, order, screen position,
 * display type, texts and asset. It has fourteen columns, seven integers and seven strings.
 * ToString writes all of them in property order, and Parse and ParseList rebuild objects through
 * LitJson.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary>
    /// Only NAVI_ID is primary, and TUTORIAL_ID is a plain column, so navi IDs must be unique
    /// across all tutorials, not just within one.
    /// </summary>
    [Table("M_TUTORIAL_NAVI_LIST")]
    public class M_TUTORIAL_NAVI_LIST
    {
        /// <summary>
        /// All seven integer columns start at -1, and for RELATION_ID this is the value its summary
        /// gives for unused. The seven string columns stay null.
        /// </summary>
        public M_TUTORIAL_NAVI_LIST()
        {
            TUTORIALID = -1;
            NAVIGROUPID = -1;
            RELATIONID = -1;
            NAVIID = -1;
            NAVIORDER = -1;
            VIEWPOSITION = -1;
            NAVITYPE = -1;
        }

        /// <summary>
        /// Parameters follow the property order. TUTORIAL_SCENE and TRIGGER_TYPE are strings placed
        /// between TUTORIAL_ID and NAVI_GROUP_ID, and the five ints from NAVI_GROUP_ID to NAVI_TYPE
        /// come in a row, where a swap compiles without error.
        /// </summary>
        public M_TUTORIAL_NAVI_LIST(
            int tUTORIALID,
            string tUTORIALSCENE,
            string tRIGGERTYPE,
            int nAVIGROUPID,
            int rELATIONID,
            int nAVIID,
            int nAVIORDER,
            int vIEWPOSITION,
            int nAVITYPE,
            string nAVITITLE,
            string nAVINAMEPLATE,
            string nAVIMESSAGE,
            string aSSETNAME,
            string aSSETPATH)
        {
            TUTORIALID = tUTORIALID;
            TUTORIALSCENE = tUTORIALSCENE;
            TRIGGERTYPE = tRIGGERTYPE;
            NAVIGROUPID = nAVIGROUPID;
            RELATIONID = rELATIONID;
            NAVIID = nAVIID;
            NAVIORDER = nAVIORDER;
            VIEWPOSITION = vIEWPOSITION;
            NAVITYPE = nAVITYPE;
            NAVITITLE = nAVITITLE;
            NAVINAMEPLATE = nAVINAMEPLATE;
            NAVIMESSAGE = nAVIMESSAGE;
            ASSETNAME = aSSETNAME;
            ASSETPATH = aSSETPATH;
        }

        /// <summary>
        /// チュートリアルID
        /// </summary>
        [FieldData("TUTORIAL_ID", "INTEGER")]
        public int TUTORIALID { get; set; }

        /// <summary>
        /// チュートリアル起動シーン
        /// </summary>
        [FieldData("TUTORIAL_SCENE", "TEXT")]
        public string TUTORIALSCENE { get; set; }

        /// <summary>
        /// トリガー種別（チュートリアルを起動するきっかけの種別（チュートリアル発生時に、誰かが何かを操作した or 誰かが何かを操作する前に、など。）
        /// </summary>
        [FieldData("TRIGGER_TYPE", "TEXT")]
        public string TRIGGERTYPE { get; set; }

        /// <summary>
        /// ナビID管理系（並び順1桁、グループ1桁）
        ///
        /// 詳細:
        /// （例）21
        /// ２は並び順
        /// １はグループ
        /// </summary>
        [FieldData("NAVI_GROUP_ID", "INTEGER")]
        public int NAVIGROUPID { get; set; }

        /// <summary>
        /// ナビ関連管理系
        ///
        /// 詳細:
        /// -1→未使用
        /// </summary>
        [FieldData("RELATION_ID", "INTEGER")]
        public int RELATIONID { get; set; }

        /// <summary>
        /// ナビID
        /// 内訳はナビID管理系参照
        /// </summary>
        [FieldData("NAVI_ID", "INTEGER", IsPrimary = true)]
        public int NAVIID { get; set; }

        /// <summary>
        /// 表示順：0から順に
        /// </summary>
        [FieldData("NAVI_ORDER", "INTEGER")]
        public int NAVIORDER { get; set; }

        /// <summary>
        /// ナビID管理系
        ///
        /// 詳細:
        /// ４つ数字の0以上
        /// （例）左上（星１のエレメント）→12
        /// 他の場所は説明書参照すること。
        /// </summary>
        [FieldData("VIEW_POSITION", "INTEGER")]
        public int VIEWPOSITION { get; set; }

        /// <summary>
        /// ナビ種別（ナビの表示形式）
        ///
        /// 詳細:
        /// （説明書参照）
        /// </summary>
        [FieldData("NAVI_TYPE", "INTEGER")]
        public int NAVITYPE { get; set; }

        /// <summary>
        /// ナビタイトル
        /// </summary>
        [FieldData("NAVI_TITLE", "TEXT")]
        public string NAVITITLE { get; set; }

        /// <summary>
        /// ナビ名前プレート
        /// </summary>
        [FieldData("NAVI_NAME_PLATE", "TEXT")]
        public string NAVINAMEPLATE { get; set; }

        /// <summary>
        /// ナビメッセージ
        /// </summary>
        [FieldData("NAVI_MESSAGE", "TEXT")]
        public string NAVIMESSAGE { get; set; }

        /// <summary>
        /// アセット名
        /// </summary>
        [FieldData("ASSET_NAME", "TEXT")]
        public string ASSETNAME { get; set; }

        /// <summary>
        /// アセットパス
        /// </summary>
        [FieldData("ASSET_PATH", "TEXT")]
        public string ASSETPATH { get; set; }
        
        
public override string ToString()
{
    // The fourteen entries are joined by commas into one JSON object. TUTORIAL_SCENE and
    // TRIGGER_TYPE go out through ToJson as strings, not as numbers.
    string[] json = {
        "\"TUTORIAL_ID\":" + TUTORIALID.ToJson(),
"\"TUTORIAL_SCENE\":" + TUTORIALSCENE.ToJson(),
"\"TRIGGER_TYPE\":" + TRIGGERTYPE.ToJson(),
"\"NAVI_GROUP_ID\":" + NAVIGROUPID.ToJson(),
"\"RELATION_ID\":" + RELATIONID.ToJson(),
"\"NAVI_ID\":" + NAVIID.ToJson(),
"\"NAVI_ORDER\":" + NAVIORDER.ToJson(),
"\"VIEW_POSITION\":" + VIEWPOSITION.ToJson(),
"\"NAVI_TYPE\":" + NAVITYPE.ToJson(),
"\"NAVI_TITLE\":" + NAVITITLE.ToJson(),
"\"NAVI_NAME_PLATE\":" + NAVINAMEPLATE.ToJson(),
"\"NAVI_MESSAGE\":" + NAVIMESSAGE.ToJson(),
"\"ASSET_NAME\":" + ASSETNAME.ToJson(),
"\"ASSET_PATH\":" + ASSETPATH.ToJson()
    };
    return "{" + string.Join(",", json) + "}";
}

public static M_TUTORIAL_NAVI_LIST Parse(string json)
{
    // default(M_TUTORIAL_NAVI_LIST) is null, so it only tells Create which type to build.
    return LitJson.JsonMapper.ToObject(json).Create(default(M_TUTORIAL_NAVI_LIST));
}

public static List<M_TUTORIAL_NAVI_LIST> ParseList(string json)
{
    // Works the same as Parse but for a JSON array, with List<M_TUTORIAL_NAVI_LIST> as the
    // requested type.
    return LitJson.JsonMapper.ToObject(json).Create(default(List<M_TUTORIAL_NAVI_LIST>));
}
}
}
