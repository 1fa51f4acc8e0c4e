/*
 * Defines seven record types, each bound by a Table attribute to a table whose name begins with
 * L_TEMP. Every property carries a FieldData attribute giving its column name and an INTEGER or
 * TEXT type label. Each type follows the same pattern: a parameterless constructor, a constructor
 * taking every property, a ToString that writes a JSON object keyed by column names, and static
 * Parse and ParseList methods that read JSON text through LitJson's JsonMapper and pass the result
 * to a Create extension. When you add or rename a column, update four places in step: the
 * property, its attribute, the full constructor and the ToString entry list.
 */
using System.Collections.Generic;
using LitJson;
namespace BrireFen.WebApi {
		/// <summary>
		/// One row per enemy group, keyed by ENEMY_GROUP_ID alone. L_TEMP_ENEMY_DETAIL also uses
		/// the column name ENEMY_GROUP_ID, as its first IsPrimary column.
		/// </summary>
		[Table ("L_TEMP_ENEMY")]
		public class L_TEMP_ENEMY{

			/// <summary>
			/// Every int starts at -1, so a field that was never set reads -1 rather than the int
			/// default of 0. ASSETNAME and ASSETPATH are not touched and stay null.
			/// </summary>
			public L_TEMP_ENEMY(){
				this.ENEMYGROUPID = -1;
				this.VIEWENEMYID = -1;
				this.BATTLETYPE = -1;
				this.ISBATTLE = -1;
				this.ISDEFEAT = -1;
				this.MOVEPATTERN = -1;
				this.MOVEPATTERNINDEX = -1;
				this.POINTX = -1;
				this.POINTY = -1;
			}

			/// <summary>
			/// Copies each argument into the property of the same name. Callers pass the nine ints
			/// by position, so swapping two int parameters here would still compile and would
			/// silently put values in the wrong columns.
			/// </summary>
			public L_TEMP_ENEMY(int ENEMYGROUPID, int VIEWENEMYID, int BATTLETYPE, int ISBATTLE, int ISDEFEAT, int MOVEPATTERN, int MOVEPATTERNINDEX, int POINTX, int POINTY, string ASSETNAME, string ASSETPATH){
				this.ENEMYGROUPID = ENEMYGROUPID;
				this.VIEWENEMYID = VIEWENEMYID;
				this.BATTLETYPE = BATTLETYPE;
				this.ISBATTLE = ISBATTLE;
				this.ISDEFEAT = ISDEFEAT;
				this.MOVEPATTERN = MOVEPATTERN;
				this.MOVEPATTERNINDEX = MOVEPATTERNINDEX;
				this.POINTX = POINTX;
				this.POINTY = POINTY;
				this.ASSETNAME = ASSETNAME;
				this.ASSETPATH = ASSETPATH;
			}

			[FieldData ("ENEMY_GROUP_ID", "INTEGER", IsPrimary = true)]
			public int ENEMYGROUPID { get; set; }
			[FieldData ("VIEW_ENEMY_ID", "INTEGER")]
			public int VIEWENEMYID { get; set; }
			[FieldData ("BATTLE_TYPE", "INTEGER")]
			public int BATTLETYPE { get; set; }
			[FieldData ("IS_BATTLE", "INTEGER")]
			public int ISBATTLE { get; set; }
			[FieldData ("IS_DEFEAT", "INTEGER")]
			public int ISDEFEAT { get; set; }
			[FieldData ("MOVE_PATTERN", "INTEGER")]
			public int MOVEPATTERN { get; set; }
			[FieldData ("MOVE_PATTERN_INDEX", "INTEGER")]
			public int MOVEPATTERNINDEX { get; set; }
			[FieldData ("POINT_X", "INTEGER")]
			public int POINTX { get; set; }
			[FieldData ("POINT_Y", "INTEGER")]
			public int POINTY { get; set; }
			[FieldData ("ASSET_NAME", "TEXT")]
			public string ASSETNAME { get; set; }
			[FieldData ("ASSET_PATH", "TEXT")]
			public string ASSETPATH { get; set; }

