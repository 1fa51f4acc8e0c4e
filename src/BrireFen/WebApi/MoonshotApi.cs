/*
 * Defines the response shapes for several game server APIs and a small error holder. Each response
 * class reads JSON the same way: Parse(string) turns text into a LitJson JsonData tree, and
 * Parse(JsonData) hands that tree to a Create call that builds the typed object. Parse(object[])
 * builds a new instance from the first element of an object array, which must already be an
 * instance of the same class. ToString goes the other way and writes the object back out as a JSON
 * object by joining key:value pieces. RpcoderError only stores an error type string, a message and
 * a target scene name, with string constants for the known error types.
 */
using System.IO;
using LitJson;
using UnityEngine;

namespace BrireFen.WebApi {
  // API名：ユーザマスタ取得API【MO01】のレスポンス用クラス
  public class GetUserTableAPIResponse {
      /// <summary>
      /// A public parameterless constructor lets Parse(object[]) build instances with an object
      /// initializer, and it stays available even if other constructors are added later.
      /// </summary>
      public GetUserTableAPIResponse() { }
      /// <summary>
      /// Every table property in this class is an array of row objects, unlike
      /// GetMasterTableAPIResponse and GetMainSceneDataAPIResponse, where UQUEST or USTATUS is a
      /// single object.
      /// </summary>
      public L_USER_AVATAR[] LUSERAVATAR { get; set; }
      public L_USER_AVATAR_BOOK[] LUSERAVATARBOOK { get; set; }
      public L_USER_AVATAR_ITEM[] LUSERAVATARITEM { get; set; }
      public L_USER_AVATAR_MATERIAL[] LUSERAVATARMATERIAL { get; set; }
      public L_BOOK[] LBOOK { get; set; }
      public L_CARD[] LCARD { get; set; }
      public U_DECK[] UDECK { get; set; }
      public U_DECK_STATUS[] UDECKSTATUS { get; set; }
      public U_MATERIAL[] UMATERIAL { get; set; }
      public U_QUEST[] UQUEST { get; set; }
      public U_QUEST_DETAIL[] UQUESTDETAIL { get; set; }
      public U_STATUS[] USTATUS { get; set; }
      public U_TUTORIAL[] UTUTORIAL { get; set; }
      public L_FRIEND[] LFRIEND { get; set; }
      public U_EVENT[] UEVENT { get; set; }
      public U_EVENT_DETAIL[] UEVENTDETAIL { get; set; }
      /// <summary>
      /// TABLEID is a plain string, and ToString writes it through the same ToJson call as the row
      /// arrays.
      /// </summary>
      public string TABLEID { get; set; }
      /// <summary>
      /// RESULT is a single object, and every response class in this document carries one.
      /// </summary>
      public RESULT RESULT { get; set; }

      /// <summary>
      /// The keys written here use underscores (L_USER_AVATAR) that the property names lack
      /// (LUSERAVATAR), so the output key names do not match the C# names one to one.
      /// </summary>
      public override string ToString() {
          // The trailing comma after the last entry is legal in a C# array initializer and adds no
          // empty element, so the array holds exactly eighteen key:value strings.
          var values = new string[] {
            "\"L_USER_AVATAR\":" + LUSERAVATAR.ToJson(),
            "\"L_USER_AVATAR_BOOK\":" + LUSERAVATARBOOK.ToJson(),
            "\"L_USER_AVATAR_ITEM\":" + LUSERAVATARITEM.ToJson(),
            "\"L_USER_AVATAR_MATERIAL\":" + LUSERAVATARMATERIAL.ToJson(),
            "\"L_BOOK\":" + LBOOK.ToJson(),
            "\"L_CARD\":" + LCARD.ToJson(),
            "\"U_DECK\":" + UDECK.ToJson(),
            "\"U_DECK_STATUS\":" + UDECKSTATUS.ToJson(),
            "\"U_MATERIAL\":" + UMATERIAL.ToJson(),
            "\"U_QUEST\":" + UQUEST.ToJson(),
            "\"U_QUEST_DETAIL\":" + UQUESTDETAIL.ToJson(),
            "\"U_STATUS\":" + USTATUS.ToJson(),
            "\"U_TUTORIAL\":" + UTUTORIAL.ToJson(),
            "\"L_FRIEND\":" + LFRIEND.ToJson(),
            "\"U_EVENT\":" + UEVENT.ToJson(),
            "\"U_EVENT_DETAIL\":" + UEVENTDETAIL.ToJson(),
            "\"TABLEID\":" + TABLEID.ToJson(),
            "\"RESULT\":" + RESULT.ToJson(),
          };
          // Joining with commas inside braces makes one JSON object, for example
          // {"L_USER_AVATAR":A,...,"RESULT":R}, where each value is whatever ToJson returned for
          // that property.
          return "{" + string.Join(",", values) + "}";
      }

