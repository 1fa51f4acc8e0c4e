/*
 * Holds the reply that sets up a quest: the temporary quest data the server created (status,
 * stage, friends, deck, four kinds of skill data, enemies with details, drops, coins, treasure,
 * notes and three bonus kinds), the same four event arrays as GetEventScheduleAPIResponse, an int
 * STATUS and a RESULT. Parse(string) parses with LitJson and hands the tree to Parse(JsonData),
 * which leaves construction to Create. Parse(object[]) copies all 23 members from an instance in
 * slot 0. ToString writes those 23 members back, in declaration order, as one JSON object.
 */
using System.Collections.Generic;
using LitJson;


namespace BrireFen.WebApi
{
	/// <summary>
	/// APIレスポンスのクラス
	/// </summary>
	public class PrepareQuestAPIResponse
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PrepareQuestAPIResponse()
		{


		}

		/// <summary>
		/// 作成した状態ログ
		/// </summary>
		public L_TEMP_STATUS LTEMPSTATUS
		{
			get;
			set;
		}	

		/// <summary>
		/// 作成したステージハンドリングログ
		/// </summary>
		public L_TEMP_STAGE LTEMPSTAGE
		{
			get;
			set;
		}	

		/// <summary>
		/// 作成された一時データ:フレンド情報
		/// </summary>
		public L_TEMP_FRIEND[] LTEMPFRIEND
		{
			get;
			set;
		}	

		/// <summary>
		/// 作成された一時データ:デッキ情報
		/// </summary>
		public L_TEMP_DECK[] LTEMPDECK
		{
			get;
			set;
		}	

		/// <summary>
		/// 作成されたスキルハンドリングログ
		/// </summary>
		public L_TEMP_AVATAR_SKILL[] LTEMPAVATARSKILL
		{
			get;
			set;
		}	

		/// <summary>
		/// 作成されたスキルハンドリングログ
		/// </summary>
		public L_TEMP_BATTLE_SKILL[] LTEMPBATTLESKILL
		{
			get;
			set;
		}	

		/// <summary>
		/// 作成されたスキルハンドリングログ
		/// </summary>
		public L_TEMP_SKILL_UPPER[] LTEMPSKILLUPPER
		{
			get;
			set;
		}	

		/// <summary>
		/// 作成されたスキルハンドリングログ
		/// </summary>
		public L_TEMP_SKILL[] LTEMPSKILL
		{
			get;
			set;
		}	

		/// <summary>
		/// 作成された一時敵データ情報
		/// </summary>
		public L_TEMP_ENEMY[] LTEMPENEMY
		{
			get;
			set;
		}	

		/// <summary>
		/// 作成された状態ログ
		/// </summary>
		public L_TEMP_ENEMY_DETAIL[] LTEMPENEMYDETAIL
		{
			get;
			set;
		}	

		/// <summary>
		/// 作成された戦闘報酬データ
		/// </summary>
		public L_TEMP_ENEMY_DROP[] LTEMPENEMYDROP
		{
			get;
			set;
		}	

		/// <summary>
		/// 作成された戦闘マネーデータ
		/// </summary>
		public L_TEMP_COIN[] LTEMPCOIN
		{
			get;
			set;
		}	

		/// <summary>
		/// 作成された宝箱データ
		/// </summary>
		public L_TEMP_TREASURE[] LTEMPTREASURE
		{
			get;
			set;
		}	

		/// <summary>
		/// 作成された楽譜ハンドリングログ
		/// </summary>
		public L_TEMP_NOTE[] LTEMPNOTE
		{
			get;
			set;
		}	

		/// <summary>
		/// 報酬ボーナス - キャラクター
		/// </summary>
		public L_TEMP_BONUS_CHARACTER[] LTEMPBONUSCHARACTER
		{
			get;
			set;
		}	

		/// <summary>
		/// 報酬ボーナス - シンボル
		/// </summary>
		public L_TEMP_BONUS_SYMBOL[] LTEMPBONUSSYMBOL
		{
			get;
			set;
		}	

		/// <summary>
		/// 報酬ボーナス - ボリューム
		/// </summary>
		public L_TEMP_BONUS_VOLUME[] LTEMPBONUSVOLUME
		{
			get;
			set;
		}	

		/// <summary>
		/// イベントマスター
		/// </summary>
		public M_EVENT[] MEVENT
		{
			get;
			set;
		}	

