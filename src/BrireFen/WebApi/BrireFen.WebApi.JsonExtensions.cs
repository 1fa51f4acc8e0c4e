/*
 * Turns LitJson JsonData trees into typed API response objects, and turns primitive values,
 * sequences and response objects into JSON text. Reading goes through GetValueOrDefault, which
 * yields null for a missing key; each typed Create overload returns null for input that is null or
 * not a JSON object, and hands nested values to the Create overload for their own type. The
 * generic Create<T> picks that overload at run time by reflection. Writing goes two ways:
 * ToJsonData builds a JsonData node, while ToJson builds strings directly and turns null into the
 * literal null.
 */
namespace BrireFen.WebApi {

  using System;
  using System.Collections.Generic;
  using System.Linq;
  using LitJson;

  public static partial class JsonExtensions {
    // A key that is present hands back its value (null for a JSON null); a missing key gives false and null.
    public static bool TryGetValue(this JsonData jsonData, string key, out JsonData value) {
      // The key is looked up twice, once to fill the out value and once for the return value;
      // jsonData itself must not be null.
      value = jsonData.ContainsKey(key) ? jsonData[key] : null;
      return jsonData.ContainsKey(key);
    }

    /// <summary>
    /// A missing key and a key holding JSON null both come back as null, so callers cannot tell
    /// them apart; the Create overloads below rely on this, since null input gives a null object.
    /// </summary>
    public static JsonData GetValueOrDefault(this JsonData jsonData, string key) {
      JsonData value;
      jsonData.TryGetValue(key, out value);
      return value;
    }

    // Create<T>(jsonData) and Create<T>(jsonData, null) hand on to the Create overload written for T.
    public static T Create<T>(this JsonData jsonData, T dummy = default(T)) {
      // GetMethod searches for a public static Create whose parameters are exactly (JsonData, T),
      // so Create<RESULT>(data) runs Create(JsonData, RESULT). If no such overload exists,
      // GetMethod returns null and the Invoke call throws; exceptions thrown inside the chosen
      // overload arrive wrapped in a TargetInvocationException.
      return (T) typeof(JsonExtensions).GetMethod("Create", new[] { typeof(JsonData), typeof(T) }).Invoke(null, new object[] { jsonData, dummy });
    }

    public static JsonData ToJsonData(this int item) {
      // Uses LitJson's implicit conversion from int, giving an integer node.
      return (JsonData) item;
    }

    public static string ToJson(this int item) {
      return item.ToString();
    }

    public static string ToJson(this int? item) {
      // A null int? becomes the JSON literal null; any value is written as its decimal digits.
      return item == null ? "null" : item.Value.ToJson();
    }

    public static string ToJson(this long item) {
      return item.ToString();
    }

    public static string ToJson(this long? item) {
      return item == null ? "null" : item.Value.ToJson();
    }

    public static JsonData ToJsonData(this double item) {
      return (JsonData) item;
    }

    public static string ToJson(this double item) {
      return item.ToString();
    }

    public static string ToJson(this double? item) {
      return item == null ? "null" : item.Value.ToJson();
    }

    public static JsonData ToJsonData(this string item) {
      return (JsonData) item;
    }

    public static string ToJson(this string item) {
      // A null string becomes the bare literal null; other text is placed between double quotes
      // exactly as given.
      if (item == null) return "null";
      return "\"" + item + "\"";
    }

    public static JsonData ToJsonData(this bool item) {
      return (JsonData) item;
    }

    public static string ToJson(this bool item) {
      // bool.ToString gives "True" or "False"; lowercasing turns them into the JSON literals true
      // and false.
      return item.ToString().ToLower();
    }

    public static string ToJson(this bool? item) {
      return item == null ? "null" : item.Value.ToJson();
    }