      /// <summary>
      /// Entry point for raw response text, which goes through two steps: JsonMapper.ToObject
      /// builds a JsonData tree, then the JsonData overload turns that tree into this type.
      /// </summary>
      public static GetUserTableAPIResponse Parse(string json) {
          return Parse(JsonMapper.ToObject(json));
      }

      public static GetUserTableAPIResponse Parse(JsonData jsonData) {
          // The null cast carries no data. Its static type only tells the compiler which Create
          // overload or type argument to use, so the result is typed as this class.
          return jsonData.Create((GetUserTableAPIResponse)null);
      }

      /// <summary>
      /// Only objectData[0] is read, and any further elements are ignored. An empty array throws
      /// IndexOutOfRangeException, an element of another type throws InvalidCastException, and a
      /// null element throws NullReferenceException at the first property read.
      /// </summary>
      public static GetUserTableAPIResponse Parse(object[] objectData) {
          // This is a shallow copy: the new object points at the same arrays and RESULT instance
          // as the source, so a change to an array element is seen through both objects.
          return new GetUserTableAPIResponse {
            LUSERAVATAR = ((GetUserTableAPIResponse)objectData[0]).LUSERAVATAR,
            LUSERAVATARBOOK = ((GetUserTableAPIResponse)objectData[0]).LUSERAVATARBOOK,
            LUSERAVATARITEM = ((GetUserTableAPIResponse)objectData[0]).LUSERAVATARITEM,
            LUSERAVATARMATERIAL = ((GetUserTableAPIResponse)objectData[0]).LUSERAVATARMATERIAL,
            LBOOK = ((GetUserTableAPIResponse)objectData[0]).LBOOK,
            LCARD = ((GetUserTableAPIResponse)objectData[0]).LCARD,
            UDECK = ((GetUserTableAPIResponse)objectData[0]).UDECK,
            UDECKSTATUS = ((GetUserTableAPIResponse)objectData[0]).UDECKSTATUS,
            UMATERIAL = ((GetUserTableAPIResponse)objectData[0]).UMATERIAL,
            UQUEST = ((GetUserTableAPIResponse)objectData[0]).UQUEST,
            UQUESTDETAIL = ((GetUserTableAPIResponse)objectData[0]).UQUESTDETAIL,
            USTATUS = ((GetUserTableAPIResponse)objectData[0]).USTATUS,
            UTUTORIAL = ((GetUserTableAPIResponse)objectData[0]).UTUTORIAL,
            LFRIEND = ((GetUserTableAPIResponse)objectData[0]).LFRIEND,
            UEVENT = ((GetUserTableAPIResponse)objectData[0]).UEVENT,
            UEVENTDETAIL = ((GetUserTableAPIResponse)objectData[0]).UEVENTDETAIL,
            TABLEID = ((GetUserTableAPIResponse)objectData[0]).TABLEID,
            RESULT = ((GetUserTableAPIResponse)objectData[0]).RESULT,
          };
      }
  }
  // API名：マスタ取得API【MO02】のレスポンス用クラス
  public class GetMasterTableAPIResponse {
      /// <summary>
      /// Same four-method pattern as GetUserTableAPIResponse, covering the widest set of tables in
      /// this document.
      /// </summary>
      public GetMasterTableAPIResponse() { }
      /// <summary>
      /// Unlike in the user table response, UQUEST here is one U_QUEST object rather than an array,
      /// while UQUESTDETAIL stays an array.
      /// </summary>
      public U_QUEST UQUEST { get; set; }
      public U_QUEST_DETAIL[] UQUESTDETAIL { get; set; }
      public L_BOOK[] LBOOK { get; set; }
      public L_CARD[] LCARD { get; set; }
      public L_GACHA_RATE[] LGACHARATE { get; set; }
      public L_MISSION[] LMISSION { get; set; }
      public L_REWARD[] LREWARD { get; set; }
      public L_USER_AVATAR[] LUSERAVATAR { get; set; }
      public L_USER_AVATAR_BOOK[] LUSERAVATARBOOK { get; set; }
      public L_USER_AVATAR_ITEM[] LUSERAVATARITEM { get; set; }
      public L_USER_AVATAR_MATERIAL[] LUSERAVATARMATERIAL { get; set; }
      public M_AREA[] MAREA { get; set; }
      public M_ATTRIBUTE[] MATTRIBUTE { get; set; }
      public M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM[] MAVATARITEMRANKUPMATERIALITEM { get; set; }
      public M_BATTLE_SOUND[] MBATTLESOUND { get; set; }
      public M_CARD[] MCARD { get; set; }
      public M_CHARACTER[] MCHARACTER { get; set; }
      public M_EFFECT[] MEFFECT { get; set; }
      public M_EVENT[] MEVENT { get; set; }
      public M_EVENT_QUEST[] MEVENTQUEST { get; set; }
      public M_GACHA_LIST[] MGACHALIST { get; set; }
      public M_HOME_BANNER[] MHOMEBANNER { get; set; }
      public M_INFORMATION[] MINFORMATION { get; set; }
      public M_MUSIC[] MMUSIC { get; set; }
      public M_QUEST[] MQUEST { get; set; }
      public M_SETTING[] MSETTING { get; set; }
      public M_SKILL[] MSKILL { get; set; }
      public M_SKILL_DETAIL[] MSKILLDETAIL { get; set; }
      public M_SKILL_GROWTH[] MSKILLGROWTH { get; set; }
      public M_SKILL_TARGET[] MSKILLTARGET { get; set; }
      public M_SOUND[] MSOUND { get; set; }
      public M_STAGE[] MSTAGE { get; set; }
      public M_TARGET[] MTARGET { get; set; }
      public M_TARGET_CHARACTER[] MTARGETCHARACTER { get; set; }
      public M_TARGET_SET[] MTARGETSET { get; set; }
      public M_TEXT[] MTEXT { get; set; }
      public M_TUTORIAL_NAVI_LIST[] MTUTORIALNAVILIST { get; set; }
      /// <summary>
      /// DOWNLOADCNT and DOWNLOADMAXCNT are plain ints, so they default to 0 when unset. ToString
      /// writes them under the keys DOWNLOAD_CNT and DOWNLOAD_MAX_CNT.
      /// </summary>
      public int DOWNLOADCNT { get; set; }
      public int DOWNLOADMAXCNT { get; set; }
      public string TABLEID { get; set; }
      public RESULT RESULT { get; set; }

