/*
 * Holds the state of one battle and runs its turn logic: phase state machines, attacker and target
 * selection, hit and damage rolls, and player HP. Setup methods read rows through
 * LocalDataController into cast lists, skill lists, effect lists and a sound table, and the Save
 * methods write results back. The order of calls matters. BattleInit and SetupAttackDatas must run
 * before the enemy and deck loaders, because casts keep the effect list they are given.
 * GetSoundData must run before SetSoundToCast. Within a turn, SetNextAttacker sets TempAttacker,
 * which Attack, SetTarget and calcAttackDamage then read. SetNextTarget and Attack share
 * TempTarget and the cursor fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using BrireFen.WebApi;

public class BattleModel {

	/// <summary>
	/// SetTarget compares each cast's Character, read as an int, with these numbers, so the
	/// character entries and Unit must keep the same numeric values as the cast data. The entries
	/// from Myself onward are only matched by their names in SetTarget's switch.
	/// </summary>
	public enum TargetType {
		PlayerAttacker = 0,
		Miku = 1,
		Rin = 2,
		Len = 3,
		Luka = 4,
		Kaito = 5,
		Meiko = 6,
		Unit = 20,
		Myself = 40,
		MyCards = 41,
		MyFriend = 42,
		Leader = 43,
		Enemy = 60
	}

	/// <summary>
	/// ShiftScenePhase moves forward by adding 1, so the declaration order is the order of play.
	/// </summary>
	public enum ScenePhase {
		BattleSetup,
		Start,
		MainProcess,
		EndBattle
	}

	/// <summary>
	/// ShiftMainProcessPhase adds 1 to move from Setup through EnemyAttack, so those entries and
	/// PlayerCheck must stay in this order. PreCheck sits at the end and is only the starting value
	/// set by BattleInit.
	/// </summary>
	public enum MainProcessPhase {
		Setup,              //アタッカーの設定
		Waiting,            //コストの合計数が４になったらアタックフェイズへ
		PlayerAttack,       //ダメージ計算＆エフェクト等の演出処理
		EnemyCheck,         //敵の死亡判定＆エフェクト処理
		EnemyAttack,        //敵のアタック＆エフェクト処理
		PlayerCheck,        //プレイヤーの勝敗判定＆エフェクト処理
		Cleanup,			//アタッカーの初期化、CoolTimeの更新
		EndCheck,           //プレイヤーか敵のどちらかの勝敗決定時の処理
		PreCheck
	}
	
	private int playerHP;
	/// <summary>
	/// Cursor into TempTargetsList for SetNextTarget. It goes back to 0 only when the list runs
	/// out, so a loop that stops early leaves it mid-list.
	/// </summary>
	private int tempTargetCount;
	/// <summary>
	/// Cursor into TempAttackersList for SetNextAttacker, with the same reset rule as the target
	/// cursor.
	/// </summary>
	private int tempAttackerCount;
	
	/// <summary>
	/// Later loaders append to these lists and never clear them, so calling a loader twice adds the
	/// same casts again.
	/// </summary>
	public List<CastModel> EnemyCastList = new List<CastModel>();       //敵データ
	public List<CastModel> PlayerCastList = new List<CastModel>();      //プレイヤーデータ
	public List<CastModel> PlayerAttackersList = new List<CastModel>(); //攻撃データ
	public List<CastModel> TempAttackersList = new List<CastModel>();   //一時的な攻撃データ格納リスト
	public List<CastModel> TempTargetsList = new List<CastModel>();     //攻撃対象データ格納リスト
	/// <summary>
	/// Maps each sound key to every sound name stored under it. GetSEName picks one of them at
	/// random.
	/// </summary>
	public Dictionary<string, List<string>> SoundDic = new Dictionary<string, List<string>>();      //バトル中のSE名グループ
	public List<string> TempBuffEffectList = new List<string>();    //使用可能なスキル演出名のリスト
	public List<BattleSkillData> FriendSkills = new List<BattleSkillData>(); //装備されているフレンドスキル
	public List<BattleSkillData> BattleSkills = new List<BattleSkillData>(); //装備されているバトルスキル
	
	/// <summary>
	/// The initializer only provides an empty list until SetupAttackDatas runs. Casts built before
	/// then keep this empty list, because they hold the reference they were given.
	/// </summary>
	private List<BrireFen.WebApi.M_EFFECT> playerNormalAttack = new List<BrireFen.WebApi.M_EFFECT>();    //プレイヤー通常攻撃時のエフェクト演出情報リスト
	private List<BrireFen.WebApi.M_EFFECT> enemyNormalAttack = new List<BrireFen.WebApi.M_EFFECT>();     //敵通常攻撃時のエフェクト演出情報リスト
	private List<BrireFen.WebApi.M_EFFECT> dotPoison = new List<BrireFen.WebApi.M_EFFECT>();            //毒ダメージ時の演出情報リスト
	public List<BrireFen.WebApi.M_EFFECT> AddPointBonus = new List<BrireFen.WebApi.M_EFFECT>();         //SPゲージ上昇時の演出情報リスト
	public List<BrireFen.WebApi.M_EFFECT> AddHealBonus = new List<BrireFen.WebApi.M_EFFECT>();          //回復魔法発生時の演出情報リスト
	public List<BrireFen.WebApi.M_EFFECT> AddATKBonus = new List<BrireFen.WebApi.M_EFFECT>();           //攻撃力見かけの演出情報リスト
	
	//プリロードリスト
	public Dictionary<string, string> PreLoadEffect = new Dictionary<string, string>();
	public List<string> PreLoadSound = new List<string>();

	//マスタカードデータ辞書
	public Dictionary<int, BrireFen.WebApi.M_CARD> CardDic = new Dictionary<int, BrireFen.WebApi.M_CARD>();
	
	//バトルで手に入れたアイテム
	public List<BrireFen.WebApi.L_TEMP_GET_ITEM> GetItems = new List<BrireFen.WebApi.L_TEMP_GET_ITEM>();

	//現在のターン数
	public int TempRoundCount { get; set; }
	
	//エリアID
	public int AreaID { get; set; }

	//敵グループID
	public int EnemyGroupID { get; set; }

	//バトルタイプ
	public int BattleType { get; set; }

	//バトルが終了したかどうかを返す
	public bool IsBattleEnd { get; set; }
	
	//バトルの結果を返す
	public bool IsWin {
		get{
			return (PlayerHP > 0);
		}
	}

	//バトルスキルを所有しているかを判定する
	public bool HaveBattleSkill { get; set; }

	//ダミーキャストデータ
	public CastModel DummyCast { get; set; }
	
	///ユーザーが選択したターゲット
	public CastModel UserTarget { get; set; }
	
	///攻撃中のキャストデータ
	public CastModel TempAttacker { get; set; }
	///攻撃対象にあたるキャストデータ
	public CastModel TempTarget { get; set; }
	
	//スキルゲージを加算したかどうか
	public bool IsChargedSkillPoint { get; set; }

	//メインプロセスのフェイズ
	public MainProcessPhase TempMainProcessPhase { get; set; }
	
	//シーン全体のフェイズ
	public ScenePhase TempScenePhase { get; set; }

	//攻撃情報
	public AttackInfo Attackinfo { get; set; }
	//カウンター情報
	public AttackInfo CounterAttackinfo { get; set; }
	
	//プレイヤーID
	public int TempPlayerID { get;set; }

	//プレイヤー最大HP
	public int MaxPlayerHP { get; set; }

	//プレイヤーHP
	public int PlayerHP {
		get{ 
			return playerHP; 
		}
		set {
				// Clamps every assignment into the range 0 to MaxPlayerHP. With a maximum of 500,
				// setting 620 stores 500 and setting -30 stores 0. While MaxPlayerHP is still 0,
				// any value stores 0, which is why GetPlayerData sets the maximum first.
				if (value > MaxPlayerHP) {
					playerHP = MaxPlayerHP;
				} else if (value < 0) {
					playerHP = 0;
				} else {
					playerHP = value;
				}
			}
	}
	
	//攻撃対象に設定出来る状態かどうかを判定する
	public int LeftSetup { get; private set; }

	//獲得したGP
	public int GetGP { get; set; }
	//獲得したEXp
	public int GetEXP { get; set; }


	/// <summary>
	/// INIT
	/// </summary>
	public void BattleInit()
	{
		// Resets the per-battle flags, rewards and attack info objects. The main phase starts at
		// PreCheck, so the first ShiftMainProcessPhase call moves it to Setup.
		IsBattleEnd = false;
		TempScenePhase = ScenePhase.BattleSetup;
		TempMainProcessPhase = MainProcessPhase.PreCheck;

		Attackinfo = new AttackInfo ();
		CounterAttackinfo = new AttackInfo ();
		IsChargedSkillPoint = false;

		GetGP = 0;
		GetEXP = 0;
		GetItems.Clear ();
	}

	/// <summary>
	/// 攻撃時演出情報の設定
	/// </summary>
	public void SetupAttackDatas() {
		// Opens the three attacker slots and loads each effect list sorted by display order. Call
		// this once per instance, because setPreLoadList uses Dictionary.Add, which throws on a
		// key that is already present.
		LeftSetup = 3;
		playerNormalAttack = getEffect ("PlayerNormal");
		enemyNormalAttack = getEffect ("EnemyNormal");
		dotPoison = getEffect ("Damage_Poison");
		AddPointBonus = getEffect ("SkillPoint");
		AddHealBonus = getEffect ("SkillPointHeal");
		AddATKBonus = getEffect ("SkillPointBuff");
		setPreLoadList ();
	}
	
	/// <summary>
	/// バトルの基礎パラメータの呼出し
	/// </summary>
	public void GetBattleSetting() { 
		// Copies numeric config strings into BattleConfig fields. int.TryParse writes 0 into a
		// field when its text is missing or does not parse.
		bool isParsed = true; 
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_QUICK_BONUS_SEC", new string[0]), out BattleConfig.QuickBonus);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_QUICK_BONUS_VALUE", new string[0]), out BattleConfig.QuickBonusValue);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_CHARACTER_BONUS_VALUE", new string[0]), out BattleConfig.CharacterBonusValue);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_PERFECT_BONUS_VALUE", new string[0]), out BattleConfig.PerfectBonusValue);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_COMBO_BONUS_VALUE", new string[0]), out BattleConfig.ComboBonusValue);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_ADD_SKILLPOINT_MIN", new string[0]), out BattleConfig.AddSkillPoint_Min);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_ADD_SKILLPOINT_MAX", new string[0]), out BattleConfig.AddSkillPoint_Max);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_STATUSBOOST_MIN", new string[0]), out BattleConfig.StatusBoost_Min);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_STATUSBOOST_MAX", new string[0]), out BattleConfig.StatusBoost_Max);
		// The three bonus volume values fill indexes 0 to 2 of BonusVolumeValue in order: minor,
		// middle, large.
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_BONUS_VLOUME_VALUE_MINOR", new string[0]), out BattleConfig.BonusVolumeValue[0]);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_BONUS_VLOUME_VALUE_MIDDLE", new string[0]), out BattleConfig.BonusVolumeValue[1]);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_BONUS_VLOUME_VALUE_LARGE", new string[0]), out BattleConfig.BonusVolumeValue[2]);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_DEFAULT_CRITICAL_RATIO", new string[0]), out BattleConfig.DefaultCriticalRatio);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_DEFAULT_HIT_RATIO", new string[0]), out BattleConfig.DefaultHitRatio);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_NORMAL_ATTACK_DAMAGE_DEFLECTION", new string[0]), out BattleConfig.NormalAttackDeflection);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_SKILL_ATTACK_DAMAGE_DEFLECTION", new string[0]), out BattleConfig.SkillAttackDeflection);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_DAMAGE_RANGE_MINOR", new string[0]), out BattleConfig.DamageRange_Minor);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_DAMAGE_RANGE_MIDDLE", new string[0]), out BattleConfig.DamageRange_Middle);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_DAMAGE_RANGE_SERIOUS", new string[0]), out BattleConfig.DamageRange_Serious);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_COT_SMALL", new string[0]), out BattleConfig.DOT_small);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_DOT_MIDDLE", new string[0]), out BattleConfig.DOT_middle);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_DOT_LARGE", new string[0]), out BattleConfig.DOT_large);
		isParsed = int.TryParse (CommonSetting.Get ("BATTLE_HIT_RATIO_JAMMER", new string[0]), out BattleConfig.AttackJammer_HitRatio);
	}
	
	/// <summary>
	/// バトルのSE取得
	/// </summary>
	public void GetSoundData()
	{
		SqlCondition soundCond = new SqlCondition();
		// A battle type of 0 or below falls back to type 1 when selecting sound rows.
		soundCond.Where("BATTLE_TYPE", BattleType > 0 ? BattleType : 1);
		List<BrireFen.WebApi.M_BATTLE_SOUND> foundSEList = LocalDataController.GetData <BrireFen.WebApi.M_BATTLE_SOUND>(soundCond);
		if (foundSEList.Count > 0) {
			foreach(BrireFen.WebApi.M_BATTLE_SOUND found in foundSEList) {
				// Groups the rows by key, so several rows sharing a key become the choices for
				// that key.
				if (SoundDic.ContainsKey(found.SEKEYNAME)) {
					SoundDic[found.SEKEYNAME].Add(found.SENAME);
				} else {
					List<string> tmpSE = new List<string>();
					tmpSE.Add(found.SENAME);
					SoundDic.Add(found.SEKEYNAME, tmpSE);
				}
			}
		}
	}

	/// <summary>
	/// 外部から要求されたSE名の取得
	/// </summary>
	/// <returns>The se name.</returns>
	/// <param name="keySEName">Key SE name.</param>
	public string GetSEName(string keySEName) {
		// Returns an empty string when the key is unknown. Unity's integer Random.Range excludes
		// its upper bound, so a list of 3 names gives index 0, 1 or 2. A stored list always holds
		// at least one name.
		string tmp = string.Empty;
		if (SoundDic.ContainsKey(keySEName)) {
			List<string> tmpList = SoundDic[keySEName];
			int tmpListCount = tmpList.Count;
			tmp = tmpList[UnityEngine.Random.Range(0, tmpListCount)];
		}
		return tmp;
	}

	/// <summary>
	/// バトル時に必要なステージデータを保持する（エリアID）
	/// </summary>
	public void GetAreaData () {
		List<BrireFen.WebApi.L_TEMP_STAGE> stages = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_STAGE>();
		if (stages.Count > 0) {
			// Only the first stage row is used. If there are no rows, AreaID keeps its previous
			// value.
			AreaID = stages [0].AREAID;
		}
	}
	
	/// <summary>
	/// プレイヤーデータの読込み
	/// </summary>
	public void GetPlayerData()
	{
		List<BrireFen.WebApi.L_TEMP_STATUS> PlayerStatus = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_STATUS>();
		if (PlayerStatus.Count > 0) {
			TempPlayerID = PlayerStatus[0].ID;
			// The maximum must be set before HP, because the PlayerHP setter clamps against it.
			MaxPlayerHP = PlayerStatus[0].HPTOTAL;
			PlayerHP = PlayerStatus[0].HP;
		}
	}

	/// <summary>
	/// 敵の編成データを取得
	/// </summary>
	/// <returns>The cast data.</returns>
	public List<CastModel> GetEnemyCastData() {
		SqlCondition cond = new SqlCondition();
		cond.Where("ENEMY_GROUP_ID", EnemyGroupID);
		
		List<BrireFen.WebApi.L_TEMP_ENEMY_DETAIL> enemies = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_ENEMY_DETAIL>(cond);
		if (enemies.Count > 0) {
			enemies.ForEach(enemy =>{
				// Skips rows whose enemy ID is 0 or below. Each enemy gets the current
				// enemyNormalAttack list as its normal attack effects.
				if(enemy.ENEMYID > 0){
					EnemyCastList.Add(new EnemyCastModel(enemy, enemyNormalAttack));
				}
			});
		}

		if (EnemyCastList == null) {
			EnemyCastList = new List<CastModel>();
		}
		return EnemyCastList;
	}

	/// <summary>
	/// プレイヤーデッキデータを取得する
	/// </summary>
	/// <returns>The player deck data.</returns>
	public List<CastModel> GetPlayerDeckData() {
		SqlCondition cond = new SqlCondition();

		// An empty condition reads every deck row. Rows whose card ID is 0 or below are skipped.
		List<BrireFen.WebApi.L_TEMP_DECK> cards = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_DECK>(cond);
		if (cards.Count > 0) {
			cards.ForEach(deck=>{
				if(deck.CARDID > 0){
					PlayerCastList.Add(new PlayerCastModel(deck, playerNormalAttack));
				}
			});
		}
		if (PlayerCastList.Count > 0) {
			// Gives each player cast the AddHP delegate, so HP changes from a cast go through the
			// shared clamped PlayerHP.
			PlayerCastList.ForEach (cast => cast.AddHPEx = AddHP);
		}
		if (PlayerCastList == null) {
			PlayerCastList = new List<CastModel>();
		}
		return PlayerCastList;
	}

	public Dictionary<int, BrireFen.WebApi.M_CARD> GetMasterCardData() {
		List<BrireFen.WebApi.M_CARD> found = LocalDataController.GetData<BrireFen.WebApi.M_CARD>();
		foreach (BrireFen.WebApi.M_CARD card in found) {
			// When card IDs repeat, the first row wins and later duplicates are ignored.
			if(CardDic.ContainsKey(card.CARDID) == false) {
				CardDic.Add(card.CARDID, card);
			}
		}
		return CardDic;
	}

	/// <summary>
	/// 抽出したフレンドスキルのデータを読み込む
	/// </summary>
	/// <returns>The friend skills.</returns>
	public int GetFriendSkills() {
		SqlCondition cond = new SqlCondition();
		// Selects friend rows that are flagged as met and not yet executed. Each skill is built
		// with a use count of 0 and a total of 1, so it can be used once per load.
		// SaveFriendSkills later marks it as executed.
		cond.Where("IS_MEET", 1);
		cond.Where("IS_EXEC", 0);
		List<BrireFen.WebApi.L_TEMP_FRIEND> skills = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_FRIEND>(cond);
		if (skills.Count > 0) {
			skills.ForEach(friend => {
				if(friend.SKILLID > 0){
					FriendSkills.Add(new BattleSkillData(friend.ID, friend.SKILLID, friend.SKILLLV, 0, 1));
				}
			});
		}
		return FriendSkills.Count;
	}
	
	/// <summary>
	/// バトルスキルを呼び出す
	/// </summary>
	/// <returns><c>true</c>, if battle skills was gotten, <c>false</c> otherwise.</returns>
	public bool GetBattleSkills() {
		// HaveBattleSkill becomes true whenever any row comes back, even if every row has a skill
		// ID of 0 or below and none are added.
		HaveBattleSkill = false;
		List<BrireFen.WebApi.L_TEMP_BATTLE_SKILL> skills = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_BATTLE_SKILL>();
		if (skills.Count > 0) {
			skills.ForEach(battleskill => {
				if(battleskill.SKILLID > 0){
					BattleSkills.Add(new BattleSkillData(battleskill.ID, battleskill.SKILLID, battleskill.SKILLLV, battleskill.COUNT, battleskill.COUNTTOTAL));
				}
			});
			HaveBattleSkill = true;
		}
		return HaveBattleSkill;
	}
	
	/// <summary>
	/// キャストにSEを登録する
	/// </summary>
	public void SetSoundToCast() {
		// Each GetSEName call rolls its own choice, so two casts can get different sounds for the
		// same key. Player casts get the keys named for enemy hits, and enemy casts get the keys
		// named for player hits.
		PlayerCastList.ForEach (cast => cast.SetMySE (GetSEName ("se_heal"), GetSEName ("se_miss"), GetSEName ("se_cooltime"), GetSEName ("se_hit_enemy_normal"), GetSEName ("se_hit_enemy_strong"), GetSEName ("se_hit_enemy_hevy")));
		EnemyCastList.ForEach (cast => cast.SetMySE (GetSEName ("se_heal"), GetSEName ("se_miss"), GetSEName ("se_cooltime"), GetSEName ("se_hit_player_normal"), GetSEName ("se_hit_player_strong"), GetSEName ("se_hit_player_hevy")));
	}

	#region メインプロセス
	/// <summary>
	/// メインプロセスフェイズの移行する
	/// </summary>
	/// <returns>The main process.</returns>
	public MainProcessPhase ShiftMainProcessPhase() {
		// Normal cycle: Setup, Waiting, PlayerAttack, EnemyCheck, EnemyAttack, PlayerCheck,
		// Cleanup, then back to Setup. Once the scene phase is EndBattle, any of the first five
		// phases jumps to PlayerCheck, Cleanup leads to EndCheck, and EndCheck stays where it is.
		switch (TempMainProcessPhase) {
		case MainProcessPhase.Setup:
		case MainProcessPhase.Waiting:
		case MainProcessPhase.PlayerAttack:
		case MainProcessPhase.EnemyCheck:
		case MainProcessPhase.EnemyAttack:
			if (TempScenePhase == ScenePhase.EndBattle) {
				TempMainProcessPhase = MainProcessPhase.PlayerCheck;
			} else {
				// Moves to the next enum value. From EnemyAttack this reaches PlayerCheck because
				// of the declaration order.
				TempMainProcessPhase = TempMainProcessPhase += 1;
			}
			break;
			
		case MainProcessPhase.PlayerCheck:
			TempMainProcessPhase = MainProcessPhase.Cleanup;
			break;
		case MainProcessPhase.Cleanup:
		case MainProcessPhase.PreCheck:
			if (TempScenePhase == ScenePhase.EndBattle) {
				TempMainProcessPhase = MainProcessPhase.EndCheck;
			} else {
				TempMainProcessPhase = MainProcessPhase.Setup;
			}
			break;
		case MainProcessPhase.EndCheck:
			TempMainProcessPhase = MainProcessPhase.EndCheck;
			break;
		}
		return TempMainProcessPhase;
	}
	#endregion
	
	#region シーンフェイズ
	
	/// <summary>
	/// シーンフェイズの移行
	/// </summary>
	/// <returns>The scene phase.</returns>
	public ScenePhase ShiftScenePhase() {
		switch (TempScenePhase) {
		case ScenePhase.BattleSetup:
		case ScenePhase.Start:
		case ScenePhase.MainProcess:
			// BattleSetup goes to Start, Start goes to MainProcess, and MainProcess goes to
			// EndBattle, which then stays fixed.
			TempScenePhase += 1;
			break;
		case ScenePhase.EndBattle:
			TempScenePhase = ScenePhase.EndBattle;
			break;
		}
		return TempScenePhase;
	}

	/// <summary>
	/// 攻撃フェイズのダメージ計算
	/// </summary>
	/// <returns><c>true</c>, if attack was set, <c>false</c> otherwise.</returns>
	public bool Attack(Action<SkillDetail, int> counter) {
		// Requires TempAttacker to have been set by SetNextAttacker and Attackinfo to have been
		// created by BattleInit. Returns true as soon as one target is processed by a living
		// attacker.
		bool result = false;
		//ターゲットをセットし、存在すれば数を返す
		SetTarget(TempAttacker.Target, TempAttacker.TargetAmount);
		while(SetNextTarget()) {
			int damage = 0;
			
			//攻撃キャストがいない場合は何もしない
			if (TempAttacker.Alive == false) {
				
			} else {
				//命中判定の実施
				if (judgeTOF(TempAttacker.HitRatio)) {
					// A missed hit still goes through AddDamage with 0 damage and still records
					// the attack effect. The counter callback then receives 0.
					damage = calcAttackDamage();			            //ダメージ量を計算
				}
				TempTarget.AddDamage(damage);						//対象に反映（HPの反映も含めて）
				Attackinfo.AddData(TempTarget, TempAttacker.AttackEffect);	//ターゲットにエフェクト演出リストを登録①
				if(TempTarget.CounterAttack){
					// The callback receives the target's counter details and the damage just
					// dealt, so the caller can resolve the counterattack.
					counter(TempTarget.CounterData.CounterDetail, damage);
				}
				
				result = true;
			}
		}
		
		return result;
	}

	#endregion

	/// <summary>
	/// 戦闘アタッカーを設定する
	/// </summary>
	/// <returns><c>true</c>, if attacker was set, <c>false</c> otherwise.</returns>
	public bool SetupAttacker(CastModel cast) {
		// Takes one of the three slots for this round. Once all slots are used, the cast is left
		// unchanged and false is returned.
		if (LeftSetup > 0) {
			LeftSetup--;
			cast.SetAttacker();
			PlayerAttackersList.Add(cast);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// まだスキルゲージが満タンでない、かつバトルケースに人数が満タンでない場合はtrue
	/// </summary>
	/// <returns><c>true</c>, if setup attacker was caned, <c>false</c> otherwise.</returns>
	public bool CanSetupAttacker () {
		// The product is positive only when at least one slot is free and at least one active
		// player cast is not yet an attacker. For example, 2 slots × 0 free casts gives false.
		int leftPlayerAttacker = PlayerCastList.FindAll (cast => cast.Active && !cast.IsAttacker).Count;
		return (LeftSetup * leftPlayerAttacker) > 0 ? true : false;
	}
	
	/// <summary>
	/// playeroenemyのいずれかをセットする
	/// </summary>
	/// <returns>The to attakers.</returns>
	public int SetTempAttackers(bool isPlayer) {
		if(isPlayer) {
			// This assigns a reference, not a copy, so the player attacker list and the temp list
			// are the same object until one is reassigned. The enemy branch gets a new filtered
			// list on each call.
			TempAttackersList = PlayerAttackersList;
		} else {
			TempAttackersList = ActiveEnemyCasts();
		}
		return TempAttackersList.Count;
	}
	
	/// <summary>
	/// TempAttackersに格納されたキャストを次々取り出す
	/// </summary>
	/// <returns><c>true</c>, if next attacker was set, <c>false</c> otherwise.</returns>
	public bool SetNextAttacker() {
		// Hands out attackers in list order, one per call. After the last one it returns false and
		// rewinds the cursor, so a caller must loop until false before a new list starts.
		if (TempAttackersList.Count > tempAttackerCount) {
			TempAttacker = TempAttackersList[tempAttackerCount];
			tempAttackerCount++;
			return true;
		}
		tempAttackerCount = 0;
		return false;
	}
	
	/// <summary>
	/// 攻撃対象を指定し、キャスト情報を返す。同じキャストだと解除する。
	/// </summary>
	/// <returns>The user target.</returns>
	/// <param name="targetCast">Target cast.</param>
	public CastModel SetUserTarget(CastModel targetCast) {
		// Selecting the current target again clears the selection and returns null. Any other cast
		// replaces it.
		if (UserTarget != targetCast) {
			UserTarget = targetCast;
		} else {
			UserTarget = null;
		}
		return UserTarget;
	}
	
	/// <summary>
	/// 生存している敵の人数を返す
	/// </summary>
	/// <returns>The enemy count.</returns>
	public int AliveEnemyCount() {
		return EnemyCastList.FindAll (cast =>  cast.Alive==true).Count;
	}
	
	/// <summary>
	/// HPを増減させる
	/// </summary>
	/// <returns>The hp.</returns>
	public int AddHP (int addHP) {
		// Goes through the clamping setter. With HP 100, adding -150 gives 0, and with HP 290 and
		// a maximum of 300, adding 50 gives 300.
		PlayerHP = PlayerHP + addHP;
		return PlayerHP;
	}
	
	/// <summary>
	/// プレイヤー側のリフレッシュ
	/// </summary>
	public void RefreshPlayer()
	{
		// Restores full HP and sets every battle skill's use count back to 0, so IsUsable depends
		// only on TotalCount again.
		PlayerHP = MaxPlayerHP;
		BattleSkills.ForEach(skill => skill.TempCount = 0);
	}
	
	/// <summary>
	/// 勝敗を判定するため、敵の生存人数とプレイヤーの残りHPをかける
	/// </summary>
	/// <returns><c>true</c>, if check was ended, <c>false</c> otherwise.</returns>
	public bool EndCheck() {
		// The product is positive only when some enemy is alive and HP is above 0. For example, 2
		// enemies × 150 HP gives 300, so the battle goes on. Zero enemies or zero HP ends it.
		if (AliveEnemyCount() * PlayerHP > 0) {
			return false;
		} else {
			return true;
		}
	}

	/// <summary>
	/// 生存状態の敵キャストリストを返す
	/// </summary>
	/// <returns>The enemy casts.</returns>
	public List<CastModel> ActiveEnemyCasts() {
		return EnemyCastList.FindAll (cast => cast.Active == true);
	}

	/// <summary>
	/// 生存状態のプレイヤー設定されているキャストリストを返す
	/// </summary>
	/// <returns>The player casts.</returns>
	public List<CastModel> ActivePlayerCasts() {
		return PlayerCastList.FindAll(cast => cast.Active == true);
	}

	/// <summary>
	/// 毒・スタン等の判定をすべてのキャストに実施する
	/// </summary>
	/// <returns><c>true</c>, if bad status was checked, <c>false</c> otherwise.</returns>
	public bool CheckBadStatus()
	{
		// Enemies are processed before player casts. Each cast whose damage over time triggers
		// gets the poison effect queued in Attackinfo before its status is checked for recovery.
		foreach (CastModel cast in EnemyCastList) {
			if(cast.ProcessDOT()){
				Attackinfo.AddData(cast, dotPoison);
			}
			cast.JudgeNormalize ();
		}
		foreach (CastModel cast in PlayerCastList) {
			if(cast.ProcessDOT()){
				Attackinfo.AddData(cast, dotPoison);
			}
			cast.JudgeNormalize ();
		}
		return true;
	}
	
	/// <summary>
	/// 気絶やダメージエフェクトのクールタイムを進める
	/// </summary>
	/// <returns><c>true</c>, if round was gone, <c>false</c> otherwise.</returns>
	public bool GoRound()
	{
		// Advances every cast's timers by exactly one round.
		EnemyCastList.ForEach (cast => cast.GoRound (1));
		PlayerCastList.ForEach (cast => cast.GoRound(1));
		return true;
	}

	/// <summary>
	/// 必要に応じて各キャストの攻撃状態を解除する
	/// </summary>
	public void EndAttacking () {
		EnemyCastList.ForEach (cast => cast.EndAttacking ());
		foreach (CastModel attacker in PlayerAttackersList) {
			attacker.EndAttacking ();
			// ORs each attacker's flag into the model flag, so one charging attacker is enough.
			// The flag stays set until StartNewRound clears it. DummyCast must be assigned before
			// this runs.
			IsChargedSkillPoint = attacker.IsChargedSkillPoint || IsChargedSkillPoint;
		}
		DummyCast.ResetAttacker ();
	}

	/// <summary>
	/// 戦闘の各キャストデータ初期化
	/// </summary>
	public bool StartNewRound() {
		// If the temp list is the same object as the player attacker list, both Clear calls empty
		// that one list. The three attacker slots reopen.
		PlayerAttackersList.Clear();
		TempAttackersList.Clear();
		TempTargetsList.Clear();
		LeftSetup = 3;
		IsChargedSkillPoint = false;

		return true;
	}

	/// <summary>
	/// 攻撃対象をセットし、該当するキャストだけをターゲットリストにセットする。
	/// </summary>
	/// <returns>The target.</returns>
	/// <param name="targetTypes">Target types.</param>
	public int SetTarget(List<TargetType> targetTypes, int targetAmount) {
		// The target types add candidates to one shared list. Each shuffle reorders everything
		// collected so far. Nothing removes duplicates, so a cast matched by two types can appear
		// twice.
		List<CastModel> tmpResult = new List<CastModel>();
		List<CastModel> tmpMatched = new List<CastModel>();
		foreach (TargetType target in targetTypes) {
			switch (target) {
			case TargetType.Miku:
			case TargetType.Rin:
			case TargetType.Len:
			case TargetType.Luka:
			case TargetType.Kaito:
			case TargetType.Meiko:
			case TargetType.Unit:
				// Matches player casts whose Character value equals the enum value. Unit (20)
				// matches only casts whose Character is 20.
				tmpMatched.AddRange(PlayerCastList.FindAll(ucard => (int)ucard.Character == (int)target));
				tmpMatched = randomSort(tmpMatched);
				break;
			case TargetType.Myself:
				tmpMatched.Add(TempAttacker);
				break;
			case TargetType.MyCards:
				tmpMatched.AddRange(PlayerCastList.FindAll(ucard => ucard.Alive == true));
				tmpMatched = randomSort(tmpMatched);
				break;
			case TargetType.MyFriend:
				break;
			case TargetType.Leader:
				break;
			case TargetType.Enemy:
				tmpMatched.AddRange(EnemyCastList.FindAll(enemy => enemy.Alive == true));
				// Sorts living enemies by HP, lowest first. A chosen UserTarget replaces
				// TempTarget. If neither is set, TempTarget still holds the last target from the
				// previous loop, and it is kept if still alive.
				tmpMatched.Sort((a, b) => a.HP - b.HP);
				if(UserTarget != null){
					TempTarget = UserTarget;
				}
				if(TempTarget != null && TempTarget.Alive){
					// The preferred target goes first and is removed from the candidates. For
					// example, with enemies at HP 30, 50 and 80, a user pick of the 80 one and an
					// amount of 2, the result is the 80 one, then the 30 one.
					tmpResult.Add(TempTarget);
					tmpMatched.Remove(TempTarget);
				}
				break;
			case TargetType.PlayerAttacker:
				if(PlayerAttackersList.Count > 0) {
					tmpMatched.AddRange(PlayerAttackersList);
				} else {
					// With no attackers chosen, DummyCast stands as the only candidate, so enemy
					// attacks aimed here always have a target.
					tmpMatched.Add(DummyCast);
				}
				tmpMatched = randomSort(tmpMatched);
				break;
			default:
				break;
			}
		}
		
		// Amounts below 99 take candidates from the front, after any preferred enemy, until the
		// count is reached or the candidates run out. 99 or more takes every remaining candidate.
		if (targetAmount < 99) {
			while(targetAmount > tmpResult.Count) {
				if(tmpMatched.Count == 0) {
					break;
				}
				tmpResult.Add(tmpMatched[0]);
				tmpMatched.RemoveAt(0);
			}
		} else {
			//すべて対象ならここに到達
			tmpResult.AddRange(tmpMatched);
		}
		TempTargetsList = tmpResult;
		return TempTargetsList.Count;
	}
	
	/// <summary>
	/// /1人ずつ攻撃対象を取り出して返す
	/// </summary>
	/// <returns>The next target.</returns>
	public bool SetNextTarget() {
		// Works like SetNextAttacker: one target per call, with the cursor rewound once the list
		// is used up. TempTarget keeps the last target afterwards.
		if (TempTargetsList.Count > tempTargetCount) {
			TempTarget = TempTargetsList[tempTargetCount];
			tempTargetCount++;
			return true;
		}
		tempTargetCount = 0;
		return false;
	}

	/// <summary>
	/// バトル中のデータをローカルに保存する
	/// </summary>
	public bool SaveLocalDatas() {
		// Runs the four save steps in this order and always reports true, whatever each step
		// returns.
		SaveDeckData();
		SaveBattleSkills();
		SavePlayerData();
		SaveFriendSkills();
		return true;
	}

	/// <summary>
	/// コンティニュー回数を加算して保存する
	/// </summary>
	public bool SaveContinueCount() {
		int continueCount = 0;
		List<BrireFen.WebApi.L_TEMP_STATUS> status = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_STATUS>();
		if (status.Count > 0) {
			// Without a status row the count starts at 0, so the saved count is 1. Otherwise the
			// stored count goes up by one, for example 2 to 3.
			continueCount = status[0].CONTINUECOUNT;
		}
		LocalDataController.SetData<BrireFen.WebApi.L_TEMP_STATUS>(new BrireFen.WebApi.L_TEMP_STATUS(){ ID = TempPlayerID, CONTINUECOUNT = continueCount + 1 });
		return false;
	}

	/// <summary>
	/// プレイヤーHPを保存する
	/// </summary>
	public bool SavePlayerData() {
		LocalDataController.SetData<BrireFen.WebApi.L_TEMP_STATUS>(new BrireFen.WebApi.L_TEMP_STATUS(){ ID = TempPlayerID, HP = PlayerHP });
		return false;
	}

	/// <summary>
	/// デッキのクールタイムを保存する
	/// </summary>
	public bool SaveDeckData() {
		// The foreach casts each element to PlayerCastModel, so every entry in the player list
		// must be of that type. Otherwise an InvalidCastException is thrown.
		foreach (PlayerCastModel cast in PlayerCastList) {
			LocalDataController.SetData<BrireFen.WebApi.L_TEMP_DECK>(new BrireFen.WebApi.L_TEMP_DECK(){ DECKORDER = cast.DeckOrder, TEMPCOOLTIME = cast.CoolTime });
		}
		return true;
	}

	/// <summary>
	/// バトルスキルの使用回数を保存する
	/// </summary>
	public bool SaveBattleSkills() {
		foreach (BattleSkillData skill in BattleSkills) {
			// LowID is the row ID taken from the local skill table, so each skill's use count is
			// written back to the row it came from.
			LocalDataController.SetData<BrireFen.WebApi.L_TEMP_BATTLE_SKILL>(new BrireFen.WebApi.L_TEMP_BATTLE_SKILL(){ ID = skill.LowID, COUNT = skill.TempCount });
		}
		return true;
	}

	/// <summary>
	/// フレンドスキルを使用済みとして保存する
	/// </summary>
	public bool SaveFriendSkills() {
		foreach (BattleSkillData skill in FriendSkills) {
			// Marking the rows as executed stops GetFriendSkills, which filters on IS_EXEC 0, from
			// loading these skills again.
			LocalDataController.SetData<BrireFen.WebApi.L_TEMP_FRIEND>(new BrireFen.WebApi.L_TEMP_FRIEND(){ ID = skill.LowID, ISEXEC = 1 });
		}
		return true;
	}

	/// <summary>
	/// 敵グループを撃破済みとして保存する
	/// </summary>
	public bool SaveEnemyDefeat() {
		LocalDataController.SetData<BrireFen.WebApi.L_TEMP_ENEMY>(new BrireFen.WebApi.L_TEMP_ENEMY(){ ENEMYGROUPID = EnemyGroupID, ISBATTLE = 0, ISDEFEAT = 1 });
		return true;
	}

	/// <summary>
	/// 敵から獲得した報酬を保存する
	/// </summary>
	public bool SaveGetReward() {
		BoardModel board = new BoardModel();
		// Goes over every enemy in the list, and each must be an EnemyCastModel. Totals add up
		// across calls, so two enemies worth 10 EXP and 5 GP each give 20 and 10. Calling this
		// twice doubles them.
		foreach (EnemyCastModel enemy in EnemyCastList) {
			board.SaveRewards(QuestItemType.Exp, 0, enemy.EXP, null, null);
			board.SaveRewards(QuestItemType.GP, 0, enemy.GP, null, null);
			GetEXP += enemy.EXP;
			GetGP += enemy.GP;
			foreach (BrireFen.WebApi.L_TEMP_ENEMY_DROP drop in enemy.DropList) {
				board.SaveRewards((QuestItemType)drop.ITEMTYPE, drop.ITEMID, drop.ITEMNUM, drop.ICONASSETNAME, drop.ICONASSETPATH);
				GetItems.Add(new BrireFen.WebApi.L_TEMP_GET_ITEM(){ TYPE = drop.ITEMTYPE, COUNT = drop.ITEMNUM, ICONASSETNAME = drop.ICONASSETNAME, ICONASSETPATH = drop.ICONASSETPATH });
			}
			SqlCondition cond = new SqlCondition();
			cond.Where("ID", enemy.DropID);
			// Deletes the enemy's drop rows by its drop ID once they are recorded, so they are not
			// stored again from the local table.
			LocalDataController.DeleteData<BrireFen.WebApi.L_TEMP_ENEMY_DROP>(cond);
		}
		return true;
	}

	/// <summary>
	/// コンティニューをサーバーに要求する
	/// </summary>
	public void ProcessContinue(Action onSuccess, Action onFailure, Action onError) {
		// Returns without calling any callback when no user status is loaded, so the caller gets
		// no result in that case.
		if (SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS == null) {
			Debug.LogError("WebApiController.Instance.uSTATUSがnullです.");
			return;
		}
		ContinueBattleAPIController continueBattleAPIController = new ContinueBattleAPIController(1);
		continueBattleAPIController.RequestMethod = () => {
			// Error code 0 counts as success, and the continue count is saved only when a user
			// status came back. Code 103 goes to onFailure, and any other code goes to onError.
			// The handler is assigned before StartApi runs the request.
			if (continueBattleAPIController.ERRCODE == 0) {
				if (continueBattleAPIController.USTATUS != null) {
					UserModel user = new UserModel();
					user.SetLocalUserStatus(continueBattleAPIController.USTATUS);
					SaveContinueCount();
				}
				onSuccess();
			} else if (continueBattleAPIController.ERRCODE == 103) {
				onFailure();
			} else {
				onError();
			}
		};
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<ContinueBattleAPIResponse>(continueBattleAPIController);
	}

	/// <summary>
	/// 攻撃ダメージを計算する
	/// </summary>
	/// <returns>The attack damage.</returns>
	private int calcAttackDamage() {
		float defRatio = 1f;
		float critical = 1f;
		// The spread is symmetric around 1. A setting of 10 gives a random factor between 0.9 and
		// 1.1.
		float minDeflection = 1f - BattleConfig.NormalAttackDeflection / 100f;
		float maxDeflection = 1f + BattleConfig.NormalAttackDeflection / 100f;
		// The critical chance is the base ratio times the attacker's ratio, rounded up to a whole
		// percent. A critical hit doubles the damage.
		if (judgeTOF(Mathf.CeilToInt(BattleConfig.DefaultCriticalRatio * TempAttacker.CriticalRatio))) {
			critical = 2f;
		}
		// Damage is scaled down only when ATK is below DEF. For example, ATK 100 against DEF 200
		// gives 0.5, so a normal hit with a spread of 10 lands between 45 and 55. When DEF is 0,
		// float division gives infinity, which is not below 1, so no reduction applies.
		if ((float)TempAttacker.ATK / (float)TempTarget.DEF < 1f) {
			defRatio = (float)TempAttacker.ATK / (float)TempTarget.DEF;
		}
		return Mathf.CeilToInt(TempAttacker.ATK * critical * defRatio * UnityEngine.Random.Range(minDeflection, maxDeflection));
	}

	/// <summary>
	/// 百分率で成否を判定する
	/// </summary>
	/// <returns><c>true</c>, if succeeded, <c>false</c> otherwise.</returns>
	private bool judgeTOF(int judgeTarget) {
		// Rolls a whole percent from 0 to 100 and succeeds when it is at or below the target. A
		// target of 30 passes for random values up to 0.30, and a target of 100 or more always
		// passes.
		float value = UnityEngine.Random.value;
		return Mathf.CeilToInt(value * 100f) <= judgeTarget;
	}
	
	/// <summary>
	/// リストを順不同にソートする。
	/// </summary>
	/// <returns>The sort.</returns>
	private static int randomSorter(CastModel a, CastModel b) {
		return UnityEngine.Random.Range(-1, 2);
	}
	
	/// <summary>
	/// リストを順不同にソートする。
	/// </summary>
	/// <returns>The sort.</returns>
	/// <param name="inList">In list.</param>
	private List<CastModel> randomSort(List<CastModel> inList) {
		//各要素をランダムに決まったインデックスの要素と入れ替える
		for(int i = 0; i < inList.Count; i++) {
			// Swaps each index with a random index anywhere in the list. The list is changed in
			// place and the same object is returned.
			CastModel tmp = inList[i];
			int changeIndex = UnityEngine.Random.Range(0, inList.Count);
			inList[i] = inList[changeIndex];
			inList[changeIndex] = tmp;
		}
		return inList;
	}
	
	
	/// <summary>
	/// 渡された名前に等しい戦闘演出情報リストを表示順に並べて返す
	/// </summary>
	/// <returns>The effect.</returns>
	/// <param name="effectName">Effect name.</param>
	private List<BrireFen.WebApi.M_EFFECT> getEffect(string effectName) {
		// Returns an empty list rather than null when nothing is found, sorted by EFFECTORDER with
		// the lowest first.
		SqlCondition cond = new SqlCondition();
		cond.Where("EFFECT_NAME", effectName);
		List<BrireFen.WebApi.M_EFFECT> result = LocalDataController.GetData<BrireFen.WebApi.M_EFFECT>(cond);
		if (result == null) {
			result = new List<BrireFen.WebApi.M_EFFECT>();
		}
		result.Sort (
			(BrireFen.WebApi.M_EFFECT a, BrireFen.WebApi.M_EFFECT b) =>{
				return a.EFFECTORDER - b.EFFECTORDER;
			}); 
		return result;
	}
	
	/// <summary>
	/// プリロードリストを作る
	/// </summary>
	private void setPreLoadList() {
		// Effect names from the table go in first. The gauge prefabs are then added under a fixed
		// path, and Add throws if one of them is already a key.
		getEffectNameList();
		for(int i = 0;i < BattleConfig.GaugeEffectPrefs.Length;i++){
			PreLoadEffect.Add(BattleConfig.GaugeEffectPrefs[i], "Battle_Prefabs");
		}
	}

	private void getEffectNameList() {
		SqlCondition cond = new SqlCondition();
		// Reads every effect row and keeps each non-empty effect name with its path and each
		// non-empty sound name, skipping repeats.
		List<BrireFen.WebApi.M_EFFECT> soundList = LocalDataController.GetData<BrireFen.WebApi.M_EFFECT>(cond);
		if(soundList != null) {
			foreach(BrireFen.WebApi.M_EFFECT effect in soundList) {
				if( !string.IsNullOrEmpty(effect.EFFECT) && PreLoadEffect.ContainsKey(effect.EFFECT) == false) {
					PreLoadEffect.Add(effect.EFFECT, effect.EFFECTPATH);
				}
				if( !string.IsNullOrEmpty(effect.SE) && PreLoadSound.Contains(effect.SE) == false) {
					PreLoadSound.Add(effect.SE);
				}
			}
		}
	}

	/// <summary>
	/// バトル関連、プレイヤーから使用可能なスキルリストのためのクラス
	/// </summary>
	public class BattleSkillData {
		/// <summary>
		/// Stores one usable skill with its row ID, level, used count and total count, plus the
		/// SkillModel built from the ID and level. Total minus used gives the uses left, for
		/// example 3 − 1 = 2.
		/// </summary>
		public BattleSkillData(int tempID, int skillID, int skillLV, int tempCount, int totalCount) {
			LowID = tempID;
			SkillID = skillID;
			SkillLV = skillLV;
			TotalCount = totalCount;
			TempCount = tempCount;
			Skill = new SkillModel(skillID, skillLV);
		}
		
		public int LowID { get; set; }
		public int SkillID { get; set; }
		public int SkillLV { get; set; }
		public int TempCount { get; set; }
		public int TotalCount { get; set; }
		public SkillModel Skill;
		
		public int UsableCount {
			get {
				return TotalCount - TempCount;
			}
		}
		//バトルスキル利用可能判定
		public bool IsUsable {
			get {
				return TotalCount > TempCount ? true : false;
			}
		}
	}
}
