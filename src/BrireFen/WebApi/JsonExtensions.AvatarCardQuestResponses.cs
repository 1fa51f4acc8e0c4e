/*
 * Converts LitJson JsonData objects from the web API into typed response objects, and turns those
 * responses back into text. Each Create overload takes a JsonData and a dummy argument whose
 * static type selects the overload. It returns null unless the data is a JSON object; otherwise it
 * fills the response in an object initializer, reading each field by its upper-snake-case key.
 * Scalar fields are cast directly from the value found under their key. Nested objects and arrays
 * go to other Create overloads, chosen by passing default(T) of the wanted type, and list results
 * are copied into arrays. Each ToJson returns the response's ToString text, or the literal text
 * null for a null reference.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
	/// <summary>
	/// JSON拡張クラス
	/// </summary>
	public static partial class JsonExtensions {
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static ChangeUserAvatarItemAPIResponse Create(this global::LitJson.JsonData jsonData, ChangeUserAvatarItemAPIResponse dummy)
		{
			// A null reference and any JSON value that is not an object, such as an array, string
			// or number, are both answered with null, so a caller cannot tell the two cases apart
			// and must null-check the result before reading RESULT or any other field. The
			// global:: prefix makes LitJson resolve from the root namespace, even if a LitJson
			// name exists under BrireFen.
			if (jsonData == null || !jsonData.IsObject)
			{
				// At this level a wrong top-level shape gives null, not an exception; a wrong
				// value type inside the object only surfaces later, as an exception from one of
				// the casts below.
				return null;
			}
			// The dummy parameter is never read. Its static type only steers overload resolution,
			// which is why every nested call below passes default(T). Assignments run top to
			// bottom, so if USER_ID cannot be cast to int, the exception leaves before the avatar
			// lists are read and no response object is returned at all.
			return new ChangeUserAvatarItemAPIResponse()
			{
				/// <summary>
				/// ユーザーID
				/// </summary>
				USERID = (int)jsonData.GetValueOrDefault("USER_ID"),

				/// <summary>
				/// ユーザー所持アバターアイテム情報
				/// </summary>
				LUSERAVATARITEM = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_ITEM"), default(List<L_USER_AVATAR_ITEM>)).ToArray(),

				/// <summary>
				/// アバター着せ替え図鑑情報
				/// </summary>
				LUSERAVATARBOOK = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_BOOK"), default(List<L_USER_AVATAR_BOOK>)).ToArray(),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		/// <summary>
		/// Gives the response's ToString text, or the four-character text null for a null
		/// reference, which matches JSON's null literal, so any response can be turned into text
		/// without a null check.
		/// </summary>
		public static string ToJson(this ChangeUserAvatarMaterialAPIResponse item)
		{
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static ChangeUserAvatarMaterialAPIResponse Create(this global::LitJson.JsonData jsonData, ChangeUserAvatarMaterialAPIResponse dummy)
		{
			// Same guard as every Create here: material data is only built from a JSON object, and
			// anything else yields null.
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// L_USER_AVATAR_MATERIAL goes through the list overload selected by
			// default(List<L_USER_AVATAR_MATERIAL>), and ToArray is called directly on its result.
			// That overload must therefore hand back a collection even when the key is absent. An
			// empty collection becomes a zero-length array, while a null return would throw here.
			return new ChangeUserAvatarMaterialAPIResponse()
			{
				/// <summary>
				/// ユーザーID
				/// </summary>
				USERID = (int)jsonData.GetValueOrDefault("USER_ID"),

				/// <summary>
				/// ユーザー所持アバター素材情報
				/// </summary>
				LUSERAVATARMATERIAL = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_MATERIAL"), default(List<L_USER_AVATAR_MATERIAL>)).ToArray(),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		/// <summary>
		/// Text form of the book-change response; it follows the same null rule as the other ToJson
		/// methods.
		/// </summary>
		public static string ToJson(this ChangeUserAvatarBookAPIResponse item)
		{
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static ChangeUserAvatarBookAPIResponse Create(this global::LitJson.JsonData jsonData, ChangeUserAvatarBookAPIResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// Apart from USER_ID and RESULT, only the avatar book list is read. The same key and
			// converter fill LUSERAVATARBOOK in the item-change, present, create, recycle and
			// rank-up responses, so the book entries have one shape across all of them.
			return new ChangeUserAvatarBookAPIResponse()
			{
				/// <summary>
				/// ユーザーID
				/// </summary>
				USERID = (int)jsonData.GetValueOrDefault("USER_ID"),

				/// <summary>
				/// アバター着せ替え図鑑情報
				/// </summary>
				LUSERAVATARBOOK = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_BOOK"), default(List<L_USER_AVATAR_BOOK>)).ToArray(),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this GetMasterGachaListAPIResponse item)
		{
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static GetMasterGachaListAPIResponse Create(this global::LitJson.JsonData jsonData, GetMasterGachaListAPIResponse dummy)
		{
			// A gacha list response arriving as a bare JSON array, rather than an object wrapping
			// M_GACHA_LIST, fails this check and yields null.
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// M_GACHA_LIST becomes MGACHALIST through the list overload. When that overload
			// returns an empty list for an empty JSON array, the result is a zero-length array,
			// not null.
			return new GetMasterGachaListAPIResponse()
			{
				/// <summary>
				/// ユーザーID
				/// </summary>
				USERID = (int)jsonData.GetValueOrDefault("USER_ID"),

				/// <summary>
				/// ガチャリスト情報
				/// </summary>
				MGACHALIST = Create(jsonData.GetValueOrDefault("M_GACHA_LIST"), default(List<M_GACHA_LIST>)).ToArray(),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this GetLocalGachaRateAPIResponse item)
		{
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static GetLocalGachaRateAPIResponse Create(this global::LitJson.JsonData jsonData, GetLocalGachaRateAPIResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// L_GACHA_RATE becomes LGACHARATE through the list overload. The rates are copied as
			// the element converter produces them; nothing here sums, normalises or range-checks
			// them.
			return new GetLocalGachaRateAPIResponse()
			{
				/// <summary>
				/// ユーザーID
				/// </summary>
				USERID = (int)jsonData.GetValueOrDefault("USER_ID"),

				/// <summary>
				/// ガチャ排出率
				/// </summary>
				LGACHARATE = Create(jsonData.GetValueOrDefault("L_GACHA_RATE"), default(List<L_GACHA_RATE>)).ToArray(),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this SellCardAPIResponse item)
		{
			// Text form of the sell response, by the same ToString-or-null rule.
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static SellCardAPIResponse Create(this global::LitJson.JsonData jsonData, SellCardAPIResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// U_STATUS is passed with default(U_STATUS), which selects the single-object overload,
			// so one object is expected under that key. STATUS is cast to int with no range check,
			// so any integer the server sends is stored as is.
			return new SellCardAPIResponse()
			{
				/// <summary>
				/// ユーザーID
				/// </summary>
				USERID = (int)jsonData.GetValueOrDefault("USER_ID"),

				/// <summary>
				/// サーバー更新情報リスト
				/// </summary>
				IDLIST = Create(jsonData.GetValueOrDefault("ID_LIST"), default(List<ID_LIST>)).ToArray(),

				/// <summary>
				/// ユーザーステータス
				/// </summary>
				USTATUS = Create(jsonData.GetValueOrDefault("U_STATUS"), default(U_STATUS)),

				STATUS = (int)jsonData.GetValueOrDefault("STATUS"),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this MixUserCardAPIResponse item)
		{
			// Text form of the mix response; a null response gives the text null, not an empty
			// string.
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static MixUserCardAPIResponse Create(this global::LitJson.JsonData jsonData, MixUserCardAPIResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// L_CARD is read here as one object via default(L_CARD), while the present, recycle
			// and gacha responses read the same key as a list via default(List<L_CARD>). The dummy
			// type alone decides which JSON shape is expected. SUCCESS is kept as the raw integer
			// and is not mapped to any other type.
			return new MixUserCardAPIResponse()
			{
				/// <summary>
				/// キャラ獲得通知情報
				/// </summary>
				LCARD = Create(jsonData.GetValueOrDefault("L_CARD"), default(L_CARD)),

				/// <summary>
				/// サーバー更新情報リスト
				/// </summary>
				IDLIST = Create(jsonData.GetValueOrDefault("ID_LIST"), default(List<ID_LIST>)).ToArray(),

				/// <summary>
				/// ユーザーデッキステータス
				/// </summary>
				UDECKSTATUS = Create(jsonData.GetValueOrDefault("U_DECK_STATUS"), default(List<U_DECK_STATUS>)).ToArray(),

				/// <summary>
				/// ユーザーステータス
				/// </summary>
				USTATUS = Create(jsonData.GetValueOrDefault("U_STATUS"), default(U_STATUS)),

				/// <summary>
				/// ステータス（0：エラー、1：合成成功、2：合成失敗）
				/// </summary>
				SUCCESS = (int)jsonData.GetValueOrDefault("SUCCESS"),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this LimitBreakUserCardAPIResponse item)
		{
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static LimitBreakUserCardAPIResponse Create(this global::LitJson.JsonData jsonData, LimitBreakUserCardAPIResponse dummy)
		{
			// As in the mix response, nothing is built when the payload is not a JSON object.
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// Reads exactly the same keys through the same converters as the mix response,
			// including the single-object L_CARD and the raw SUCCESS integer. The two methods
			// share no code, so editing one leaves the other unchanged.
			return new LimitBreakUserCardAPIResponse()
			{
				/// <summary>
				/// キャラ獲得通知情報
				/// </summary>
				LCARD = Create(jsonData.GetValueOrDefault("L_CARD"), default(L_CARD)),

				/// <summary>
				/// サーバー更新情報リスト
				/// </summary>
				IDLIST = Create(jsonData.GetValueOrDefault("ID_LIST"), default(List<ID_LIST>)).ToArray(),

				/// <summary>
				/// ユーザーデッキステータス
				/// </summary>
				UDECKSTATUS = Create(jsonData.GetValueOrDefault("U_DECK_STATUS"), default(List<U_DECK_STATUS>)).ToArray(),

				/// <summary>
				/// ユーザーステータス
				/// </summary>
				USTATUS = Create(jsonData.GetValueOrDefault("U_STATUS"), default(U_STATUS)),

				/// <summary>
				/// ステータス（0：エラー、1：合成成功、2：合成失敗）
				/// </summary>
				SUCCESS = (int)jsonData.GetValueOrDefault("SUCCESS"),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this PublishUserTransferAPIResponse item)
		{
			// Text form of the transfer-publish response.
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static PublishUserTransferAPIResponse Create(this global::LitJson.JsonData jsonData, PublishUserTransferAPIResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// LV is cast to int and USER_NAME to string. If either cast fails for the value under
			// its key, the exception aborts the whole conversion and UTRANSFER is never read.
			// U_TRANSFER is read as a single object.
			return new PublishUserTransferAPIResponse()
			{
				/// <summary>
				/// レベル
				/// </summary>
				LV = (int)jsonData.GetValueOrDefault("LV"),

				/// <summary>
				/// ユーザー名
				/// </summary>
				USERNAME = (string)jsonData.GetValueOrDefault("USER_NAME"),

				/// <summary>
				/// 引き継ぎ情報
				/// </summary>
				UTRANSFER = Create(jsonData.GetValueOrDefault("U_TRANSFER"), default(U_TRANSFER)),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this ConfirmUserTransferAPIResponse item)
		{
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static ConfirmUserTransferAPIResponse Create(this global::LitJson.JsonData jsonData, ConfirmUserTransferAPIResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// Same key set and converters as the publish response (LV, USER_NAME, U_TRANSFER and
			// RESULT). Both fill UTRANSFER through the single-object U_TRANSFER overload, so the
			// transfer data has one shape in both.
			return new ConfirmUserTransferAPIResponse()
			{
				/// <summary>
				/// レベル
				/// </summary>
				LV = (int)jsonData.GetValueOrDefault("LV"),

				/// <summary>
				/// ユーザー名
				/// </summary>
				USERNAME = (string)jsonData.GetValueOrDefault("USER_NAME"),

				/// <summary>
				/// 引き継ぎ情報
				/// </summary>
				UTRANSFER = Create(jsonData.GetValueOrDefault("U_TRANSFER"), default(U_TRANSFER)),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this StartUserTransferAPIResponse item)
		{
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static StartUserTransferAPIResponse Create(this global::LitJson.JsonData jsonData, StartUserTransferAPIResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// Carries no USER_ID, LV or name. Only the user status object, the transfer object and
			// RESULT are read, each through its single-object overload selected by default(T).
			return new StartUserTransferAPIResponse()
			{
				/// <summary>
				/// ユーザーステータス
				/// </summary>
				USTATUS = Create(jsonData.GetValueOrDefault("U_STATUS"), default(U_STATUS)),

				/// <summary>
				/// 引き継ぎ情報
				/// </summary>
				UTRANSFER = Create(jsonData.GetValueOrDefault("U_TRANSFER"), default(U_TRANSFER)),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this GetEventScheduleAPIResponse item)
		{
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static GetEventScheduleAPIResponse Create(this global::LitJson.JsonData jsonData, GetEventScheduleAPIResponse dummy)
		{
			// An event schedule that is not a JSON object yields null, so none of the four event
			// arrays below exist on that path.
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// The four event keys read here use the same list overloads as the quest-preparation
			// responses, so event and per-user count entries have one element shape wherever they
			// appear. Each list is copied into its own array.
			return new GetEventScheduleAPIResponse()
			{
				/// <summary>
				/// イベント情報
				/// </summary>
				MEVENT = Create(jsonData.GetValueOrDefault("M_EVENT"), default(List<M_EVENT>)).ToArray(),

				/// <summary>
				/// イベントクエスト情報
				/// </summary>
				MEVENTQUEST = Create(jsonData.GetValueOrDefault("M_EVENT_QUEST"), default(List<M_EVENT_QUEST>)).ToArray(),

				/// <summary>
				/// ユーザーのイベント回数情報
				/// </summary>
				UEVENT = Create(jsonData.GetValueOrDefault("U_EVENT"), default(List<U_EVENT>)).ToArray(),

				/// <summary>
				/// ユーザーのイベントクエスト回数情報
				/// </summary>
				UEVENTDETAIL = Create(jsonData.GetValueOrDefault("U_EVENT_DETAIL"), default(List<U_EVENT_DETAIL>)).ToArray(),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this PrepareQuestAPIResponse item)
		{
			// Text form of the quest-preparation response, using ToString on the filled object.
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static PrepareQuestAPIResponse Create(this global::LitJson.JsonData jsonData, PrepareQuestAPIResponse dummy)
		{
			// This response reads the most keys in the class, and any single failing cast or null
			// list result stops the conversion of all of them.
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// L_TEMP_STATUS and L_TEMP_STAGE are passed as default(L_TEMP_STATUS) and
			// default(L_TEMP_STAGE), so they are read as single objects. Every other L_TEMP_ key
			// is read as a list and copied to an array. Writing default(X) where default(List<X>)
			// is meant would pick a different overload and expect a different JSON shape, with no
			// compile error.
			return new PrepareQuestAPIResponse()
			{
				/// <summary>
				/// クエスト開始処理情報（ステータス）
				/// </summary>
				LTEMPSTATUS = Create(jsonData.GetValueOrDefault("L_TEMP_STATUS"), default(L_TEMP_STATUS)),

				/// <summary>
				/// クエスト開始処理情報（ステージ情報）
				/// </summary>
				LTEMPSTAGE = Create(jsonData.GetValueOrDefault("L_TEMP_STAGE"), default(L_TEMP_STAGE)),

				/// <summary>
				/// クエスト開始処理情報（フレンド情報）
				/// </summary>
				LTEMPFRIEND = Create(jsonData.GetValueOrDefault("L_TEMP_FRIEND"), default(List<L_TEMP_FRIEND>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（デッキ）
				/// </summary>
				LTEMPDECK = Create(jsonData.GetValueOrDefault("L_TEMP_DECK"), default(List<L_TEMP_DECK>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（アバタースキル）
				/// </summary>
				LTEMPAVATARSKILL = Create(jsonData.GetValueOrDefault("L_TEMP_AVATAR_SKILL"), default(List<L_TEMP_AVATAR_SKILL>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（バトルスキル）
				/// </summary>
				LTEMPBATTLESKILL = Create(jsonData.GetValueOrDefault("L_TEMP_BATTLE_SKILL"), default(List<L_TEMP_BATTLE_SKILL>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（スキルアップ）
				/// </summary>
				LTEMPSKILLUPPER = Create(jsonData.GetValueOrDefault("L_TEMP_SKILL_UPPER"), default(List<L_TEMP_SKILL_UPPER>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（リーダースキル）
				/// </summary>
				LTEMPSKILL = Create(jsonData.GetValueOrDefault("L_TEMP_SKILL"), default(List<L_TEMP_SKILL>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（敵キャラクター情報）
				/// </summary>
				LTEMPENEMY = Create(jsonData.GetValueOrDefault("L_TEMP_ENEMY"), default(List<L_TEMP_ENEMY>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（敵キャラクター詳細情報）
				/// </summary>
				LTEMPENEMYDETAIL = Create(jsonData.GetValueOrDefault("L_TEMP_ENEMY_DETAIL"), default(List<L_TEMP_ENEMY_DETAIL>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（敵キャラクタードロップ）
				/// </summary>
				LTEMPENEMYDROP = Create(jsonData.GetValueOrDefault("L_TEMP_ENEMY_DROP"), default(List<L_TEMP_ENEMY_DROP>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（コイン情報）
				/// </summary>
				LTEMPCOIN = Create(jsonData.GetValueOrDefault("L_TEMP_COIN"), default(List<L_TEMP_COIN>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（宝箱情報）
				/// </summary>
				LTEMPTREASURE = Create(jsonData.GetValueOrDefault("L_TEMP_TREASURE"), default(List<L_TEMP_TREASURE>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（ノート情報）
				/// </summary>
				LTEMPNOTE = Create(jsonData.GetValueOrDefault("L_TEMP_NOTE"), default(List<L_TEMP_NOTE>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（キャラクターボーナス情報）
				/// </summary>
				LTEMPBONUSCHARACTER = Create(jsonData.GetValueOrDefault("L_TEMP_BONUS_CHARACTER"), default(List<L_TEMP_BONUS_CHARACTER>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（ノーツ属性ボーナス情報）
				/// </summary>
				LTEMPBONUSSYMBOL = Create(jsonData.GetValueOrDefault("L_TEMP_BONUS_SYMBOL"), default(List<L_TEMP_BONUS_SYMBOL>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（オート処理ボーナス情報）
				/// </summary>
				LTEMPBONUSVOLUME = Create(jsonData.GetValueOrDefault("L_TEMP_BONUS_VOLUME"), default(List<L_TEMP_BONUS_VOLUME>)).ToArray(),

				/// <summary>
				/// イベント情報
				/// </summary>
				MEVENT = Create(jsonData.GetValueOrDefault("M_EVENT"), default(List<M_EVENT>)).ToArray(),

				/// <summary>
				/// イベントクエスト情報
				/// </summary>
				MEVENTQUEST = Create(jsonData.GetValueOrDefault("M_EVENT_QUEST"), default(List<M_EVENT_QUEST>)).ToArray(),

				/// <summary>
				/// ユーザーのイベント回数情報
				/// </summary>
				UEVENT = Create(jsonData.GetValueOrDefault("U_EVENT"), default(List<U_EVENT>)).ToArray(),

				/// <summary>
				/// ユーザーのイベントクエスト回数情報
				/// </summary>
				UEVENTDETAIL = Create(jsonData.GetValueOrDefault("U_EVENT_DETAIL"), default(List<U_EVENT_DETAIL>)).ToArray(),

				/// <summary>
				/// ステータス（０：エラー、１：処理成功）
				/// </summary>
				STATUS = (int)jsonData.GetValueOrDefault("STATUS"),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this PrepareEventQuestAPIResponse item)
		{
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static PrepareEventQuestAPIResponse Create(this global::LitJson.JsonData jsonData, PrepareEventQuestAPIResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// Reads the identical field set as the regular quest-preparation response, including
			// the event lists, STATUS and the single-object status and stage. The two methods are
			// separate copies, so a key added to one is not picked up by the other.
			return new PrepareEventQuestAPIResponse()
			{
				/// <summary>
				/// クエスト開始処理情報（ステータス）
				/// </summary>
				LTEMPSTATUS = Create(jsonData.GetValueOrDefault("L_TEMP_STATUS"), default(L_TEMP_STATUS)),

				/// <summary>
				/// クエスト開始処理情報（ステージ情報）
				/// </summary>
				LTEMPSTAGE = Create(jsonData.GetValueOrDefault("L_TEMP_STAGE"), default(L_TEMP_STAGE)),

				/// <summary>
				/// クエスト開始処理情報（フレンド情報）
				/// </summary>
				LTEMPFRIEND = Create(jsonData.GetValueOrDefault("L_TEMP_FRIEND"), default(List<L_TEMP_FRIEND>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（デッキ）
				/// </summary>
				LTEMPDECK = Create(jsonData.GetValueOrDefault("L_TEMP_DECK"), default(List<L_TEMP_DECK>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（アバタースキル）
				/// </summary>
				LTEMPAVATARSKILL = Create(jsonData.GetValueOrDefault("L_TEMP_AVATAR_SKILL"), default(List<L_TEMP_AVATAR_SKILL>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（バトルスキル）
				/// </summary>
				LTEMPBATTLESKILL = Create(jsonData.GetValueOrDefault("L_TEMP_BATTLE_SKILL"), default(List<L_TEMP_BATTLE_SKILL>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（スキルアップ）
				/// </summary>
				LTEMPSKILLUPPER = Create(jsonData.GetValueOrDefault("L_TEMP_SKILL_UPPER"), default(List<L_TEMP_SKILL_UPPER>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（リーダースキル）
				/// </summary>
				LTEMPSKILL = Create(jsonData.GetValueOrDefault("L_TEMP_SKILL"), default(List<L_TEMP_SKILL>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（敵キャラクター情報）
				/// </summary>
				LTEMPENEMY = Create(jsonData.GetValueOrDefault("L_TEMP_ENEMY"), default(List<L_TEMP_ENEMY>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（敵キャラクター詳細情報）
				/// </summary>
				LTEMPENEMYDETAIL = Create(jsonData.GetValueOrDefault("L_TEMP_ENEMY_DETAIL"), default(List<L_TEMP_ENEMY_DETAIL>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（敵キャラクタードロップ）
				/// </summary>
				LTEMPENEMYDROP = Create(jsonData.GetValueOrDefault("L_TEMP_ENEMY_DROP"), default(List<L_TEMP_ENEMY_DROP>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（コイン情報）
				/// </summary>
				LTEMPCOIN = Create(jsonData.GetValueOrDefault("L_TEMP_COIN"), default(List<L_TEMP_COIN>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（宝箱情報）
				/// </summary>
				LTEMPTREASURE = Create(jsonData.GetValueOrDefault("L_TEMP_TREASURE"), default(List<L_TEMP_TREASURE>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（ノート情報）
				/// </summary>
				LTEMPNOTE = Create(jsonData.GetValueOrDefault("L_TEMP_NOTE"), default(List<L_TEMP_NOTE>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（キャラクターボーナス情報）
				/// </summary>
				LTEMPBONUSCHARACTER = Create(jsonData.GetValueOrDefault("L_TEMP_BONUS_CHARACTER"), default(List<L_TEMP_BONUS_CHARACTER>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（ノーツ属性ボーナス情報）
				/// </summary>
				LTEMPBONUSSYMBOL = Create(jsonData.GetValueOrDefault("L_TEMP_BONUS_SYMBOL"), default(List<L_TEMP_BONUS_SYMBOL>)).ToArray(),

				/// <summary>
				/// クエスト開始処理情報（オート処理ボーナス情報）
				/// </summary>
				LTEMPBONUSVOLUME = Create(jsonData.GetValueOrDefault("L_TEMP_BONUS_VOLUME"), default(List<L_TEMP_BONUS_VOLUME>)).ToArray(),

				/// <summary>
				/// イベント情報
				/// </summary>
				MEVENT = Create(jsonData.GetValueOrDefault("M_EVENT"), default(List<M_EVENT>)).ToArray(),

				/// <summary>
				/// イベントクエスト情報
				/// </summary>
				MEVENTQUEST = Create(jsonData.GetValueOrDefault("M_EVENT_QUEST"), default(List<M_EVENT_QUEST>)).ToArray(),

				/// <summary>
				/// ユーザーのイベント回数情報
				/// </summary>
				UEVENT = Create(jsonData.GetValueOrDefault("U_EVENT"), default(List<U_EVENT>)).ToArray(),

				/// <summary>
				/// ユーザーのイベントクエスト回数情報
				/// </summary>
				UEVENTDETAIL = Create(jsonData.GetValueOrDefault("U_EVENT_DETAIL"), default(List<U_EVENT_DETAIL>)).ToArray(),

				/// <summary>
				/// ステータス（０：エラー、１：処理成功）
				/// </summary>
				STATUS = (int)jsonData.GetValueOrDefault("STATUS"),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this StartQuestAPIResponse item)
		{
			// Text form of the quest-start response.
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static StartQuestAPIResponse Create(this global::LitJson.JsonData jsonData, StartQuestAPIResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// IS_PLAYING is stored as the raw int from the server. The flag values described in
			// its comment are not enforced, so any other integer passes through unchanged.
			// U_QUEST_DETAIL is read as a list and copied to an array.
			return new StartQuestAPIResponse()
			{
				/// <summary>
				/// 遊戯中フラグ（0:クエスト中ではない 1:クエスト中）
				/// </summary>
				ISPLAYING = (int)jsonData.GetValueOrDefault("IS_PLAYING"),

				/// <summary>
				/// ユーザーステータス
				/// </summary>
				USTATUS = Create(jsonData.GetValueOrDefault("U_STATUS"), default(U_STATUS)),

				/// <summary>
				/// ユーザークエスト詳細情報(クエストIDとクエスト数)
				/// </summary>
				UQUESTDETAIL = Create(jsonData.GetValueOrDefault("U_QUEST_DETAIL"), default(List<U_QUEST_DETAIL>)).ToArray(),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this StartEventQuestAPIResponse item)
		{
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static StartEventQuestAPIResponse Create(this global::LitJson.JsonData jsonData, StartEventQuestAPIResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// Differs from the regular start response only in its third field: per-event quest
			// counts come from U_EVENT_DETAIL instead of U_QUEST_DETAIL, through the same list
			// overload the event schedule uses.
			return new StartEventQuestAPIResponse()
			{
				/// <summary>
				/// 遊戯中フラグ（0:クエスト中ではない 1:クエスト中）
				/// </summary>
				ISPLAYING = (int)jsonData.GetValueOrDefault("IS_PLAYING"),

				/// <summary>
				/// ユーザーステータス
				/// </summary>
				USTATUS = Create(jsonData.GetValueOrDefault("U_STATUS"), default(U_STATUS)),

				/// <summary>
				/// ユーザーのイベントクエスト回数情報
				/// </summary>
				UEVENTDETAIL = Create(jsonData.GetValueOrDefault("U_EVENT_DETAIL"), default(List<U_EVENT_DETAIL>)).ToArray(),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this GetPresentListAPIResponse item)
		{
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static GetPresentListAPIResponse Create(this global::LitJson.JsonData jsonData, GetPresentListAPIResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// Only the present list and RESULT are read. An empty L_PRESENT array gives a
			// zero-length LPRESENT when the list overload returns an empty list for it.
			return new GetPresentListAPIResponse()
			{
				/// <summary>
				/// プレゼント情報
				/// </summary>
				LPRESENT = Create(jsonData.GetValueOrDefault("L_PRESENT"), default(List<L_PRESENT>)).ToArray(),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this ReceivePresentAPIResponse item)
		{
			// Text form of the present-receive response.
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static ReceivePresentAPIResponse Create(this global::LitJson.JsonData jsonData, ReceivePresentAPIResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// IS_SUCCESS is cast to bool, unlike the int flags such as IS_PLAYING and SUCCESS
			// elsewhere in this class. L_BOOK and L_CARD are read as lists here. The three avatar
			// lists use the same converters as the avatar item, material and book responses.
			return new ReceivePresentAPIResponse()
			{
				/// <summary>
				/// 成功判定（true：成功、false：失敗）
				/// </summary>
				ISSUCCESS = (bool)jsonData.GetValueOrDefault("IS_SUCCESS"),

				/// <summary>
				/// サーバー更新情報リスト
				/// </summary>
				IDLIST = Create(jsonData.GetValueOrDefault("ID_LIST"), default(List<ID_LIST>)).ToArray(),

				/// <summary>
				/// ユーザーステータス
				/// </summary>
				USTATUS = Create(jsonData.GetValueOrDefault("U_STATUS"), default(U_STATUS)),

				/// <summary>
				/// ブック獲得通知情報
				/// </summary>
				LBOOK = Create(jsonData.GetValueOrDefault("L_BOOK"), default(List<L_BOOK>)).ToArray(),

				/// <summary>
				/// キャラ獲得通知情報
				/// </summary>
				LCARD = Create(jsonData.GetValueOrDefault("L_CARD"), default(List<L_CARD>)).ToArray(),

				/// <summary>
				/// ユーザー所持アバターアイテム情報
				/// </summary>
				LUSERAVATARITEM = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_ITEM"), default(List<L_USER_AVATAR_ITEM>)).ToArray(),

				/// <summary>
				/// アバター着せ替え図鑑情報
				/// </summary>
				LUSERAVATARBOOK = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_BOOK"), default(List<L_USER_AVATAR_BOOK>)).ToArray(),

				/// <summary>
				/// ユーザー所持アバター素材情報
				/// </summary>
				LUSERAVATARMATERIAL = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_MATERIAL"), default(List<L_USER_AVATAR_MATERIAL>)).ToArray(),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this ChangeCostumeAPIResponse item)
		{
			// Text form of the costume-change response.
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static ChangeCostumeAPIResponse Create(this global::LitJson.JsonData jsonData, ChangeCostumeAPIResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// IS_OVER_COST is stored as an int, not a bool, with no check that it is 0 or 1. The
			// avatar, item and deck lists each go through their own list overload and are copied
			// to arrays.
			return new ChangeCostumeAPIResponse()
			{
				/// <summary>
				/// ユーザーID
				/// </summary>
				USERID = (int)jsonData.GetValueOrDefault("USER_ID"),

				/// <summary>
				/// アバター
				/// </summary>
				LUSERAVATAR = Create(jsonData.GetValueOrDefault("L_USER_AVATAR"), default(List<L_USER_AVATAR>)).ToArray(),

				/// <summary>
				/// ユーザー所持アバターアイテム情報
				/// </summary>
				LUSERAVATARITEM = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_ITEM"), default(List<L_USER_AVATAR_ITEM>)).ToArray(),

				/// <summary>
				/// ユーザーデッキステータス
				/// </summary>
				UDECKSTATUS = Create(jsonData.GetValueOrDefault("U_DECK_STATUS"), default(List<U_DECK_STATUS>)).ToArray(),

				/// <summary>
				/// 装備オーバーフラグ（0:正常 1:オーバー）
				/// </summary>
				ISOVERCOST = (int)jsonData.GetValueOrDefault("IS_OVER_COST"),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this ChangeCharacterAPIResponse item)
		{
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static ChangeCharacterAPIResponse Create(this global::LitJson.JsonData jsonData, ChangeCharacterAPIResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// Here U_STATUS is passed as default(List<U_STATUS>), so the list overload is used and
			// USTATUS becomes an array. Every other response in this class passes
			// default(U_STATUS) and stores a single object. This key therefore has a different
			// expected JSON shape in this response.
			return new ChangeCharacterAPIResponse()
			{
				/// <summary>
				/// ユーザーID
				/// </summary>
				USERID = (int)jsonData.GetValueOrDefault("USER_ID"),

				/// <summary>
				/// アバター
				/// </summary>
				LUSERAVATAR = Create(jsonData.GetValueOrDefault("L_USER_AVATAR"), default(List<L_USER_AVATAR>)).ToArray(),

				/// <summary>
				/// ユーザーデッキステータス
				/// </summary>
				UDECKSTATUS = Create(jsonData.GetValueOrDefault("U_DECK_STATUS"), default(List<U_DECK_STATUS>)).ToArray(),

				/// <summary>
				/// ユーザーステータス
				/// </summary>
				USTATUS = Create(jsonData.GetValueOrDefault("U_STATUS"), default(List<U_STATUS>)).ToArray(),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this CreateUserAvatarAPIResponse item)
		{
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static CreateUserAvatarAPIResponse Create(this global::LitJson.JsonData jsonData, CreateUserAvatarAPIResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// ERR_CODE is copied as a raw int, and this method does not branch on it. Whatever
			// code the server sends, the avatar lists are filled the same way, and reading ERRCODE
			// and RESULT is left to the caller.
			return new CreateUserAvatarAPIResponse()
			{
				/// <summary>
				/// ユーザーID
				/// </summary>
				USERID = (int)jsonData.GetValueOrDefault("USER_ID"),

				/// <summary>
				/// アバター
				/// </summary>
				LUSERAVATAR = Create(jsonData.GetValueOrDefault("L_USER_AVATAR"), default(List<L_USER_AVATAR>)).ToArray(),

				/// <summary>
				/// ユーザー所持アバターアイテム情報
				/// </summary>
				LUSERAVATARITEM = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_ITEM"), default(List<L_USER_AVATAR_ITEM>)).ToArray(),

				/// <summary>
				/// アバター着せ替え図鑑情報
				/// </summary>
				LUSERAVATARBOOK = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_BOOK"), default(List<L_USER_AVATAR_BOOK>)).ToArray(),

				/// <summary>
				/// 生成エラーコード
				/// </summary>
				ERRCODE = (int)jsonData.GetValueOrDefault("ERR_CODE"),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this RecycleAvatarItemAPIResponse item)
		{
			// Text form of the recycle response.
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static RecycleAvatarItemAPIResponse Create(this global::LitJson.JsonData jsonData, RecycleAvatarItemAPIResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// Besides the avatar item, material and book lists, this reads INT_LIST and CNT_LIST,
			// each through its own list overload, and L_BOOK and L_CARD as lists. U_STATUS is a
			// single object. ERR_CODE is read last, so if its cast fails, all the lists already
			// converted are discarded with the response.
			return new RecycleAvatarItemAPIResponse()
			{
				/// <summary>
				/// ユーザーID
				/// </summary>
				USERID = (int)jsonData.GetValueOrDefault("USER_ID"),

				/// <summary>
				/// ユーザーステータス
				/// </summary>
				USTATUS = Create(jsonData.GetValueOrDefault("U_STATUS"), default(U_STATUS)),

				/// <summary>
				/// INT値リスト
				/// </summary>
				INTLIST = Create(jsonData.GetValueOrDefault("INT_LIST"), default(List<INT_LIST>)).ToArray(),

				/// <summary>
				/// ブック獲得通知情報
				/// </summary>
				LBOOK = Create(jsonData.GetValueOrDefault("L_BOOK"), default(List<L_BOOK>)).ToArray(),

				/// <summary>
				/// キャラ獲得通知情報
				/// </summary>
				LCARD = Create(jsonData.GetValueOrDefault("L_CARD"), default(List<L_CARD>)).ToArray(),

				/// <summary>
				/// ユーザー所持アバターアイテム情報
				/// </summary>
				LUSERAVATARITEM = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_ITEM"), default(List<L_USER_AVATAR_ITEM>)).ToArray(),

				/// <summary>
				/// ユーザー所持アバター素材情報
				/// </summary>
				LUSERAVATARMATERIAL = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_MATERIAL"), default(List<L_USER_AVATAR_MATERIAL>)).ToArray(),

				CNTLIST = Create(jsonData.GetValueOrDefault("CNT_LIST"), default(List<CNT_LIST>)).ToArray(),

				/// <summary>
				/// アバター着せ替え図鑑情報
				/// </summary>
				LUSERAVATARBOOK = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_BOOK"), default(List<L_USER_AVATAR_BOOK>)).ToArray(),

				/// <summary>
				/// 生成エラーコード
				/// </summary>
				ERRCODE = (int)jsonData.GetValueOrDefault("ERR_CODE"),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this RankUpAvatarItemAPIResponse item)
		{
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static RankUpAvatarItemAPIResponse Create(this global::LitJson.JsonData jsonData, RankUpAvatarItemAPIResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// The avatar, book, item, material and deck lists and the single user status object
			// all come from the same JSON object. U_STATUS here is one object via
			// default(U_STATUS), unlike the character-change response.
			return new RankUpAvatarItemAPIResponse()
			{
				/// <summary>
				/// ユーザーID
				/// </summary>
				USERID = (int)jsonData.GetValueOrDefault("USER_ID"),

				/// <summary>
				/// アバター
				/// </summary>
				LUSERAVATAR = Create(jsonData.GetValueOrDefault("L_USER_AVATAR"), default(List<L_USER_AVATAR>)).ToArray(),

				/// <summary>
				/// アバター着せ替え図鑑情報
				/// </summary>
				LUSERAVATARBOOK = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_BOOK"), default(List<L_USER_AVATAR_BOOK>)).ToArray(),

				/// <summary>
				/// ユーザー所持アバターアイテム情報
				/// </summary>
				LUSERAVATARITEM = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_ITEM"), default(List<L_USER_AVATAR_ITEM>)).ToArray(),

				/// <summary>
				/// ユーザー所持アバター素材情報
				/// </summary>
				LUSERAVATARMATERIAL = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_MATERIAL"), default(List<L_USER_AVATAR_MATERIAL>)).ToArray(),

				/// <summary>
				/// ユーザーデッキステータス
				/// </summary>
				UDECKSTATUS = Create(jsonData.GetValueOrDefault("U_DECK_STATUS"), default(List<U_DECK_STATUS>)).ToArray(),

				/// <summary>
				/// ユーザーステータス
				/// </summary>
				USTATUS = Create(jsonData.GetValueOrDefault("U_STATUS"), default(U_STATUS)),

				/// <summary>
				/// 合成エラーコード
				/// </summary>
				ERRCODE = (int)jsonData.GetValueOrDefault("ERR_CODE"),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		public static string ToJson(this ExecGachaAPIResponse item)
		{
			// Text form of the gacha-execution response.
			return item != null ? item.ToString() : "null";
		}
		/// <summary>
		/// JSONデータから変換する
		/// </summary>
		public static ExecGachaAPIResponse Create(this global::LitJson.JsonData jsonData, ExecGachaAPIResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			// L_BOOK and L_CARD are both list keys here. An empty draw gives zero-length arrays
			// only when the list overloads return empty lists. ERR_CODE is stored unchecked, and a
			// failed cast on it discards the lists converted before it.
			return new ExecGachaAPIResponse()
			{
				/// <summary>
				/// ユーザーID
				/// </summary>
				USERID = (int)jsonData.GetValueOrDefault("USER_ID"),

				/// <summary>
				/// ユーザー所持ブック情報
				/// </summary>
				LBOOK = Create(jsonData.GetValueOrDefault("L_BOOK"), default(List<L_BOOK>)).ToArray(),

				/// <summary>
				/// 所持キャラ情報
				/// </summary>
				LCARD = Create(jsonData.GetValueOrDefault("L_CARD"), default(List<L_CARD>)).ToArray(),

				/// <summary>
				/// サーバー更新情報リスト
				/// </summary>
				IDLIST = Create(jsonData.GetValueOrDefault("ID_LIST"), default(List<ID_LIST>)).ToArray(),

				/// <summary>
				/// ユーザーステータス
				/// </summary>
				USTATUS = Create(jsonData.GetValueOrDefault("U_STATUS"), default(U_STATUS)),

				/// <summary>
				/// ガチャエラーコード
				/// </summary>
				ERRCODE = (int)jsonData.GetValueOrDefault("ERR_CODE"),

				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), default(RESULT)),

			};
		}
		/// <summary>
		/// This method does not serialise fields itself. Its output is whatever the response's
		/// ToString produces, and a null response gives the text null.
		/// </summary>
		public static string ToJson(this EditProfileAPIResponse item)
		{
			return item != null ? item.ToString() : "null";
		}
	}
}