			/// <summary>
			/// Builds the JSON text by hand. Each entry is the quoted column name (not the property
			/// name), a colon and the value's ToJson text. A renamed property therefore keeps its
			/// old JSON key unless the string here is changed too.
			/// </summary>
			public override string ToString() {
				// Entries follow the order in which the properties are declared. A new property
				// needs its own entry here, or it is left out of the output.
				string[] values = {
					"\"ENEMY_GROUP_ID\":" + ENEMYGROUPID.ToJson (),
					"\"VIEW_ENEMY_ID\":" + VIEWENEMYID.ToJson (),
					"\"BATTLE_TYPE\":" + BATTLETYPE.ToJson (),
					"\"IS_BATTLE\":" + ISBATTLE.ToJson (),
					"\"IS_DEFEAT\":" + ISDEFEAT.ToJson (),
					"\"MOVE_PATTERN\":" + MOVEPATTERN.ToJson (),
					"\"MOVE_PATTERN_INDEX\":" + MOVEPATTERNINDEX.ToJson (),
					"\"POINT_X\":" + POINTX.ToJson (),
					"\"POINT_Y\":" + POINTY.ToJson (),
					"\"ASSET_NAME\":" + ASSETNAME.ToJson (),
					"\"ASSET_PATH\":" + ASSETPATH.ToJson ()
				};
				// string.Join puts commas only between entries, so no trailing comma is produced.
				// The array always has entries, so the braces never come out empty.
				return "{" + string.Join (",", values) + "}";
			}
			/// <summary>
			/// JsonMapper.ToObject parses the text into a JsonData tree, and LitJson throws on
			/// malformed input before Create runs. The null cast carries no value; it only gives
			/// the argument a static type, which steers the Create call to build an L_TEMP_ENEMY.
			/// </summary>
			public static L_TEMP_ENEMY Parse(string json) {
				return JsonMapper.ToObject (json).Create ((L_TEMP_ENEMY)null);
			}
			/// <summary>
			/// Works in the same two steps as Parse. Here the typed null is
			/// List&lt;L_TEMP_ENEMY&gt;, so Create is asked for a list of records rather than a
			/// single one.
			/// </summary>
			public static List<L_TEMP_ENEMY> ParseList(string json) {
				return JsonMapper.ToObject (json).Create ((List<L_TEMP_ENEMY>)null);
			}
		}

		/// <summary>
		/// Two properties carry IsPrimary: ENEMY_GROUP_ID and APPEAR_POSITION. The group column has
		/// the same name as the key of L_TEMP_ENEMY.
		/// </summary>
		[Table ("L_TEMP_ENEMY_DETAIL")]
		public class L_TEMP_ENEMY_DETAIL{

			/// <summary>
			/// Sets all 13 int properties to -1. The five string properties (ENEMYNAME, ATTACKSE,
			/// SKILLSE, ASSETNAME, ASSETPATH) stay null.
			/// </summary>
			public L_TEMP_ENEMY_DETAIL(){
				this.ENEMYGROUPID = -1;
				this.APPEARPOSITION = -1;
				this.ENEMYID = -1;
				this.SIZE = -1;
				this.EXP = -1;
				this.GP = -1;
				this.HP = -1;
				this.HPMAX = -1;
				this.ATT = -1;
				this.DEF = -1;
				this.SKILLID = -1;
				this.COOLTIME = -1;
				this.DROPID = -1;
			}

			/// <summary>
			/// Takes all 18 values. Ints and strings are interleaved: ENEMYNAME comes third, and
			/// ATTACKSE and SKILLSE come just before DROPID. Check the position of every argument
			/// when calling it.
			/// </summary>
			public L_TEMP_ENEMY_DETAIL(int ENEMYGROUPID, int APPEARPOSITION, int ENEMYID, string ENEMYNAME, int SIZE, int EXP, int GP, int HP, int HPMAX, int ATT, int DEF, int SKILLID, int COOLTIME, string ATTACKSE, string SKILLSE, int DROPID, string ASSETNAME, string ASSETPATH){
				this.ENEMYGROUPID = ENEMYGROUPID;
				this.APPEARPOSITION = APPEARPOSITION;
				this.ENEMYID = ENEMYID;
				this.ENEMYNAME = ENEMYNAME;
				this.SIZE = SIZE;
				this.EXP = EXP;
				this.GP = GP;
				this.HP = HP;
				this.HPMAX = HPMAX;
				this.ATT = ATT;
				this.DEF = DEF;
				this.SKILLID = SKILLID;
				this.COOLTIME = COOLTIME;
				this.ATTACKSE = ATTACKSE;
				this.SKILLSE = SKILLSE;
				this.DROPID = DROPID;
				this.ASSETNAME = ASSETNAME;
				this.ASSETPATH = ASSETPATH;
			}

