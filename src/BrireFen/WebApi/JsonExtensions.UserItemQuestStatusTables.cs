/*
 * Converts user-record models to and from LitJson JsonData trees, one pair of regions per record
 * type. To serialize, ToJson and ToJsonData use the model's own ToString text, and ToJsonData
 * parses that text back into a JsonData tree with JsonMapper.ToObject. To deserialize, the
 * single-record Create copies each recognised key of a JSON object into a new model. The list
 * Create walks an array, or the values of an object, and calls the single-record Create on each
 * element. The typed dummy argument is never read: passing a typed null such as (U_ITEM)null only
 * lets the compiler pick the overload for the wanted result type. The methods are static and share
 * no state, so they can be called in any order.
 */
using System.Collections.Generic;

using LitJson;

namespace BrireFen.WebApi {
public static partial class JsonExtensions {
  #region U_GACHA_CARD_LOG

  // U_GACHA_CARD_LOG
  public static List<U_GACHA_CARD_LOG> Create(this JsonData jsonData, List<U_GACHA_CARD_LOG> dummy) {
    // Null input and scalar JSON (string, number, boolean) give null rather than an empty list, so
    // callers must tell a missing list apart from an empty one.
    if (jsonData == null || !(jsonData.IsObject || jsonData.IsArray)) return null;
    var list = new List<U_GACHA_CARD_LOG>();
    // For an array, jsonData[i] is the i-th element. For an object, LitJson's integer indexer
    // yields the i-th property value in insertion order, so the property names are dropped. The
    // cast null is there only to pick the single-record overload that returns U_GACHA_CARD_LOG.
    for (int i = 0; i < jsonData.Count; i++) list.Add( jsonData[i].Create((U_GACHA_CARD_LOG)null) );
    // An empty array or empty object has Count 0, so the result is an empty list, not null.
    return list;
  }

  #endregion

  #region U_ITEM

  /// <summary>
  /// A null item turns into the JSON literal text null instead of throwing. A non-null item yields
  /// whatever its ToString returns, so the result is JSON only if ToString writes JSON.
  /// </summary>
  public static string       ToJson    (this U_ITEM item) { return item != null ? item.ToString()                                       : "null"; }
  /// <summary>
  /// The model's ToString text is parsed back into a tree, so ToString must emit valid JSON or
  /// JsonMapper.ToObject throws. Unlike ToJson, a null item fails at the ToString call, so callers
  /// must check for null first.
  /// </summary>
  public static JsonData     ToJsonData(this U_ITEM item) { return JsonMapper.ToObject(item.ToString());                                        }
  /// <summary>
  /// Each element goes through the single-item ToJsonData above, which is passed as the selector to
  /// the generic IEnumerable overload.
  /// </summary>
  public static JsonData     ToJsonData(this IEnumerable<U_ITEM>    list) { return list.ToJsonData(x => x.ToJsonData()); }

  // U_ITEM
  public static U_ITEM       Create    (this JsonData    jsonData, U_ITEM dummy)       {
    // Only a JSON object yields a model. Null, arrays and scalars return null, and the list Create
    // stores that null as an entry instead of skipping it.
    if (jsonData == null || !jsonData.IsObject                                          ) return null;
    var model = new U_ITEM();
    // A field is assigned only when TryGetValue finds its key, so an absent key leaves whatever
    // value the U_ITEM constructor gave the member. The (int) cast is LitJson's explicit
    // conversion: it throws InvalidCastException when the value is held as a string or a double,
    // so "5" or 5.0 fails where 5 succeeds.
    JsonData ID;                          if (jsonData.TryGetValue("ID"                 , out ID                  )) model.ID                  = (int   )ID;
    // Wire keys keep their underscores while the model members drop them (USER_ID becomes USERID).
    // The string literal is what must match the JSON; the member name is irrelevant to parsing.
    JsonData USER_ID;                          if (jsonData.TryGetValue("USER_ID"                 , out USER_ID                  )) model.USERID                  = (int   )USER_ID;
    JsonData ITEM_ID;                          if (jsonData.TryGetValue("ITEM_ID"                 , out ITEM_ID                  )) model.ITEMID                  = (int   )ITEM_ID;
    // The increase, decrease and current counts are copied independently. Nothing here checks that
    // they agree with one another.
    JsonData ITEM_INCREASE_NUM;                          if (jsonData.TryGetValue("ITEM_INCREASE_NUM"                 , out ITEM_INCREASE_NUM                  )) model.ITEMINCREASENUM                  = (int   )ITEM_INCREASE_NUM;
    JsonData ITEM_DECREASE_NUM;                          if (jsonData.TryGetValue("ITEM_DECREASE_NUM"                 , out ITEM_DECREASE_NUM                  )) model.ITEMDECREASENUM                  = (int   )ITEM_DECREASE_NUM;
    JsonData ITEM_NUM;                          if (jsonData.TryGetValue("ITEM_NUM"                 , out ITEM_NUM                  )) model.ITEMNUM                  = (int   )ITEM_NUM;
    // ENABLE is read as an int, so the payload must send an integer; a JSON true or false fails
    // the cast.
    JsonData ENABLE;                          if (jsonData.TryGetValue("ENABLE"                 , out ENABLE                  )) model.ENABLE                  = (int   )ENABLE;
    // Both dates stay as the raw strings sent and are not parsed, so any comparison or formatting
    // is left to the code that reads INSDATE and UPDDATE.
    JsonData INS_DATE;                          if (jsonData.TryGetValue("INS_DATE"                 , out INS_DATE                  )) model.INSDATE                  = (string)INS_DATE;
    JsonData UPD_DATE;                          if (jsonData.TryGetValue("UPD_DATE"                 , out UPD_DATE                  )) model.UPDDATE                  = (string)UPD_DATE;
    // Keys not listed above are ignored. An empty object {} still produces a model holding only
    // constructor defaults, not null.
    return model;
  }