      /// <summary>
      /// Any new property must be added here and in Parse(object[]) by hand. Otherwise it is
      /// silently left out of the string output and the copy.
      /// </summary>
      public override string ToString() {
          // The entries follow the property declaration order, so the JSON keys come out in that
          // order. The two int counts are serialized through the same ToJson call as the arrays.
          var values = new string[] {
            "\"U_QUEST\":" + UQUEST.ToJson(),
            "\"U_QUEST_DETAIL\":" + UQUESTDETAIL.ToJson(),
            "\"L_BOOK\":" + LBOOK.ToJson(),
            "\"L_CARD\":" + LCARD.ToJson(),
            "\"L_GACHA_RATE\":" + LGACHARATE.ToJson(),
            "\"L_MISSION\":" + LMISSION.ToJson(),
            "\"L_REWARD\":" + LREWARD.ToJson(),
            "\"L_USER_AVATAR\":" + LUSERAVATAR.ToJson(),
            "\"L_USER_AVATAR_BOOK\":" + LUSERAVATARBOOK.ToJson(),
            "\"L_USER_AVATAR_ITEM\":" + LUSERAVATARITEM.ToJson(),
            "\"L_USER_AVATAR_MATERIAL\":" + LUSERAVATARMATERIAL.ToJson(),
            "\"M_AREA\":" + MAREA.ToJson(),
            "\"M_ATTRIBUTE\":" + MATTRIBUTE.ToJson(),
            "\"M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM\":" + MAVATARITEMRANKUPMATERIALITEM.ToJson(),
            "\"M_BATTLE_SOUND\":" + MBATTLESOUND.ToJson(),
            "\"M_CARD\":" + MCARD.ToJson(),
            "\"M_CHARACTER\":" + MCHARACTER.ToJson(),
            "\"M_EFFECT\":" + MEFFECT.ToJson(),
            "\"M_EVENT\":" + MEVENT.ToJson(),
            "\"M_EVENT_QUEST\":" + MEVENTQUEST.ToJson(),
            "\"M_GACHA_LIST\":" + MGACHALIST.ToJson(),
            "\"M_HOME_BANNER\":" + MHOMEBANNER.ToJson(),
            "\"M_INFORMATION\":" + MINFORMATION.ToJson(),
            "\"M_MUSIC\":" + MMUSIC.ToJson(),
            "\"M_QUEST\":" + MQUEST.ToJson(),
            "\"M_SETTING\":" + MSETTING.ToJson(),
            "\"M_SKILL\":" + MSKILL.ToJson(),
            "\"M_SKILL_DETAIL\":" + MSKILLDETAIL.ToJson(),
            "\"M_SKILL_GROWTH\":" + MSKILLGROWTH.ToJson(),
            "\"M_SKILL_TARGET\":" + MSKILLTARGET.ToJson(),
            "\"M_SOUND\":" + MSOUND.ToJson(),
            "\"M_STAGE\":" + MSTAGE.ToJson(),
            "\"M_TARGET\":" + MTARGET.ToJson(),
            "\"M_TARGET_CHARACTER\":" + MTARGETCHARACTER.ToJson(),
            "\"M_TARGET_SET\":" + MTARGETSET.ToJson(),
            "\"M_TEXT\":" + MTEXT.ToJson(),
            "\"M_TUTORIAL_NAVI_LIST\":" + MTUTORIALNAVILIST.ToJson(),
            "\"DOWNLOAD_CNT\":" + DOWNLOADCNT.ToJson(),
            "\"DOWNLOAD_MAX_CNT\":" + DOWNLOADMAXCNT.ToJson(),
            "\"TABLEID\":" + TABLEID.ToJson(),
            "\"RESULT\":" + RESULT.ToJson(),
          };
          // Produces one flat JSON object with forty-one keys, one per property.
          return "{" + string.Join(",", values) + "}";
      }