    /// <summary>
    /// With a decorator, each item is converted by it; without one, items are passed to
    /// JsonData.Add as they are.
    /// </summary>
    public static JsonData ToJsonData<T>(this IEnumerable<T> list, Func<T, JsonData> decorator) {
      var jsonData = new JsonData();
      // Count() walks the sequence once and the foreach walks it again, so the source must yield
      // the same items both times; a null list throws here.
      var length = list.Count();
      if (length > 0) {
        foreach (var item in list) {
          if (decorator != null) {
            jsonData.Add(decorator(item));
          }
          else {
            jsonData.Add(item);
          }
        }
      }
      else {
        // A new JsonData starts with no type; adding one element and clearing it leaves an array
        // node with no elements, so an empty list comes out as [] rather than an untyped node.
        jsonData.Add(0);
        jsonData.Clear();
      }

      return jsonData;
    }

    public static string ToJson<T>(this IEnumerable<T> list) {
      return list.ToJson(delegate (T x) {
        var val = x.ToString();
        if (val == "True") return "true";
        if (val == "False") return "false";
        return val;
      });
    }

    public static string ToJson<T>(this IEnumerable<T[]> list) {
      // Each inner array goes back through the single-level overload, so new[] { new[] { 1, 2 },
      // new[] { 3 } } gives "[[1,2],[3]]".
      return list.ToJson(delegate (T[] x) {
        return x.ToJson();
      });
    }

    public static string ToJson<T>(this IEnumerable<T[][]> list) {
      // Each T[][] element binds to the T[] overload above, which in turn uses the single-level
      // one, giving three levels of brackets.
      return list.ToJson(delegate (T[][] x) {
        return x.ToJson();
      });
    }

    public static string ToJson<T>(this IEnumerable<T> list, Func<T, string> decorator) {
      // A null sequence gives "null" and an empty one gives "[]".
      if (list == null) return "null";
      // Null elements are written as null without calling the decorator, so decorators never see
      // null; the results are joined with commas and no spaces.
      return "[" + String.Join(",", list.Select(x => x == null ? "null" : decorator(x)).ToArray()) + "]";
    }

    public static string ToJson(this GetDomainServerAPIResponse item) {
      // Response objects are written through their own ToString; only the null case is handled
      // here.
      return item == null ? "null" : item.ToString();
    }

    public static GetDomainServerAPIResponse Create(this JsonData jsonData, GetDomainServerAPIResponse dummy) {
      // Non-object input, such as an array, a number or a missing key, gives null instead of a
      // partly filled response.
      if (jsonData == null || !jsonData.IsObject) return null;

      // The three URL fields are cast straight from the looked-up nodes, and RESULT is built by
      // the RESULT overload, which receives null when the key is absent.
      return new GetDomainServerAPIResponse {
        APIURL = (string) jsonData.GetValueOrDefault("API_URL"),
        ASSETBUNDLEURL = (string) jsonData.GetValueOrDefault("ASSET_BUNDLE_URL"),
        WEBURL = (string) jsonData.GetValueOrDefault("WEB_URL"),
        RESULT = jsonData.GetValueOrDefault("RESULT").Create((RESULT) null),
      };
    }

    public static string ToJson(this GetMasterAssetBundleAPIResponse item) {
      return item == null ? "null" : item.ToString();
    }

    public static GetMasterAssetBundleAPIResponse Create(this JsonData jsonData, GetMasterAssetBundleAPIResponse dummy) {
      if (jsonData == null || !jsonData.IsObject) return null;

      // The asset bundle list is read as a list and then copied to an array; since
      // Enumerable.ToArray throws on null, the list overload's result must not be null here.
      return new GetMasterAssetBundleAPIResponse {
        LASSETBUNDLELIST = jsonData.GetValueOrDefault("L_ASSET_BUNDLE_LIST").Create((List<L_ASSET_BUNDLE_LIST>) null).ToArray(),
        RESULT = jsonData.GetValueOrDefault("RESULT").Create((RESULT) null),
      };
    }

    public static string ToJson(this GetUserInfoAPIResponse item) {
      return item == null ? "null" : item.ToString();
    }

