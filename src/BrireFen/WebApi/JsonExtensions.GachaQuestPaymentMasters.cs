/*
 * Maps LitJson JsonData trees to master-data records (gacha lists, home banners, notices, master
 * versions, music, Android and iOS store items, quests, rewards, reward date changes, settings and
 * skills), and most record types also get mapped back to JSON. Each single-record Create builds a
 * new instance and copies in only the keys found in the JSON object, then the matching list Create
 * runs that builder once per element. Its second parameter is never read and only selects the
 * overload. The ToJson and ToJsonData methods go the other way: they rely on the record's ToString
 * text, and ToJsonData parses that text again with JsonMapper.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using BrireFen.WebApi;

namespace BrireFen.WebApi
{
    public static partial class JsonExtensions {
        /// <summary>
        /// Builds one gacha-list record from a JSON object. Each known upper-snake-case key is
        /// copied into the field of the same name without underscores; for example, {"GACHA_ID": 3,
        /// "GACHA_NAME": "x"} sets GACHAID to 3 and GACHANAME to "x" and leaves every other field
        /// as the new instance holds it.
        /// </summary>
        public static M_GACHA_LIST Create(this JsonData jsonData, M_GACHA_LIST dummy)
        {
            // A null node, or one that is an array or a scalar, yields null and not an empty
            // record, so callers and the list builder must be ready for null.
            if(jsonData == null || !jsonData.IsObject) return null;
            // A fresh instance is made on every call, so fields whose keys are absent keep the
            // type's initial values and never data from an earlier record.
            M_GACHA_LIST item = new M_GACHA_LIST();
            JsonData GACHAID;
            // The field is assigned only when TryGetValue reports the key as found, so a missing
            // key is skipped quietly and does not throw.
            if(jsonData.TryGetValue(@"GACHA_ID", out GACHAID)){
                // LitJson's explicit int conversion throws InvalidCastException when the node does
                // not hold an int, for example a double such as 3.0, a quoted "3", or a number too
                // large for int that was parsed as a long.
                item.GACHAID = (int)GACHAID;
            }
            JsonData GACHATYPE;
            if(jsonData.TryGetValue(@"GACHA_TYPE", out GACHATYPE)){
                item.GACHATYPE = (int)GACHATYPE;
            }
            JsonData GACHANAME;
            if(jsonData.TryGetValue(@"GACHA_NAME", out GACHANAME)){
                // The string cast keeps the raw text as it is; it is not trimmed or checked for
                // empty.
                item.GACHANAME = (string)GACHANAME;
            }
            JsonData VIEWORDER;
            if(jsonData.TryGetValue(@"VIEW_ORDER", out VIEWORDER)){
                item.VIEWORDER = (int)VIEWORDER;
            }
            JsonData STARTDATE;
            if(jsonData.TryGetValue(@"START_DATE", out STARTDATE)){
                // Start and end dates are kept as the raw strings sent in the JSON and are not
                // parsed here, so any date format or range check must be done by the code that
                // reads these fields.
                item.STARTDATE = (string)STARTDATE;
            }
            JsonData ENDDATE;
            if(jsonData.TryGetValue(@"END_DATE", out ENDDATE)){
                item.ENDDATE = (string)ENDDATE;
            }
            JsonData TITLE;
            if(jsonData.TryGetValue(@"TITLE", out TITLE)){
                item.TITLE = (string)TITLE;
            }
            JsonData SINGLEPAYVALUE;
            if(jsonData.TryGetValue(@"SINGLE_PAY_VALUE", out SINGLEPAYVALUE)){
                // Single and N-times pay values are read as whole ints; a fractional JSON number
                // would make the cast throw.
                item.SINGLEPAYVALUE = (int)SINGLEPAYVALUE;
            }
            JsonData NTIMESPAYVALUE;
            if(jsonData.TryGetValue(@"N_TIMES_PAY_VALUE", out NTIMESPAYVALUE)){
                item.NTIMESPAYVALUE = (int)NTIMESPAYVALUE;
            }
            JsonData SINGLEDESCRIPTION;
            if(jsonData.TryGetValue(@"SINGLE_DESCRIPTION", out SINGLEDESCRIPTION)){
                item.SINGLEDESCRIPTION = (string)SINGLEDESCRIPTION;
            }
            JsonData NTIMESDESCRIPTION;
            if(jsonData.TryGetValue(@"N_TIMES_DESCRIPTION", out NTIMESDESCRIPTION)){
                item.NTIMESDESCRIPTION = (string)NTIMESDESCRIPTION;
            }
            JsonData ASSETNAME;
            if(jsonData.TryGetValue(@"ASSET_NAME", out ASSETNAME)){
                item.ASSETNAME = (string)ASSETNAME;
            }
            JsonData ASSETPATH;
            if(jsonData.TryGetValue(@"ASSET_PATH", out ASSETPATH)){
                item.ASSETPATH = (string)ASSETPATH;
            }

            // The record is returned even if no keys matched, so an empty object {} gives a record
            // with default values and not null.
            return item;
        }


        /// <summary>
        /// Builds a list of gacha-list records. Pass a null of the list type as the second argument
        /// so that this overload is picked over the single-record one.
        /// </summary>
        public static List<M_GACHA_LIST> Create(this JsonData jsonData, List<M_GACHA_LIST> dummy)
        {
            // Objects are accepted as well as arrays; for an object, LitJson's integer indexer
            // walks its property values in insertion order, so {"a": {...}, "b": {...}} gives two
            // records and the keys "a" and "b" are dropped.
            if(jsonData == null || (!jsonData.IsObject && !jsonData.IsArray)) return null;
            // An empty array gives an empty list; only a null or scalar node gives null.
            var lt = new List<M_GACHA_LIST>();
            // Count is the element count for an array and the property count for an object, which
            // matches the positional indexer used below.
            for (var i = 0; i < jsonData.Count; i++) {
                // The null cast picks the single-record Create overload. An element that is not a
                // JSON object, such as a number or a nested array, is added as a null entry, so
                // the list keeps the same length and positions as the input.
                lt.Add(Create(jsonData[i], (M_GACHA_LIST)null));
            }
            // The new list is never shared; the caller owns it.
            return lt;
        }
        

        /// <summary>
        /// Serializes a banner by returning its ToString text, which must therefore be JSON; a null
        /// banner gives the four-character literal null, which is valid JSON on its own.
        /// </summary>
        public static string ToJson(this M_HOME_BANNER item){
            return item != null ? item.ToString() : "null";
        }
        /// <summary>
        /// Converts the banner's ToString text back into a JsonData tree. There is no null check
        /// here, so a null banner throws NullReferenceException, unlike ToJson.
        /// </summary>
        public static JsonData ToJsonData(this M_HOME_BANNER item){
            // Parsing the text again means malformed ToString output shows up here as a
            // JsonException from JsonMapper.ToObject.
            return JsonMapper.ToObject(item.ToString());
        }
        /// <summary>
        /// Hands the sequence to the generic ToJsonData overload together with a converter that
        /// maps each element through the single-banner ToJsonData above.
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<M_HOME_BANNER> list){
            // Each element is converted with the per-item ToJsonData, so a null element inside the
            // sequence would throw when the converter reaches it.
            return list.ToJsonData((x) => x.ToJsonData());
        }


        /// <summary>
        /// Builds one home-banner record from a JSON object, using the same rules as the gacha
        /// builder: a null or non-object input gives null, and absent keys leave fields untouched.
        /// </summary>
        public static M_HOME_BANNER Create(this JsonData jsonData, M_HOME_BANNER dummy)
        {
            if(jsonData == null || !jsonData.IsObject) return null;
            M_HOME_BANNER item = new M_HOME_BANNER();
            JsonData BANNERID;
            if(jsonData.TryGetValue(@"BANNER_ID", out BANNERID)){
                // BANNER_ID has to be an int in the JSON; a quoted id makes the cast throw.
                item.BANNERID = (int)BANNERID;
            }
            JsonData ASSETNAME;
            if(jsonData.TryGetValue(@"ASSET_NAME", out ASSETNAME)){
                item.ASSETNAME = (string)ASSETNAME;
            }
            JsonData ASSETPATH;
            if(jsonData.TryGetValue(@"ASSET_PATH", out ASSETPATH)){
                item.ASSETPATH = (string)ASSETPATH;
            }
            JsonData ORDERNUM;
            if(jsonData.TryGetValue(@"ORDER_NUM", out ORDERNUM)){
                // ORDER_NUM is copied as it is; no sorting happens in this builder.
                item.ORDERNUM = (int)ORDERNUM;
            }
            JsonData DISPLAYSECONDS;
            if(jsonData.TryGetValue(@"DISPLAY_SECONDS", out DISPLAYSECONDS)){
                // DISPLAY_SECONDS is read as a whole int, so fractional seconds in the JSON would
                // make the cast throw and not round.
                item.DISPLAYSECONDS = (int)DISPLAYSECONDS;
            }
            JsonData MOVETYPE;
            if(jsonData.TryGetValue(@"MOVE_TYPE", out MOVETYPE)){
                // MOVE_TYPE is read as an int but MOVE_VALUE as a string, so the value text is
                // kept unparsed whatever the type number is.
                item.MOVETYPE = (int)MOVETYPE;
            }
            JsonData MOVEVALUE;
            if(jsonData.TryGetValue(@"MOVE_VALUE", out MOVEVALUE)){
                item.MOVEVALUE = (string)MOVEVALUE;
            }
            JsonData STARTDATE;
            if(jsonData.TryGetValue(@"START_DATE", out STARTDATE)){
                item.STARTDATE = (string)STARTDATE;
            }
            JsonData ENDDATE;
            if(jsonData.TryGetValue(@"END_DATE", out ENDDATE)){
                item.ENDDATE = (string)ENDDATE;
            }

            return item;
        }


        /// <summary>
        /// Builds a list of home-banner records; an object input is walked by property position,
        /// and non-object elements become null entries.
        /// </summary>
        public static List<M_HOME_BANNER> Create(this JsonData jsonData, List<M_HOME_BANNER> dummy)
        {
            if(jsonData == null || (!jsonData.IsObject && !jsonData.IsArray)) return null;
            var lt = new List<M_HOME_BANNER>();
            for (var i = 0; i < jsonData.Count; i++) {
                // The null cast picks the single-banner overload; each element is converted on its
                // own, so one bad int field throws and stops the whole list.
                lt.Add(Create(jsonData[i], (M_HOME_BANNER)null));
            }
            return lt;
        }
        

        /// <summary>
        /// Returns the notice's ToString text, or the literal null for a null notice.
        /// </summary>
        public static string ToJson(this M_INFORMATION item){
            return item != null ? item.ToString() : "null";
        }
        /// <summary>
        /// Parses the notice's ToString text with JsonMapper; a null notice throws, because
        /// ToString is called on it.
        /// </summary>
        public static JsonData ToJsonData(this M_INFORMATION item){
            return JsonMapper.ToObject(item.ToString());
        }
        /// <summary>
        /// Maps each notice through the single-notice ToJsonData by way of the generic sequence
        /// overload.
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<M_INFORMATION> list){
            return list.ToJsonData((x) => x.ToJsonData());
        }


        /// <summary>
        /// Builds one notice record; the null and non-object guard, the per-key TryGetValue pattern
        /// and the absent-key defaults are the same as in the builders above.
        /// </summary>
        public static M_INFORMATION Create(this JsonData jsonData, M_INFORMATION dummy)
        {
            if(jsonData == null || !jsonData.IsObject) return null;
            M_INFORMATION item = new M_INFORMATION();
            JsonData INFORMATIONID;
            if(jsonData.TryGetValue(@"INFORMATION_ID", out INFORMATIONID)){
                // INFORMATION_ID and INFORMATION_TYPE are both required to be JSON ints when they
                // are present.
                item.INFORMATIONID = (int)INFORMATIONID;
            }
            JsonData INFORMATIONTYPE;
            if(jsonData.TryGetValue(@"INFORMATION_TYPE", out INFORMATIONTYPE)){
                item.INFORMATIONTYPE = (int)INFORMATIONTYPE;
            }
            JsonData ASSETNAME;
            if(jsonData.TryGetValue(@"ASSET_NAME", out ASSETNAME)){
                item.ASSETNAME = (string)ASSETNAME;
            }
            JsonData ASSETPATH;
            if(jsonData.TryGetValue(@"ASSET_PATH", out ASSETPATH)){
                item.ASSETPATH = (string)ASSETPATH;
            }
            JsonData ORDERNUM;
            if(jsonData.TryGetValue(@"ORDER_NUM", out ORDERNUM)){
                item.ORDERNUM = (int)ORDERNUM;
            }
            JsonData MOVETYPE;
            if(jsonData.TryGetValue(@"MOVE_TYPE", out MOVETYPE)){
                item.MOVETYPE = (int)MOVETYPE;
            }
            JsonData MOVEVALUE;
            if(jsonData.TryGetValue(@"MOVE_VALUE", out MOVEVALUE)){
                // As with banners, MOVE_VALUE is kept as a string next to an int MOVE_TYPE.
                item.MOVEVALUE = (string)MOVEVALUE;
            }
            JsonData STARTDATE;
            if(jsonData.TryGetValue(@"START_DATE", out STARTDATE)){
                item.STARTDATE = (string)STARTDATE;
            }
            JsonData ENDDATE;
            if(jsonData.TryGetValue(@"END_DATE", out ENDDATE)){
                item.ENDDATE = (string)ENDDATE;
            }

            return item;
        }


        /// <summary>
        /// Builds a list of notice records, with one entry per array element or object property and
        /// null for any element that is not an object.
        /// </summary>
        public static List<M_INFORMATION> Create(this JsonData jsonData, List<M_INFORMATION> dummy)
        {
            if(jsonData == null || (!jsonData.IsObject && !jsonData.IsArray)) return null;
            var lt = new List<M_INFORMATION>();
            for (var i = 0; i < jsonData.Count; i++) {
                lt.Add(Create(jsonData[i], (M_INFORMATION)null));
            }
            return lt;
        }
        

        /// <summary>
        /// Returns the master-management record's ToString text, or the literal null for a null
        /// record.
        /// </summary>
        public static string ToJson(this M_MASTER_MANAGEMENT item){
            return item != null ? item.ToString() : "null";
        }
        /// <summary>
        /// Parses the record's ToString text back into a JsonData tree; it throws on a null record.
        /// </summary>
        public static JsonData ToJsonData(this M_MASTER_MANAGEMENT item){
            return JsonMapper.ToObject(item.ToString());
        }
        public static JsonData ToJsonData(this IEnumerable<M_MASTER_MANAGEMENT> list){
            return list.ToJsonData((x) => x.ToJsonData());
        }


        /// <summary>
        /// Builds one master-management record, holding a table id, a version and a count.
        /// </summary>
        public static M_MASTER_MANAGEMENT Create(this JsonData jsonData, M_MASTER_MANAGEMENT dummy)
        {
            if(jsonData == null || !jsonData.IsObject) return null;
            M_MASTER_MANAGEMENT item = new M_MASTER_MANAGEMENT();
            JsonData TABLEID;
            if(jsonData.TryGetValue(@"TABLE_ID", out TABLEID)){
                // TABLE_ID is a string, not an int like the ids of the other records here, so a
                // numeric JSON id makes this cast throw.
                item.TABLEID = (string)TABLEID;
            }
            JsonData VERSION;
            if(jsonData.TryGetValue(@"VERSION", out VERSION)){
                // VERSION is kept as a string, so any comparison of versions is done as text by
                // whatever code reads it.
                item.VERSION = (string)VERSION;
            }
            JsonData CNT;
            if(jsonData.TryGetValue(@"CNT", out CNT)){
                // CNT must be a JSON int; a missing CNT leaves the field at its initial value and
                // not at a computed count.
                item.CNT = (int)CNT;
            }

            return item;
        }


        /// <summary>
        /// Builds a list of master-management records; an empty array gives an empty list and a
        /// null node gives null.
        /// </summary>
        public static List<M_MASTER_MANAGEMENT> Create(this JsonData jsonData, List<M_MASTER_MANAGEMENT> dummy)
        {
            if(jsonData == null || (!jsonData.IsObject && !jsonData.IsArray)) return null;
            var lt = new List<M_MASTER_MANAGEMENT>();
            for (var i = 0; i < jsonData.Count; i++) {
                lt.Add(Create(jsonData[i], (M_MASTER_MANAGEMENT)null));
            }
            return lt;
        }
        

        /// <summary>
        /// Returns the music record's ToString text, or the literal null for a null record.
        /// </summary>
        public static string ToJson(this M_MUSIC item){
            return item != null ? item.ToString() : "null";
        }
        /// <summary>
        /// Parses the music record's ToString text back into a JsonData tree; it throws on a null
        /// record.
        /// </summary>
        public static JsonData ToJsonData(this M_MUSIC item){
            return JsonMapper.ToObject(item.ToString());
        }
        public static JsonData ToJsonData(this IEnumerable<M_MUSIC> list){
            return list.ToJsonData((x) => x.ToJsonData());
        }


        /// <summary>
        /// Builds one music record, using the same guard and key-by-key copy as the builders above.
        /// </summary>
        public static M_MUSIC Create(this JsonData jsonData, M_MUSIC dummy)
        {
            if(jsonData == null || !jsonData.IsObject) return null;
            M_MUSIC item = new M_MUSIC();
            JsonData MUSICID;
            if(jsonData.TryGetValue(@"MUSIC_ID", out MUSICID)){
                item.MUSICID = (int)MUSICID;
            }
            JsonData MUSICNAME;
            if(jsonData.TryGetValue(@"MUSIC_NAME", out MUSICNAME)){
                item.MUSICNAME = (string)MUSICNAME;
            }
            JsonData CHARACTER;
            if(jsonData.TryGetValue(@"CHARACTER", out CHARACTER)){
                // CHARACTER is read as an int and not as a name string.
                item.CHARACTER = (int)CHARACTER;
            }
            JsonData COMPOSER;
            if(jsonData.TryGetValue(@"COMPOSER", out COMPOSER)){
                item.COMPOSER = (string)COMPOSER;
            }
            JsonData SONGWRITER;
            if(jsonData.TryGetValue(@"SONGWRITER", out SONGWRITER)){
                item.SONGWRITER = (string)SONGWRITER;
            }
            JsonData URL;
            if(jsonData.TryGetValue(@"URL", out URL)){
                // URL is stored exactly as received; it is not checked or normalized here.
                item.URL = (string)URL;
            }
            JsonData COMMENT;
            if(jsonData.TryGetValue(@"COMMENT", out COMMENT)){
                item.COMMENT = (string)COMMENT;
            }

            return item;
        }


        /// <summary>
        /// Builds a list of music records, keeping input positions and giving null entries for
        /// non-object elements.
        /// </summary>
        public static List<M_MUSIC> Create(this JsonData jsonData, List<M_MUSIC> dummy)
        {
            if(jsonData == null || (!jsonData.IsObject && !jsonData.IsArray)) return null;
            var lt = new List<M_MUSIC>();
            for (var i = 0; i < jsonData.Count; i++) {
                lt.Add(Create(jsonData[i], (M_MUSIC)null));
            }
            return lt;
        }
        

        /// <summary>
        /// Returns the Android store item's ToString text, or the literal null for a null item.
        /// </summary>
        public static string ToJson(this M_PAYMENT_ANDROID item){
            return item != null ? item.ToString() : "null";
        }
        public static JsonData ToJsonData(this M_PAYMENT_ANDROID item){
            // Parses the Android item's ToString text back into a JsonData tree; it throws on a
            // null item.
            return JsonMapper.ToObject(item.ToString());
        }
        public static JsonData ToJsonData(this IEnumerable<M_PAYMENT_ANDROID> list){
            return list.ToJsonData((x) => x.ToJsonData());
        }


        /// <summary>
        /// Builds one Android store-item record. Its keys overlap the iOS builder's, but it has no
        /// APPLE_ID, PRICE_TIER, LANGUAGE or REFERENCE_NAME and uses PRODUCT_NAME where iOS uses
        /// DISPLAY_NAME.
        /// </summary>
        public static M_PAYMENT_ANDROID Create(this JsonData jsonData, M_PAYMENT_ANDROID dummy)
        {
            if(jsonData == null || !jsonData.IsObject) return null;
            M_PAYMENT_ANDROID item = new M_PAYMENT_ANDROID();
            JsonData PRODUCTID;
            if(jsonData.TryGetValue(@"PRODUCT_ID", out PRODUCTID)){
                // PRODUCT_ID is a string here, while PRICE and NUM below are ints.
                item.PRODUCTID = (string)PRODUCTID;
            }
            JsonData PRICE;
            if(jsonData.TryGetValue(@"PRICE", out PRICE)){
                item.PRICE = (int)PRICE;
            }
            JsonData NUM;
            if(jsonData.TryGetValue(@"NUM", out NUM)){
                item.NUM = (int)NUM;
            }
            JsonData PURCHACETYPE;
            if(jsonData.TryGetValue(@"PURCHACE_TYPE", out PURCHACETYPE)){
                // The JSON key and the field both use the spelling PURCHACE, so the server payload
                // has to carry that exact key for the field to be set.
                item.PURCHACETYPE = (int)PURCHACETYPE;
            }
            JsonData PRODUCTNAME;
            if(jsonData.TryGetValue(@"PRODUCT_NAME", out PRODUCTNAME)){
                item.PRODUCTNAME = (string)PRODUCTNAME;
            }
            JsonData DESCRIPTION;
            if(jsonData.TryGetValue(@"DESCRIPTION", out DESCRIPTION)){
                item.DESCRIPTION = (string)DESCRIPTION;
            }
            JsonData ASSETNAME;
            if(jsonData.TryGetValue(@"ASSET_NAME", out ASSETNAME)){
                item.ASSETNAME = (string)ASSETNAME;
            }
            JsonData STARTDATE;
            if(jsonData.TryGetValue(@"START_DATE", out STARTDATE)){
                item.STARTDATE = (string)STARTDATE;
            }
            JsonData ENDDATE;
            if(jsonData.TryGetValue(@"END_DATE", out ENDDATE)){
                item.ENDDATE = (string)ENDDATE;
            }
            JsonData DISPLAYORDER;
            if(jsonData.TryGetValue(@"DISPLAY_ORDER", out DISPLAYORDER)){
                item.DISPLAYORDER = (int)DISPLAYORDER;
            }
            JsonData STOREAVAILABLE;
            if(jsonData.TryGetValue(@"STORE_AVAILABLE", out STOREAVAILABLE)){
                // STORE_AVAILABLE is read as an int and not as a JSON boolean; a true or false
                // value in the JSON makes the cast throw.
                item.STOREAVAILABLE = (int)STOREAVAILABLE;
            }

            return item;
        }


        /// <summary>
        /// Builds a list of Android store-item records, one per element, in input order.
        /// </summary>
        public static List<M_PAYMENT_ANDROID> Create(this JsonData jsonData, List<M_PAYMENT_ANDROID> dummy)
        {
            if(jsonData == null || (!jsonData.IsObject && !jsonData.IsArray)) return null;
            var lt = new List<M_PAYMENT_ANDROID>();
            for (var i = 0; i < jsonData.Count; i++) {
                lt.Add(Create(jsonData[i], (M_PAYMENT_ANDROID)null));
            }
            return lt;
        }
        

        /// <summary>
        /// Returns the iOS store item's ToString text, or the literal null for a null item.
        /// </summary>
        public static string ToJson(this M_PAYMENT_IOS item){
            return item != null ? item.ToString() : "null";
        }
        public static JsonData ToJsonData(this M_PAYMENT_IOS item){
            // Parses the iOS item's ToString text back into a JsonData tree; it throws on a null
            // item.
            return JsonMapper.ToObject(item.ToString());
        }
        public static JsonData ToJsonData(this IEnumerable<M_PAYMENT_IOS> list){
            return list.ToJsonData((x) => x.ToJsonData());
        }


        /// <summary>
        /// Builds one iOS store-item record using the same guard and TryGetValue pattern as the
        /// Android builder.
        /// </summary>
        public static M_PAYMENT_IOS Create(this JsonData jsonData, M_PAYMENT_IOS dummy)
        {
            if(jsonData == null || !jsonData.IsObject) return null;
            M_PAYMENT_IOS item = new M_PAYMENT_IOS();
            JsonData PRODUCTID;
            if(jsonData.TryGetValue(@"PRODUCT_ID", out PRODUCTID)){
                item.PRODUCTID = (string)PRODUCTID;
            }
            JsonData APPLEID;
            if(jsonData.TryGetValue(@"APPLE_ID", out APPLEID)){
                // APPLE_ID is read as an int, so an id above int's range would arrive from LitJson
                // as a long and make this cast throw.
                item.APPLEID = (int)APPLEID;
            }
            JsonData PRICE;
            if(jsonData.TryGetValue(@"PRICE", out PRICE)){
                item.PRICE = (int)PRICE;
            }
            JsonData PRICETIER;
            if(jsonData.TryGetValue(@"PRICE_TIER", out PRICETIER)){
                // PRICE_TIER is kept as a string, while PRICE is read as an int.
                item.PRICETIER = (string)PRICETIER;
            }
            JsonData NUM;
            if(jsonData.TryGetValue(@"NUM", out NUM)){
                item.NUM = (int)NUM;
            }
            JsonData PURCHACETYPE;
            if(jsonData.TryGetValue(@"PURCHACE_TYPE", out PURCHACETYPE)){
                item.PURCHACETYPE = (int)PURCHACETYPE;
            }
            JsonData LANGUAGE;
            if(jsonData.TryGetValue(@"LANGUAGE", out LANGUAGE)){
                // LANGUAGE is copied as a raw string with no check on its format.
                item.LANGUAGE = (string)LANGUAGE;
            }
            JsonData DISPLAYNAME;
            if(jsonData.TryGetValue(@"DISPLAY_NAME", out DISPLAYNAME)){
                item.DISPLAYNAME = (string)DISPLAYNAME;
            }
            JsonData REFERENCENAME;
            if(jsonData.TryGetValue(@"REFERENCE_NAME", out REFERENCENAME)){
                item.REFERENCENAME = (string)REFERENCENAME;
            }
            JsonData DESCRIPTION;
            if(jsonData.TryGetValue(@"DESCRIPTION", out DESCRIPTION)){
                item.DESCRIPTION = (string)DESCRIPTION;
            }
            JsonData ASSETNAME;
            if(jsonData.TryGetValue(@"ASSET_NAME", out ASSETNAME)){
                item.ASSETNAME = (string)ASSETNAME;
            }
            JsonData STARTDATE;
            if(jsonData.TryGetValue(@"START_DATE", out STARTDATE)){
                item.STARTDATE = (string)STARTDATE;
            }
            JsonData ENDDATE;
            if(jsonData.TryGetValue(@"END_DATE", out ENDDATE)){
                item.ENDDATE = (string)ENDDATE;
            }
            JsonData DISPLAYORDER;
            if(jsonData.TryGetValue(@"DISPLAY_ORDER", out DISPLAYORDER)){
                item.DISPLAYORDER = (int)DISPLAYORDER;
            }
            JsonData STOREAVAILABLE;
            if(jsonData.TryGetValue(@"STORE_AVAILABLE", out STOREAVAILABLE)){
                item.STOREAVAILABLE = (int)STOREAVAILABLE;
            }

            return item;
        }


        /// <summary>
        /// Builds a list of iOS store-item records, walking arrays by index and objects by property
        /// position.
        /// </summary>
        public static List<M_PAYMENT_IOS> Create(this JsonData jsonData, List<M_PAYMENT_IOS> dummy)
        {
            if(jsonData == null || (!jsonData.IsObject && !jsonData.IsArray)) return null;
            var lt = new List<M_PAYMENT_IOS>();
            for (var i = 0; i < jsonData.Count; i++) {
                lt.Add(Create(jsonData[i], (M_PAYMENT_IOS)null));
            }
            return lt;
        }
        

        /// <summary>
        /// Returns the quest record's ToString text, or the literal null for a null record.
        /// </summary>
        public static string ToJson(this M_QUEST item){
            return item != null ? item.ToString() : "null";
        }
        /// <summary>
        /// Parses the quest record's ToString text back into a JsonData tree; it throws on a null
        /// record.
        /// </summary>
        public static JsonData ToJsonData(this M_QUEST item){
            return JsonMapper.ToObject(item.ToString());
        }
        public static JsonData ToJsonData(this IEnumerable<M_QUEST> list){
            return list.ToJsonData((x) => x.ToJsonData());
        }


        /// <summary>
        /// Builds one quest record, the largest of these mappings. It copies ids, stamina use, coin
        /// ranges, appearance values and resource image names key by key.
        /// </summary>
        public static M_QUEST Create(this JsonData jsonData, M_QUEST dummy)
        {
            if(jsonData == null || !jsonData.IsObject) return null;
            M_QUEST item = new M_QUEST();
            // Area, stage and quest ids are read as three separate ints; nothing here combines or
            // checks them against one another.
            JsonData AREAID;
            if(jsonData.TryGetValue(@"AREA_ID", out AREAID)){
                item.AREAID = (int)AREAID;
            }
            JsonData STAGEID;
            if(jsonData.TryGetValue(@"STAGE_ID", out STAGEID)){
                item.STAGEID = (int)STAGEID;
            }
            JsonData QUESTID;
            if(jsonData.TryGetValue(@"QUEST_ID", out QUESTID)){
                item.QUESTID = (int)QUESTID;
            }
            JsonData STMUSE;
            if(jsonData.TryGetValue(@"STM_USE", out STMUSE)){
                item.STMUSE = (int)STMUSE;
            }
            JsonData NAME;
            if(jsonData.TryGetValue(@"NAME", out NAME)){
                item.NAME = (string)NAME;
            }
            JsonData REWARDID;
            if(jsonData.TryGetValue(@"REWARD_ID", out REWARDID)){
                item.REWARDID = (int)REWARDID;
            }
            JsonData GOLDCOINRATE;
            if(jsonData.TryGetValue(@"GOLD_COIN_RATE", out GOLDCOINRATE)){
                // The gold coin rate, minimum and maximum are copied as they are; nothing here
                // checks that the minimum is no greater than the maximum.
                item.GOLDCOINRATE = (int)GOLDCOINRATE;
            }
            JsonData GOLDCOINMIN;
            if(jsonData.TryGetValue(@"GOLD_COIN_MIN", out GOLDCOINMIN)){
                item.GOLDCOINMIN = (int)GOLDCOINMIN;
            }
            JsonData GOLDCOINMAX;
            if(jsonData.TryGetValue(@"GOLD_COIN_MAX", out GOLDCOINMAX)){
                item.GOLDCOINMAX = (int)GOLDCOINMAX;
            }
            JsonData SILVERCOINMIN;
            if(jsonData.TryGetValue(@"SILVER_COIN_MIN", out SILVERCOINMIN)){
                // The silver coin range likewise takes each end as it is sent; one of the pair may
                // be set while the other keeps its default.
                item.SILVERCOINMIN = (int)SILVERCOINMIN;
            }
            JsonData SILVERCOINMAX;
            if(jsonData.TryGetValue(@"SILVER_COIN_MAX", out SILVERCOINMAX)){
                item.SILVERCOINMAX = (int)SILVERCOINMAX;
            }
            JsonData NOTEAPPEAR;
            if(jsonData.TryGetValue(@"NOTE_APPEAR", out NOTEAPPEAR)){
                // NOTE_APPEAR and TREASURE_APPEAR are plain ints with no range check in this
                // builder.
                item.NOTEAPPEAR = (int)NOTEAPPEAR;
            }
            JsonData TREASUREAPPEAR;
            if(jsonData.TryGetValue(@"TREASURE_APPEAR", out TREASUREAPPEAR)){
                item.TREASUREAPPEAR = (int)TREASUREAPPEAR;
            }
            JsonData COMMENT;
            if(jsonData.TryGetValue(@"COMMENT", out COMMENT)){
                item.COMMENT = (string)COMMENT;
            }
            JsonData RESOURCESIMGPATH;
            if(jsonData.TryGetValue(@"RESOURCES_IMG_PATH", out RESOURCESIMGPATH)){
                // The image path and file name are stored as two separate strings and are not
                // joined here.
                item.RESOURCESIMGPATH = (string)RESOURCESIMGPATH;
            }
            JsonData RESOURCESIMGFILENAME;
            if(jsonData.TryGetValue(@"RESOURCES_IMG_FILE_NAME", out RESOURCESIMGFILENAME)){
                item.RESOURCESIMGFILENAME = (string)RESOURCESIMGFILENAME;
            }

            return item;
        }


        /// <summary>
        /// Builds a list of quest records; any element whose int field is not an int makes the
        /// whole call throw.
        /// </summary>
        public static List<M_QUEST> Create(this JsonData jsonData, List<M_QUEST> dummy)
        {
            if(jsonData == null || (!jsonData.IsObject && !jsonData.IsArray)) return null;
            var lt = new List<M_QUEST>();
            for (var i = 0; i < jsonData.Count; i++) {
                lt.Add(Create(jsonData[i], (M_QUEST)null));
            }
            return lt;
        }
        

        /// <summary>
        /// Returns the reward record's ToString text, or the literal null for a null record.
        /// </summary>
        public static string ToJson(this M_REWARD item){
            return item != null ? item.ToString() : "null";
        }
        /// <summary>
        /// Parses the reward record's ToString text back into a JsonData tree; it throws on a null
        /// record.
        /// </summary>
        public static JsonData ToJsonData(this M_REWARD item){
            return JsonMapper.ToObject(item.ToString());
        }
        public static JsonData ToJsonData(this IEnumerable<M_REWARD> list){
            return list.ToJsonData((x) => x.ToJsonData());
        }


        /// <summary>
        /// Builds one reward record. ID and REWARD_ID are separate keys, so several rows can share
        /// a REWARD_ID.
        /// </summary>
        public static M_REWARD Create(this JsonData jsonData, M_REWARD dummy)
        {
            if(jsonData == null || !jsonData.IsObject) return null;
            M_REWARD item = new M_REWARD();
            JsonData ID;
            if(jsonData.TryGetValue(@"ID", out ID)){
                item.ID = (int)ID;
            }
            JsonData REWARDID;
            if(jsonData.TryGetValue(@"REWARD_ID", out REWARDID)){
                // REWARD_ID here is an int, the same type as the quest's REWARD_ID.
                item.REWARDID = (int)REWARDID;
            }
            JsonData ITEMTYPE;
            if(jsonData.TryGetValue(@"ITEM_TYPE", out ITEMTYPE)){
                item.ITEMTYPE = (int)ITEMTYPE;
            }
            JsonData ITEMNUM;
            if(jsonData.TryGetValue(@"ITEM_NUM", out ITEMNUM)){
                item.ITEMNUM = (int)ITEMNUM;
            }
            JsonData ITEMID;
            if(jsonData.TryGetValue(@"ITEM_ID", out ITEMID)){
                // ITEM_ID is read as an int beside ITEM_TYPE and ITEM_NUM, all copied as they are.
                item.ITEMID = (int)ITEMID;
            }

            return item;
        }


        /// <summary>
        /// Builds a list of reward records, keeping input order and giving null entries for
        /// non-object elements.
        /// </summary>
        public static List<M_REWARD> Create(this JsonData jsonData, List<M_REWARD> dummy)
        {
            if(jsonData == null || (!jsonData.IsObject && !jsonData.IsArray)) return null;
            var lt = new List<M_REWARD>();
            for (var i = 0; i < jsonData.Count; i++) {
                lt.Add(Create(jsonData[i], (M_REWARD)null));
            }
            return lt;
        }
        

        /// <summary>
        /// Returns the reward-date-change record's ToString text, or the literal null for a null
        /// record.
        /// </summary>
        public static string ToJson(this M_REWARD_DATE_CHANGE item){
            return item != null ? item.ToString() : "null";
        }
        /// <summary>
        /// Parses that record's ToString text back into a JsonData tree; it throws on a null
        /// record.
        /// </summary>
        public static JsonData ToJsonData(this M_REWARD_DATE_CHANGE item){
            return JsonMapper.ToObject(item.ToString());
        }
        public static JsonData ToJsonData(this IEnumerable<M_REWARD_DATE_CHANGE> list){
            return list.ToJsonData((x) => x.ToJsonData());
        }


        /// <summary>
        /// Builds one reward-date-change record, holding an id, a target and a replacement reward
        /// reference, and a date window.
        /// </summary>
        public static M_REWARD_DATE_CHANGE Create(this JsonData jsonData, M_REWARD_DATE_CHANGE dummy)
        {
            if(jsonData == null || !jsonData.IsObject) return null;
            M_REWARD_DATE_CHANGE item = new M_REWARD_DATE_CHANGE();
            JsonData ID;
            if(jsonData.TryGetValue(@"ID", out ID)){
                item.ID = (int)ID;
            }
            JsonData TARGETREWARDID;
            if(jsonData.TryGetValue(@"TARGET_REWARD_ID", out TARGETREWARDID)){
                // TARGET_REWARD_ID and CHANGE_REWARD_ID are strings, unlike the int REWARD_ID of
                // reward records, so a numeric JSON value here makes the string cast throw.
                item.TARGETREWARDID = (string)TARGETREWARDID;
            }
            JsonData CHANGEREWARDID;
            if(jsonData.TryGetValue(@"CHANGE_REWARD_ID", out CHANGEREWARDID)){
                item.CHANGEREWARDID = (string)CHANGEREWARDID;
            }
            JsonData STARTDATE;
            if(jsonData.TryGetValue(@"START_DATE", out STARTDATE)){
                // The window's start and end are raw strings; nothing here checks that they are in
                // order.
                item.STARTDATE = (string)STARTDATE;
            }
            JsonData ENDDATE;
            if(jsonData.TryGetValue(@"END_DATE", out ENDDATE)){
                item.ENDDATE = (string)ENDDATE;
            }

            return item;
        }


        /// <summary>
        /// Builds a list of reward-date-change records, one per element.
        /// </summary>
        public static List<M_REWARD_DATE_CHANGE> Create(this JsonData jsonData, List<M_REWARD_DATE_CHANGE> dummy)
        {
            if(jsonData == null || (!jsonData.IsObject && !jsonData.IsArray)) return null;
            var lt = new List<M_REWARD_DATE_CHANGE>();
            for (var i = 0; i < jsonData.Count; i++) {
                lt.Add(Create(jsonData[i], (M_REWARD_DATE_CHANGE)null));
            }
            return lt;
        }
        

        /// <summary>
        /// Returns the setting record's ToString text, or the literal null for a null record.
        /// </summary>
        public static string ToJson(this M_SETTING item){
            return item != null ? item.ToString() : "null";
        }
        /// <summary>
        /// Parses the setting record's ToString text back into a JsonData tree; it throws on a null
        /// record.
        /// </summary>
        public static JsonData ToJsonData(this M_SETTING item){
            return JsonMapper.ToObject(item.ToString());
        }
        public static JsonData ToJsonData(this IEnumerable<M_SETTING> list){
            return list.ToJsonData((x) => x.ToJsonData());
        }


        /// <summary>
        /// Builds one key and value setting record; both parts are strings.
        /// </summary>
        public static M_SETTING Create(this JsonData jsonData, M_SETTING dummy)
        {
            if(jsonData == null || !jsonData.IsObject) return null;
            M_SETTING item = new M_SETTING();
            JsonData SETTINGKEY;
            if(jsonData.TryGetValue(@"SETTING_KEY", out SETTINGKEY)){
                item.SETTINGKEY = (string)SETTINGKEY;
            }
            JsonData SETTINGVALUE;
            if(jsonData.TryGetValue(@"SETTING_VALUE", out SETTINGVALUE)){
                // SETTING_VALUE is always taken as a string, so a numeric or boolean JSON value
                // makes the cast throw, and callers must convert the text themselves.
                item.SETTINGVALUE = (string)SETTINGVALUE;
            }

            return item;
        }


        /// <summary>
        /// Builds a list of setting records; duplicate SETTING_KEY entries are all kept, in input
        /// order.
        /// </summary>
        public static List<M_SETTING> Create(this JsonData jsonData, List<M_SETTING> dummy)
        {
            if(jsonData == null || (!jsonData.IsObject && !jsonData.IsArray)) return null;
            var lt = new List<M_SETTING>();
            for (var i = 0; i < jsonData.Count; i++) {
                lt.Add(Create(jsonData[i], (M_SETTING)null));
            }
            return lt;
        }
        

        /// <summary>
        /// Returns the skill record's ToString text, or the literal null for a null record.
        /// </summary>
        public static string ToJson(this M_SKILL item){
            return item != null ? item.ToString() : "null";
        }
        /// <summary>
        /// Parses the skill record's ToString text back into a JsonData tree; it throws on a null
        /// record.
        /// </summary>
        public static JsonData ToJsonData(this M_SKILL item){
            return JsonMapper.ToObject(item.ToString());
        }
        public static JsonData ToJsonData(this IEnumerable<M_SKILL> list){
            return list.ToJsonData((x) => x.ToJsonData());
        }


        /// <summary>
        /// Builds one skill record, holding ids, category, scene, name, explanation, maximum level
        /// and effect id.
        /// </summary>
        public static M_SKILL Create(this JsonData jsonData, M_SKILL dummy)
        {
            if(jsonData == null || !jsonData.IsObject) return null;
            M_SKILL item = new M_SKILL();
            JsonData SKILLID;
            if(jsonData.TryGetValue(@"SKILL_ID", out SKILLID)){
                item.SKILLID = (int)SKILLID;
            }
            JsonData SKILLCATEGORY;
            if(jsonData.TryGetValue(@"SKILL_CATEGORY", out SKILLCATEGORY)){
                item.SKILLCATEGORY = (int)SKILLCATEGORY;
            }
            JsonData SCENE;
            if(jsonData.TryGetValue(@"SCENE", out SCENE)){
                item.SCENE = (int)SCENE;
            }
            JsonData SKILLDETAILID;
            if(jsonData.TryGetValue(@"SKILL_DETAIL_ID", out SKILLDETAILID)){
                item.SKILLDETAILID = (int)SKILLDETAILID;
            }
            JsonData SKILLNAME;
            if(jsonData.TryGetValue(@"SKILL_NAME", out SKILLNAME)){
                item.SKILLNAME = (string)SKILLNAME;
            }
            JsonData SKILLEXPLAIN;
            if(jsonData.TryGetValue(@"SKILL_EXPLAIN", out SKILLEXPLAIN)){
                item.SKILLEXPLAIN = (string)SKILLEXPLAIN;
            }
            JsonData SKILLLVMAX;
            if(jsonData.TryGetValue(@"SKILL_LV_MAX", out SKILLLVMAX)){
                // SKILL_LV_MAX is copied as it is, with no lower or upper bound applied.
                item.SKILLLVMAX = (int)SKILLLVMAX;
            }
            JsonData EFFECTID;
            if(jsonData.TryGetValue(@"EFFECT_ID", out EFFECTID)){
                // EFFECT_ID is a string, while the other ids of this record are ints.
                item.EFFECTID = (string)EFFECTID;
            }

            // As in the other builders, the record is returned even when only some keys were
            // present.
            return item;
        }

    }
}