      /// <summary>
      /// Same text-to-tree-to-object path as the other response classes.
      /// </summary>
      public static GetMasterTableAPIResponse Parse(string json) {
          return Parse(JsonMapper.ToObject(json));
      }

      public static GetMasterTableAPIResponse Parse(JsonData jsonData) {
          // The typed null only selects the target type for Create. It is never read as data.
          return jsonData.Create((GetMasterTableAPIResponse)null);
      }

      /// <summary>
      /// Reads only objectData[0] and fails on an empty array, a null element or an element of
      /// another type.
      /// </summary>
      public static GetMasterTableAPIResponse Parse(object[] objectData) {
          // The ints are copied by value, but the arrays, UQUEST and RESULT are shared by
          // reference with the source object.
          return new GetMasterTableAPIResponse {
            UQUEST = ((GetMasterTableAPIResponse)objectData[0]).UQUEST,
            UQUESTDETAIL = ((GetMasterTableAPIResponse)objectData[0]).UQUESTDETAIL,
            LBOOK = ((GetMasterTableAPIResponse)objectData[0]).LBOOK,
            LCARD = ((GetMasterTableAPIResponse)objectData[0]).LCARD,
            LGACHARATE = ((GetMasterTableAPIResponse)objectData[0]).LGACHARATE,
            LMISSION = ((GetMasterTableAPIResponse)objectData[0]).LMISSION,
            LREWARD = ((GetMasterTableAPIResponse)objectData[0]).LREWARD,
            LUSERAVATAR = ((GetMasterTableAPIResponse)objectData[0]).LUSERAVATAR,
            LUSERAVATARBOOK = ((GetMasterTableAPIResponse)objectData[0]).LUSERAVATARBOOK,
            LUSERAVATARITEM = ((GetMasterTableAPIResponse)objectData[0]).LUSERAVATARITEM,
            LUSERAVATARMATERIAL = ((GetMasterTableAPIResponse)objectData[0]).LUSERAVATARMATERIAL,
            MAREA = ((GetMasterTableAPIResponse)objectData[0]).MAREA,
            MATTRIBUTE = ((GetMasterTableAPIResponse)objectData[0]).MATTRIBUTE,
            MAVATARITEMRANKUPMATERIALITEM = ((GetMasterTableAPIResponse)objectData[0]).MAVATARITEMRANKUPMATERIALITEM,
            MBATTLESOUND = ((GetMasterTableAPIResponse)objectData[0]).MBATTLESOUND,
            MCARD = ((GetMasterTableAPIResponse)objectData[0]).MCARD,
            MCHARACTER = ((GetMasterTableAPIResponse)objectData[0]).MCHARACTER,
            MEFFECT = ((GetMasterTableAPIResponse)objectData[0]).MEFFECT,
            MEVENT = ((GetMasterTableAPIResponse)objectData[0]).MEVENT,
            MEVENTQUEST = ((GetMasterTableAPIResponse)objectData[0]).MEVENTQUEST,
            MGACHALIST = ((GetMasterTableAPIResponse)objectData[0]).MGACHALIST,
            MHOMEBANNER = ((GetMasterTableAPIResponse)objectData[0]).MHOMEBANNER,
            MINFORMATION = ((GetMasterTableAPIResponse)objectData[0]).MINFORMATION,
            MMUSIC = ((GetMasterTableAPIResponse)objectData[0]).MMUSIC,
            MQUEST = ((GetMasterTableAPIResponse)objectData[0]).MQUEST,
            MSETTING = ((GetMasterTableAPIResponse)objectData[0]).MSETTING,
            MSKILL = ((GetMasterTableAPIResponse)objectData[0]).MSKILL,
            MSKILLDETAIL = ((GetMasterTableAPIResponse)objectData[0]).MSKILLDETAIL,
            MSKILLGROWTH = ((GetMasterTableAPIResponse)objectData[0]).MSKILLGROWTH,
            MSKILLTARGET = ((GetMasterTableAPIResponse)objectData[0]).MSKILLTARGET,
            MSOUND = ((GetMasterTableAPIResponse)objectData[0]).MSOUND,
            MSTAGE = ((GetMasterTableAPIResponse)objectData[0]).MSTAGE,
            MTARGET = ((GetMasterTableAPIResponse)objectData[0]).MTARGET,
            MTARGETCHARACTER = ((GetMasterTableAPIResponse)objectData[0]).MTARGETCHARACTER,
            MTARGETSET = ((GetMasterTableAPIResponse)objectData[0]).MTARGETSET,
            MTEXT = ((GetMasterTableAPIResponse)objectData[0]).MTEXT,
            MTUTORIALNAVILIST = ((GetMasterTableAPIResponse)objectData[0]).MTUTORIALNAVILIST,
            DOWNLOADCNT = ((GetMasterTableAPIResponse)objectData[0]).DOWNLOADCNT,
            DOWNLOADMAXCNT = ((GetMasterTableAPIResponse)objectData[0]).DOWNLOADMAXCNT,
            TABLEID = ((GetMasterTableAPIResponse)objectData[0]).TABLEID,
            RESULT = ((GetMasterTableAPIResponse)objectData[0]).RESULT,
          };
      }
  }
  // API名：マスタ更新チェックAPI【MO03】のレスポンス用クラス
  public class CheckMasterTableAPIResponse {
      /// <summary>
      /// Smallest response class here, holding one management table plus the result.
      /// </summary>
      public CheckMasterTableAPIResponse() { }
      /// <summary>
      /// MMASTERMANAGEMENT is the only table this response carries.
      /// </summary>
      public M_MASTER_MANAGEMENT[] MMASTERMANAGEMENT { get; set; }
      public RESULT RESULT { get; set; }