  /// <summary>
  /// Example: an array [{"ID":1}, 7, {"ID":2}] yields a three-entry list. The first and third
  /// entries are models with ID 1 and 2, and the middle entry is null because 7 is not an object.
  /// </summary>
  public static List<U_ITEM> Create(this JsonData jsonData, List<U_ITEM> dummy)            {
    if (jsonData == null || !(jsonData.IsObject || jsonData.IsArray)                     ) return null;
    var list = new List<U_ITEM>();
    // Element order follows the input order, and every index from 0 to Count-1 adds exactly one
    // entry, whether a model or null.
    for (int i = 0; i < jsonData.Count; i++) list.Add( jsonData[i].Create((U_ITEM)null) );
    return list;
  }

  #endregion

  #region U_ITEM_DETAIL

  /// <summary>
  /// Null-tolerant text form: null becomes the text null, otherwise the model's ToString output is
  /// returned as is.
  /// </summary>
  public static string       ToJson    (this U_ITEM_DETAIL item) { return item != null ? item.ToString()                                       : "null"; }
  /// <summary>
  /// Requires a non-null item whose ToString produces parseable JSON; the parse creates a new
  /// JsonData tree on each call.
  /// </summary>
  public static JsonData     ToJsonData(this U_ITEM_DETAIL item) { return JsonMapper.ToObject(item.ToString());                                        }
  public static JsonData     ToJsonData(this IEnumerable<U_ITEM_DETAIL>    list) { return list.ToJsonData(x => x.ToJsonData()); }

  // U_ITEM_DETAIL
  public static U_ITEM_DETAIL       Create    (this JsonData    jsonData, U_ITEM_DETAIL dummy)       {
    // The same object-only rule as the other readers applies: a non-object element inside a list
    // becomes a null entry.
    if (jsonData == null || !jsonData.IsObject                                          ) return null;
    var model = new U_ITEM_DETAIL();
    JsonData ID;                          if (jsonData.TryGetValue("ID"                 , out ID                  )) model.ID                  = (int   )ID;
    JsonData USER_ID;                          if (jsonData.TryGetValue("USER_ID"                 , out USER_ID                  )) model.USERID                  = (int   )USER_ID;
    JsonData ITEM_ID;                          if (jsonData.TryGetValue("ITEM_ID"                 , out ITEM_ID                  )) model.ITEMID                  = (int   )ITEM_ID;
    // U_ITEM_DETAIL carries one signed change amount where U_ITEM has separate increase and
    // decrease counts. A negative JSON integer such as -3 passes the int cast unchanged.
    JsonData ITEM_CHANGE_NUM;                          if (jsonData.TryGetValue("ITEM_CHANGE_NUM"                 , out ITEM_CHANGE_NUM                  )) model.ITEMCHANGENUM                  = (int   )ITEM_CHANGE_NUM;
    // Flags and ids must arrive as JSON integers; a quoted "1" throws rather than being converted.
    JsonData ENABLE;                          if (jsonData.TryGetValue("ENABLE"                 , out ENABLE                  )) model.ENABLE                  = (int   )ENABLE;
    JsonData INS_DATE;                          if (jsonData.TryGetValue("INS_DATE"                 , out INS_DATE                  )) model.INSDATE                  = (string)INS_DATE;
    // UPD_DATE is optional like every key here; when absent, UPDDATE keeps its default.
    JsonData UPD_DATE;                          if (jsonData.TryGetValue("UPD_DATE"                 , out UPD_DATE                  )) model.UPDDATE                  = (string)UPD_DATE;
    return model;
  }
  
  /// <summary>
  /// Both a JSON array and a JSON object are accepted as the container; for an object only its
  /// values are kept, in insertion order.
  /// </summary>
  public static List<U_ITEM_DETAIL> Create(this JsonData jsonData, List<U_ITEM_DETAIL> dummy)            {
    if (jsonData == null || !(jsonData.IsObject || jsonData.IsArray)                     ) return null;
    var list = new List<U_ITEM_DETAIL>();
    // Each element is passed to the U_ITEM_DETAIL reader through the typed null, so a conversion
    // failure in any element propagates out and no partial list is returned.
    for (int i = 0; i < jsonData.Count; i++) list.Add( jsonData[i].Create((U_ITEM_DETAIL)null) );
    return list;
  }

  #endregion

  #region U_LOG

  public static string       ToJson    (this U_LOG item) { return item != null ? item.ToString()                                       : "null"; }
  public static JsonData     ToJsonData(this U_LOG item) { return JsonMapper.ToObject(item.ToString());                                        }
  public static JsonData     ToJsonData(this IEnumerable<U_LOG>    list) { return list.ToJsonData(x => x.ToJsonData()); }