			[FieldData ("ENEMY_GROUP_ID", "INTEGER", IsPrimary = true)]
			public int ENEMYGROUPID { get; set; }
			[FieldData ("APPEAR_POSITION", "INTEGER", IsPrimary = true)]
			public int APPEARPOSITION { get; set; }
			[FieldData ("ENEMY_ID", "INTEGER")]
			public int ENEMYID { get; set; }
			[FieldData ("ENEMY_NAME", "TEXT")]
			public string ENEMYNAME { get; set; }
			[FieldData ("SIZE", "INTEGER")]
			public int SIZE { get; set; }
			[FieldData ("EXP", "INTEGER")]
			public int EXP { get; set; }
			[FieldData ("GP", "INTEGER")]
			public int GP { get; set; }
			[FieldData ("HP", "INTEGER")]
			public int HP { get; set; }
			/// <summary>
			/// HP and HP_MAX are separate columns. Nothing in this type keeps HP at or below HPMAX,
			/// and both start at -1.
			/// </summary>
			[FieldData ("HP_MAX", "INTEGER")]
			public int HPMAX { get; set; }
			[FieldData ("ATT", "INTEGER")]
			public int ATT { get; set; }
			[FieldData ("DEF", "INTEGER")]
			public int DEF { get; set; }
			[FieldData ("SKILL_ID", "INTEGER")]
			public int SKILLID { get; set; }
			[FieldData ("COOL_TIME", "INTEGER")]
			public int COOLTIME { get; set; }
			[FieldData ("ATTACK_SE", "TEXT")]
			public string ATTACKSE { get; set; }
			[FieldData ("SKILL_SE", "TEXT")]
			public string SKILLSE { get; set; }
			[FieldData ("DROP_ID", "INTEGER")]
			public int DROPID { get; set; }
			[FieldData ("ASSET_NAME", "TEXT")]
			public string ASSETNAME { get; set; }
			[FieldData ("ASSET_PATH", "TEXT")]
			public string ASSETPATH { get; set; }

			/// <summary>
			/// Writes 18 entries in declaration order. The keys HP_MAX, COOL_TIME, ATTACK_SE and
			/// SKILL_SE keep the underscores that the property names drop.
			/// </summary>
			public override string ToString() {
				string[] values = {
					"\"ENEMY_GROUP_ID\":" + ENEMYGROUPID.ToJson (),
					"\"APPEAR_POSITION\":" + APPEARPOSITION.ToJson (),
					"\"ENEMY_ID\":" + ENEMYID.ToJson (),
					"\"ENEMY_NAME\":" + ENEMYNAME.ToJson (),
					"\"SIZE\":" + SIZE.ToJson (),
					"\"EXP\":" + EXP.ToJson (),
					"\"GP\":" + GP.ToJson (),
					"\"HP\":" + HP.ToJson (),
					"\"HP_MAX\":" + HPMAX.ToJson (),
					"\"ATT\":" + ATT.ToJson (),
					"\"DEF\":" + DEF.ToJson (),
					"\"SKILL_ID\":" + SKILLID.ToJson (),
					"\"COOL_TIME\":" + COOLTIME.ToJson (),
					"\"ATTACK_SE\":" + ATTACKSE.ToJson (),
					"\"SKILL_SE\":" + SKILLSE.ToJson (),
					"\"DROP_ID\":" + DROPID.ToJson (),
					"\"ASSET_NAME\":" + ASSETNAME.ToJson (),
					"\"ASSET_PATH\":" + ASSETPATH.ToJson ()
				};
				return "{" + string.Join (",", values) + "}";
			}
			/// <summary>
			/// Works like L_TEMP_ENEMY.Parse; only the typed null differs, and it selects this
			/// record type.
			/// </summary>
			public static L_TEMP_ENEMY_DETAIL Parse(string json) {
				return JsonMapper.ToObject (json).Create ((L_TEMP_ENEMY_DETAIL)null);
			}
			/// <summary>
			/// Works like Parse, with List&lt;L_TEMP_ENEMY_DETAIL&gt; as the type handed to Create.
			/// </summary>
			public static List<L_TEMP_ENEMY_DETAIL> ParseList(string json) {
				return JsonMapper.ToObject (json).Create ((List<L_TEMP_ENEMY_DETAIL>)null);
			}
		}