      /// <summary>
      /// With two entries the output is {"M_MASTER_MANAGEMENT":X,"RESULT":Y}, where X and Y are the
      /// ToJson results of the two properties.
      /// </summary>
      public override string ToString() {
          var values = new string[] {
            "\"M_MASTER_MANAGEMENT\":" + MMASTERMANAGEMENT.ToJson(),
            "\"RESULT\":" + RESULT.ToJson(),
          };
          return "{" + string.Join(",", values) + "}";
      }

      /// <summary>
      /// Same two-step parse as the other classes: JsonMapper.ToObject, then Create on the
      /// resulting tree.
      /// </summary>
      public static CheckMasterTableAPIResponse Parse(string json) {
          return Parse(JsonMapper.ToObject(json));
      }

      public static CheckMasterTableAPIResponse Parse(JsonData jsonData) {
          return jsonData.Create((CheckMasterTableAPIResponse)null);
      }

      /// <summary>
      /// Copies both references from objectData[0], so the returned object shares its array and
      /// RESULT with the source.
      /// </summary>
      public static CheckMasterTableAPIResponse Parse(object[] objectData) {
          return new CheckMasterTableAPIResponse {
            MMASTERMANAGEMENT = ((CheckMasterTableAPIResponse)objectData[0]).MMASTERMANAGEMENT,
            RESULT = ((CheckMasterTableAPIResponse)objectData[0]).RESULT,
          };
      }
  }
  // API名：常駐データ取得APIのレスポンス用クラス
  public class GetMainSceneDataAPIResponse {
      /// <summary>
      /// Mixes user rows, list rows and event master rows in one response.
      /// </summary>
      public GetMainSceneDataAPIResponse() { }
      /// <summary>
      /// USERID is an int and defaults to 0 if never set. ToString writes it under the key USER_ID.
      /// </summary>
      public int USERID { get; set; }
      /// <summary>
      /// USTATUS is a single U_STATUS here, while GetUserTableAPIResponse holds an array of them
      /// under the same property name.
      /// </summary>
      public U_STATUS USTATUS { get; set; }
      public L_USER_AVATAR[] LUSERAVATAR { get; set; }
      public L_USER_AVATAR_ITEM[] LUSERAVATARITEM { get; set; }
      public L_FRIEND[] LFRIEND { get; set; }
      public L_MISSION[] LMISSION { get; set; }
      public L_REWARD[] LREWARD { get; set; }
      public M_EVENT[] MEVENT { get; set; }
      public M_EVENT_QUEST[] MEVENTQUEST { get; set; }
      public U_EVENT[] UEVENT { get; set; }
      public U_EVENT_DETAIL[] UEVENTDETAIL { get; set; }
      public RESULT RESULT { get; set; }