  // U_LOG
  public static U_LOG       Create    (this JsonData    jsonData, U_LOG dummy)       {
    // Log records are read only from JSON objects; any other shape gives null.
    if (jsonData == null || !jsonData.IsObject                                          ) return null;
    var model = new U_LOG();
    JsonData ID;                          if (jsonData.TryGetValue("ID"                 , out ID                  )) model.ID                  = (int   )ID;
    JsonData USER_ID;                          if (jsonData.TryGetValue("USER_ID"                 , out USER_ID                  )) model.USERID                  = (int   )USER_ID;
    // API and MESSAGE are read with the (string) cast, which needs a JSON string. A numeric or
    // nested-object MESSAGE throws instead of being turned into text.
    JsonData API;                          if (jsonData.TryGetValue("API"                 , out API                  )) model.API                  = (string)API;
    JsonData MESSAGE;                          if (jsonData.TryGetValue("MESSAGE"                 , out MESSAGE                  )) model.MESSAGE                  = (string)MESSAGE;
    // ENABLE follows the same integer-flag rule as the other tables: JSON booleans fail the cast.
    JsonData ENABLE;                          if (jsonData.TryGetValue("ENABLE"                 , out ENABLE                  )) model.ENABLE                  = (int   )ENABLE;
    JsonData INS_DATE;                          if (jsonData.TryGetValue("INS_DATE"                 , out INS_DATE                  )) model.INSDATE                  = (string)INS_DATE;
    JsonData UPD_DATE;                          if (jsonData.TryGetValue("UPD_DATE"                 , out UPD_DATE                  )) model.UPDDATE                  = (string)UPD_DATE;
    // The returned model holds only the keys found, so a log entry with just "MESSAGE" gets
    // default values for ID, USER_ID and both dates.
    return model;
  }

  /// <summary>
  /// A null or scalar container gives null, and an empty array gives an empty list.
  /// </summary>
  public static List<U_LOG> Create(this JsonData jsonData, List<U_LOG> dummy)            {
    if (jsonData == null || !(jsonData.IsObject || jsonData.IsArray)                     ) return null;
    var list = new List<U_LOG>();
    // The loop bound is re-read from jsonData.Count on every pass, which is stable because nothing
    // here modifies the tree.
    for (int i = 0; i < jsonData.Count; i++) list.Add( jsonData[i].Create((U_LOG)null) );
    return list;
  }

  #endregion

  #region U_MATERIAL

  public static string       ToJson    (this U_MATERIAL item) { return item != null ? item.ToString()                                       : "null"; }
  public static JsonData     ToJsonData(this U_MATERIAL item) { return JsonMapper.ToObject(item.ToString());                                        }
  public static JsonData     ToJsonData(this IEnumerable<U_MATERIAL>    list) { return list.ToJsonData(x => x.ToJsonData()); }

  // U_MATERIAL
  public static U_MATERIAL       Create    (this JsonData    jsonData, U_MATERIAL dummy)       {
    // Accepts a single JSON object; the guard runs before any key lookup, so null input never
    // reaches TryGetValue.
    if (jsonData == null || !jsonData.IsObject                                          ) return null;
    var model = new U_MATERIAL();
    // Only the six keys below are read. Extra fields sent for a material record, such as a
    // quantity, are silently dropped.
    JsonData ID;                          if (jsonData.TryGetValue("ID"                 , out ID                  )) model.ID                  = (int   )ID;
    JsonData USER_ID;                          if (jsonData.TryGetValue("USER_ID"                 , out USER_ID                  )) model.USERID                  = (int   )USER_ID;
    // MATERIAL_ID must be a JSON integer; a quoted id throws InvalidCastException.
    JsonData MATERIAL_ID;                          if (jsonData.TryGetValue("MATERIAL_ID"                 , out MATERIAL_ID                  )) model.MATERIALID                  = (int   )MATERIAL_ID;
    JsonData ENABLE;                          if (jsonData.TryGetValue("ENABLE"                 , out ENABLE                  )) model.ENABLE                  = (int   )ENABLE;
    JsonData INS_DATE;                          if (jsonData.TryGetValue("INS_DATE"                 , out INS_DATE                  )) model.INSDATE                  = (string)INS_DATE;
    JsonData UPD_DATE;                          if (jsonData.TryGetValue("UPD_DATE"                 , out UPD_DATE                  )) model.UPDDATE                  = (string)UPD_DATE;
    // A model is returned even when none of the keys matched.
    return model;
  }
  
  /// <summary>
  /// Mirrors the other list readers: the array or object values go in order to the single
  /// U_MATERIAL Create, and non-objects become null entries.
  /// </summary>
  public static List<U_MATERIAL> Create(this JsonData jsonData, List<U_MATERIAL> dummy)            {
    if (jsonData == null || !(jsonData.IsObject || jsonData.IsArray)                     ) return null;
    var list = new List<U_MATERIAL>();
    for (int i = 0; i < jsonData.Count; i++) list.Add( jsonData[i].Create((U_MATERIAL)null) );
    return list;
  }

  #endregion

  #region U_PAYMENT_ANDROID