		/// <summary>
		/// Three properties carry IsPrimary (ID, ITEM_TYPE, ITEM_ID), more than any other type in
		/// this file. ITEM_NUM is the only int outside that set.
		/// </summary>
		[Table ("L_TEMP_ENEMY_DROP")]
		public class L_TEMP_ENEMY_DROP{

			/// <summary>
			/// Sets only the four ints to -1. ICONASSETNAME and ICONASSETPATH stay null.
			/// </summary>
			public L_TEMP_ENEMY_DROP(){
				this.ID = -1;
				this.ITEMTYPE = -1;
				this.ITEMID = -1;
				this.ITEMNUM = -1;
			}

			/// <summary>
			/// Parameters follow property order, with the two icon strings last.
			/// </summary>
			public L_TEMP_ENEMY_DROP(int ID, int ITEMTYPE, int ITEMID, int ITEMNUM, string ICONASSETNAME, string ICONASSETPATH){
				this.ID = ID;
				this.ITEMTYPE = ITEMTYPE;
				this.ITEMID = ITEMID;
				this.ITEMNUM = ITEMNUM;
				this.ICONASSETNAME = ICONASSETNAME;
				this.ICONASSETPATH = ICONASSETPATH;
			}

			[FieldData ("ID", "INTEGER", IsPrimary = true)]
			public int ID { get; set; }
			[FieldData ("ITEM_TYPE", "INTEGER", IsPrimary = true)]
			public int ITEMTYPE { get; set; }
			[FieldData ("ITEM_ID", "INTEGER", IsPrimary = true)]
			public int ITEMID { get; set; }
			[FieldData ("ITEM_NUM", "INTEGER")]
			public int ITEMNUM { get; set; }
			[FieldData ("ICON_ASSET_NAME", "TEXT")]
			public string ICONASSETNAME { get; set; }
			[FieldData ("ICON_ASSET_PATH", "TEXT")]
			public string ICONASSETPATH { get; set; }

			/// <summary>
			/// Writes six entries. Three of the keys contain underscores that the property names
			/// lack.
			/// </summary>
			public override string ToString() {
				string[] values = {
					"\"ID\":" + ID.ToJson (),
					"\"ITEM_TYPE\":" + ITEMTYPE.ToJson (),
					"\"ITEM_ID\":" + ITEMID.ToJson (),
					"\"ITEM_NUM\":" + ITEMNUM.ToJson (),
					"\"ICON_ASSET_NAME\":" + ICONASSETNAME.ToJson (),
					"\"ICON_ASSET_PATH\":" + ICONASSETPATH.ToJson ()
				};
				return "{" + string.Join (",", values) + "}";
			}
			/// <summary>
			/// Parses the text, then asks Create for an L_TEMP_ENEMY_DROP through the typed null.
			/// </summary>
			public static L_TEMP_ENEMY_DROP Parse(string json) {
				return JsonMapper.ToObject (json).Create ((L_TEMP_ENEMY_DROP)null);
			}
			/// <summary>
			/// Asks Create for a List&lt;L_TEMP_ENEMY_DROP&gt; in place of a single record.
			/// </summary>
			public static List<L_TEMP_ENEMY_DROP> ParseList(string json) {
				return JsonMapper.ToObject (json).Create ((List<L_TEMP_ENEMY_DROP>)null);
			}
		}

		/// <summary>
		/// The largest type here, with 29 properties: 18 ints and 11 strings, keyed by ID alone.
		/// FRIEND_ID is a separate column and is not marked as a key.
		/// </summary>
		[Table ("L_TEMP_FRIEND")]
		public class L_TEMP_FRIEND{

			/// <summary>
			/// Sets all 18 int properties to -1, including the three IS_ flags. FRIENDNAME and the
			/// ten asset strings stay null.
			/// </summary>
			public L_TEMP_FRIEND(){
				this.ID = -1;
				this.FRIENDID = -1;
				this.LV = -1;
				this.HP = -1;
				this.ATT = -1;
				this.DEF = -1;
				this.LEADERCARDID = -1;
				this.CHARACTERID = -1;
				this.SKILLID = -1;
				this.SKILLLV = -1;
				this.AVATARID = -1;
				this.HAIRID = -1;
				this.CLOTHEID = -1;
				this.LEFTID = -1;
				this.RIGHTID = -1;
				this.ISFRIEND = -1;
				this.ISEXEC = -1;
				this.ISMEET = -1;
			}