      /// <summary>
      /// Written in declaration order, starting with the int USER_ID and ending with RESULT, so the
      /// output has twelve keys.
      /// </summary>
      public override string ToString() {
          var values = new string[] {
            "\"USER_ID\":" + USERID.ToJson(),
            "\"U_STATUS\":" + USTATUS.ToJson(),
            "\"L_USER_AVATAR\":" + LUSERAVATAR.ToJson(),
            "\"L_USER_AVATAR_ITEM\":" + LUSERAVATARITEM.ToJson(),
            "\"L_FRIEND\":" + LFRIEND.ToJson(),
            "\"L_MISSION\":" + LMISSION.ToJson(),
            "\"L_REWARD\":" + LREWARD.ToJson(),
            "\"M_EVENT\":" + MEVENT.ToJson(),
            "\"M_EVENT_QUEST\":" + MEVENTQUEST.ToJson(),
            "\"U_EVENT\":" + UEVENT.ToJson(),
            "\"U_EVENT_DETAIL\":" + UEVENTDETAIL.ToJson(),
            "\"RESULT\":" + RESULT.ToJson(),
          };
          // Wraps the twelve comma-joined pieces in braces to form one JSON object.
          return "{" + string.Join(",", values) + "}";
      }

      public static GetMainSceneDataAPIResponse Parse(string json) {
          return Parse(JsonMapper.ToObject(json));
      }