    public static GetUserInfoAPIResponse Create(this JsonData jsonData, GetUserInfoAPIResponse dummy) {
      if (jsonData == null || !jsonData.IsObject) return null;

      // Only U_STATUS and RESULT are read; other keys in the object are ignored.
      return new GetUserInfoAPIResponse {
        USTATUS = jsonData.GetValueOrDefault("U_STATUS").Create((U_STATUS) null),
        RESULT = jsonData.GetValueOrDefault("RESULT").Create((RESULT) null),
      };
    }

    public static string ToJson(this ClearUserQuestAPIResponse item) {
      return item == null ? "null" : item.ToString();
    }

    public static ClearUserQuestAPIResponse Create(this JsonData jsonData, ClearUserQuestAPIResponse dummy) {
      if (jsonData == null || !jsonData.IsObject) return null;

      // The int fields YELL_POINT and ITEM_STATUS are cast directly from their nodes, so these
      // keys need integer values; unlike the nested objects, they do not fall back to null.
      return new ClearUserQuestAPIResponse {
        USTATUS = jsonData.GetValueOrDefault("U_STATUS").Create((U_STATUS) null),
        LBOOK = jsonData.GetValueOrDefault("L_BOOK").Create((List<L_BOOK>) null).ToArray(),
        LCARD = jsonData.GetValueOrDefault("L_CARD").Create((List<L_CARD>) null).ToArray(),
        LUSERAVATAR = jsonData.GetValueOrDefault("L_USER_AVATAR").Create((List<L_USER_AVATAR>) null).ToArray(),
        LUSERAVATARITEM = jsonData.GetValueOrDefault("L_USER_AVATAR_ITEM").Create((List<L_USER_AVATAR_ITEM>) null).ToArray(),
        LUSERAVATARBOOK = jsonData.GetValueOrDefault("L_USER_AVATAR_BOOK").Create((List<L_USER_AVATAR_BOOK>) null).ToArray(),
        LUSERAVATARMATERIAL = jsonData.GetValueOrDefault("L_USER_AVATAR_MATERIAL").Create((List<L_USER_AVATAR_MATERIAL>) null).ToArray(),
        LTEMPRESULTITEM = jsonData.GetValueOrDefault("L_TEMP_RESULT_ITEM").Create((List<L_TEMP_RESULT_ITEM>) null).ToArray(),
        UQUEST = jsonData.GetValueOrDefault("U_QUEST").Create((U_QUEST) null),
        UQUESTDETAIL = jsonData.GetValueOrDefault("U_QUEST_DETAIL").Create((List<U_QUEST_DETAIL>) null).ToArray(),
        YELLPOINT = (int) jsonData.GetValueOrDefault("YELL_POINT"),
        UTUTORIAL = jsonData.GetValueOrDefault("U_TUTORIAL").Create((List<U_TUTORIAL>) null).ToArray(),
        ITEMSTATUS = (int) jsonData.GetValueOrDefault("ITEM_STATUS"),
        RESULT = jsonData.GetValueOrDefault("RESULT").Create((RESULT) null),
      };
    }

    public static string ToJson(this ClearUserEventQuestAPIResponse item) {
      return item == null ? "null" : item.ToString();
    }