		/// <summary>
		/// イベントクエストマスター
		/// </summary>
		public M_EVENT_QUEST[] MEVENTQUEST
		{
			get;
			set;
		}	

		/// <summary>
		/// ユーザーイベント進捗状況
		/// </summary>
		public U_EVENT[] UEVENT
		{
			get;
			set;
		}	

		/// <summary>
		/// ユーザーイベント詳細
		/// </summary>
		public U_EVENT_DETAIL[] UEVENTDETAIL
		{
			get;
			set;
		}	

		/// <summary>
		/// ユーザーステータス
		/// </summary>
		public int STATUS
		{
			get;
			set;
		}	

		/// <summary>
		/// リザルト
		/// </summary>
		public RESULT RESULT
		{
			get;
			set;
		}	

		/// <summary>
		/// PrepareQuestAPIResponse 文字列表現を返します
		/// </summary>
		/// <returns>PrepareQuestAPIResponse 文字列表現</returns>
		public override string ToString(){
			
			List<string> props = new List<string>();
				
				// LTEMPSTATUS and LTEMPSTAGE are single objects. Every other L_TEMP member written
				// after them is an array.
				props.Add( "\"L_TEMP_STATUS\":" + this.LTEMPSTATUS.ToJson() );

				props.Add( "\"L_TEMP_STAGE\":" + this.LTEMPSTAGE.ToJson() );

				props.Add( "\"L_TEMP_FRIEND\":" + this.LTEMPFRIEND.ToJson() );

				props.Add( "\"L_TEMP_DECK\":" + this.LTEMPDECK.ToJson() );

				// The four skill members have identical doc text but distinct element types, so
				// each is written under its own key: L_TEMP_AVATAR_SKILL, L_TEMP_BATTLE_SKILL,
				// L_TEMP_SKILL_UPPER and L_TEMP_SKILL.
				props.Add( "\"L_TEMP_AVATAR_SKILL\":" + this.LTEMPAVATARSKILL.ToJson() );

				props.Add( "\"L_TEMP_BATTLE_SKILL\":" + this.LTEMPBATTLESKILL.ToJson() );

				props.Add( "\"L_TEMP_SKILL_UPPER\":" + this.LTEMPSKILLUPPER.ToJson() );

				props.Add( "\"L_TEMP_SKILL\":" + this.LTEMPSKILL.ToJson() );

				// Enemy, enemy detail and enemy drop data travel as three separate arrays, and
				// nothing here links their elements to one another.
				props.Add( "\"L_TEMP_ENEMY\":" + this.LTEMPENEMY.ToJson() );

				props.Add( "\"L_TEMP_ENEMY_DETAIL\":" + this.LTEMPENEMYDETAIL.ToJson() );

				props.Add( "\"L_TEMP_ENEMY_DROP\":" + this.LTEMPENEMYDROP.ToJson() );

				props.Add( "\"L_TEMP_COIN\":" + this.LTEMPCOIN.ToJson() );

				props.Add( "\"L_TEMP_TREASURE\":" + this.LTEMPTREASURE.ToJson() );

				props.Add( "\"L_TEMP_NOTE\":" + this.LTEMPNOTE.ToJson() );

				// The three bonus arrays (character, symbol, volume) follow the note data and
				// close the L_TEMP block.
				props.Add( "\"L_TEMP_BONUS_CHARACTER\":" + this.LTEMPBONUSCHARACTER.ToJson() );

				props.Add( "\"L_TEMP_BONUS_SYMBOL\":" + this.LTEMPBONUSSYMBOL.ToJson() );

				props.Add( "\"L_TEMP_BONUS_VOLUME\":" + this.LTEMPBONUSVOLUME.ToJson() );

				// From here the event block repeats the four keys and order used by
				// GetEventScheduleAPIResponse.ToString.
				props.Add( "\"M_EVENT\":" + this.MEVENT.ToJson() );

				props.Add( "\"M_EVENT_QUEST\":" + this.MEVENTQUEST.ToJson() );

				props.Add( "\"U_EVENT\":" + this.UEVENT.ToJson() );

				props.Add( "\"U_EVENT_DETAIL\":" + this.UEVENTDETAIL.ToJson() );

				// STATUS is a plain int written before RESULT. Being a value type, it appears as 0
				// when never set.
				props.Add( "\"STATUS\":" + this.STATUS.ToJson() );

				props.Add( "\"RESULT\":" + this.RESULT.ToJson() );
						
			// 23 pairs give 22 commas between the braces. Adding a member means adding a props.Add
			// line here and an assignment in Parse(object[]).
			return "{" + string.Join("," , props.ToArray()) + "}";
			
		}

