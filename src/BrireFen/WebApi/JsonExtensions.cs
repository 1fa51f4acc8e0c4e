/*
 * Maps LitJson JsonData trees onto typed API response objects and turns those responses back into
 * text. Create extension overloads take a typed null as their second argument only to pick the
 * overload. Each returns null unless its input is a JSON object, and otherwise fills the response
 * in an object initializer, key by key. Scalar keys are read with explicit casts, nested objects
 * go through the matching Create overload, and list-valued keys go through a List overload whose
 * result is copied with ToArray. Every ToJson overload returns the response's ToString text, or
 * the text null for a null response.
 */
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
    public static partial class JsonExtensions
    {
        /// <summary>
        /// <para>GetUserFriendQuest用レスポンス</para>
        /// <para>新しい候補リストを取得する</para>
        /// <para>JSONオブジェクトからGetUserFriendQuestAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static GetUserFriendQuestAPIResponse Create(this JsonData jsonData, GetUserFriendQuestAPIResponse dummy)
        {   
            // Only a JSON object can carry named keys, so a null input or a value such as an array
            // or a number ends here with null. For example, data parsed from "[1,2]" fails
            // IsObject and nothing below runs, so callers must check the result before reading
            // LFRIEND or RESULT.
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            // LFRIEND is built from the "L_FRIEND" key through the List<L_FRIEND> overload and
            // copied by ToArray, so a two-entry list becomes a two-element array. RESULT comes
            // from the RESULT overload. The typed null casts only steer overload resolution,
            // because a bare null would fit every overload whose second parameter is a reference
            // type.
            return new GetUserFriendQuestAPIResponse ()
            {
                LFRIEND = Create(jsonData.GetValueOrDefault("L_FRIEND"), ((List<L_FRIEND>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>PermitUserFriend用レスポンス</para>
        /// <para>フレンドを許可する</para>
        /// <para>JSONオブジェクトからPermitUserFriendAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this PermitUserFriendAPIResponse item)
        {
            // Returns item.ToString(), so the text is whatever that type's ToString produces. A
            // null response yields the four-letter text null, matching the JSON null literal,
            // rather than a NullReferenceException.
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// The dummy argument is never read; the caller selects this overload by the argument's
        /// static type. For example, data.Create((PermitUserFriendAPIResponse)null) builds a Permit
        /// response, while the same data with (RefuseUserFriendAPIResponse)null builds a Refuse
        /// response, which has no STATUS member.
        /// </summary>
        public static PermitUserFriendAPIResponse Create(this JsonData jsonData, PermitUserFriendAPIResponse dummy)
        {   
            // Same object-only guard as the other Create overloads: a response is returned only
            // for a JSON object, and null otherwise.
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            // Keys are read in initializer order: U_STATUS through the U_STATUS overload, L_FRIEND
            // as an array, STATUS by LitJson's explicit int conversion, then RESULT. That
            // conversion requires an integer JSON value. A STATUS sent as the string "1" or as 1.5
            // makes the cast throw, and the whole Create call fails rather than returning a
            // partial response.
            return new PermitUserFriendAPIResponse ()
            {
                USTATUS = Create(jsonData.GetValueOrDefault("U_STATUS"), (U_STATUS)null),
                
                LFRIEND = Create(jsonData.GetValueOrDefault("L_FRIEND"), ((List<L_FRIEND>)null)).ToArray(),
                
                STATUS = (int)jsonData.GetValueOrDefault("STATUS"),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>RefuseUserFriend用レスポンス</para>
        /// <para>フレンドを拒否する</para>
        /// <para>JSONオブジェクトからRefuseUserFriendAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this RefuseUserFriendAPIResponse item)
        {
            // Same null handling as the other ToJson overloads: null becomes the text null, and
            // any other instance its ToString result.
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Reads the same U_STATUS, L_FRIEND and RESULT keys as the Permit mapping but has no
        /// STATUS member, so this initializer contains no int cast.
        /// </summary>
        public static RefuseUserFriendAPIResponse Create(this JsonData jsonData, RefuseUserFriendAPIResponse dummy)
        {   
            // The check uses IsObject rather than looking for keys, so a JSON object with none of
            // the expected keys still passes and produces a response.
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new RefuseUserFriendAPIResponse ()
            {
                USTATUS = Create(jsonData.GetValueOrDefault("U_STATUS"), (U_STATUS)null),
                
                LFRIEND = Create(jsonData.GetValueOrDefault("L_FRIEND"), ((List<L_FRIEND>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>SearchUserFriend用レスポンス</para>
        /// <para>フレンドを検索する</para>
        /// <para>JSONオブジェクトからSearchUserFriendAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this SearchUserFriendAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Reads only L_FRIEND and RESULT, the same two keys as GetUserFriendQuest, so equivalent
        /// JSON fills LFRIEND and RESULT identically in both responses.
        /// </summary>
        public static SearchUserFriendAPIResponse Create(this JsonData jsonData, SearchUserFriendAPIResponse dummy)
        {   
            // Null and non-object inputs return null before any key lookup, so this guard itself
            // raises no exception.
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new SearchUserFriendAPIResponse ()
            {
                LFRIEND = Create(jsonData.GetValueOrDefault("L_FRIEND"), ((List<L_FRIEND>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>ApplyUserFriend用レスポンス</para>
        /// <para>フレンドに申請する</para>
        /// <para>JSONオブジェクトからApplyUserFriendAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this ApplyUserFriendAPIResponse item)
        {
            // ToJson does not inspect the response's fields. A response that Create rejected for a
            // non-object input is already null and prints as null.
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Apply has the same four keys as Permit, including the integer STATUS cast, and reads
        /// them in the same order.
        /// </summary>
        public static ApplyUserFriendAPIResponse Create(this JsonData jsonData, ApplyUserFriendAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            // Initializer members are evaluated top to bottom, so the U_STATUS and L_FRIEND
            // conversions have already run when a bad STATUS value throws. Their results are
            // discarded along with the unfinished response.
            return new ApplyUserFriendAPIResponse ()
            {
                USTATUS = Create(jsonData.GetValueOrDefault("U_STATUS"), (U_STATUS)null),
                
                LFRIEND = Create(jsonData.GetValueOrDefault("L_FRIEND"), ((List<L_FRIEND>)null)).ToArray(),
                
                STATUS = (int)jsonData.GetValueOrDefault("STATUS"),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>SetUserFriendFavorite用レスポンス</para>
        /// <para>フレンドをお気に入り登録する</para>
        /// <para>JSONオブジェクトからSetUserFriendFavoriteAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this SetUserFriendFavoriteAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Returns only the friend list and RESULT; no favorite flag is read back from the JSON
        /// here.
        /// </summary>
        public static SetUserFriendFavoriteAPIResponse Create(this JsonData jsonData, SetUserFriendFavoriteAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new SetUserFriendFavoriteAPIResponse ()
            {
                LFRIEND = Create(jsonData.GetValueOrDefault("L_FRIEND"), ((List<L_FRIEND>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>PayPrepare用レスポンス</para>
        /// <para>プレイヤーのお支払い状況を変更する(クエスト配信中)</para>
        /// <para>JSONオブジェクトからPayPrepareAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this PayPrepareAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// PayPrepare, PayBuying and PayComplete share one shape. L_PAYMENT is a single nested
        /// object, converted by the L_PAYMENT overload with no ToArray, unlike the list-valued keys
        /// elsewhere.
        /// </summary>
        public static PayPrepareAPIResponse Create(this JsonData jsonData, PayPrepareAPIResponse dummy)
        {   
            // Only the outer value must be an object here. Whatever sits under L_PAYMENT is passed
            // to its own overload unchecked at this level.
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new PayPrepareAPIResponse ()
            {
                LPAYMENT = Create(jsonData.GetValueOrDefault("L_PAYMENT"), (L_PAYMENT)null),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>PayBuying用レスポンス</para>
        /// <para>プレイヤーのお支払い状況を変更する(購入処理中)</para>
        /// <para>JSONオブジェクトからPayBuyingAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this PayBuyingAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Same mapping as PayPrepare. Only the response type differs, so the dummy argument's type
        /// alone decides which of the three payment responses is built.
        /// </summary>
        public static PayBuyingAPIResponse Create(this JsonData jsonData, PayBuyingAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new PayBuyingAPIResponse ()
            {
                LPAYMENT = Create(jsonData.GetValueOrDefault("L_PAYMENT"), (L_PAYMENT)null),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>PayComplete用レスポンス</para>
        /// <para>プレイヤーのお支払い状況を変更する(購入完了)</para>
        /// <para>JSONオブジェクトからPayCompleteAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this PayCompleteAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Third payment-status response, with the same L_PAYMENT and RESULT keys as the two before
        /// it.
        /// </summary>
        public static PayCompleteAPIResponse Create(this JsonData jsonData, PayCompleteAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new PayCompleteAPIResponse ()
            {
                LPAYMENT = Create(jsonData.GetValueOrDefault("L_PAYMENT"), (L_PAYMENT)null),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>Log用レスポンス</para>
        /// <para>ログ送信</para>
        /// <para>JSONオブジェクトからLogAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this LogAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Log carries only RESULT, the smallest response here. Even so, a non-object input returns
        /// null rather than an empty LogAPIResponse.
        /// </summary>
        public static LogAPIResponse Create(this JsonData jsonData, LogAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new LogAPIResponse ()
            {
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetMasterPayment用レスポンス</para>
        /// <para>ライセンス情報を取得する</para>
        /// <para>JSONオブジェクトからGetMasterPaymentAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetMasterPaymentAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// GetMasterPayment mixes three conversions: L_PAYMENT_ITEM as an array, LICENSE_KEY by
        /// LitJson's explicit string conversion, and RESULT as a nested object.
        /// </summary>
        public static GetMasterPaymentAPIResponse Create(this JsonData jsonData, GetMasterPaymentAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            // The string cast requires the value to be a JSON string. A number under LICENSE_KEY
            // makes the conversion throw rather than being turned into text.
            return new GetMasterPaymentAPIResponse ()
            {
                LPAYMENTITEM = Create(jsonData.GetValueOrDefault("L_PAYMENT_ITEM"), ((List<L_PAYMENT_ITEM>)null)).ToArray(),
                
                LICENSEKEY = (string)jsonData.GetValueOrDefault("LICENSE_KEY"),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetMasterText用レスポンス</para>
        /// <para>マスタテキスト情報を取得する</para>
        /// <para>JSONオブジェクトからGetMasterTextAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetMasterTextAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// GetMasterText, GetMasterSetting, GetMasterManagement and GetUserManagement each pair one
        /// table array with RESULT and read no USER_ID.
        /// </summary>
        public static GetMasterTextAPIResponse Create(this JsonData jsonData, GetMasterTextAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            // MTEXT receives one element per entry in the list the M_TEXT overload returns. An
            // empty list gives an empty array, not null.
            return new GetMasterTextAPIResponse ()
            {
                MTEXT = Create(jsonData.GetValueOrDefault("M_TEXT"), ((List<M_TEXT>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetMasterSetting用レスポンス</para>
        /// <para>マスタ設定情報を取得する</para>
        /// <para>JSONオブジェクトからGetMasterSettingAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetMasterSettingAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Same shape as GetMasterText, keyed on M_SETTING.
        /// </summary>
        public static GetMasterSettingAPIResponse Create(this JsonData jsonData, GetMasterSettingAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetMasterSettingAPIResponse ()
            {
                MSETTING = Create(jsonData.GetValueOrDefault("M_SETTING"), ((List<M_SETTING>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetMasterManagement用レスポンス</para>
        /// <para>マスター管理情報を取得する</para>
        /// <para>JSONオブジェクトからGetMasterManagementAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetMasterManagementAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Keyed on M_MASTER_MANAGEMENT. As throughout this class, the JSON key keeps its
        /// underscores while the property name drops them.
        /// </summary>
        public static GetMasterManagementAPIResponse Create(this JsonData jsonData, GetMasterManagementAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetMasterManagementAPIResponse ()
            {
                MMASTERMANAGEMENT = Create(jsonData.GetValueOrDefault("M_MASTER_MANAGEMENT"), ((List<M_MASTER_MANAGEMENT>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetUserManagement用レスポンス</para>
        /// <para>ユーザー管理情報を取得する</para>
        /// <para>JSONオブジェクトからGetUserManagementAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetUserManagementAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Keyed on M_USER_MANAGEMENT; otherwise the same as the master management mapping.
        /// </summary>
        public static GetUserManagementAPIResponse Create(this JsonData jsonData, GetUserManagementAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetUserManagementAPIResponse ()
            {
                MUSERMANAGEMENT = Create(jsonData.GetValueOrDefault("M_USER_MANAGEMENT"), ((List<M_USER_MANAGEMENT>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetMasterSkill用レスポンス</para>
        /// <para>マスタスキル情報および関連情報の取得する</para>
        /// <para>JSONオブジェクトからGetMasterSkillAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetMasterSkillAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// From here on, most responses also read USER_ID with the explicit int cast before the
        /// table array. A non-integer USER_ID therefore makes Create throw even when the table data
        /// is well formed.
        /// </summary>
        public static GetMasterSkillAPIResponse Create(this JsonData jsonData, GetMasterSkillAPIResponse dummy)
        {   
            // The guard runs before USER_ID is read, so a non-object input never reaches the int
            // cast.
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            // The order is USER_ID, then M_SKILL as an array, then RESULT. The skill table
            // conversion runs only after the USER_ID cast succeeds.
            return new GetMasterSkillAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                MSKILL = Create(jsonData.GetValueOrDefault("M_SKILL"), ((List<M_SKILL>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetMasterSkillDetail用レスポンス</para>
        /// <para>マスタスキル詳細情報を取得する</para>
        /// <para>JSONオブジェクトからGetMasterSkillDetailAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetMasterSkillDetailAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Skill detail variant of the USER_ID, table array, RESULT pattern, keyed on
        /// M_SKILL_DETAIL.
        /// </summary>
        public static GetMasterSkillDetailAPIResponse Create(this JsonData jsonData, GetMasterSkillDetailAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetMasterSkillDetailAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                MSKILLDETAIL = Create(jsonData.GetValueOrDefault("M_SKILL_DETAIL"), ((List<M_SKILL_DETAIL>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetMasterSkillGrowth用レスポンス</para>
        /// <para>マスタスキル成長情報を取得する</para>
        /// <para>JSONオブジェクトからGetMasterSkillGrowthAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetMasterSkillGrowthAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Skill growth variant of the same pattern, keyed on M_SKILL_GROWTH.
        /// </summary>
        public static GetMasterSkillGrowthAPIResponse Create(this JsonData jsonData, GetMasterSkillGrowthAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetMasterSkillGrowthAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                MSKILLGROWTH = Create(jsonData.GetValueOrDefault("M_SKILL_GROWTH"), ((List<M_SKILL_GROWTH>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetMasterSkillTarget用レスポンス</para>
        /// <para>マスタスキルターゲット情報を取得する</para>
        /// <para>JSONオブジェクトからGetMasterSkillTargetAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetMasterSkillTargetAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Keyed on M_SKILL_TARGET; the third of the skill sub-table responses, after detail and
        /// growth.
        /// </summary>
        public static GetMasterSkillTargetAPIResponse Create(this JsonData jsonData, GetMasterSkillTargetAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetMasterSkillTargetAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                MSKILLTARGET = Create(jsonData.GetValueOrDefault("M_SKILL_TARGET"), ((List<M_SKILL_TARGET>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetMasterAvatarItem用レスポンス</para>
        /// <para>マスタアバター用アイテム情報を取得する</para>
        /// <para>JSONオブジェクトからGetMasterAvatarItemAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetMasterAvatarItemAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Avatar item master table under M_AVATAR_ITEM, with the usual USER_ID and RESULT.
        /// </summary>
        public static GetMasterAvatarItemAPIResponse Create(this JsonData jsonData, GetMasterAvatarItemAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetMasterAvatarItemAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                MAVATARITEM = Create(jsonData.GetValueOrDefault("M_AVATAR_ITEM"), ((List<M_AVATAR_ITEM>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetMasterAvatarItemRankUpMaterialItem用レスポンス</para>
        /// <para>マスタアバター(アイテム)ランクアップ素材リストを取得する</para>
        /// <para>JSONオブジェクトからGetMasterAvatarItemRankUpMaterialItemAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetMasterAvatarItemRankUpMaterialItemAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Reads the M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM array. RequireRankUpMaterialList below
        /// reuses the same key and element type.
        /// </summary>
        public static GetMasterAvatarItemRankUpMaterialItemAPIResponse Create(this JsonData jsonData, GetMasterAvatarItemRankUpMaterialItemAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetMasterAvatarItemRankUpMaterialItemAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                MAVATARITEMRANKUPMATERIALITEM = Create(jsonData.GetValueOrDefault("M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM"), ((List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>RequireRankUpMaterialList用レスポンス</para>
        /// <para>アバター(アイテム)ランクアップ素材リスト判定処理を行う</para>
        /// <para>JSONオブジェクトからRequireRankUpMaterialListAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this RequireRankUpMaterialListAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Same array as the rank-up material master response, plus ERR_CODE read as an int after
        /// the array. Both int casts, USER_ID and ERR_CODE, need integer JSON values or the call
        /// throws.
        /// </summary>
        public static RequireRankUpMaterialListAPIResponse Create(this JsonData jsonData, RequireRankUpMaterialListAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            // For
            // {"USER_ID":7,"M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM":[...],"ERR_CODE":0,"RESULT":{...}}
            // the response gets USERID 7 and ERRCODE 0, with the array and RESULT filled by their
            // own overloads.
            return new RequireRankUpMaterialListAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                MAVATARITEMRANKUPMATERIALITEM = Create(jsonData.GetValueOrDefault("M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM"), ((List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>)null)).ToArray(),
                
                ERRCODE = (int)jsonData.GetValueOrDefault("ERR_CODE"),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetMasterSound用レスポンス</para>
        /// <para>マスタサウンド情報を取得する</para>
        /// <para>JSONオブジェクトからGetMasterSoundAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetMasterSoundAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Sound master table under M_SOUND.
        /// </summary>
        public static GetMasterSoundAPIResponse Create(this JsonData jsonData, GetMasterSoundAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetMasterSoundAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                MSOUND = Create(jsonData.GetValueOrDefault("M_SOUND"), ((List<M_SOUND>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetMasterTutorialNaviList用レスポンス</para>
        /// <para>マスタチュートリアルナビ情報を取得する</para>
        /// <para>JSONオブジェクトからGetMasterTutorialNaviListAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetMasterTutorialNaviListAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Tutorial navigation table under M_TUTORIAL_NAVI_LIST. Despite the LIST suffix,
        /// MTUTORIALNAVILIST receives an array because of the ToArray call.
        /// </summary>
        public static GetMasterTutorialNaviListAPIResponse Create(this JsonData jsonData, GetMasterTutorialNaviListAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetMasterTutorialNaviListAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                MTUTORIALNAVILIST = Create(jsonData.GetValueOrDefault("M_TUTORIAL_NAVI_LIST"), ((List<M_TUTORIAL_NAVI_LIST>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetMasterAttribute用レスポンス</para>
        /// <para>マスタ属性情報を取得する</para>
        /// <para>JSONオブジェクトからGetMasterAttributeAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetMasterAttributeAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Attribute master table under M_ATTRIBUTE.
        /// </summary>
        public static GetMasterAttributeAPIResponse Create(this JsonData jsonData, GetMasterAttributeAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetMasterAttributeAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                MATTRIBUTE = Create(jsonData.GetValueOrDefault("M_ATTRIBUTE"), ((List<M_ATTRIBUTE>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetMasterCharacter用レスポンス</para>
        /// <para>マスタキャラクター情報を取得する</para>
        /// <para>JSONオブジェクトからGetMasterCharacterAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetMasterCharacterAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Character master table under M_CHARACTER.
        /// </summary>
        public static GetMasterCharacterAPIResponse Create(this JsonData jsonData, GetMasterCharacterAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetMasterCharacterAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                MCHARACTER = Create(jsonData.GetValueOrDefault("M_CHARACTER"), ((List<M_CHARACTER>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetMasterTargetSet用レスポンス</para>
        /// <para>マスタターゲットセット情報を取得する</para>
        /// <para>JSONオブジェクトからGetMasterTargetSetAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetMasterTargetSetAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Target set table under M_TARGET_SET, distinct from GetMasterTarget below, which reads
        /// M_TARGET.
        /// </summary>
        public static GetMasterTargetSetAPIResponse Create(this JsonData jsonData, GetMasterTargetSetAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetMasterTargetSetAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                MTARGETSET = Create(jsonData.GetValueOrDefault("M_TARGET_SET"), ((List<M_TARGET_SET>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetMasterTarget用レスポンス</para>
        /// <para>マスタターゲット情報を取得する</para>
        /// <para>JSONオブジェクトからGetMasterTargetAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetMasterTargetAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Keyed on M_TARGET, with the same USER_ID and RESULT handling as the other master tables.
        /// </summary>
        public static GetMasterTargetAPIResponse Create(this JsonData jsonData, GetMasterTargetAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetMasterTargetAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                MTARGET = Create(jsonData.GetValueOrDefault("M_TARGET"), ((List<M_TARGET>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetMasterBattleSound用レスポンス</para>
        /// <para>バトル用BGM情報を取得する</para>
        /// <para>JSONオブジェクトからGetMasterBattleSoundAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetMasterBattleSoundAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Battle sound table under M_BATTLE_SOUND, separate from the M_SOUND key read by
        /// GetMasterSound.
        /// </summary>
        public static GetMasterBattleSoundAPIResponse Create(this JsonData jsonData, GetMasterBattleSoundAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetMasterBattleSoundAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                MBATTLESOUND = Create(jsonData.GetValueOrDefault("M_BATTLE_SOUND"), ((List<M_BATTLE_SOUND>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>ContinueBattle用レスポンス</para>
        /// <para>コンティニュー報酬を獲得する</para>
        /// <para>JSONオブジェクトからContinueBattleAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this ContinueBattleAPIResponse item)
        {
            // The null check comes first, so ToString is called only on an existing instance.
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// ContinueBattle, ExpandCardBox and ExpandCostumeBox share one shape with no table array:
        /// USER_ID, the nested U_STATUS object, ERR_CODE and RESULT.
        /// </summary>
        public static ContinueBattleAPIResponse Create(this JsonData jsonData, ContinueBattleAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            // USER_ID and U_STATUS are read before ERR_CODE. An error response whose ERR_CODE is
            // not an integer therefore fails the whole conversion, even if U_STATUS parsed.
            return new ContinueBattleAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                USTATUS = Create(jsonData.GetValueOrDefault("U_STATUS"), (U_STATUS)null),
                
                ERRCODE = (int)jsonData.GetValueOrDefault("ERR_CODE"),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>ExpandCardBox用レスポンス</para>
        /// <para>カードの保有数を拡張する</para>
        /// <para>JSONオブジェクトからExpandCardBoxAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this ExpandCardBoxAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Same four keys, in the same order, as ContinueBattle.
        /// </summary>
        public static ExpandCardBoxAPIResponse Create(this JsonData jsonData, ExpandCardBoxAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new ExpandCardBoxAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                USTATUS = Create(jsonData.GetValueOrDefault("U_STATUS"), (U_STATUS)null),
                
                ERRCODE = (int)jsonData.GetValueOrDefault("ERR_CODE"),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>ExpandCostumeBox用レスポンス</para>
        /// <para>衣装の保有数を拡張する</para>
        /// <para>JSONオブジェクトからExpandCostumeBoxAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this ExpandCostumeBoxAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Same four keys again. The dummy type is the only thing that separates this from
        /// ExpandCardBox.
        /// </summary>
        public static ExpandCostumeBoxAPIResponse Create(this JsonData jsonData, ExpandCostumeBoxAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new ExpandCostumeBoxAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                USTATUS = Create(jsonData.GetValueOrDefault("U_STATUS"), (U_STATUS)null),
                
                ERRCODE = (int)jsonData.GetValueOrDefault("ERR_CODE"),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetMasterEffect用レスポンス</para>
        /// <para>マスタエフェクト情報を取得する</para>
        /// <para>JSONオブジェクトからGetMasterEffectAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetMasterEffectAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Effect master table under M_EFFECT.
        /// </summary>
        public static GetMasterEffectAPIResponse Create(this JsonData jsonData, GetMasterEffectAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetMasterEffectAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                MEFFECT = Create(jsonData.GetValueOrDefault("M_EFFECT"), ((List<M_EFFECT>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>SetUserCardFavorite用レスポンス</para>
        /// <para>保有カードをお気に入りに登録する</para>
        /// <para>JSONオブジェクトからSetUserCardFavoriteAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this SetUserCardFavoriteAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Reads no USER_ID and no table. ID and FAVORITE are both explicit int casts, so a
        /// FAVORITE sent as true rather than 0 or 1 would throw.
        /// </summary>
        public static SetUserCardFavoriteAPIResponse Create(this JsonData jsonData, SetUserCardFavoriteAPIResponse dummy)
        {   
            // The input must be an object, even though only scalars are read from it.
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new SetUserCardFavoriteAPIResponse ()
            {
                ID = (int)jsonData.GetValueOrDefault("ID"),
                
                FAVORITE = (int)jsonData.GetValueOrDefault("FAVORITE"),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetUserAvatar用レスポンス</para>
        /// <para>ユーザーアバター情報を取得する</para>
        /// <para>JSONオブジェクトからGetUserAvatarAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetUserAvatarAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// GetUserAvatar, SetUserAvatar and ChangeUserAvatar all map L_USER_AVATAR the same way, so
        /// one JSON payload gives matching LUSERAVATAR arrays in any of them.
        /// </summary>
        public static GetUserAvatarAPIResponse Create(this JsonData jsonData, GetUserAvatarAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetUserAvatarAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                LUSERAVATAR = Create(jsonData.GetValueOrDefault("L_USER_AVATAR"), ((List<L_USER_AVATAR>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetUserAvatarItem用レスポンス</para>
        /// <para>ユーザー(所有)アバター用アイテム情報を取得する</para>
        /// <para>JSONオブジェクトからGetUserAvatarItemAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetUserAvatarItemAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// User avatar items under L_USER_AVATAR_ITEM.
        /// </summary>
        public static GetUserAvatarItemAPIResponse Create(this JsonData jsonData, GetUserAvatarItemAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetUserAvatarItemAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                LUSERAVATARITEM = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_ITEM"), ((List<L_USER_AVATAR_ITEM>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetUserAvatarMaterial用レスポンス</para>
        /// <para>ユーザー(所有)素材情報を取得する</para>
        /// <para>JSONオブジェクトからGetUserAvatarMaterialAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetUserAvatarMaterialAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// User avatar materials under L_USER_AVATAR_MATERIAL.
        /// </summary>
        public static GetUserAvatarMaterialAPIResponse Create(this JsonData jsonData, GetUserAvatarMaterialAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetUserAvatarMaterialAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                LUSERAVATARMATERIAL = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_MATERIAL"), ((List<L_USER_AVATAR_MATERIAL>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>GetUserAvatarBook用レスポンス</para>
        /// <para>ユーザー(所有)アバター図鑑情報を取得する</para>
        /// <para>JSONオブジェクトからGetUserAvatarBookAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this GetUserAvatarBookAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// User avatar book entries under L_USER_AVATAR_BOOK.
        /// </summary>
        public static GetUserAvatarBookAPIResponse Create(this JsonData jsonData, GetUserAvatarBookAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new GetUserAvatarBookAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                LUSERAVATARBOOK = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_BOOK"), ((List<L_USER_AVATAR_BOOK>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>SetUserAvatar用レスポンス</para>
        /// <para>ユーザーアバター情報を追加する</para>
        /// <para>JSONオブジェクトからSetUserAvatarAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this SetUserAvatarAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Returns the avatar list in the same L_USER_AVATAR form as GetUserAvatar.
        /// </summary>
        public static SetUserAvatarAPIResponse Create(this JsonData jsonData, SetUserAvatarAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new SetUserAvatarAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                LUSERAVATAR = Create(jsonData.GetValueOrDefault("L_USER_AVATAR"), ((List<L_USER_AVATAR>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>SetUserAvatarItem用レスポンス</para>
        /// <para>ユーザー(所有)アバター用アイテム情報を追加する</para>
        /// <para>JSONオブジェクトからSetUserAvatarItemAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this SetUserAvatarItemAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// The only response in this class with two arrays: L_USER_AVATAR_ITEM and then
        /// L_USER_AVATAR_BOOK.
        /// </summary>
        public static SetUserAvatarItemAPIResponse Create(this JsonData jsonData, SetUserAvatarItemAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            // Each key converts and copies on its own. An empty L_USER_AVATAR_BOOK list gives an
            // empty LUSERAVATARBOOK array while LUSERAVATARITEM keeps its entries.
            return new SetUserAvatarItemAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                LUSERAVATARITEM = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_ITEM"), ((List<L_USER_AVATAR_ITEM>)null)).ToArray(),
                
                LUSERAVATARBOOK = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_BOOK"), ((List<L_USER_AVATAR_BOOK>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>SetUserAvatarMaterial用レスポンス</para>
        /// <para>ユーザー(所有)素材情報を追加する</para>
        /// <para>JSONオブジェクトからSetUserAvatarMaterialAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this SetUserAvatarMaterialAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Mirrors GetUserAvatarMaterial, reading L_USER_AVATAR_MATERIAL.
        /// </summary>
        public static SetUserAvatarMaterialAPIResponse Create(this JsonData jsonData, SetUserAvatarMaterialAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new SetUserAvatarMaterialAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                LUSERAVATARMATERIAL = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_MATERIAL"), ((List<L_USER_AVATAR_MATERIAL>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>SetUserAvatarBook用レスポンス</para>
        /// <para>ユーザー(所有)アバター用図鑑情報を追加する</para>
        /// <para>JSONオブジェクトからSetUserAvatarBookAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this SetUserAvatarBookAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Mirrors GetUserAvatarBook, reading L_USER_AVATAR_BOOK.
        /// </summary>
        public static SetUserAvatarBookAPIResponse Create(this JsonData jsonData, SetUserAvatarBookAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new SetUserAvatarBookAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                LUSERAVATARBOOK = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_BOOK"), ((List<L_USER_AVATAR_BOOK>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>ChangeUserAvatar用レスポンス</para>
        /// <para>ユーザーアバター情報を切り替える</para>
        /// <para>JSONオブジェクトからChangeUserAvatarAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this ChangeUserAvatarAPIResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
        
        /// <summary>
        /// Same L_USER_AVATAR mapping as GetUserAvatar and SetUserAvatar.
        /// </summary>
        public static ChangeUserAvatarAPIResponse Create(this JsonData jsonData, ChangeUserAvatarAPIResponse dummy)
        {   
            if(jsonData == null || jsonData.IsObject == false) return null;
        
            return new ChangeUserAvatarAPIResponse ()
            {
                USERID = (int)jsonData.GetValueOrDefault("USER_ID"),
                
                LUSERAVATAR = Create(jsonData.GetValueOrDefault("L_USER_AVATAR"), ((List<L_USER_AVATAR>)null)).ToArray(),
                
                RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
                
            };
        }        

        /// <summary>
        /// <para>ChangeUserAvatarItem用レスポンス</para>
        /// <para>ユーザー(所有)アバター用アイテム情報を切り替える</para>
        /// <para>JSONオブジェクトからChangeUserAvatarItemAPIResponseオブジェクトへ変換</para>
        /// </summary>
        public static string ToJson(this ChangeUserAvatarItemAPIResponse item)
        {
            // As with every ToJson here, a null ChangeUserAvatarItemAPIResponse becomes the text
            // null, and any other instance its ToString result.
            return item != null ? item.ToString() : "null";
        }
    }
}