      /// <summary>
      /// The typed null passed to Create only picks GetMainSceneDataAPIResponse as the result type.
      /// </summary>
      public static GetMainSceneDataAPIResponse Parse(JsonData jsonData) {
          return jsonData.Create((GetMainSceneDataAPIResponse)null);
      }

      /// <summary>
      /// Builds a shallow copy of objectData[0]. USERID is copied by value and every other property
      /// by reference.
      /// </summary>
      public static GetMainSceneDataAPIResponse Parse(object[] objectData) {
          return new GetMainSceneDataAPIResponse {
            USERID = ((GetMainSceneDataAPIResponse)objectData[0]).USERID,
            USTATUS = ((GetMainSceneDataAPIResponse)objectData[0]).USTATUS,
            LUSERAVATAR = ((GetMainSceneDataAPIResponse)objectData[0]).LUSERAVATAR,
            LUSERAVATARITEM = ((GetMainSceneDataAPIResponse)objectData[0]).LUSERAVATARITEM,
            LFRIEND = ((GetMainSceneDataAPIResponse)objectData[0]).LFRIEND,
            LMISSION = ((GetMainSceneDataAPIResponse)objectData[0]).LMISSION,
            LREWARD = ((GetMainSceneDataAPIResponse)objectData[0]).LREWARD,
            MEVENT = ((GetMainSceneDataAPIResponse)objectData[0]).MEVENT,
            MEVENTQUEST = ((GetMainSceneDataAPIResponse)objectData[0]).MEVENTQUEST,
            UEVENT = ((GetMainSceneDataAPIResponse)objectData[0]).UEVENT,
            UEVENTDETAIL = ((GetMainSceneDataAPIResponse)objectData[0]).UEVENTDETAIL,
            RESULT = ((GetMainSceneDataAPIResponse)objectData[0]).RESULT,
          };
      }
  }
 // API名：【デバッグ専用】ステージ設定用デバッグAPI【MO97】のレスポンス用クラス
  public class DebugStageSelectAPIResponse {
      /// <summary>
      /// Carries a subset of the quest, card and deck data, in the same shapes the master table
      /// response uses for those names.
      /// </summary>
      public DebugStageSelectAPIResponse() { }
      /// <summary>
      /// UQUEST is again a single object and UQUESTDETAIL an array, matching
      /// GetMasterTableAPIResponse.
      /// </summary>
      public U_QUEST UQUEST { get; set; }
      public U_QUEST_DETAIL[] UQUESTDETAIL { get; set; }
      public L_CARD[] LCARD { get; set; }
      public U_DECK[] UDECK { get; set; }
      public RESULT RESULT { get; set; }