		public static PrepareQuestAPIResponse Parse(string json)
		{
			// A syntax error in the text throws from JsonMapper.ToObject before any member is
			// filled.
			return PrepareQuestAPIResponse.Parse(JsonMapper.ToObject(json));
		}
		public static PrepareQuestAPIResponse Parse(JsonData jsonData)
		{
			PrepareQuestAPIResponse ret = null;
			
			// ret is null at this point, so every member of the result comes from jsonData through
			// Create.
			return jsonData.Create(ret);
		}

		/// <summary>
		/// object配列から、アプリケーション用のクラス定義にキャストして返却します
		/// </summary>
		/// <returns>instance</returns>
		/// <param name="objectData">ロードしたデータ</param>
		public static PrepareQuestAPIResponse Parse(object[] objectData)
		{
			// All 23 members are read from objectData[0] and later elements are ignored. If that
			// element is null, the cast succeeds and the first member read throws
			// NullReferenceException.
			return new PrepareQuestAPIResponse()
			{

				LTEMPSTATUS =  ( (PrepareQuestAPIResponse)objectData[0] ).LTEMPSTATUS,
				
				LTEMPSTAGE =  ( (PrepareQuestAPIResponse)objectData[0] ).LTEMPSTAGE,
				
				LTEMPFRIEND =  ( (PrepareQuestAPIResponse)objectData[0] ).LTEMPFRIEND,
				
				LTEMPDECK =  ( (PrepareQuestAPIResponse)objectData[0] ).LTEMPDECK,
				
				LTEMPAVATARSKILL =  ( (PrepareQuestAPIResponse)objectData[0] ).LTEMPAVATARSKILL,
				
				LTEMPBATTLESKILL =  ( (PrepareQuestAPIResponse)objectData[0] ).LTEMPBATTLESKILL,
				
				LTEMPSKILLUPPER =  ( (PrepareQuestAPIResponse)objectData[0] ).LTEMPSKILLUPPER,
				
				LTEMPSKILL =  ( (PrepareQuestAPIResponse)objectData[0] ).LTEMPSKILL,
				
				LTEMPENEMY =  ( (PrepareQuestAPIResponse)objectData[0] ).LTEMPENEMY,
				
				LTEMPENEMYDETAIL =  ( (PrepareQuestAPIResponse)objectData[0] ).LTEMPENEMYDETAIL,
				
				LTEMPENEMYDROP =  ( (PrepareQuestAPIResponse)objectData[0] ).LTEMPENEMYDROP,
				
				LTEMPCOIN =  ( (PrepareQuestAPIResponse)objectData[0] ).LTEMPCOIN,
				
				LTEMPTREASURE =  ( (PrepareQuestAPIResponse)objectData[0] ).LTEMPTREASURE,
				
				LTEMPNOTE =  ( (PrepareQuestAPIResponse)objectData[0] ).LTEMPNOTE,
				
				LTEMPBONUSCHARACTER =  ( (PrepareQuestAPIResponse)objectData[0] ).LTEMPBONUSCHARACTER,
				
				LTEMPBONUSSYMBOL =  ( (PrepareQuestAPIResponse)objectData[0] ).LTEMPBONUSSYMBOL,
				
				LTEMPBONUSVOLUME =  ( (PrepareQuestAPIResponse)objectData[0] ).LTEMPBONUSVOLUME,
				
				MEVENT =  ( (PrepareQuestAPIResponse)objectData[0] ).MEVENT,
				
				MEVENTQUEST =  ( (PrepareQuestAPIResponse)objectData[0] ).MEVENTQUEST,
				
				UEVENT =  ( (PrepareQuestAPIResponse)objectData[0] ).UEVENT,
				
				UEVENTDETAIL =  ( (PrepareQuestAPIResponse)objectData[0] ).UEVENTDETAIL,
				
				STATUS =  ( (PrepareQuestAPIResponse)objectData[0] ).STATUS,
				
				RESULT =  ( (PrepareQuestAPIResponse)objectData[0] ).RESULT
				
			};
			
		}
	
	}
}