			/// <summary>
			/// Takes 29 parameters. The five part ids (AVATARID through RIGHTID) come first, then
			/// their ten asset name and path strings in the same part order, then the three IS_
			/// flags. A misplaced string argument would still compile.
			/// </summary>
			public L_TEMP_FRIEND(int ID, int FRIENDID, string FRIENDNAME, int LV, int HP, int ATT, int DEF, int LEADERCARDID, int CHARACTERID, int SKILLID, int SKILLLV, int AVATARID, int HAIRID, int CLOTHEID, int LEFTID, int RIGHTID, string AVATARASSETNAME, string AVATARASSETPATH, string HAIRASSETNAME, string HAIRASSETPATH, string CLOTHEASSETNAME, string CLOTHEASSETPATH, string LEFTASSETNAME, string LEFTASSETPATH, string RIGHTASSETNAME, string RIGHTASSETPATH, int ISFRIEND, int ISEXEC, int ISMEET){
				this.ID = ID;
				this.FRIENDID = FRIENDID;
				this.FRIENDNAME = FRIENDNAME;
				this.LV = LV;
				this.HP = HP;
				this.ATT = ATT;
				this.DEF = DEF;
				this.LEADERCARDID = LEADERCARDID;
				this.CHARACTERID = CHARACTERID;
				this.SKILLID = SKILLID;
				this.SKILLLV = SKILLLV;
				this.AVATARID = AVATARID;
				this.HAIRID = HAIRID;
				this.CLOTHEID = CLOTHEID;
				this.LEFTID = LEFTID;
				this.RIGHTID = RIGHTID;
				this.AVATARASSETNAME = AVATARASSETNAME;
				this.AVATARASSETPATH = AVATARASSETPATH;
				this.HAIRASSETNAME = HAIRASSETNAME;
				this.HAIRASSETPATH = HAIRASSETPATH;
				this.CLOTHEASSETNAME = CLOTHEASSETNAME;
				this.CLOTHEASSETPATH = CLOTHEASSETPATH;
				this.LEFTASSETNAME = LEFTASSETNAME;
				this.LEFTASSETPATH = LEFTASSETPATH;
				this.RIGHTASSETNAME = RIGHTASSETNAME;
				this.RIGHTASSETPATH = RIGHTASSETPATH;
				this.ISFRIEND = ISFRIEND;
				this.ISEXEC = ISEXEC;
				this.ISMEET = ISMEET;
			}