      /// <summary>
      /// Writes five keys in declaration order, with RESULT last.
      /// </summary>
      public override string ToString() {
          var values = new string[] {
            "\"U_QUEST\":" + UQUEST.ToJson(),
            "\"U_QUEST_DETAIL\":" + UQUESTDETAIL.ToJson(),
            "\"L_CARD\":" + LCARD.ToJson(),
            "\"U_DECK\":" + UDECK.ToJson(),
            "\"RESULT\":" + RESULT.ToJson(),
          };
          return "{" + string.Join(",", values) + "}";
      }

      public static DebugStageSelectAPIResponse Parse(string json) {
          return Parse(JsonMapper.ToObject(json));
      }

      public static DebugStageSelectAPIResponse Parse(JsonData jsonData) {
          // Same typed-null call pattern, resolving the result type to
          // DebugStageSelectAPIResponse.
          return jsonData.Create((DebugStageSelectAPIResponse)null);
      }

      /// <summary>
      /// Reads only objectData[0] and shares its arrays and RESULT with the new instance.
      /// </summary>
      public static DebugStageSelectAPIResponse Parse(object[] objectData) {
          return new DebugStageSelectAPIResponse {
            UQUEST = ((DebugStageSelectAPIResponse)objectData[0]).UQUEST,
            UQUESTDETAIL = ((DebugStageSelectAPIResponse)objectData[0]).UQUESTDETAIL,
            LCARD = ((DebugStageSelectAPIResponse)objectData[0]).LCARD,
            UDECK = ((DebugStageSelectAPIResponse)objectData[0]).UDECK,
            RESULT = ((DebugStageSelectAPIResponse)objectData[0]).RESULT,
          };
      }
  }

  // エラー時の情報を格納するための便利用クラス
  public class RpcoderError {

      /// <summary>
      /// Each constant's value equals its own name, so an ErrorType string can be compared directly
      /// against these fields.
      /// </summary>
      public const string RESTART = "RESTART";   // 強制アプリ再起動コード
      public const string RETENTION = "RETENTION"; // 初期画面に戻る動作を行わない通信エラーコード
      public const string TRANSITION = "TRANSITION"; // 指定した画面に遷移するコード
      public const string RELOAD = "RELOAD";     // 画面のリロード通信を行うコード
      public const string UPDATE = "UPDATE";     // アプリのアップデートを促すコード
      public const string TIMEOUT = "TIMEOUT";     // TimeOut エラーを表すコード
      public const string SESSION_TIMEOUT = "SESSION_TIMEOUT"; // セッションタイムアウトを表すコード
      public const string MAINTENANCE = "MAINTENANCE";     // メンテナンス中であることを表すコード
      public const string CONNECT_ERROR = "CONNECT_ERROR";   // 通信エラーを表すコード

      /// <summary>
      /// No check limits errorType to the constants above. Any string, including null, is stored as
      /// given, and so are message and targetScene.
      /// </summary>
      public RpcoderError(string errorType, string message, string targetScene) {
          ErrorType = errorType;
          Message = message;
          TargetScene = targetScene;
      }

      /// <summary>
      /// The setters are private, so outside code can only read these three values after
      /// construction.
      /// </summary>
      public string ErrorType { get; private set; }
      public string Message { get; private set; }
      public string TargetScene { get; private set; }
  }


}
