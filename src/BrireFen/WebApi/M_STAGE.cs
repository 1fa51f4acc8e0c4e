/*
 * Holds one row of M_STAGE, a stage keyed by area and stage ID together with its name, comment and
 * image location, and converts it to and from JSON. Two of its six columns are integers and the
 * other four are strings.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary>
    /// AREA_ID and STAGE_ID form a composite key, so a stage ID is unique only within its area.
    /// </summary>
    [Table("M_STAGE")]
    public class M_STAGE
    {
        /// <summary>
        /// The two ID columns start at -1, and the four string columns stay null.
        /// </summary>
        public M_STAGE()
        {
            AREAID = -1;
            STAGEID = -1;
        }

        /// <summary>
        /// Parameters give the two IDs first, then the name, the comment, the image path and the
        /// image file name.
        /// </summary>
        public M_STAGE(
            int aREAID,
            int sTAGEID,
            string nAME,
            string cOMMENT,
            string rESOURCESIMGPATH,
            string rESOURCESIMGFILENAME)
        {
            AREAID = aREAID;
            STAGEID = sTAGEID;
            NAME = nAME;
            COMMENT = cOMMENT;
            RESOURCESIMGPATH = rESOURCESIMGPATH;
            RESOURCESIMGFILENAME = rESOURCESIMGFILENAME;
        }

        /// <summary>
        /// エリアID
        /// </summary>
        [FieldData("AREA_ID", "INTEGER", IsPrimary = true)]
        public int AREAID { get; set; }

        /// <summary>
        /// ステージID
        /// </summary>
        [FieldData("STAGE_ID", "INTEGER", IsPrimary = true)]
        public int STAGEID { get; set; }

        /// <summary>
        /// 名前
        /// </summary>
        [FieldData("NAME", "TEXT")]
        public string NAME { get; set; }

        /// <summary>
        /// コメント
        /// </summary>
        [FieldData("COMMENT", "TEXT")]
        public string COMMENT { get; set; }

        /// <summary>
        /// リソースIMG格納パス
        ///
        /// 詳細:リソースIMG格納パス
        /// </summary>
        [FieldData("RESOURCES_IMG_PATH", "TEXT")]
        public string RESOURCESIMGPATH { get; set; }

        /// <summary>
        /// リソースIMGファイル名
        /// </summary>
        [FieldData("RESOURCES_IMG_FILE_NAME", "TEXT")]
        public string RESOURCESIMGFILENAME { get; set; }
        
        
public override string ToString()
{
    // Each string goes to ToJson even when it is null, and the key order matches the property
    // order.
    string[] json = {
        "\"AREA_ID\":" + AREAID.ToJson(),
"\"STAGE_ID\":" + STAGEID.ToJson(),
"\"NAME\":" + NAME.ToJson(),
"\"COMMENT\":" + COMMENT.ToJson(),
"\"RESOURCES_IMG_PATH\":" + RESOURCESIMGPATH.ToJson(),
"\"RESOURCES_IMG_FILE_NAME\":" + RESOURCESIMGFILENAME.ToJson()
    };
    return "{" + string.Join(",", json) + "}";
}

public static M_STAGE Parse(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(M_STAGE));
}

public static List<M_STAGE> ParseList(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(List<M_STAGE>));
}
}
}