			[FieldData ("ID", "INTEGER", IsPrimary = true)]
			public int ID { get; set; }
			[FieldData ("FRIEND_ID", "INTEGER")]
			public int FRIENDID { get; set; }
			[FieldData ("FRIEND_NAME", "TEXT")]
			public string FRIENDNAME { get; set; }
			[FieldData ("LV", "INTEGER")]
			public int LV { get; set; }
			[FieldData ("HP", "INTEGER")]
			public int HP { get; set; }
			[FieldData ("ATT", "INTEGER")]
			public int ATT { get; set; }
			[FieldData ("DEF", "INTEGER")]
			public int DEF { get; set; }
			[FieldData ("LEADER_CARD_ID", "INTEGER")]
			public int LEADERCARDID { get; set; }
			[FieldData ("CHARACTER_ID", "INTEGER")]
			public int CHARACTERID { get; set; }
			[FieldData ("SKILL_ID", "INTEGER")]
			public int SKILLID { get; set; }
			[FieldData ("SKILL_LV", "INTEGER")]
			public int SKILLLV { get; set; }
			/// <summary>
			/// Each of the five part ids (AVATAR, HAIR, CLOTHE, LEFT, RIGHT) has a matching
			/// ASSET_NAME and ASSET_PATH pair below. These are independent columns, and nothing in
			/// this type checks that an id and its strings agree.
			/// </summary>
			[FieldData ("AVATAR_ID", "INTEGER")]
			public int AVATARID { get; set; }
			[FieldData ("HAIR_ID", "INTEGER")]
			public int HAIRID { get; set; }
			[FieldData ("CLOTHE_ID", "INTEGER")]
			public int CLOTHEID { get; set; }
			[FieldData ("LEFT_ID", "INTEGER")]
			public int LEFTID { get; set; }
			[FieldData ("RIGHT_ID", "INTEGER")]
			public int RIGHTID { get; set; }
			[FieldData ("AVATAR_ASSET_NAME", "TEXT")]
			public string AVATARASSETNAME { get; set; }
			[FieldData ("AVATAR_ASSET_PATH", "TEXT")]
			public string AVATARASSETPATH { get; set; }
			[FieldData ("HAIR_ASSET_NAME", "TEXT")]
			public string HAIRASSETNAME { get; set; }
			[FieldData ("HAIR_ASSET_PATH", "TEXT")]
			public string HAIRASSETPATH { get; set; }
			[FieldData ("CLOTHE_ASSET_NAME", "TEXT")]
			public string CLOTHEASSETNAME { get; set; }
			[FieldData ("CLOTHE_ASSET_PATH", "TEXT")]
			public string CLOTHEASSETPATH { get; set; }
			[FieldData ("LEFT_ASSET_NAME", "TEXT")]
			public string LEFTASSETNAME { get; set; }
			[FieldData ("LEFT_ASSET_PATH", "TEXT")]
			public string LEFTASSETPATH { get; set; }
			[FieldData ("RIGHT_ASSET_NAME", "TEXT")]
			public string RIGHTASSETNAME { get; set; }
			[FieldData ("RIGHT_ASSET_PATH", "TEXT")]
			public string RIGHTASSETPATH { get; set; }
			/// <summary>
			/// The IS_ flags are stored as INTEGER ints, not bool. The parameterless constructor
			/// leaves them at -1, a value distinct from both 0 and 1.
			/// </summary>
			[FieldData ("IS_FRIEND", "INTEGER")]
			public int ISFRIEND { get; set; }
			[FieldData ("IS_EXEC", "INTEGER")]
			public int ISEXEC { get; set; }
			[FieldData ("IS_MEET", "INTEGER")]
			public int ISMEET { get; set; }

			/// <summary>
			/// Writes all 29 entries in declaration order. This is the longest list to keep in step
			/// when a column is added.
			/// </summary>
			public override string ToString() {
				string[] values = {
					"\"ID\":" + ID.ToJson (),
					"\"FRIEND_ID\":" + FRIENDID.ToJson (),
					"\"FRIEND_NAME\":" + FRIENDNAME.ToJson (),
					"\"LV\":" + LV.ToJson (),
					"\"HP\":" + HP.ToJson (),
					"\"ATT\":" + ATT.ToJson (),
					"\"DEF\":" + DEF.ToJson (),
					"\"LEADER_CARD_ID\":" + LEADERCARDID.ToJson (),
					"\"CHARACTER_ID\":" + CHARACTERID.ToJson (),
					"\"SKILL_ID\":" + SKILLID.ToJson (),
					"\"SKILL_LV\":" + SKILLLV.ToJson (),
					"\"AVATAR_ID\":" + AVATARID.ToJson (),
					"\"HAIR_ID\":" + HAIRID.ToJson (),
					"\"CLOTHE_ID\":" + CLOTHEID.ToJson (),
					"\"LEFT_ID\":" + LEFTID.ToJson (),
					"\"RIGHT_ID\":" + RIGHTID.ToJson (),
					"\"AVATAR_ASSET_NAME\":" + AVATARASSETNAME.ToJson (),
					"\"AVATAR_ASSET_PATH\":" + AVATARASSETPATH.ToJson (),
					"\"HAIR_ASSET_NAME\":" + HAIRASSETNAME.ToJson (),
					"\"HAIR_ASSET_PATH\":" + HAIRASSETPATH.ToJson (),
					"\"CLOTHE_ASSET_NAME\":" + CLOTHEASSETNAME.ToJson (),
					"\"CLOTHE_ASSET_PATH\":" + CLOTHEASSETPATH.ToJson (),
					"\"LEFT_ASSET_NAME\":" + LEFTASSETNAME.ToJson (),
					"\"LEFT_ASSET_PATH\":" + LEFTASSETPATH.ToJson (),
					"\"RIGHT_ASSET_NAME\":" + RIGHTASSETNAME.ToJson (),
					"\"RIGHT_ASSET_PATH\":" + RIGHTASSETPATH.ToJson (),
					"\"IS_FRIEND\":" + ISFRIEND.ToJson (),
					"\"IS_EXEC\":" + ISEXEC.ToJson (),
					"\"IS_MEET\":" + ISMEET.ToJson ()
				};
				return "{" + string.Join (",", values) + "}";
			}
			/// <summary>
			/// Parses the text, then asks Create for an L_TEMP_FRIEND through the typed null.
			/// </summary>
			public static L_TEMP_FRIEND Parse(string json) {
				return JsonMapper.ToObject (json).Create ((L_TEMP_FRIEND)null);
			}
			/// <summary>
			/// Asks Create for a List&lt;L_TEMP_FRIEND&gt; in place of a single record.
			/// </summary>
			public static List<L_TEMP_FRIEND> ParseList(string json) {
				return JsonMapper.ToObject (json).Create ((List<L_TEMP_FRIEND>)null);
			}
		}