  public static string       ToJson    (this U_PAYMENT_ANDROID item) { return item != null ? item.ToString()                                       : "null"; }
  public static JsonData     ToJsonData(this U_PAYMENT_ANDROID item) { return JsonMapper.ToObject(item.ToString());                                        }
  public static JsonData     ToJsonData(this IEnumerable<U_PAYMENT_ANDROID>    list) { return list.ToJsonData(x => x.ToJsonData()); }

  // U_PAYMENT_ANDROID
  public static U_PAYMENT_ANDROID       Create    (this JsonData    jsonData, U_PAYMENT_ANDROID dummy)       {
    // Payment rows are accepted only as JSON objects; anything else yields null here and a null
    // entry in the list form.
    if (jsonData == null || !jsonData.IsObject                                          ) return null;
    var model = new U_PAYMENT_ANDROID();
    JsonData ID;                          if (jsonData.TryGetValue("ID"                 , out ID                  )) model.ID                  = (int   )ID;
    JsonData USER_ID;                          if (jsonData.TryGetValue("USER_ID"                 , out USER_ID                  )) model.USERID                  = (int   )USER_ID;
    // UUID is read as an int in this reader, whereas the U_PAYMENT_IOS and U_STATUS readers read
    // UUID as a string. An Android payload must therefore carry UUID as a JSON integer, or the
    // cast throws.
    JsonData UUID;                          if (jsonData.TryGetValue("UUID"                 , out UUID                  )) model.UUID                  = (int   )UUID;
    // PAYMENT_ID and PRODUCT_ID use the (string) cast, so ids that look numeric must still be
    // quoted in the JSON.
    JsonData PAYMENT_ID;                          if (jsonData.TryGetValue("PAYMENT_ID"                 , out PAYMENT_ID                  )) model.PAYMENTID                  = (string)PAYMENT_ID;
    JsonData PRODUCT_ID;                          if (jsonData.TryGetValue("PRODUCT_ID"                 , out PRODUCT_ID                  )) model.PRODUCTID                  = (string)PRODUCT_ID;
    // PAY and PAY_VALUE are ints. A fractional amount such as 1.99 is parsed by LitJson as a
    // double and fails the int cast, while 199 succeeds.
    JsonData PAY;                          if (jsonData.TryGetValue("PAY"                 , out PAY                  )) model.PAY                  = (int   )PAY;
    JsonData PAY_VALUE;                          if (jsonData.TryGetValue("PAY_VALUE"                 , out PAY_VALUE                  )) model.PAYVALUE                  = (int   )PAY_VALUE;
    // ENABLE is an integer flag here too.
    JsonData ENABLE;                          if (jsonData.TryGetValue("ENABLE"                 , out ENABLE                  )) model.ENABLE                  = (int   )ENABLE;
    JsonData INS_DATE;                          if (jsonData.TryGetValue("INS_DATE"                 , out INS_DATE                  )) model.INSDATE                  = (string)INS_DATE;
    // Dates are stored as the strings received, with no parsing or time-zone handling.
    JsonData UPD_DATE;                          if (jsonData.TryGetValue("UPD_DATE"                 , out UPD_DATE                  )) model.UPDDATE                  = (string)UPD_DATE;
    return model;
  }

  /// <summary>
  /// Returns null for a null or scalar container and a list with one entry per element otherwise.
  /// </summary>
  public static List<U_PAYMENT_ANDROID> Create(this JsonData jsonData, List<U_PAYMENT_ANDROID> dummy)            {
    if (jsonData == null || !(jsonData.IsObject || jsonData.IsArray)                     ) return null;
    var list = new List<U_PAYMENT_ANDROID>();
    // Each element is converted by the U_PAYMENT_ANDROID reader selected through the cast null.
    for (int i = 0; i < jsonData.Count; i++) list.Add( jsonData[i].Create((U_PAYMENT_ANDROID)null) );
    return list;
  }

  #endregion

  #region U_PAYMENT_IOS

  public static string       ToJson    (this U_PAYMENT_IOS item) { return item != null ? item.ToString()                                       : "null"; }
  public static JsonData     ToJsonData(this U_PAYMENT_IOS item) { return JsonMapper.ToObject(item.ToString());                                        }
  public static JsonData     ToJsonData(this IEnumerable<U_PAYMENT_IOS>    list) { return list.ToJsonData(x => x.ToJsonData()); }