    /// <summary>
    /// Reads the same keys as the quest-clear response, except that U_EVENT and U_EVENT_DETAIL take
    /// the place of the quest keys and EXTRA_STATUS is also read as an int.
    /// </summary>
    public static ClearUserEventQuestAPIResponse Create(this JsonData jsonData, ClearUserEventQuestAPIResponse dummy) {
      if (jsonData == null || !jsonData.IsObject) return null;

      return new ClearUserEventQuestAPIResponse {
        USTATUS = jsonData.GetValueOrDefault("U_STATUS").Create((U_STATUS) null),
        LBOOK = jsonData.GetValueOrDefault("L_BOOK").Create((List<L_BOOK>) null).ToArray(),
        LCARD = jsonData.GetValueOrDefault("L_CARD").Create((List<L_CARD>) null).ToArray(),
        LUSERAVATAR = jsonData.GetValueOrDefault("L_USER_AVATAR").Create((List<L_USER_AVATAR>) null).ToArray(),
        LUSERAVATARITEM = jsonData.GetValueOrDefault("L_USER_AVATAR_ITEM").Create((List<L_USER_AVATAR_ITEM>) null).ToArray(),
        LUSERAVATARBOOK = jsonData.GetValueOrDefault("L_USER_AVATAR_BOOK").Create((List<L_USER_AVATAR_BOOK>) null).ToArray(),
        LUSERAVATARMATERIAL = jsonData.GetValueOrDefault("L_USER_AVATAR_MATERIAL").Create((List<L_USER_AVATAR_MATERIAL>) null).ToArray(),
        LTEMPRESULTITEM = jsonData.GetValueOrDefault("L_TEMP_RESULT_ITEM").Create((List<L_TEMP_RESULT_ITEM>) null).ToArray(),
        UEVENT = jsonData.GetValueOrDefault("U_EVENT").Create((U_EVENT) null),
        UEVENTDETAIL = jsonData.GetValueOrDefault("U_EVENT_DETAIL").Create((List<U_EVENT_DETAIL>) null).ToArray(),
        YELLPOINT = (int) jsonData.GetValueOrDefault("YELL_POINT"),
        UTUTORIAL = jsonData.GetValueOrDefault("U_TUTORIAL").Create((List<U_TUTORIAL>) null).ToArray(),
        ITEMSTATUS = (int) jsonData.GetValueOrDefault("ITEM_STATUS"),
        EXTRASTATUS = (int) jsonData.GetValueOrDefault("EXTRA_STATUS"),
        RESULT = jsonData.GetValueOrDefault("RESULT").Create((RESULT) null),
      };
    }

    public static string ToJson(this CreateUserAPIResponse item) {
      return item == null ? "null" : item.ToString();
    }

    public static CreateUserAPIResponse Create(this JsonData jsonData, CreateUserAPIResponse dummy) {
      if (jsonData == null || !jsonData.IsObject) return null;

      // L_USER_AVATAR is read here as a single object, while the other responses read it as an
      // array; the key names alone do not tell which shape is expected.
      return new CreateUserAPIResponse {
        USTATUS = jsonData.GetValueOrDefault("U_STATUS").Create((U_STATUS) null),
        UQUEST = jsonData.GetValueOrDefault("U_QUEST").Create((U_QUEST) null),
        UQUESTDETAIL = jsonData.GetValueOrDefault("U_QUEST_DETAIL").Create((List<U_QUEST_DETAIL>) null).ToArray(),
        LUSERAVATAR = jsonData.GetValueOrDefault("L_USER_AVATAR").Create((L_USER_AVATAR) null),
        LUSERAVATARBOOK = jsonData.GetValueOrDefault("L_USER_AVATAR_BOOK").Create((List<L_USER_AVATAR_BOOK>) null).ToArray(),
        LUSERAVATARITEM = jsonData.GetValueOrDefault("L_USER_AVATAR_ITEM").Create((List<L_USER_AVATAR_ITEM>) null).ToArray(),
        LBOOK = jsonData.GetValueOrDefault("L_BOOK").Create((List<L_BOOK>) null).ToArray(),
        LCARD = jsonData.GetValueOrDefault("L_CARD").Create((List<L_CARD>) null).ToArray(),
        UDECK = jsonData.GetValueOrDefault("U_DECK").Create((List<U_DECK>) null).ToArray(),
        UDECKSTATUS = jsonData.GetValueOrDefault("U_DECK_STATUS").Create((List<U_DECK_STATUS>) null).ToArray(),
        RESULT = jsonData.GetValueOrDefault("RESULT").Create((RESULT) null),
      };
    }

    public static string ToJson(this ChangeDeckAPIResponse item) {
      return item == null ? "null" : item.ToString();
    }