		/// <summary>
		/// Keyed by ID alone. Compared with L_TEMP_ENEMY_DROP, the item kind and amount sit in
		/// columns named TYPE and COUNT rather than ITEM_TYPE and ITEM_NUM.
		/// </summary>
		[Table ("L_TEMP_GET_ITEM")]
		public class L_TEMP_GET_ITEM{

			/// <summary>
			/// Sets the four ints to -1. The icon strings stay null.
			/// </summary>
			public L_TEMP_GET_ITEM(){
				this.ID = -1;
				this.TYPE = -1;
				this.COUNT = -1;
				this.ITEMID = -1;
			}

			public L_TEMP_GET_ITEM(int ID, int TYPE, int COUNT, int ITEMID, string ICONASSETNAME, string ICONASSETPATH){
				this.ID = ID;
				this.TYPE = TYPE;
				this.COUNT = COUNT;
				this.ITEMID = ITEMID;
				this.ICONASSETNAME = ICONASSETNAME;
				this.ICONASSETPATH = ICONASSETPATH;
			}

			[FieldData ("ID", "INTEGER", IsPrimary = true)]
			public int ID { get; set; }
			[FieldData ("TYPE", "INTEGER")]
			public int TYPE { get; set; }
			[FieldData ("COUNT", "INTEGER")]
			public int COUNT { get; set; }
			[FieldData ("ITEM_ID", "INTEGER")]
			public int ITEMID { get; set; }
			[FieldData ("ICON_ASSET_NAME", "TEXT")]
			public string ICONASSETNAME { get; set; }
			[FieldData ("ICON_ASSET_PATH", "TEXT")]
			public string ICONASSETPATH { get; set; }

			/// <summary>
			/// Writes six entries. Only ITEM_ID and the two icon keys differ in spelling from their
			/// property names.
			/// </summary>
			public override string ToString() {
				string[] values = {
					"\"ID\":" + ID.ToJson (),
					"\"TYPE\":" + TYPE.ToJson (),
					"\"COUNT\":" + COUNT.ToJson (),
					"\"ITEM_ID\":" + ITEMID.ToJson (),
					"\"ICON_ASSET_NAME\":" + ICONASSETNAME.ToJson (),
					"\"ICON_ASSET_PATH\":" + ICONASSETPATH.ToJson ()
				};
				return "{" + string.Join (",", values) + "}";
			}
			/// <summary>
			/// Parses the text, then asks Create for an L_TEMP_GET_ITEM through the typed null.
			/// </summary>
			public static L_TEMP_GET_ITEM Parse(string json) {
				return JsonMapper.ToObject (json).Create ((L_TEMP_GET_ITEM)null);
			}
			/// <summary>
			/// Asks Create for a List&lt;L_TEMP_GET_ITEM&gt; in place of a single record.
			/// </summary>
			public static List<L_TEMP_GET_ITEM> ParseList(string json) {
				return JsonMapper.ToObject (json).Create ((List<L_TEMP_GET_ITEM>)null);
			}
		}

		/// <summary>
		/// The smallest type: an ID key and one IS_GET int. It has no string properties, so the
		/// parameterless constructor leaves nothing null.
		/// </summary>
		[Table ("L_TEMP_NOTE")]
		public class L_TEMP_NOTE{

			public L_TEMP_NOTE(){
				this.ID = -1;
				this.ISGET = -1;
			}

			public L_TEMP_NOTE(int ID, int ISGET){
				this.ID = ID;
				this.ISGET = ISGET;
			}