  // U_PAYMENT_IOS
  public static U_PAYMENT_IOS       Create    (this JsonData    jsonData, U_PAYMENT_IOS dummy)       {
    // The guard is the same as in every single-record reader: a non-object returns null before any
    // field is touched.
    if (jsonData == null || !jsonData.IsObject                                          ) return null;
    var model = new U_PAYMENT_IOS();
    JsonData ID;                          if (jsonData.TryGetValue("ID"                 , out ID                  )) model.ID                  = (int   )ID;
    JsonData USER_ID;                          if (jsonData.TryGetValue("USER_ID"                 , out USER_ID                  )) model.USERID                  = (int   )USER_ID;
    // Here UUID is read with the (string) cast, unlike the Android reader's int. Sending an
    // integer UUID to this reader throws InvalidCastException.
    JsonData UUID;                          if (jsonData.TryGetValue("UUID"                 , out UUID                  )) model.UUID                  = (string)UUID;
    JsonData PAYMENT_ID;                          if (jsonData.TryGetValue("PAYMENT_ID"                 , out PAYMENT_ID                  )) model.PAYMENTID                  = (string)PAYMENT_ID;
    // PRODUCT_ID is a string; a numeric JSON value is not converted to text.
    JsonData PRODUCT_ID;                          if (jsonData.TryGetValue("PRODUCT_ID"                 , out PRODUCT_ID                  )) model.PRODUCTID                  = (string)PRODUCT_ID;
    // PAY and PAY_VALUE must be JSON integers; a value written with a decimal point, even 100.0,
    // fails the int cast.
    JsonData PAY;                          if (jsonData.TryGetValue("PAY"                 , out PAY                  )) model.PAY                  = (int   )PAY;
    JsonData PAY_VALUE;                          if (jsonData.TryGetValue("PAY_VALUE"                 , out PAY_VALUE                  )) model.PAYVALUE                  = (int   )PAY_VALUE;
    JsonData ENABLE;                          if (jsonData.TryGetValue("ENABLE"                 , out ENABLE                  )) model.ENABLE                  = (int   )ENABLE;
    JsonData INS_DATE;                          if (jsonData.TryGetValue("INS_DATE"                 , out INS_DATE                  )) model.INSDATE                  = (string)INS_DATE;
    JsonData UPD_DATE;                          if (jsonData.TryGetValue("UPD_DATE"                 , out UPD_DATE                  )) model.UPDDATE                  = (string)UPD_DATE;
    // The result holds only the keys present in the object.
    return model;
  }
  
  /// <summary>
  /// Accepts an array or an object of iOS payment objects and returns a list in input order.
  /// </summary>
  public static List<U_PAYMENT_IOS> Create(this JsonData jsonData, List<U_PAYMENT_IOS> dummy)            {
    if (jsonData == null || !(jsonData.IsObject || jsonData.IsArray)                     ) return null;
    var list = new List<U_PAYMENT_IOS>();
    // A failing element aborts the whole conversion by exception, so callers get either a complete
    // list or nothing.
    for (int i = 0; i < jsonData.Count; i++) list.Add( jsonData[i].Create((U_PAYMENT_IOS)null) );
    return list;
  }

  #endregion

  #region U_QUEST

  public static string       ToJson    (this U_QUEST item) { return item != null ? item.ToString()                                       : "null"; }
  public static JsonData     ToJsonData(this U_QUEST item) { return JsonMapper.ToObject(item.ToString());                                        }
  public static JsonData     ToJsonData(this IEnumerable<U_QUEST>    list) { return list.ToJsonData(x => x.ToJsonData()); }

  // U_QUEST
  public static U_QUEST       Create    (this JsonData    jsonData, U_QUEST dummy)       {
    // Quest progress rows are read only from JSON objects.
    if (jsonData == null || !jsonData.IsObject                                          ) return null;
    var model = new U_QUEST();
    // No ID or USER_ID key is read for quests; AREA_ID, STAGE_ID and QUEST_ID are the only fields
    // copied, all as integers.
    JsonData AREA_ID;                          if (jsonData.TryGetValue("AREA_ID"                 , out AREA_ID                  )) model.AREAID                  = (int   )AREA_ID;
    JsonData STAGE_ID;                          if (jsonData.TryGetValue("STAGE_ID"                 , out STAGE_ID                  )) model.STAGEID                  = (int   )STAGE_ID;
    JsonData QUEST_ID;                          if (jsonData.TryGetValue("QUEST_ID"                 , out QUEST_ID                  )) model.QUESTID                  = (int   )QUEST_ID;
    // An object that lacks all three keys still yields a model, carrying the constructor's
    // defaults.
    return model;
  }
  
  /// <summary>
  /// A null or scalar container gives null; any other container gives one entry per element, with
  /// null for elements that are not objects.
  /// </summary>
  public static List<U_QUEST> Create(this JsonData jsonData, List<U_QUEST> dummy)            {
    if (jsonData == null || !(jsonData.IsObject || jsonData.IsArray)                     ) return null;
    var list = new List<U_QUEST>();
    for (int i = 0; i < jsonData.Count; i++) list.Add( jsonData[i].Create((U_QUEST)null) );
    return list;
  }

  #endregion

  #region U_QUEST_DETAIL

  public static string       ToJson    (this U_QUEST_DETAIL item) { return item != null ? item.ToString()                                       : "null"; }
  public static JsonData     ToJsonData(this U_QUEST_DETAIL item) { return JsonMapper.ToObject(item.ToString());                                        }
  public static JsonData     ToJsonData(this IEnumerable<U_QUEST_DETAIL>    list) { return list.ToJsonData(x => x.ToJsonData()); }