    public static ChangeDeckAPIResponse Create(this JsonData jsonData, ChangeDeckAPIResponse dummy) {
      if (jsonData == null || !jsonData.IsObject) return null;

      // MAIN_DECK_ID is cast straight to int, so it needs to be present as an integer for this
      // response to build.
      return new ChangeDeckAPIResponse {
        MAINDECKID = (int) jsonData.GetValueOrDefault("MAIN_DECK_ID"),
        RESULT = jsonData.GetValueOrDefault("RESULT").Create((RESULT) null),
      };
    }

    public static string ToJson(this SetUserDeckAPIResponse item) {
      return item == null ? "null" : item.ToString();
    }

    public static SetUserDeckAPIResponse Create(this JsonData jsonData, SetUserDeckAPIResponse dummy) {
      if (jsonData == null || !jsonData.IsObject) return null;

      // Deck lists, deck status lists, an integer STATUS and RESULT make up this response.
      return new SetUserDeckAPIResponse {
        UDECK = jsonData.GetValueOrDefault("U_DECK").Create((List<U_DECK>) null).ToArray(),
        UDECKSTATUS = jsonData.GetValueOrDefault("U_DECK_STATUS").Create((List<U_DECK_STATUS>) null).ToArray(),
        STATUS = (int) jsonData.GetValueOrDefault("STATUS"),
        RESULT = jsonData.GetValueOrDefault("RESULT").Create((RESULT) null),
      };
    }

    public static string ToJson(this SetUserDeckMultiAPIResponse item) {
      return item == null ? "null" : item.ToString();
    }

    public static SetUserDeckMultiAPIResponse Create(this JsonData jsonData, SetUserDeckMultiAPIResponse dummy) {
      if (jsonData == null || !jsonData.IsObject) return null;

      // The multi-deck response reads exactly the same four keys as the single-deck one.
      return new SetUserDeckMultiAPIResponse {
        UDECK = jsonData.GetValueOrDefault("U_DECK").Create((List<U_DECK>) null).ToArray(),
        UDECKSTATUS = jsonData.GetValueOrDefault("U_DECK_STATUS").Create((List<U_DECK_STATUS>) null).ToArray(),
        STATUS = (int) jsonData.GetValueOrDefault("STATUS"),
        RESULT = jsonData.GetValueOrDefault("RESULT").Create((RESULT) null),
      };
    }

    public static string ToJson(this AutoUserDeckAPIResponse item) {
      return item == null ? "null" : item.ToString();
    }

    public static AutoUserDeckAPIResponse Create(this JsonData jsonData, AutoUserDeckAPIResponse dummy) {
      if (jsonData == null || !jsonData.IsObject) return null;

      // Same deck and status arrays as the deck-setting responses, but with no STATUS field.
      return new AutoUserDeckAPIResponse {
        UDECK = jsonData.GetValueOrDefault("U_DECK").Create((List<U_DECK>) null).ToArray(),
        UDECKSTATUS = jsonData.GetValueOrDefault("U_DECK_STATUS").Create((List<U_DECK_STATUS>) null).ToArray(),
        RESULT = jsonData.GetValueOrDefault("RESULT").Create((RESULT) null),
      };
    }

    public static string ToJson(this GetUserFriendAPIResponse item) {
      return item == null ? "null" : item.ToString();
    }

    public static GetUserFriendAPIResponse Create(this JsonData jsonData, GetUserFriendAPIResponse dummy) {
      if (jsonData == null || !jsonData.IsObject) return null;

      // The friend list is copied to an array next to the caller's own status and the result
      // block.
      return new GetUserFriendAPIResponse {
        USTATUS = jsonData.GetValueOrDefault("U_STATUS").Create((U_STATUS) null),
        LFRIEND = jsonData.GetValueOrDefault("L_FRIEND").Create((List<L_FRIEND>) null).ToArray(),
        RESULT = jsonData.GetValueOrDefault("RESULT").Create((RESULT) null),
      };
    }

    public static string ToJson(this GetUserFriendQuestAPIResponse item) {
      // As with the other response writers, the text comes from the object's ToString, and null
      // becomes the literal null.
      return item == null ? "null" : item.ToString();
    }
  }
}