			[FieldData ("ID", "INTEGER", IsPrimary = true)]
			public int ID { get; set; }
			[FieldData ("IS_GET", "INTEGER")]
			public int ISGET { get; set; }

			/// <summary>
			/// For example, with ID 5 and ISGET 1 the result has the shape {"ID":a,"IS_GET":b},
			/// where a and b are whatever ToJson returns for 5 and 1.
			/// </summary>
			public override string ToString() {
				string[] values = {
					"\"ID\":" + ID.ToJson (),
					"\"IS_GET\":" + ISGET.ToJson ()
				};
				return "{" + string.Join (",", values) + "}";
			}
			/// <summary>
			/// Parses the text, then asks Create for an L_TEMP_NOTE through the typed null.
			/// </summary>
			public static L_TEMP_NOTE Parse(string json) {
				return JsonMapper.ToObject (json).Create ((L_TEMP_NOTE)null);
			}
			/// <summary>
			/// Asks Create for a List&lt;L_TEMP_NOTE&gt; in place of a single record.
			/// </summary>
			public static List<L_TEMP_NOTE> ParseList(string json) {
				return JsonMapper.ToObject (json).Create ((List<L_TEMP_NOTE>)null);
			}
		}

		/// <summary>
		/// Unlike the other six types, no property here carries IsPrimary, so this type declares no
		/// key column.
		/// </summary>
		[Table ("L_TEMP_RESULT_ITEM")]
		public class L_TEMP_RESULT_ITEM{

			/// <summary>
			/// ITEMTYPE is the only int, so it alone gets -1. All four asset strings stay null.
			/// </summary>
			public L_TEMP_RESULT_ITEM(){
				this.ITEMTYPE = -1;
			}

			/// <summary>
			/// Takes the int first, then the icon pair, then the item pair, matching property
			/// order.
			/// </summary>
			public L_TEMP_RESULT_ITEM(int ITEMTYPE, string ICONASSETNAME, string ICONASSETPATH, string ITEMASSETNAME, string ITEMASSETPATH){
				this.ITEMTYPE = ITEMTYPE;
				this.ICONASSETNAME = ICONASSETNAME;
				this.ICONASSETPATH = ICONASSETPATH;
				this.ITEMASSETNAME = ITEMASSETNAME;
				this.ITEMASSETPATH = ITEMASSETPATH;
			}

			[FieldData ("ITEM_TYPE", "INTEGER")]
			public int ITEMTYPE { get; set; }
			[FieldData ("ICON_ASSET_NAME", "TEXT")]
			public string ICONASSETNAME { get; set; }
			[FieldData ("ICON_ASSET_PATH", "TEXT")]
			public string ICONASSETPATH { get; set; }
			[FieldData ("ITEM_ASSET_NAME", "TEXT")]
			public string ITEMASSETNAME { get; set; }
			[FieldData ("ITEM_ASSET_PATH", "TEXT")]
			public string ITEMASSETPATH { get; set; }

			/// <summary>
			/// Writes five entries: the type followed by two name and path pairs.
			/// </summary>
			public override string ToString() {
				string[] values = {
					"\"ITEM_TYPE\":" + ITEMTYPE.ToJson (),
					"\"ICON_ASSET_NAME\":" + ICONASSETNAME.ToJson (),
					"\"ICON_ASSET_PATH\":" + ICONASSETPATH.ToJson (),
					"\"ITEM_ASSET_NAME\":" + ITEMASSETNAME.ToJson (),
					"\"ITEM_ASSET_PATH\":" + ITEMASSETPATH.ToJson ()
				};
				return "{" + string.Join (",", values) + "}";
			}
			/// <summary>
			/// Parses the text, then asks Create for an L_TEMP_RESULT_ITEM through the typed null.
			/// </summary>
			public static L_TEMP_RESULT_ITEM Parse(string json) {
				return JsonMapper.ToObject (json).Create ((L_TEMP_RESULT_ITEM)null);
			}
			/// <summary>
			/// Asks Create for a List&lt;L_TEMP_RESULT_ITEM&gt; in place of a single record.
			/// </summary>
			public static List<L_TEMP_RESULT_ITEM> ParseList(string json) {
				return JsonMapper.ToObject (json).Create ((List<L_TEMP_RESULT_ITEM>)null);
			}
		}
}