  // U_QUEST_DETAIL
  public static U_QUEST_DETAIL       Create    (this JsonData    jsonData, U_QUEST_DETAIL dummy)       {
    // Detail rows share the three quest keys with U_QUEST and add four counters.
    if (jsonData == null || !jsonData.IsObject                                          ) return null;
    var model = new U_QUEST_DETAIL();
    JsonData AREA_ID;                          if (jsonData.TryGetValue("AREA_ID"                 , out AREA_ID                  )) model.AREAID                  = (int   )AREA_ID;
    JsonData STAGE_ID;                          if (jsonData.TryGetValue("STAGE_ID"                 , out STAGE_ID                  )) model.STAGEID                  = (int   )STAGE_ID;
    JsonData QUEST_ID;                          if (jsonData.TryGetValue("QUEST_ID"                 , out QUEST_ID                  )) model.QUESTID                  = (int   )QUEST_ID;
    // CHALLENGE_COUNT, CLEAR_COUNT, NOTE_COUNT and TREASURE_COUNT are copied independently. No
    // relation between them, for example clears not exceeding challenges, is enforced here.
    JsonData CHALLENGE_COUNT;                          if (jsonData.TryGetValue("CHALLENGE_COUNT"                 , out CHALLENGE_COUNT                  )) model.CHALLENGECOUNT                  = (int   )CHALLENGE_COUNT;
    JsonData CLEAR_COUNT;                          if (jsonData.TryGetValue("CLEAR_COUNT"                 , out CLEAR_COUNT                  )) model.CLEARCOUNT                  = (int   )CLEAR_COUNT;
    JsonData NOTE_COUNT;                          if (jsonData.TryGetValue("NOTE_COUNT"                 , out NOTE_COUNT                  )) model.NOTECOUNT                  = (int   )NOTE_COUNT;
    JsonData TREASURE_COUNT;                          if (jsonData.TryGetValue("TREASURE_COUNT"                 , out TREASURE_COUNT                  )) model.TREASURECOUNT                  = (int   )TREASURE_COUNT;
    // The returned model's counters are the raw JSON values, with no clamping of negatives.
    return model;
  }
  
  /// <summary>
  /// Same container rules as the other list readers: array or object in, ordered list out, null for
  /// a null or scalar container.
  /// </summary>
  public static List<U_QUEST_DETAIL> Create(this JsonData jsonData, List<U_QUEST_DETAIL> dummy)            {
    if (jsonData == null || !(jsonData.IsObject || jsonData.IsArray)                     ) return null;
    var list = new List<U_QUEST_DETAIL>();
    for (int i = 0; i < jsonData.Count; i++) list.Add( jsonData[i].Create((U_QUEST_DETAIL)null) );
    return list;
  }

  #endregion

  #region U_STATUS

  public static string       ToJson    (this U_STATUS item) { return item != null ? item.ToString()                                       : "null"; }
  public static JsonData     ToJsonData(this U_STATUS item) { return JsonMapper.ToObject(item.ToString());                                        }
  public static JsonData     ToJsonData(this IEnumerable<U_STATUS>    list) { return list.ToJsonData(x => x.ToJsonData()); }

