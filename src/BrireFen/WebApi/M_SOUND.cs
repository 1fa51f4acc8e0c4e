/*
 * Holds one row of M_SOUND, keyed by asset name, together with its asset path and sound type, and
 * converts it to and from JSON.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary>
    /// The key is ASSET_NAME, a TEXT column rather than an integer.
    /// </summary>
    [Table("M_SOUND")]
    public class M_SOUND
    {
        /// <summary>
        /// Only SOUNDTYPE gets -1. ASSETNAME and ASSETPATH stay null until they are set, and
        /// ToString passes them to ToJson as they are.
        /// </summary>
        public M_SOUND()
        {
            SOUNDTYPE = -1;
        }

        public M_SOUND(
            string aSSETNAME,
            string aSSETPATH,
            int sOUNDTYPE)
        {
            ASSETNAME = aSSETNAME;
            ASSETPATH = aSSETPATH;
            SOUNDTYPE = sOUNDTYPE;
        }

        /// <summary>
        /// アセット名
        /// </summary>
        [FieldData("ASSET_NAME", "TEXT", IsPrimary = true)]
        public string ASSETNAME { get; set; }

        /// <summary>
        /// アセットパス
        /// </summary>
        [FieldData("ASSET_PATH", "TEXT")]
        public string ASSETPATH { get; set; }

        /// <summary>
        /// サウンドタイプ
        /// </summary>
        [FieldData("SOUND_TYPE", "INTEGER")]
        public int SOUNDTYPE { get; set; }
        
        
public override string ToString()
{
    string[] json = {
        "\"ASSET_NAME\":" + ASSETNAME.ToJson(),
"\"ASSET_PATH\":" + ASSETPATH.ToJson(),
"\"SOUND_TYPE\":" + SOUNDTYPE.ToJson()
    };
    return "{" + string.Join(",", json) + "}";
}

public static M_SOUND Parse(string json)
{
    // default(M_SOUND) is null, so this argument only tells Create which type to build from the
    // parsed JSON.
    return LitJson.JsonMapper.ToObject(json).Create(default(M_SOUND));
}

public static List<M_SOUND> ParseList(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(List<M_SOUND>));
}
}
}