  // U_STATUS
  public static U_STATUS       Create    (this JsonData    jsonData, U_STATUS dummy)       {
    // Status is the widest record. Every key is optional, and each present key must match its cast
    // type exactly or the whole read throws.
    if (jsonData == null || !jsonData.IsObject                                          ) return null;
    var model = new U_STATUS();
    JsonData USER_ID;                          if (jsonData.TryGetValue("USER_ID"                 , out USER_ID                  )) model.USERID                  = (int   )USER_ID;
    // UUID and INVITE_CODE are read as strings, so integer-valued JSON for either fails the cast.
    JsonData UUID;                          if (jsonData.TryGetValue("UUID"                 , out UUID                  )) model.UUID                  = (string)UUID;
    JsonData INVITE_CODE;                          if (jsonData.TryGetValue("INVITE_CODE"                 , out INVITE_CODE                  )) model.INVITECODE                  = (string)INVITE_CODE;
    JsonData USER_TYPE;                          if (jsonData.TryGetValue("USER_TYPE"                 , out USER_TYPE                  )) model.USERTYPE                  = (int   )USER_TYPE;
    // IS_TUTORIAL_DONE and IS_INVITED are int flags, so JSON true or false throws; they must
    // arrive as integers.
    JsonData IS_TUTORIAL_DONE;                          if (jsonData.TryGetValue("IS_TUTORIAL_DONE"                 , out IS_TUTORIAL_DONE                  )) model.ISTUTORIALDONE                  = (int   )IS_TUTORIAL_DONE;
    JsonData IS_INVITED;                          if (jsonData.TryGetValue("IS_INVITED"                 , out IS_INVITED                  )) model.ISINVITED                  = (int   )IS_INVITED;
    JsonData USER_NAME;                          if (jsonData.TryGetValue("USER_NAME"                 , out USER_NAME                  )) model.USERNAME                  = (string)USER_NAME;
    JsonData COMMENT;                          if (jsonData.TryGetValue("COMMENT"                 , out COMMENT                  )) model.COMMENT                  = (string)COMMENT;
    // PLATFORM_TYPE is an integer code, while APP_VERSION on the next line is free text and is not
    // parsed into parts.
    JsonData PLATFORM_TYPE;                          if (jsonData.TryGetValue("PLATFORM_TYPE"                 , out PLATFORM_TYPE                  )) model.PLATFORMTYPE                  = (int   )PLATFORM_TYPE;
    JsonData APP_VERSION;                          if (jsonData.TryGetValue("APP_VERSION"                 , out APP_VERSION                  )) model.APPVERSION                  = (string)APP_VERSION;
    JsonData LV;                          if (jsonData.TryGetValue("LV"                 , out LV                  )) model.LV                  = (int   )LV;
    JsonData AVATAR_IMG;                          if (jsonData.TryGetValue("AVATAR_IMG"                 , out AVATAR_IMG                  )) model.AVATARIMG                  = (string)AVATAR_IMG;
    JsonData CARD_MAX;                          if (jsonData.TryGetValue("CARD_MAX"                 , out CARD_MAX                  )) model.CARDMAX                  = (int   )CARD_MAX;
    JsonData COSTUME_MAX;                          if (jsonData.TryGetValue("COSTUME_MAX"                 , out COSTUME_MAX                  )) model.COSTUMEMAX                  = (int   )COSTUME_MAX;
    JsonData EXP;                          if (jsonData.TryGetValue("EXP"                 , out EXP                  )) model.EXP                  = (int   )EXP;
    JsonData YELL_POINT;                          if (jsonData.TryGetValue("YELL_POINT"                 , out YELL_POINT                  )) model.YELLPOINT                  = (int   )YELL_POINT;
    // GOLD and both stone counts are separate ints; no combined stone total is computed here.
    JsonData GOLD;                          if (jsonData.TryGetValue("GOLD"                 , out GOLD                  )) model.GOLD                  = (int   )GOLD;
    JsonData PURCHASE_STONE;                          if (jsonData.TryGetValue("PURCHASE_STONE"                 , out PURCHASE_STONE                  )) model.PURCHASESTONE                  = (int   )PURCHASE_STONE;
    JsonData FREE_STONE;                          if (jsonData.TryGetValue("FREE_STONE"                 , out FREE_STONE                  )) model.FREESTONE                  = (int   )FREE_STONE;
    JsonData STM;                          if (jsonData.TryGetValue("STM"                 , out STM                  )) model.STM                  = (int   )STM;
    // STM_HEAL_DATE is read as an int, unlike the string dates in other tables. A date string sent
    // here throws instead of being stored.
    JsonData STM_HEAL_DATE;                          if (jsonData.TryGetValue("STM_HEAL_DATE"                 , out STM_HEAL_DATE                  )) model.STMHEALDATE                  = (int   )STM_HEAL_DATE;
    JsonData MAIN_DECK_ID;                          if (jsonData.TryGetValue("MAIN_DECK_ID"                 , out MAIN_DECK_ID                  )) model.MAINDECKID                  = (int   )MAIN_DECK_ID;
    JsonData APPLIED_FRIEND_COUNT;                          if (jsonData.TryGetValue("APPLIED_FRIEND_COUNT"                 , out APPLIED_FRIEND_COUNT                  )) model.APPLIEDFRIENDCOUNT                  = (int   )APPLIED_FRIEND_COUNT;
    JsonData PRESENT_COUNT;                          if (jsonData.TryGetValue("PRESENT_COUNT"                 , out PRESENT_COUNT                  )) model.PRESENTCOUNT                  = (int   )PRESENT_COUNT;
    JsonData MISSION_REWARD_COUNT;                          if (jsonData.TryGetValue("MISSION_REWARD_COUNT"                 , out MISSION_REWARD_COUNT                  )) model.MISSIONREWARDCOUNT                  = (int   )MISSION_REWARD_COUNT;
    JsonData STM_MAX;                          if (jsonData.TryGetValue("STM_MAX"                 , out STM_MAX                  )) model.STMMAX                  = (int   )STM_MAX;
    JsonData FRIEND_MAX;                          if (jsonData.TryGetValue("FRIEND_MAX"                 , out FRIEND_MAX                  )) model.FRIENDMAX                  = (int   )FRIEND_MAX;
    JsonData CARD_COST_MAX;                          if (jsonData.TryGetValue("CARD_COST_MAX"                 , out CARD_COST_MAX                  )) model.CARDCOSTMAX                  = (int   )CARD_COST_MAX;
    JsonData AVATAR_COST_MAX;                          if (jsonData.TryGetValue("AVATAR_COST_MAX"                 , out AVATAR_COST_MAX                  )) model.AVATARCOSTMAX                  = (int   )AVATAR_COST_MAX;
    // BEGIN_EXP and END_EXP are copied as sent; no level progress is derived from them and EXP.
    JsonData BEGIN_EXP;                          if (jsonData.TryGetValue("BEGIN_EXP"                 , out BEGIN_EXP                  )) model.BEGINEXP                  = (int   )BEGIN_EXP;
    JsonData END_EXP;                          if (jsonData.TryGetValue("END_EXP"                 , out END_EXP                  )) model.ENDEXP                  = (int   )END_EXP;
    // YELL_POINT_CNT is a separate key from YELL_POINT, and each needs its own integer value.
    JsonData YELL_POINT_CNT;                          if (jsonData.TryGetValue("YELL_POINT_CNT"                 , out YELL_POINT_CNT                  )) model.YELLPOINTCNT                  = (int   )YELL_POINT_CNT;
    // The model is returned even if only a subset of the keys was present.
    return model;
  }
  
  /// <summary>
  /// The list form is rarely needed for a single status but follows the same rules: null for a null
  /// or scalar container, otherwise one entry per element.
  /// </summary>
  public static List<U_STATUS> Create(this JsonData jsonData, List<U_STATUS> dummy)            {
    if (jsonData == null || !(jsonData.IsObject || jsonData.IsArray)                     ) return null;
    var list = new List<U_STATUS>();
    for (int i = 0; i < jsonData.Count; i++) list.Add( jsonData[i].Create((U_STATUS)null) );
    return list;
  }

  #endregion

  #region U_TRANSFER

  public static string       ToJson    (this U_TRANSFER item) { return item != null ? item.ToString()                                       : "null"; }
  public static JsonData     ToJsonData(this U_TRANSFER item) { return JsonMapper.ToObject(item.ToString());                                        }
  public static JsonData     ToJsonData(this IEnumerable<U_TRANSFER>    list) { return list.ToJsonData(x => x.ToJsonData()); }

  // U_TRANSFER
  public static U_TRANSFER       Create    (this JsonData    jsonData, U_TRANSFER dummy)       {
    // Transfer records are accepted only as JSON objects.
    if (jsonData == null || !jsonData.IsObject                                          ) return null;
    var model = new U_TRANSFER();
    JsonData USER_ID;                          if (jsonData.TryGetValue("USER_ID"                 , out USER_ID                  )) model.USERID                  = (int   )USER_ID;
    // OLD_UUID and NEW_UUID are strings, while CUSTOMER_ID on the next line is an int, so the two
    // kinds of id have different wire types.
    JsonData OLD_UUID;                          if (jsonData.TryGetValue("OLD_UUID"                 , out OLD_UUID                  )) model.OLDUUID                  = (string)OLD_UUID;
    JsonData NEW_UUID;                          if (jsonData.TryGetValue("NEW_UUID"                 , out NEW_UUID                  )) model.NEWUUID                  = (string)NEW_UUID;
    JsonData CUSTOMER_ID;                          if (jsonData.TryGetValue("CUSTOMER_ID"                 , out CUSTOMER_ID                  )) model.CUSTOMERID                  = (int   )CUSTOMER_ID;
    // PASSWORD is copied verbatim with the (string) cast; a numeric JSON value would throw rather
    // than be turned into text.
    JsonData PASSWORD;                          if (jsonData.TryGetValue("PASSWORD"                 , out PASSWORD                  )) model.PASSWORD                  = (string)PASSWORD;
    // AVAILABLE_DATE stays a raw string; any check against the current time must parse it first.
    JsonData AVAILABLE_DATE;                          if (jsonData.TryGetValue("AVAILABLE_DATE"                 , out AVAILABLE_DATE                  )) model.AVAILABLEDATE                  = (string)AVAILABLE_DATE;
    return model;
  }
  
  /// <summary>
  /// Converts an array or object of transfer objects element by element into a new list.
  /// </summary>
  public static List<U_TRANSFER> Create(this JsonData jsonData, List<U_TRANSFER> dummy)            {
    if (jsonData == null || !(jsonData.IsObject || jsonData.IsArray)                     ) return null;
    var list = new List<U_TRANSFER>();
    for (int i = 0; i < jsonData.Count; i++) list.Add( jsonData[i].Create((U_TRANSFER)null) );
    return list;
  }

  #endregion

  #region U_TUTORIAL

  public static string       ToJson    (this U_TUTORIAL item) { return item != null ? item.ToString()                                       : "null"; }
  public static JsonData     ToJsonData(this U_TUTORIAL item) { return JsonMapper.ToObject(item.ToString());                                        }
  public static JsonData     ToJsonData(this IEnumerable<U_TUTORIAL>    list) { return list.ToJsonData(x => x.ToJsonData()); }

  // U_TUTORIAL
  public static U_TUTORIAL       Create    (this JsonData    jsonData, U_TUTORIAL dummy)       {
    // Tutorial rows are read only from JSON objects; other shapes yield null.
    if (jsonData == null || !jsonData.IsObject                                          ) return null;
    var model = new U_TUTORIAL();
    JsonData USER_ID;                          if (jsonData.TryGetValue("USER_ID"                 , out USER_ID                  )) model.USERID                  = (int   )USER_ID;
    // TUTORIAL_ID must be a JSON integer, as must USER_ID above it.
    JsonData TUTORIAL_ID;                          if (jsonData.TryGetValue("TUTORIAL_ID"                 , out TUTORIAL_ID                  )) model.TUTORIALID                  = (int   )TUTORIAL_ID;
    JsonData ENABLE;                          if (jsonData.TryGetValue("ENABLE"                 , out ENABLE                  )) model.ENABLE                  = (int   )ENABLE;
    JsonData INS_DATE;                          if (jsonData.TryGetValue("INS_DATE"                 , out INS_DATE                  )) model.INSDATE                  = (string)INS_DATE;
    JsonData UPD_DATE;                          if (jsonData.TryGetValue("UPD_DATE"                 , out UPD_DATE                  )) model.UPDDATE                  = (string)UPD_DATE;
    // Absent keys leave their members at constructor defaults.
    return model;
  }
  
  /// <summary>
  /// The last list reader: null or scalar input gives null, an empty container gives an empty list,
  /// and non-object elements become null entries.
  /// </summary>
  public static List<U_TUTORIAL> Create(this JsonData jsonData, List<U_TUTORIAL> dummy)            {
    if (jsonData == null || !(jsonData.IsObject || jsonData.IsArray)                     ) return null;
    var list = new List<U_TUTORIAL>();
    for (int i = 0; i < jsonData.Count; i++) list.Add( jsonData[i].Create((U_TUTORIAL)null) );
    return list;
  }

  #endregion
}

}
