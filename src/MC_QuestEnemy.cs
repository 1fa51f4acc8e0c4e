/*
 * Keeps the quest map's enemies and runs their side of each battle. Each map enemy owns a tile
 * position, a digit-coded movement pattern and a group of battle members; listEntry holds ids in
 * the same order as listEnemy, so listEntry.IndexOf(nId) gives the group's list index. In battle,
 * drawBattleEnemy sets nBattleGroupIdx and setAttackEnemy starts the enemy phase. _setAttackEnemy
 * picks the next member to act and launches effects whose callback, _charaAction, applies damage,
 * healing or cast statuses. updateBattle moves a member on only after nActCount falls back to
 * zero. goNextTurn and turnEndPhase then update cool time, skill points, poison and status expiry
 * between turns.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class MC_QuestEnemy
{
	/// <summary>
	/// Set by init() through GameObject.Find("Quest"); almost every method dereferences it, so init
	/// must run before any other call.
	/// </summary>
	private Quest					cQuest;			// Questの参照ポインタ

	/// <summary>
	/// Map-level state; update() animates only groups in MOVE and puts them back to WAIT when the
	/// step finishes.
	/// </summary>
	public enum E_STATE {
		WAIT = 0,
		MOVE,
	}

	/// <summary>
	/// One map enemy and its battle group; it sits in listEnemy at the same position its nId has in
	/// listEntry.
	/// </summary>
	private class Enemy {
		public int						nId;					// ID
		public E_STATE					eState;					// 状態
		public GameObject				goQuestEnemy;			// Enemyのオブジェクト
		public Vector3					vecTilePos;				// タイル位置
		public Vector3					vecTileNextPos;			// 次のタイル位置
		public Vector3					vecWorldPos;			// ワールド位置
		public float					fAnimStartTime;			// アニメーション開始時間
		/// <summary>
		/// Direction chosen by movePattern; update() uses it to decide whether the vertical arc
		/// peaks above the end point (R_UP, L_UP) or above the start point.
		/// </summary>
		public MC_QuestDef.E_MOVE_DIR	eMove;
		public Vector3					vecMoveStartPos;		// 移動開始ワールド位置
		public Vector3					vecMoveEndPos;			// 移動終了ワールド位置
		/// <summary>
		/// Read by movePattern and update as the digit count of MOVE_PATTERN; MOVE_PATTERN_INDEX
		/// wraps back to 0 when it reaches this value.
		/// </summary>
		public int						nMoveTurnMax;			// 移動パターンの最大数
		public L_TEMP_ENEMY				cL_TempEnemy;			// 敵エネミー情報
		public int						nDBIdx;
		public List<BattleEnemy>		listBattleEnemy;		// 戦闘敵リスト(グループ)
		public int						nEnemyCount;			// グループ内の敵数
	}

	/// <summary>
	/// Per-member state that updateBattle switches on: FIRST_SKILL, SKILL and ATTACK are acting
	/// states, COUNTER_WAIT and COUNTER run a counterattack, DEAD is the spinning death, and
	/// DEAD_ANIM and DEAD_ANIM_WAIT are the Animator-driven death.
	/// </summary>
	public enum E_BATTLE_STATE
	{
		WAIT,
		FIRST_SKILL,
		SKILL,
		ATTACK,
		COUNTER_WAIT,
		COUNTER,
		DEAD,
		DEAD_ANIM,
		DEAD_ANIM_WAIT,
	}
	/// <summary>
	/// In updateBattle's ATTACK case, GO leaves the member in ATTACK, while BACK ends its action
	/// and resets the value to GO for the next attack.
	/// </summary>
	public enum E_BATTLE_MOVE_TYPE
	{
		GO,
		BACK
	}
	/// <summary>
	/// addEnemy_battle picks ANIM when the member's Animator has a "Death" parameter; dieEnemy then
	/// uses DEAD_ANIM instead of DEAD.
	/// </summary>
	public enum E_DEATH_TYPE
	{
		NORMAL = 0,
		ANIM,
	}
	/// <summary>
	/// ANIM is picked when the Animator has an "Hp" parameter; _updateEnemyHP then passes it the HP
	/// ratio.
	/// </summary>
	public enum E_WAIT_TYPE
	{
		NORMAL = 0,
		ANIM,
	}

	/// <summary>
	/// One member of a battle group. nIdx is its position in the group's listBattleEnemy and is
	/// also written into its GameObject name, which the tap handlers parse back into an index.
	/// </summary>
	private class BattleEnemy
	{
		public int							nIdx;					// インデックス
		/// <summary>
		/// Taken from ENTRY_ORDER in setParent and multiplied by OFFSET_POS to space members
		/// horizontally.
		/// </summary>
		public int							nOrderId;				// 並び順
		public GameObject					goBattleEnemy;			// BattleEnemyのオブジェクト
		public GameObject					goAngry;				// Angryのオブジェクト
		public GameObject					goCoolTime;				// CoolTimeのオブジェクト
		public GameObject					goHPBar;				// HPBarのオブジェクト
		public GameObject					goSkillBar;				// SkillBarのオブジェクト
		public List<GameObject>				listSkillPoint;			// スキルポイントのオブジェクト
		public GameObject					goCastStatus;			// キャストステータスのオブジェクト
		public E_BATTLE_STATE				eBattleState;			// 戦闘状態
		public E_BATTLE_MOVE_TYPE			eMoveType;				// 移動の種類
		public Animator						anim;					// アニメーター
		public E_DEATH_TYPE					eDeathType;				// 死亡タイプ
		public E_WAIT_TYPE					eWaitType;				// 通常待機タイプ
		public Vector3						vecPos;					// ポジション
		public Vector3						vecPosSt;				// 攻撃開始位置
		public Vector3						vecPosEd;				// 攻撃終了位置
		public Vector3						vecPosWait;				// 待機位置
		public float						fMoveStartTime;			// 移動開始時間
		/// <summary>
		/// Targets of the current action. A normal attack stores the chosen card id plus one, or 0
		/// when no card is left. A skill stores what getTargetPlayer returns, and one is added to
		/// each value when its effect is created.
		/// </summary>
		public List<int>					nAtkPoint;				// 攻撃場所(ID)
		public int							nDBIdx;
		/// <summary>
		/// Set by _updateSkillPoint once SKILL_POINT reaches SKILL_TRIGGER. _setAttackEnemy then
		/// runs clistL_Skill instead of a normal attack, and goNextTurn resets SKILL_POINT
		/// afterwards.
		/// </summary>
		public bool							bUseSkill;				// スキルの使用状態
		/// <summary>
		/// Index of the skill entry in progress within clistL_Skill or clistL_FirstSkill;
		/// updateBattle advances it and resets it to 0 when the list is done.
		/// </summary>
		public int							nUsedSkill;				// 使用済みスキル数
		/// <summary>
		/// Repeats already done of the current skill entry. While it is nonzero, _useSkill keeps
		/// the previous nAtkPoint instead of choosing new targets.
		/// </summary>
		public int							nFrequencyCount;		// 回数カウント
		/// <summary>
		/// Set by damageEnemy to the attacker index plus one, then passed to _counterEnemy as the
		/// counter's target.
		/// </summary>
		public int							nCounterIdx;			// カウンター位置
		public L_TEMP_ENEMY_DETAIL			cL_TempEnemyDetail;		// 敵キャラクター詳細情報
		public List<L_TEMP_ENEMY_DROP>		cL_TempEnemyDrop;		// 敵キャラドロップ情報
		public List<L_TEMP_SKILL>			clistL_Skill;			// 敵専用のスキル
		public List<L_TEMP_SKILL>			clistL_FirstSkill;		// 敵専用の初回使用スキル
		public List<L_TEMP_CAST_STATUS>		listL_CastStatus;		// 有効状態設定リスト(バフ、デバフ)
		public List<MC_BattleMaster.CastInfo> listCastStatusIcon;	// 有効状態情報のアイコン
		/// <summary>
		/// Min and max are filled by getBaseParamater before each skill effect. fSkillEffectValue
		/// keeps the last rolled or resulting value, which the SKILL_VALUE base type reads back for
		/// the next skill.
		/// </summary>
		public float						fBaseParamMin;			// 基礎数値の最小値
		public float						fBaseParamMax;			// 基礎数値の最大値
		public float						fSkillEffectValue;		// スキルの読み込み数値
		/// <summary>
		/// Last damage this member took, or 0 when an invalid status blocked it; the DAMAGE base
		/// type reads it.
		/// </summary>
		public int							nDamageValue;			// ダメージの数値
		/// <summary>
		/// Equal to COOL_TIME minus TEMP_COOL_TIME, clamped to at least 0 by _updateCoolTime. At 0
		/// the angry icon shows and a normal-mode turn lets the member act.
		/// </summary>
		public int							nCoolTime;				// 怒り状態までのカウント
		/// <summary>
		/// Set when a member finishes a skill or normal attack. goNextTurn uses it to restart the
		/// cool time and to add or reset skill points.
		/// </summary>
		public bool							bAttacked;				// 攻撃したかどうか
		/// <summary>
		/// ENEMY_IDs registered by addChildren; when this member dies, damageEnemy kills every
		/// living member with one of these ids first.
		/// </summary>
		public List<int>					listChildrenId;			// 子供の敵ID
	}

	/// <summary>
	/// Stored by setAttackEnemy. NORMAL lets every ready member act, FIRST_ATTACK only members with
	/// FIRST_ATTACK above 0, and FIRST_SKILL only members with a pending opening skill.
	/// </summary>
	public enum E_ATTACK_MODE
	{
		NORMAL = 0,
		FIRST_ATTACK,
		FIRST_SKILL,
	}

	/// <summary>
	/// These three tables are indexed by group size minus one, so groups must have one to three
	/// members. Worked x values: one member 0.0; two -1.0+2.0*order giving -1.0 and 1.0; three
	/// -1.7+1.7*order giving -1.7, 0.0 and 1.7.
	/// </summary>
	private float[]							BATTLE_POS_X		= new float[] {    0.0f, -1.0f, -1.7f   };			// 戦闘時の敵横位置
	private Vector3[]						OFFSET_POS			= new Vector3[] {Vector3.zero, new Vector3(2.0f, 0.1f, 0.0f), new Vector3(1.7f, 0.1f, 0.0f)};	// 1人だけの場合の間隔初期値
	private int[][]							ENTRY_ORDER			= new int[][] {new int[] {0}, new int[] {0, 1}, new int[] {0, 1, 2}};	// 並び順順番
	/// <summary>
	/// Indexed by one digit of MOVE_PATTERN in movePattern. Digits 1, 3, 7 and 9 give a direction,
	/// the other digits give DEAD_END, and digit 0 returns before this table is read.
	/// </summary>
	private MC_QuestDef.E_MOVE_DIR[]		MOVE_DIR			= new MC_QuestDef.E_MOVE_DIR[] {		// 移動方向
		MC_QuestDef.E_MOVE_DIR.DEAD_END,	// ない
		MC_QuestDef.E_MOVE_DIR.L_DOWN,		// ↗
		MC_QuestDef.E_MOVE_DIR.DEAD_END,	// ない
		MC_QuestDef.E_MOVE_DIR.R_DOWN,		// ↖
		MC_QuestDef.E_MOVE_DIR.DEAD_END,	// ない
		MC_QuestDef.E_MOVE_DIR.DEAD_END,	// ない
		MC_QuestDef.E_MOVE_DIR.DEAD_END,	// ない
		MC_QuestDef.E_MOVE_DIR.L_UP,		// ↙
		MC_QuestDef.E_MOVE_DIR.DEAD_END,	// ない
		MC_QuestDef.E_MOVE_DIR.R_UP			// ↘
	};

	/// <summary>
	/// Map enemies in creation order, kept parallel to listEntry.
	/// </summary>
	private List<Enemy>			listEnemy;			// 敵リスト
	/// <summary>
	/// Ids in use, in the same order as listEnemy, so IndexOf(nId) is the group's listEnemy index;
	/// an unknown id yields -1 and the following list access throws.
	/// </summary>
	private List<int>			listEntry;			// 登録ID(排他用)
	/// <summary>
	/// Released ids, handed out again first-in-first-out by _createId.
	/// </summary>
	private List<int>			listEnpty;			// 空き(排他用)
	/// <summary>
	/// listEnemy index (not id) of the group now in battle. drawBattleEnemy sets it, and so does
	/// setParent while it restores statuses. Many private helpers index through it, and deleting an
	/// earlier group shifts the index.
	/// </summary>
	private int 				nBattleGroupIdx;	// 戦闘時のグループ
	private GameObject			goTarget;			// ターゲットオブジェクト
	/// <summary>
	/// Member index the player tapped, or -1 when nothing is selected.
	/// </summary>
	private int					nTargetEnemy;		// 選択されているターゲット敵
	// 戦闘フェーズのための処理内容
	private int					nAttackEnemy;		// 攻撃する番号
	/// <summary>
	/// Number of card slots a normal attack may pick from, copied by setAttackEnemy.
	/// </summary>
	private int					nCardCount;			// 使用されたカード数
	/// <summary>
	/// True while the enemy phase is still running. It is cleared when no member is left to act or
	/// the player is no longer alive.
	/// </summary>
	private bool				bEnemyAttack;		// 敵の攻撃処理が終わったか
	/// <summary>
	/// Effects in flight. It is incremented before each effect is created and decremented at the
	/// end of _charaAction; updateBattle waits for 0 before moving on.
	/// </summary>
	private int					nActCount;			// 実行中エフェクト数
	private E_ATTACK_MODE		eAttackMode;		// 攻撃モード
	// 速度
	private float				fSpd_CharaMove;		// キャラクター移動
	private float				fSpd_Atk;			// 攻撃
	private float				fSpd_SkillNormal;	// スキル通常発動
	private float				fSpd_SkillRepeat;	// スキル複数回発動
	private float				fSpd_Dead;			// 死亡演出
	/// <summary>
	/// When false, a normal attack spawns an "EnemyNormal" effect and the member stays in place.
	/// When true, no effect is created and updateBattle moves the model toward the target instead.
	/// </summary>
	private bool				NORMAL_ATK_BODY_BLOW;	// 通常攻撃を体当たりにするか

	// コンストラクタ
	public MC_QuestEnemy() {
		listEnemy = new List<Enemy>();
		listEntry = new List<int>();
		listEnpty = new List<int>();
	}

	// デストラクタ
	~MC_QuestEnemy() {
		listEnemy = null;
		listEntry = null;
		listEnpty = null;
	}

	//登録ID
	private	int	_createId() {
		int					nId;

		if(0 == listEnpty.Count) {
			// 空きがないため、新規登録
			nId = listEntry.Count+1;
		} else {
			// 空きIDを使用
			nId = listEnpty[0];
			listEnpty.RemoveAt(0);
		}

		listEntry.Add(nId);

		return nId;
	}

	// 登録リストから削除ID
	private void _removeId(int nId) {
		// deleteEnemy reads IndexOf before calling this, because removing the id changes the list
		// positions.
		listEntry.Remove(nId);
		listEnpty.Add(nId);
	}

	// 攻撃する敵の指定
	public void	_setAttackEnemy(int nId, int nAttackDestination) {
		int						i, nIdx;
		BattleEnemy				enemy;	

		bool bFirstAttack = eAttackMode == E_ATTACK_MODE.FIRST_ATTACK;
		bool bFirstSkill = eAttackMode == E_ATTACK_MODE.FIRST_SKILL;

		// The group comes from nId here, but _useSkill and _charaAction go through
		// nBattleGroupIdx, so both must name the same group.
		nIdx = listEntry.IndexOf(nId);
		for(i=nAttackEnemy; i<listEnemy[nIdx].listBattleEnemy.Count; i++) {
			if((0 < listEnemy[nIdx].listBattleEnemy[i].cL_TempEnemyDetail.HP) || MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.FREEZE, listEnemy[nIdx].listBattleEnemy[i].listL_CastStatus)) {
				// 生きている
				if((!bFirstAttack && !bFirstSkill) || bFirstAttack && 0 < listEnemy[nIdx].listBattleEnemy[i].cL_TempEnemyDetail.FIRST_ATTACK || bFirstSkill && (0 < listEnemy[nIdx].listBattleEnemy[i].cL_TempEnemyDetail.FIRST_SKILL_ID || listEnemy[nIdx].listBattleEnemy[i].eBattleState == E_BATTLE_STATE.FIRST_SKILL)) {
					nAttackEnemy = i;
					break;
				}
			}
		}
		//全滅ならば処理終了
		if(i == listEnemy[nIdx].listBattleEnemy.Count) {
			bEnemyAttack = false;
			return ;
		}

		// Example: three members with member 0 still cooling down; nAttackEnemy becomes 1 and the
		// method recurses. Running past the last member, or a dead player, ends the phase instead.
		if(!bFirstAttack && !bFirstSkill) {
			// クールタイムが残っているならば次のキャラクターをチェック
			if(0 < listEnemy[nIdx].listBattleEnemy[nAttackEnemy].nCoolTime || MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.FREEZE, listEnemy[nIdx].listBattleEnemy[nAttackEnemy].listL_CastStatus)) {
				nAttackEnemy++;
				if(listEnemy[nIdx].listBattleEnemy.Count <= nAttackEnemy || !cQuest.isAlivePlayer()) {
					bEnemyAttack = false;
				}else{
					_setAttackEnemy(nId, nAttackEnemy);
				}
				return ;
			}
		}

		enemy = listEnemy[nIdx].listBattleEnemy[nAttackEnemy];
		// The telop shows only for the first entry's first repeat. The 0.3 s added to
		// fMoveStartTime delays the updateBattle timer, and clearing FIRST_SKILL_ID makes
		// isFirstSkill stop counting this member.
		if(bFirstSkill) {
			// 初回使用スキル使用ならば
			if(enemy.nUsedSkill == 0 && enemy.nFrequencyCount == 0) {
				// テロップ
				cQuest.playTelop(MC_Telop.E_TELOP.NONE, string.Empty, null, enemy.clistL_FirstSkill[0].SKILL_NAME);
			}
			enemy.eBattleState = E_BATTLE_STATE.FIRST_SKILL;
			enemy.cL_TempEnemyDetail.FIRST_SKILL_ID = 0;
			enemy.fMoveStartTime = Time.time + 0.3f;
			_useSkill(nAttackEnemy, enemy.clistL_FirstSkill[enemy.nUsedSkill]);
			return;
		}else if(enemy.bUseSkill) {
			// スキル使用ならば
			if(enemy.nUsedSkill == 0 && enemy.nFrequencyCount == 0) {
				// テロップ
				cQuest.playTelop(MC_Telop.E_TELOP.NONE, string.Empty, null, enemy.clistL_Skill[0].SKILL_NAME);
			}
			enemy.eBattleState = E_BATTLE_STATE.SKILL;
			enemy.fMoveStartTime = Time.time + 0.3f;
			_useSkill(nAttackEnemy, enemy.clistL_Skill[enemy.nUsedSkill]);
			return;
		}

		// 通常攻撃
		listEnemy[nIdx].listBattleEnemy[nAttackEnemy].eBattleState = E_BATTLE_STATE.ATTACK;
		// Clearing FIRST_ATTACK makes the opening attack one-time; isFirstAttack no longer reports
		// this member.
		listEnemy[nIdx].listBattleEnemy[nAttackEnemy].fMoveStartTime = Time.time;
		listEnemy[nIdx].listBattleEnemy[nAttackEnemy].cL_TempEnemyDetail.FIRST_ATTACK = 0;

		// 攻撃位置
		enemy.nAtkPoint.Clear();
		// A card is drawn at random. If the draw reaches nCardCount it is drawn again with the
		// upper bound lowered by one, so the index stays within the card slots. Example:
		// nCardCount 3 and a first draw of 3 leads to a redraw below 3.
		if(0 < nCardCount) {
			// 残っているカードからランダムに選択
			int						nRand;
			nRand = MC_BattleMaster.getRandom(0, nCardCount);
			if(nCardCount <= nRand) {
				nRand = MC_BattleMaster.getRandom(0, nCardCount-1);
			}
			// カードIDは0始まりだが、DBのIDは1始まり
			enemy.nAtkPoint.Add(cQuest.cBattle.listAtkCardId[nRand]+1);
		} else {
			// With no cards left the target is 0, which getEnemyAttackPoint receives unchanged.
			enemy.nAtkPoint.Add(0);
		}

		// 一旦移動は無しにする
		enemy.vecPosSt = Vector3.zero;
		// vecPosEd is the offset from the waiting spot to the target point. updateBattle
		// interpolates toward it only when NORMAL_ATK_BODY_BLOW is set.
		enemy.vecPosEd = cQuest.getEnemyAttackPoint(enemy.nAtkPoint[0])-enemy.vecPosWait;
		// Counts the hit that the effect's _charaAction callback will later remove; the ATTACK
		// state waits for it.
		nActCount++;

		// In body-blow mode no effect is created. Otherwise the effect starts at the member's
		// PositionSizeChange child and flies to the target point, and its callback gets a null
		// skill, so _charaAction treats it as a plain attack.
		if(NORMAL_ATK_BODY_BLOW) {
			return ;
		}

		// エフェクト発生
		cQuest.cBattleEffect.create("EnemyNormal", enemy.goBattleEnemy.transform.Find("PositionSizeChange").position,
								cQuest.getEnemyAttackPoint(enemy.nAtkPoint[0]),
								nAttackEnemy, MC_QuestDef.E_CHARA_TYPE.CARD, enemy.nAtkPoint[0],
								null,// MasterTempSkill
								false,// bCounter
								true,// bAct
								_charaAction,// MC_BattleEffect.OnCharaAction()
								cQuest.getEnemyAttack_toPlayerObj(enemy.nAtkPoint[0]));
		return ;
	}

	// 反撃
	private void _counterEnemy(int nIdx, int nAtkIdx, L_TEMP_CAST_STATUS cLCastStatus) {
		// Runs a counter with the skill named by the status's SKILL_GROWTH_ID and SKILL_LV.
		// bCounter true sends _charaAction into its counter branch, and nAtkIdx is the value
		// damageEnemy stored in nCounterIdx.
		listEnemy[nBattleGroupIdx].listBattleEnemy[nIdx].eBattleState = E_BATTLE_STATE.COUNTER;
		Vector3 vecBattleEnemyPos   = listEnemy[nBattleGroupIdx].listBattleEnemy[nIdx].goBattleEnemy.transform.Find("PositionSizeChange").position;
		GameObject goBattleEnemyObj = cQuest.getEnemyAttack_toPlayerObj(nAtkIdx);
		// スキルを取得
		L_TEMP_SKILL cLSkill = cQuest.getTempSkill(cLCastStatus.SKILL_GROWTH_ID, cLCastStatus.SKILL_LV);

		nActCount++;
		// エフェクト発生
		cQuest.cBattleEffect.create("EnemyNormal", vecBattleEnemyPos,
								cQuest.getEnemyAttackPoint(nAtkIdx), nIdx,
								MC_QuestDef.E_CHARA_TYPE.CARD, nAtkIdx,
								cLSkill,// MasterTempSkill
								true,// bCounter
								true,// bAct
								_charaAction,// MC_BattleEffect.OnCharaAction()
								goBattleEnemyObj);
	}

	// スキル使用
	private void _useSkill(int nUseEnemyIdx, L_TEMP_SKILL cSkill) {
		// Creates one effect per target, and only the first effect in each list gets bAct true.
		// Targets are chosen only on the first repeat: enemy-side types (EVE_ENEMY, EVE_ENEMY_RAN,
		// SELF and the enemy half of SELF_ENEMY) go to listWork, and the rest go to nAtkPoint. On
		// later repeats listWork stays empty, so only the kept player-side targets are hit again.
		int						j;
		BattleEnemy				enemy;
		Vector3					vecBattleEnemyPos;
		GameObject				goBattleEnemyObj;
		List<int>				listWork = new List<int>();
		List<int>				listAtkNum;
		// Dictionary indexer, so a TARGET_SET_ID missing from dicTargetSetid throws
		// KeyNotFoundException.
		List<int>				listTargetNum = cQuest.dicTargetSetid[cSkill.TARGET_SET_ID];

		enemy = listEnemy[nBattleGroupIdx].listBattleEnemy[nUseEnemyIdx];
		if(enemy.nFrequencyCount == 0) {
			// 攻撃位置
			enemy.nAtkPoint.Clear();
			for(j=0; j<listTargetNum.Count; j++) {
				if(listTargetNum[j] == (int)MC_QuestDef.E_TARGET_TYPE.EVE_ENEMY	// 自分以外の敵全員
				|| listTargetNum[j] == (int)MC_QuestDef.E_TARGET_TYPE.EVE_ENEMY_RAN // 自分以外の敵ランダム
				|| listTargetNum[j] == (int)MC_QuestDef.E_TARGET_TYPE.SELF) {	// 自分
					listAtkNum = cQuest.getTargetEnemy((MC_QuestDef.E_TARGET_TYPE)listTargetNum[j], (MC_QuestDef.E_TARGET_RANGE)cSkill.TARGET_AMOUNT_TYPE, MC_QuestDef.E_TARGET_SEARCH_TYPE.RANDOM);
					listWork.AddRange(listAtkNum);
				} else if (listTargetNum[j] == (int)MC_QuestDef.E_TARGET_TYPE.SELF_ENEMY) {   // 自分及び自分以外の敵ランダム
					listAtkNum = cQuest.getTargetEnemy((MC_QuestDef.E_TARGET_TYPE)listTargetNum[j], (MC_QuestDef.E_TARGET_RANGE)cSkill.TARGET_AMOUNT_TYPE, MC_QuestDef.E_TARGET_SEARCH_TYPE.RANDOM);
					listWork.AddRange(listAtkNum);
					listAtkNum = cQuest.getTargetPlayer((MC_QuestDef.E_TARGET_TYPE)listTargetNum[j], (MC_QuestDef.E_TARGET_RANGE)cSkill.TARGET_AMOUNT_TYPE);
					enemy.nAtkPoint.AddRange(listAtkNum);
				} else {
					listAtkNum = cQuest.getTargetPlayer((MC_QuestDef.E_TARGET_TYPE)listTargetNum[j], (MC_QuestDef.E_TARGET_RANGE)cSkill.TARGET_AMOUNT_TYPE);
					enemy.nAtkPoint.AddRange(listAtkNum);
				}
			}
		}
		vecBattleEnemyPos = enemy.goBattleEnemy.transform.Find("PositionSizeChange").position;
		// One is added to each stored target when it is looked up and passed to the effect,
		// matching the plus-one ids that normal attacks store.
		for(j=0; j<enemy.nAtkPoint.Count; j++) {
			nActCount++;
			// エフェクト発生
			goBattleEnemyObj = null;
			if(cSkill.SKILL_TYPE == 1 || cSkill.SKILL_TYPE == 11) {
				goBattleEnemyObj = cQuest.getEnemyAttack_toPlayerObj(enemy.nAtkPoint[j]+1);
			}
			cQuest.cBattleEffect.create(cSkill.EFFECT_ID, vecBattleEnemyPos,
									cQuest.getEnemyAttackPoint(enemy.nAtkPoint[j]+1), nUseEnemyIdx,
									MC_QuestDef.E_CHARA_TYPE.CARD, enemy.nAtkPoint[j]+1,
									cSkill,// MasterTempSkill
									false,// bCounter
									(j<1) ? true : false,// bAct
									_charaAction,// MC_BattleEffect.OnCharaAction()
									goBattleEnemyObj);
		}
		// Enemy targets are placed through cQuest.cEnemy.getWorldPos with the encounter id, and
		// use E_CHARA_TYPE.ENEMY so _charaAction sends them to the enemy-side handlers.
		for(j=0; j<listWork.Count; j++) {
			nActCount++;
			// エフェクト発生
			goBattleEnemyObj = null;
			if(cSkill.SKILL_TYPE == 1) {
				goBattleEnemyObj  = cQuest.getTarget_BattleEnemyObj(listWork[j]);
			}
			cQuest.cBattleEffect.create(cSkill.EFFECT_ID, vecBattleEnemyPos,
									cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, listWork[j]), nUseEnemyIdx,
									MC_QuestDef.E_CHARA_TYPE.ENEMY, listWork[j],
									cSkill,// MasterTempSkill
									false,// bCounter
									(j<1) ? true : false,// bAct
									_charaAction,// MC_BattleEffect.OnCharaAction()
									goBattleEnemyObj);
		}
	}

	// コールバック:　効果発生実行
	private void _charaAction(int nCharaIdx, MC_QuestDef.E_CHARA_TYPE eTarget, int nTarget, L_TEMP_SKILL cLSkill = null, bool bCounter = false)
	{
		// Effect-hit callback, called once per effect. Card targets first pass a hit check on the
		// attacker's own statuses and show MISS on failure. A null skill is a plain ATT attack
		// with buffs, bCounter is a counter skill, and anything else is dispatched by SKILL_TYPE.
		// nActCount is decremented on every path, including a miss.
		float					fEffectValue;
		int						nDamageAttr;
		BattleEnemy				enemy = listEnemy[nBattleGroupIdx].listBattleEnemy[nCharaIdx];

		if(eTarget == MC_QuestDef.E_CHARA_TYPE.CARD && !MC_BattleMaster.isHitAttack(enemy.listL_CastStatus)) {
			// 回避率からハズレを算出
			cQuest.cFryMess.create(MC_QuestDef.FRY_MESS_MISS
								, cQuest.getEnemyAttackPoint(nTarget), MC_QuestFryMess.E_DRAW_PATTERN.RANDOM_MOVE, 0.5f, 32, 0.5f, MC_QuestFryMess.E_FONT_COLOR.NORMAL);
		} else if(cLSkill == null) {
			// 単純な攻撃
			_attackHit_normal(MC_QuestDef.E_ATK_TYPE.NORMAL, nCharaIdx, eTarget, nTarget, enemy.cL_TempEnemyDetail.ATT, enemy.cL_TempEnemyDetail.ATTRIBUTE_TYPE, 0, true, true);
		} else if(bCounter) {
			// 反撃スキルの攻撃
			enemy.fBaseParamMin = getBaseParamater(nCharaIdx, cLSkill, 0, MC_QuestDef.E_CHARA_TYPE.ENEMY, nTarget);
			enemy.fBaseParamMax = getBaseParamater(nCharaIdx, cLSkill, 1, MC_QuestDef.E_CHARA_TYPE.ENEMY, nTarget);
			// 範囲に対して任意値を取得
			fEffectValue = MC_BattleMaster.getRandom((int)enemy.fBaseParamMin, (int)enemy.fBaseParamMax);
			// The value is rolled between the truncated min and max. Example: min 100, max 120,
			// roll 110; with IS_PERCENTAGE and a percentage roll of 90, 110*0.9 gives 99. In this
			// branch the percentage step is skipped when the roll is 0 or less.
			enemy.fSkillEffectValue = fEffectValue;
			// 効果値に対してパーセント効果があれば、再増減
			if(cLSkill.IS_PERCENTAGE == 1 && fEffectValue > 0) {
				fEffectValue *= (float)MC_BattleMaster.getRandom(cLSkill.VALUE_RANGE_MIN, cLSkill.VALUE_RANGE_MAX)/100.0f;
			}

			// Counter hits pass COUNTER as the attack type and false for both the counter and buff
			// flags; damageEnemy starts a counter only when its bCounter argument is true, so a
			// counter never triggers another counter on an enemy.
			if(cLSkill.IS_FIXED_VALUE == 0) {
				// ダメージ計算(相手の防御力を加味)
				enemy.fSkillEffectValue = _attackHit_normal(MC_QuestDef.E_ATK_TYPE.COUNTER, nCharaIdx, eTarget, nTarget, (int)fEffectValue, enemy.cL_TempEnemyDetail.ATTRIBUTE_TYPE, cLSkill.IS_IGNORE_DEFENCE, false, false);
			} else {
				// 固定ダメージ計算
				enemy.fSkillEffectValue = _attackHit_fixing(MC_QuestDef.E_ATK_TYPE.COUNTER, nCharaIdx, eTarget, nTarget, (int)fEffectValue, enemy.cL_TempEnemyDetail.ATTRIBUTE_TYPE, cLSkill.IS_IGNORE_DEFENCE, false);
			}
		} else {
			// スキルの効果発揮
			enemy.fBaseParamMin = getBaseParamater(nCharaIdx, cLSkill, 0, eTarget, nTarget);
			enemy.fBaseParamMax = getBaseParamater(nCharaIdx, cLSkill, 1, eTarget, nTarget);
			// 範囲に対して任意値を取得
			fEffectValue = MC_BattleMaster.getRandom((int)enemy.fBaseParamMin, (int)enemy.fBaseParamMax);
			// The raw roll is stored first; attack branches overwrite it with the final damage,
			// and status branches overwrite it with addCastStatus's return value.
			enemy.fSkillEffectValue = fEffectValue;

			switch((MC_QuestDef.E_SKILL)cLSkill.SKILL_TYPE) {
			case MC_QuestDef.E_SKILL.ATK:			// 攻撃
			case MC_QuestDef.E_SKILL.REPEAT_ATTACK:	// 連続攻撃
				// ATTRIBUTE_TYPE 99 means the caster's own attribute is used for the damage.
				if(cLSkill.ATTRIBUTE_TYPE == 99) {
					nDamageAttr = enemy.cL_TempEnemyDetail.ATTRIBUTE_TYPE;
				} else {
					nDamageAttr = cLSkill.ATTRIBUTE_TYPE;
				}
				// 効果値に対してパーセント効果があれば、再増減
				if(cLSkill.IS_PERCENTAGE == 1) {
					fEffectValue *= (float)MC_BattleMaster.getRandom(cLSkill.VALUE_RANGE_MIN, cLSkill.VALUE_RANGE_MAX)/100.0f;
				}
				// Unlike the counter branch, skill hits pass bBafBonus true, so the caster's
				// attack statuses adjust the rolled value.
				if(cLSkill.IS_FIXED_VALUE == 0) {
					// ダメージ計算(相手の防御力を加味)
					enemy.fSkillEffectValue = _attackHit_normal(MC_QuestDef.E_ATK_TYPE.SKILL, nCharaIdx, eTarget, nTarget, (int)fEffectValue, nDamageAttr, cLSkill.IS_IGNORE_DEFENCE, false, true);
				} else {
					// 固定ダメージ計算
					enemy.fSkillEffectValue = _attackHit_fixing(MC_QuestDef.E_ATK_TYPE.SKILL, nCharaIdx, eTarget, nTarget, (int)fEffectValue, nDamageAttr, cLSkill.IS_IGNORE_DEFENCE, false);
				}
				break ;
			case MC_QuestDef.E_SKILL.HEAL:		// 回復スキル
				// 効果値に対してパーセント効果があれば、再増減
				if(cLSkill.IS_PERCENTAGE == 1) {
					fEffectValue *= (float)MC_BattleMaster.getRandom(cLSkill.VALUE_RANGE_MIN, cLSkill.VALUE_RANGE_MAX)/100.0f;
				}
				// 味方回復
				heal_Enemy(nTarget, (int)fEffectValue);
				break ;
			// plusCoolTime_Enemy subtracts from TEMP_COOL_TIME, so a positive value lengthens the
			// wait. ADD_COOLTIME_INVALID guards only this increase, not MINUS_COOLTIME. Card
			// targets are one-based: status lookup and world position use nTarget-1, while
			// plusCoolTime_Card gets nTarget.
			case MC_QuestDef.E_SKILL.PLUS_COOLTIME:	// クールタイム＋
				enemy.fSkillEffectValue = fEffectValue;
				if(eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY) {
					// クールタイム無効
					if(MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.ADD_COOLTIME_INVALID, getCastStatus(cQuest.cBattle.nEncounterEnemyId, nTarget))) {
						// 効果無し
						cQuest.playEffectGuard(cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, nTarget), MC_QuestDef.FEY_MESS_COOLTIME);
					} else {
						plusCoolTime_Enemy(nTarget, (int)fEffectValue);
					}
				} else {
					// クールタイム無効
					if(MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.ADD_COOLTIME_INVALID, cQuest.cQuestDeck.getCardCastStatus(nTarget-1))) {
						// 効果無し
						cQuest.playEffectGuard(cQuest.cQuestDeck.getBattleCardWorldPos(nTarget-1), MC_QuestDef.FEY_MESS_COOLTIME);
					} else {
						cQuest.cQuestDeck.plusCoolTime_Card(nTarget, (int)fEffectValue);
					}
				}
				break ;
			// The value is negated and goes through the same function as PLUS_COOLTIME, which
			// shortens the wait.
			case MC_QuestDef.E_SKILL.MINUS_COOLTIME:// クールタイムー
				enemy.fSkillEffectValue = fEffectValue;
				if(eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY) {
					plusCoolTime_Enemy(nTarget, (int)-fEffectValue);
				} else {
					cQuest.cQuestDeck.plusCoolTime_Card(nTarget, (int)-fEffectValue);
				}
				break ;
			// Skill-point changes are not clamped here; _updateSkillPoint decides afterwards
			// whether the skill is armed.
			case MC_QuestDef.E_SKILL.PLUS_SKILLPOINT:// スキルポイント＋
				enemy.fSkillEffectValue = fEffectValue;
				if(eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY) {
					plusSkillPoint_Enemy(nTarget, (int)fEffectValue);
				} else {
					cQuest.cQuestDeck.plusSkillPoint_Card(nTarget, (int)fEffectValue);
				}
				break ;
			case MC_QuestDef.E_SKILL.MINUS_SKILLPOINT:// スキルポイントー
				enemy.fSkillEffectValue = fEffectValue;
				if(eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY) {
					plusSkillPoint_Enemy(nTarget, (int)-fEffectValue);
				} else {
					cQuest.cQuestDeck.plusSkillPoint_Card(nTarget, (int)-fEffectValue);
				}
				break ;
			// Buff and debuff release go to this class's releaseCastStatus for enemy targets and
			// to the deck's for cards.
			case MC_QuestDef.E_SKILL.BUFF_RELEASE:// バフ解除
				if(eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY) {
					releaseCastStatus(nTarget, MC_QuestDef.E_CAST_STATUS.BUFF);
				} else {
					cQuest.cQuestDeck.releaseCastStatus(nTarget, MC_QuestDef.E_CAST_STATUS.BUFF);
				}
				break ;
			case MC_QuestDef.E_SKILL.DEBUFF_RELEASE:// デバフ解除
				if(eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY) {
					releaseCastStatus(nTarget, MC_QuestDef.E_CAST_STATUS.DEBUFF);
				} else {
					cQuest.cQuestDeck.releaseCastStatus(nTarget, MC_QuestDef.E_CAST_STATUS.DEBUFF);
				}
				break ;
			// All status-type skills are handed to MC_BattleMaster.addCastStatus with
			// _addCastStatus as callback. DURATION and NORMALIZE_PROBABILITY are strings, and
			// int.Parse throws on non-numeric text.
			case MC_QuestDef.E_SKILL.BUFF:				// バフスキル
			case MC_QuestDef.E_SKILL.DEBUFF:			// デバスキル
			case MC_QuestDef.E_SKILL.COUNTER_ATTACK:	// 「反撃」
			case MC_QuestDef.E_SKILL.POISON:			// 毒
			case MC_QuestDef.E_SKILL.DEADLY_POISON:		// 猛毒
			case MC_QuestDef.E_SKILL.FREEZE:			// 「氷結」
			case MC_QuestDef.E_SKILL.DARKNESS:			// 「暗闇」
			case MC_QuestDef.E_SKILL.ATK_ZERO:			// 「攻撃ゼロ」
			case MC_QuestDef.E_SKILL.DEF_ZERO:			// 「防御ゼロ」
			case MC_QuestDef.E_SKILL.NOMAL_ATK_INVALID:	// 「通常攻撃無効」
			case MC_QuestDef.E_SKILL.SKILL_ATK_INVALID:	// 「攻撃スキル無効」
			case MC_QuestDef.E_SKILL.BUFF_INVALID:		// 「バフ無効」
			case MC_QuestDef.E_SKILL.DEBUFF_INVALID:	// 「デバフ無効」
			case MC_QuestDef.E_SKILL.FREEZE_INVALID:	// 「氷結無効」
			case MC_QuestDef.E_SKILL.ADD_COOLTIME_INVALID:	// 「攻撃クールタイム無効」
				enemy.fSkillEffectValue = MC_BattleMaster.addCastStatus(eTarget, cQuest.cBattle.nEncounterEnemyId, nTarget
																	, cLSkill.SKILL_GROWTH_ID, (int)cLSkill.SKILL_LV
																	, (MC_QuestDef.E_SKILL)cLSkill.SKILL_TYPE, (MC_QuestDef.E_SKILL_TARGET_PARAM_TYPE)cLSkill.TARGET_PARAMATER
																	, fEffectValue, cLSkill.VALUE_RANGE_MIN, cLSkill.VALUE_RANGE_MAX
																	, enemy.fSkillEffectValue
																	, cLSkill.IS_PERCENTAGE, int.Parse(cLSkill.DURATION), int.Parse(cLSkill.NORMALIZE_PROBABILITY)
																	, _addCastStatus);
				break ;
			}
		}
		// Pairs with the increment made when the effect was created; updateBattle states wait for
		// this count to reach 0.
		nActCount--;
	}

	// 基礎値の取得
	private float _getBaseParamater(int nIdx, L_TEMP_SKILL cLSkill) {
		// Reads one stat of member nIdx in the current group. Unknown base types give 0, and
		// SET_VALUE uses only VALUE_RANGE_MIN. Examples: HP_GAP with HP_MAX 500 and HP 320 gives
		// 180; SKILL_POINT_GAP with trigger 5 and points 2 gives 3.
		float					fBaseParam = 0.0f;
		BattleEnemy				enemy = listEnemy[nBattleGroupIdx].listBattleEnemy[nIdx];

		switch((MC_QuestDef.E_SKILL_PARAM_BASE_TYPE)cLSkill.BASE_PARAMATER) {
		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SET_VALUE:		// 設定値
			fBaseParam = cLSkill.VALUE_RANGE_MIN;
			break ;
		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.DEF	:		// 防御
			fBaseParam = enemy.cL_TempEnemyDetail.DEF;
			break ;
		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.ATK	:		// 攻撃
			fBaseParam = enemy.cL_TempEnemyDetail.ATT;
			break ;
		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_VALUE:	// 前スキルの値
			fBaseParam = enemy.fSkillEffectValue;
			break ;
		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.DAMAGE:		// ダメージ
			fBaseParam = enemy.nDamageValue;
			break ;
		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.MAX_HP:		// 最大HP
			fBaseParam = enemy.cL_TempEnemyDetail.HP_MAX;
			break ;
		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.HP:			// 現在HP
			fBaseParam = enemy.cL_TempEnemyDetail.HP;
			break ;
		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.HP_GAP:		// HP差
			fBaseParam = enemy.cL_TempEnemyDetail.HP_MAX - enemy.cL_TempEnemyDetail.HP;
			break ;
		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_TRIGGER:	// スキル必要数
			fBaseParam = enemy.cL_TempEnemyDetail.SKILL_TRIGGER;
			break ;
		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_POINT:	// スキルポイント
			fBaseParam = enemy.cL_TempEnemyDetail.SKILL_POINT;
			break ;
		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_POINT_GAP:	// スキルポイント差分
			fBaseParam = enemy.cL_TempEnemyDetail.SKILL_TRIGGER - enemy.cL_TempEnemyDetail.SKILL_POINT;
			break ;
		}
		return fBaseParam;
	}

	// 共通ダメージ式
	public int	_attackHit_normal(MC_QuestDef.E_ATK_TYPE eAtkType, int nAtkIdx, MC_QuestDef.E_CHARA_TYPE eCharaType, int nTargetIdx, int nAtk, int nDamageAttr, int nIgnoreDefence, bool bEnableCounter, bool bBafBonus) {
		// Applies buffs to attack if asked, takes target defense unless ignored, applies the
		// attribute ratio, clamps the result to 1..cQuest.nMaxDamage, and hands it to
		// cQuest.damageEnemy or damagePlayer. The clamped value is returned. Examples with
		// nMaxDamage 9999: a computed 12000 gives 9999, and a computed -5 gives 1.
		int						nDefense, nDamage = 0;
		Vector3					pos;
		BattleEnemy				enemy = listEnemy[nBattleGroupIdx].listBattleEnemy[nAtkIdx];
		float					fAttr=1.0f;

		// バフ補正する場合
		if(bBafBonus) {
			// 攻撃力にキャストステータスの加算補正
			nAtk = MC_BattleMaster.getAttack(nAtk, enemy.listL_CastStatus);
		}

		// Enemy targets read defense and attribute through cQuest with the member index; the other
		// branch treats nTargetIdx as a player slot.
		if(eCharaType == MC_QuestDef.E_CHARA_TYPE.ENEMY) {
			// 防御力計算
			if(nIgnoreDefence == 0) {
				nDefense = cQuest.getEnemyDefValue(nTargetIdx);
			}else{
				nDefense = 0;
			}

			// 攻撃属性の相性判定
			fAttr  = cQuest.getAttribute_Ratio(nDamageAttr, cQuest.getEnemyAttributeType(nTargetIdx));

			// 通常ダメージ計算
			nDamage = MC_BattleMaster.mathDamageValue(nAtk, nDefense, 0.0f, false, fAttr);
			if(nDamage <= 0) {
				nDamage = 1;
			}
			if(cQuest.nMaxDamage <= nDamage) {
				nDamage = cQuest.nMaxDamage;
			}

			// ダメージ確定
			cQuest.damageEnemy(nAtkIdx, nTargetIdx, nDamage, eAtkType, fAttr, bEnableCounter, false);
			pos = cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, nTargetIdx);
		} else {
			// 防御力計算
			if(nIgnoreDefence == 0) {
				nDefense = cQuest.getPlayerDefValue(nTargetIdx);
			}else{
				nDefense = 0;
			}

			// 攻撃属性の相性判定
			fAttr = cQuest.getAttribute_Ratio(nDamageAttr, cQuest.getPlayerAttributeType(nTargetIdx));

			// 通常ダメージ計算
			nDamage = MC_BattleMaster.mathDamageValue(nAtk, nDefense, 0.0f, false, fAttr);
			if(nDamage <= 0) {
				nDamage = 1;
			}
			if(cQuest.nMaxDamage <= nDamage) {
				nDamage = cQuest.nMaxDamage;
			}

			// ダメージ確定
			cQuest.damagePlayer(nAtkIdx, nTargetIdx, nDamage, eAtkType, fAttr, bEnableCounter, false);
			pos = cQuest.getEnemyAttackPoint(nTargetIdx);
		}
		return nDamage;
	}

	// 固定ダメージ式
	public int		_attackHit_fixing(MC_QuestDef.E_ATK_TYPE eAtkType, int nAtkIdx, MC_QuestDef.E_CHARA_TYPE eCharaType, int nTargetIdx, int nDamage, int nDamageAttr, int nIgnoreDefence, bool bEnableCounter) {
		// Fixed-damage version: no buff adjustment, the attribute ratio stays 1.0, and the lower
		// clamp is 0 instead of 1, so defense can cancel the hit.
		int						nDefense, nResultDamage = 0;
		Vector3					pos;
		BattleEnemy				enemy = listEnemy[nBattleGroupIdx].listBattleEnemy[nAtkIdx];
		float					fAttr=1.0f;

		if(eCharaType == MC_QuestDef.E_CHARA_TYPE.ENEMY) {
			// 防御力計算
			if(nIgnoreDefence == 0) {
				nDefense = cQuest.getEnemyDefValue(nTargetIdx);
			}else{
				nDefense = 0;
			}

			// 固定ダメージ計算
			nResultDamage = MC_BattleMaster.mathDamageValue_fixing(nDamage, nDefense, false, fAttr);
			if(nResultDamage < 0) {
				nResultDamage = 0;
			}
			if(cQuest.nMaxDamage <= nResultDamage) {
				nResultDamage = cQuest.nMaxDamage;
			}

			// ダメージ確定
			cQuest.damageEnemy(nAtkIdx, nTargetIdx, nResultDamage, eAtkType, fAttr, bEnableCounter, false);
			pos = cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, nTargetIdx);
		} else {
			// 防御力計算
			if(nIgnoreDefence == 0) {
				nDefense = cQuest.getPlayerDefValue(nTargetIdx);
			}else{
				nDefense = 0;
			}

			// 固定ダメージ計算
			nResultDamage = MC_BattleMaster.mathDamageValue_fixing(nDamage, nDefense, false, fAttr);
			if(nResultDamage < 0) {
				nResultDamage = 0;
			}
			if(cQuest.nMaxDamage <= nResultDamage) {
				nResultDamage = cQuest.nMaxDamage;
			}

			// ダメージ確定
			cQuest.damagePlayer(nAtkIdx, nTargetIdx, nResultDamage, eAtkType, fAttr, bEnableCounter, false);
			pos = cQuest.getEnemyAttackPoint(nTargetIdx);
		}
		return nResultDamage;
	}

	// キャストステータスの追加
	// isSet:true = 初期設定
	private float _addCastStatus(int nIdx, L_TEMP_CAST_STATUS cLCastStatus, bool isSet = false) {
		// Adds one cast status and returns the ATK or DEF change it causes, or 0. CAST_CHARACTER 1
		// goes to the deck. For an enemy, unless isSet (used when setParent restores saved
		// statuses), some types roll a chance, invalid statuses block the type, and statuses 4 and
		// 5 exclude each other. Then the entry is stored, its icon stacked or created, and the
		// entry recorded in MC_GameData.
		int						nType;
		MC_BattleMaster.CastInfo cast = null;
		float					nUpDown = 0.0f;
		BattleEnemy				enemy;

		nType = cLCastStatus.CAST_CHARACTER;
		if(nType == 1) {
			// カード側
			return cQuest.cQuestDeck.addCastStatusCard(nIdx, cLCastStatus);
		}

		// Reads through nBattleGroupIdx, which is why setParent sets that field before restoring
		// statuses.
		enemy = listEnemy[nBattleGroupIdx].listBattleEnemy[nIdx];
		// 敵側
		if(!isSet) {
			// The listed types succeed only with a random percentage. Example: CAST_VALUE range
			// 30..50 and a draw of 40 pass 0.4 to checkprobability. On failure, MISS is shown only
			// during an encounter (nEncounterEnemyId above 0).
			if(cLCastStatus.CAST_STATUS == 4// 灼熱
			|| cLCastStatus.CAST_STATUS == 5// 氷結
			|| cLCastStatus.CAST_STATUS == 7// 黙殺(氷結+)
			|| cLCastStatus.CAST_STATUS == 12// 加重力
			|| cLCastStatus.CAST_STATUS == 13// 軽減
			|| cLCastStatus.CAST_STATUS == 14// 幻惑
			|| cLCastStatus.CAST_STATUS == 15// 火傷(ステータス異常)
			|| cLCastStatus.CAST_STATUS == 16// しびれ(ステータス異常)
			|| cLCastStatus.CAST_STATUS == 17// 発光(ステータス異常)
			) {
				// 付与率から成否抽選
				if(!MC_BattleMaster.checkprobability(((float)MC_BattleMaster.getRandom(cLCastStatus.CAST_VALUE_MIN, cLCastStatus.CAST_VALUE_MAX)/100.0f))) {
					if(0 < cQuest.cBattle.nEncounterEnemyId) {
						cQuest.cFryMess.create(MC_QuestDef.FRY_MESS_MISS
											, cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, nIdx), MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, 0.5f, 32, 0.5f, MC_QuestFryMess.E_FONT_COLOR.NORMAL);
					}
					// 効果なし
					return 0;
				}
			}

			// バフ不可(敵側)==true && バフ(敵側)==true
			// or デバフ不可(敵側)==true && デバフ(敵側)==true
			// or 氷結デバフ不可(敵側)==true && 氷結デバフ(敵側)==true
			if((MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.BUFF_INVALID, enemy.listL_CastStatus) && MC_BattleMaster.isBuffStatus((MC_QuestDef.E_CAST_STATUS)cLCastStatus.CAST_STATUS))
			|| (MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.DEBUFF_INVALID, enemy.listL_CastStatus) && MC_BattleMaster.isDebuffStatus((MC_QuestDef.E_CAST_STATUS)cLCastStatus.CAST_STATUS))
			|| (MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.FREEZE_INVALID, enemy.listL_CastStatus) && (cLCastStatus.CAST_STATUS == 7))) {
				// 効果なし
				cQuest.playEffectGuard(enemy.goBattleEnemy.transform.position, MC_QuestDef.CAST_STATUS_NAME[cLCastStatus.CAST_STATUS]+"\n");
				// The target already carries the matching invalid status, so a guard effect names
				// the blocked status and nothing is added.
				return 0;
			}

			// 「灼熱」補正
			if(cLCastStatus.CAST_STATUS == 4) {
				// 「氷結」をしていたら付与しない
				for(int i=0; i<enemy.listL_CastStatus.Count; i++) {
					// A status 4 is refused while any status 5 entry is present.
					if(enemy.listL_CastStatus[i].CAST_STATUS == 5) {
						// 効果なし
						return 0;
					}
				}
			}
			if(cLCastStatus.CAST_STATUS == 5) {
				// 「灼熱」をしていたら解除
				for(int i=0; i<enemy.listL_CastStatus.Count; i++) {
					if(enemy.listL_CastStatus[i].CAST_STATUS == 4) {
						// Adding status 5 ends any status 4 by setting its TURN to 0, and
						// _updateCastStatus removes expired entries and their icons.
						enemy.listL_CastStatus[i].TURN = 0;
						_updateCastStatus(nIdx);
					}
				}
			}
		}

		nType = cLCastStatus.CAST_STATUS;

		// Every application is stored as its own entry, while icons are shared: one icon per
		// status type, whose nStock counts its entries.
		enemy.listL_CastStatus.Add(cLCastStatus);

		for(int i=0; i<enemy.listCastStatusIcon.Count; i++) {
			if(enemy.listCastStatusIcon[i].nType == nType) {
				// 同じ状態発生中なのでストックのみ
				cast = enemy.listCastStatusIcon[i];
				cast.nStock++;
				// Reparenting to goBattleEnemy and then back to goCastStatus at the end of this
				// method makes the icon the last child, so the grid layout moves it to the end.
				cast.goIcon.transform.SetParent(enemy.goBattleEnemy.transform);
				break ;
			}
		}
		if(cast == null) {
			// ないので新規作成
			cast = new MC_BattleMaster.CastInfo();
			cast.nStock++;
			cast.nType = nType;
			// The new icon gets its own Canvas with overrideSorting on the "FG" layer so it draws
			// above the member model.
			cast.goIcon = GX_ugUtility.createImage(MC_QuestDef.ICON_CAST_STATUS[nType], enemy.goCastStatus, Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Quest", MC_QuestDef.ICON_CAST_STATUS[nType]));
			cast.goIcon.AddComponent<Canvas>();
			cast.goIcon.GetComponent<Canvas>().overrideSorting = true;
			cast.goIcon.GetComponent<Canvas>().sortingLayerName = "FG";
			cast.goIcon.GetComponent<Canvas>().sortingOrder = 1;
			enemy.listCastStatusIcon.Add(cast);
		} else {
			cast.goIcon.transform.SetParent(enemy.goCastStatus.transform);
		}

		if(0 < cQuest.cBattle.nEncounterEnemyId) {
			cQuest.cFryMess.create(MC_QuestDef.CAST_STATUS_NAME[cast.nType], cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, nIdx), MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, 0.5f, 24, 0.5f, MC_QuestFryMess.E_FONT_COLOR.NORMAL);
		}

		// GameData保存
		Singleton<MC_GameData>.getInstance.listL_TempCastStatus.Add(cLCastStatus);

		// Worked example: ATT 200 with a buff taking it to 260 returns 60, and a debuff to 150
		// returns 50; the result is an absolute value. Other types return 0.
		switch((MC_QuestDef.E_CAST_STATUS)cLCastStatus.CAST_STATUS) {
		case MC_QuestDef.E_CAST_STATUS.BUF_ATK:
		case MC_QuestDef.E_CAST_STATUS.DEB_ATK:
			// 攻撃力の加算値を取得 return (差分値)
			int	nAtkOrg, nAtkAdd;
			nAtkOrg = enemy.cL_TempEnemyDetail.ATT;
			List<L_TEMP_CAST_STATUS>	listStat = new List<L_TEMP_CAST_STATUS>();
			listStat.Add(cLCastStatus);
			nAtkAdd = MC_BattleMaster.getAttack(nAtkOrg, listStat);
			nUpDown = Mathf.Abs(enemy.cL_TempEnemyDetail.ATT - nAtkAdd);
			break ;
		case MC_QuestDef.E_CAST_STATUS.BUF_DEF:
		case MC_QuestDef.E_CAST_STATUS.DEB_DEF:
			// 防御力の加算値を取得
			int	nDefOrg, nDefAdd;
			nDefOrg = enemy.cL_TempEnemyDetail.DEF;
			listStat = new List<L_TEMP_CAST_STATUS>();
			listStat.Add(cLCastStatus);
			nDefAdd = MC_BattleMaster.getDefense(nDefOrg, listStat);
			nUpDown = Mathf.Abs(enemy.cL_TempEnemyDetail.DEF - nDefAdd);
			break ;
		}
		return nUpDown;
	}

	// 効果時間切れのチェック(1ターン経過)
	private void _updateCastStatus(int nIdx) {
		// Removes entries whose TURN is 0 or less, one per matching icon, lowering that icon's
		// stock and destroying it at 0. The j-- keeps the scan from skipping the entry that slides
		// into the removed slot. An entry with no icon of its type is never removed here.
		BattleEnemy				enemy = listEnemy[nBattleGroupIdx].listBattleEnemy[nIdx];
		for(int j=0; j<enemy.listL_CastStatus.Count; j++) {
			for(int k=0; k<enemy.listCastStatusIcon.Count; k++) {
				if(enemy.listCastStatusIcon[k].nType == enemy.listL_CastStatus[j].CAST_STATUS
				&& enemy.listL_CastStatus[j].TURN <= 0) {
					// 時間切れなのでストックを減らす
					enemy.listCastStatusIcon[k].nStock--;
					if(enemy.listCastStatusIcon[k].nStock <= 0) {
						// 状態を削除
						Object.Destroy(enemy.listCastStatusIcon[k].goIcon);
						enemy.listCastStatusIcon[k] = null;
						enemy.listCastStatusIcon.RemoveAt(k);
					}
					// 効果を削除
					enemy.listL_CastStatus.RemoveAt(j);
					j--;
					break ;
				}
			}
		}
	}

	// クールタイム
	private void _updateCoolTime(BattleEnemy enemy) {
		// Negative values from plusCoolTime_Enemy or goNextTurn are clamped to 0, which shows the
		// angry icon instead of the countdown.
		if(enemy.nCoolTime < 0) {
			enemy.nCoolTime = 0;
		}
		if(enemy.nCoolTime == 0) {
			// 怒り出す
			enemy.goAngry.SetActive(true);
			enemy.goCoolTime.SetActive(false);
		} else {
			// クールタイム表示
			enemy.goAngry.SetActive(false);
			enemy.goCoolTime.SetActive(true);
			enemy.goCoolTime.GetComponent<Text>().text = string.Format("あと{0}", enemy.nCoolTime);
		}
	}

	// スキルポイント
	private void _updateSkillPoint(BattleEnemy enemy) {
		// Arms the skill when the member has a SKILL_ID and SKILL_POINT has reached SKILL_TRIGGER,
		// and refreshes the point icons.
		int						i;

		// 条件が満たされればスキル使用する
		if(0 < enemy.cL_TempEnemyDetail.SKILL_ID && enemy.cL_TempEnemyDetail.SKILL_TRIGGER <= enemy.cL_TempEnemyDetail.SKILL_POINT) {
			// nUsedSkill is reset so the skill sequence starts from its first entry. With
			// SKILL_TRIGGER 0 the test is true whenever points are 0 or more, so the skill is
			// armed on every refresh.
			enemy.bUseSkill = true;
			enemy.nUsedSkill = 0;
		} else {
			enemy.bUseSkill = false;
		}

		if(enemy.cL_TempEnemyDetail.SKILL_ID == 0) {
			// スキルを使用しない
			return ;
		}
		// Trigger 0 uses the single icon made by addEnemy_battle, always shown on. Otherwise the
		// first SKILL_POINT icons are on; example: trigger 4 and 2 points give on, on, off, off.
		// Points beyond the trigger show nothing extra.
		if(enemy.cL_TempEnemyDetail.SKILL_TRIGGER == 0) {
			// 1つ丸ごと
			enemy.listSkillPoint[0].GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Quest", "Enemy_skill_icon_on.png");
		} else {
			// 分割
			for(i=0; i<enemy.cL_TempEnemyDetail.SKILL_TRIGGER; i++) {
				if(i < enemy.cL_TempEnemyDetail.SKILL_POINT) {
					enemy.listSkillPoint[i].GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Quest", "Enemy_skill_icon_on.png");
				} else {
					enemy.listSkillPoint[i].GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Quest", "Enemy_skill_icon_off.png");
				}
			}
		}
	}

	// 戦闘時の敵HPバー更新
	private void  _updateEnemyHP(int nIdx, int nTargetIdx) {
		// nIdx is a listEnemy index, not an id. Example: HP 300 of 1200 scales the bar's x to 0.25
		// and sends 0.25 to the Animator's "Hp" parameter when it has one.
		float					fHPRatio;	// ゲージの伸縮

		fHPRatio = (float)listEnemy[nIdx].listBattleEnemy[nTargetIdx].cL_TempEnemyDetail.HP / (float)listEnemy[nIdx].listBattleEnemy[nTargetIdx].cL_TempEnemyDetail.HP_MAX;
		listEnemy[nIdx].listBattleEnemy[nTargetIdx].goHPBar.transform.Find("Mask/Bar").localScale = new Vector3(fHPRatio, 1.0f, 1.0f);

		if(listEnemy[nIdx].listBattleEnemy[nTargetIdx].eWaitType == E_WAIT_TYPE.ANIM) {
			listEnemy[nIdx].listBattleEnemy[nTargetIdx].anim.SetFloat("Hp", fHPRatio);
		}
	}

	// 戦闘中の敵クリック
	private void	_onEnemyClick(GameObject go) {
		// Works only during the card-set phase. Every non-digit is stripped from the object name,
		// so "BattleEnemy_2" gives 2; tapping the selected member again clears the selection.
		int						nIdx;

		if(!cQuest.cBattle.isCardSetPhase()) {
			return ;
		}

		// オブジェクト名の数字を番号に変換
		nIdx = int.Parse(Regex.Replace(go.name, @"[^0-9]", ""));
		if(nIdx == nTargetEnemy) {
			// 選択を解除
			nTargetEnemy = -1;
			goTarget.SetActive(false);
		} else {
			// 選択
			nTargetEnemy = nIdx;
			goTarget.transform.position = go.transform.position;
			goTarget.SetActive(true);
		}
	}

	// 敵詳細表示
	private void _onEnemyDetail(GameObject go) {
		// Long-tap detail window, hooked up by setParent only when debug is enabled. Dead members
		// and taps outside the card-set phase or over an open window are ignored.
		int						nIdx;
		BattleEnemy				enemy;

		// オブジェクト名の数字を番号に変換
		nIdx = int.Parse(Regex.Replace(go.name, @"[^0-9]", ""));
		enemy = listEnemy[nBattleGroupIdx].listBattleEnemy[nIdx];

		if(!cQuest.cBattle.isCardSetPhase() || Singleton<MC_WindowMng>.getInstance.isDrawWindow() || enemy.eBattleState == E_BATTLE_STATE.DEAD) {
			return ;
		}

		// ステータス情報
		int						nAttackStatus, nAttackRaw;
		nAttackStatus = MC_BattleMaster.getAttack(enemy.cL_TempEnemyDetail.ATT, enemy.listL_CastStatus);
		nAttackRaw = nAttackStatus - enemy.cL_TempEnemyDetail.ATT;
		string					strAtk;
		// The difference is signed: ATT 200 with buffed attack 230 shows "(+30)", 170 shows
		// "(-30)", and an unchanged value shows nothing.
		strAtk = string.Format("({0}{1})", (nAttackRaw < 0) ? string.Empty : "+" , nAttackRaw);
		if(nAttackRaw == 0) {
			strAtk = string.Empty;
		}
		int						nDefenseStatus, nDefenseRaw;
		nDefenseStatus = MC_BattleMaster.getDefense(enemy.cL_TempEnemyDetail.DEF, enemy.listL_CastStatus);
		nDefenseRaw = nDefenseStatus - enemy.cL_TempEnemyDetail.DEF;
		string					strDef;
		strDef = string.Format("({0}{1})", (nDefenseRaw < 0) ? string.Empty : "+" , nDefenseRaw);
		if(nDefenseRaw == 0) {
			strDef = string.Empty;
		}
		// スキル
		string					strSkill, strSkillExplain;
		strSkill = strSkillExplain = string.Empty;
		if(0 < enemy.cL_TempEnemyDetail.SKILL_ID) {
			strSkill = enemy.clistL_Skill[0].SKILL_NAME;
			strSkillExplain = enemy.clistL_Skill[0].SKILL_EXPLAIN;
		}
		// ドロップ
		string					strDrop;
		// cL_TempEnemyDrop is null when the member had DROP_ID 0, so the drop text stays empty.
		if(null != enemy.cL_TempEnemyDrop) {
			strDrop = "\nDrop : " + enemy.cL_TempEnemyDrop.Count.ToString();
			for(int i=0; i<enemy.cL_TempEnemyDrop.Count; i++) {
				strDrop += string.Format("\nType:{0} / ID:{1} / Num:{2}", enemy.cL_TempEnemyDrop[i].ITEM_TYPE, enemy.cL_TempEnemyDrop[i].ITEM_ID, enemy.cL_TempEnemyDrop[i].ITEM_NUM);
			}
		} else {
			strDrop = string.Empty;
		}

		Dictionary<string, string>			dicText;
		dicText = new Dictionary<string, string>();
		dicText.Add(MC_WindowMng.KEY_TITLE,		enemy.cL_TempEnemyDetail.ENEMY_NAME);
		dicText.Add(MC_WindowMng.KEY_MESSAGE,	Singleton<MC_CommonText>.getInstance.Get("Battle_CardDetail", new string[]{
				nAttackStatus.ToString(), strAtk, nDefenseStatus.ToString(), strDef, enemy.cL_TempEnemyDetail.HP.ToString(), enemy.cL_TempEnemyDetail.TEMP_COOL_TIME.ToString()
			, enemy.cL_TempEnemyDetail.SKILL_POINT.ToString(), enemy.cL_TempEnemyDetail.SKILL_TRIGGER.ToString(), strSkill, strSkillExplain})+strDrop);
		dicText.Add(MC_WindowMng.KEY_C_BTN,		"閉じる");
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_EnemyDetail", dicText, MC_WindowMng.E_BTN_TYPE.ONE, 0.0f, null, null, _onEnemyDetail, null);
	}

	// 敵詳細表示のコールバック
	public void	_onEnemyDetail(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType) {
		// Window callback for the single-button detail window; it closes the window only on
		// E_BTN_TYPE.THREE.
		if(eBtnType == MC_WindowMng.E_BTN_TYPE.THREE) {
			// Cボタン
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
		}
	}

	// スピード切り替え
	public void switchSpeed(float fSpeed) {
		// Example: speed 2 gives 0.125 s per tile step.
		fSpd_CharaMove  = 0.25f/fSpeed;		// 初期値0.25
	}
	/// <summary>
	/// Example: speed 2 gives attack 0.25 s, single skill 0.35 s, repeated skill 0.1 s and death
	/// 0.3 s.
	/// </summary>
	public void switchBattleSpeed(float fSpeed) {
		fSpd_Atk			= 0.5f/fSpeed;	// 初期値0.5
		fSpd_SkillNormal	= 0.7f/fSpeed;	// 初期値0.7
		fSpd_SkillRepeat	= 0.2f/fSpeed;	// 初期値0.2
		fSpd_Dead			= 0.6f/fSpeed;	// 初期値0.6
	}

	// 初期化
	public void init() {
		// GameObject.Find returns null when no object named "Quest" exists, and GetComponent would
		// then throw.
		cQuest	= GameObject.Find("Quest").GetComponent<Quest>();
	}

	// 親設定
	public void setParent(GameObject goParent_battle) {
		// Places every member of every group, attaches its UI pieces under the member object,
		// hides it until drawBattleEnemy, and restores saved cast statuses. Members without a
		// GameObject get only a position.
		int						nSize;
		Vector3					pos;
		float					screenAspect = (float)Screen.height/(float)Screen.width;

		foreach(Enemy enemy in listEnemy) {
			nSize = enemy.listBattleEnemy.Count -1;
			for(int i=0; i<enemy.listBattleEnemy.Count; i++) {
				// Group size picks the row of ENTRY_ORDER, BATTLE_POS_X and OFFSET_POS, so the
				// group must have one to three members.
				enemy.listBattleEnemy[i].nOrderId = ENTRY_ORDER[nSize][i];
				pos = Vector3.zero;
				pos.x = BATTLE_POS_X[nSize] + OFFSET_POS[nSize].x * enemy.listBattleEnemy[i].nOrderId;
				// ワールド座標の差分修正(解像度依存)
				if(MC_Def.SCREEN_SIZE_ASPECT < screenAspect) {
					// On screens relatively taller than MC_Def.SCREEN_SIZE_ASPECT, x shrinks by
					// the ratio; example: an aspect 1.25 times larger scales x by 0.8.
					pos.x *= (MC_Def.SCREEN_SIZE_ASPECT/screenAspect);
				}
				enemy.listBattleEnemy[i].vecPos = enemy.listBattleEnemy[i].vecPosWait = pos;
				if(null != enemy.listBattleEnemy[i].goBattleEnemy) {
					enemy.listBattleEnemy[i].goBattleEnemy.transform.localPosition = enemy.listBattleEnemy[i].vecPos;
					enemy.listBattleEnemy[i].goBattleEnemy.transform.SetParent(goParent_battle.transform);
					// The RectTransform's anchored y is zeroed while its x is kept.
					enemy.listBattleEnemy[i].goBattleEnemy.AddComponent<RectTransform>().anchoredPosition = MC_Master.setVector(enemy.listBattleEnemy[i].goBattleEnemy.GetComponent<RectTransform>().anchoredPosition.x, 0.0f, 0.0f);
					enemy.listBattleEnemy[i].goBattleEnemy.AddComponent<MC_ShakeObject>();
					enemy.listBattleEnemy[i].goBattleEnemy.GetComponent<MC_ShakeObject>().setup(0.5f, 40.0f, MC_ShakeObject.E_SHAKE_TYPE.ALL);
					enemy.listBattleEnemy[i].goBattleEnemy.AddComponent<RectTransform>();
					enemy.listBattleEnemy[i].goBattleEnemy.GetComponent<RectTransform>().sizeDelta = new Vector2(1.6f, 1.6f);
					GX_ugUtility.addImage(enemy.listBattleEnemy[i].goBattleEnemy);
					// The added Image is made fully transparent, so it adds nothing visible on top
					// of the model.
					enemy.listBattleEnemy[i].goBattleEnemy.GetComponent<Image>().color = Color.clear;
					enemy.listBattleEnemy[i].goBattleEnemy.AddComponent<MC_MouseEvent>();
					enemy.listBattleEnemy[i].goBattleEnemy.GetComponent<MC_MouseEvent>().onShortTap = _onEnemyClick;
					// The long-tap detail window is wired only in builds where debug is enabled.
					if(MC_Master.isVarsion_enableDebug()) {
						// 敵詳細表示
						enemy.listBattleEnemy[i].goBattleEnemy.GetComponent<MC_MouseEvent>().onLongTap = _onEnemyDetail;
					}

					enemy.listBattleEnemy[i].goHPBar.transform.SetParent(enemy.listBattleEnemy[i].goBattleEnemy.transform);
					enemy.listBattleEnemy[i].goHPBar.transform.localPosition = new Vector3(0.0f, -1.3f, 0.0f);
					// _updateEnemyHP takes a listEnemy index, hence the IndexOf lookup here.
					_updateEnemyHP(listEntry.IndexOf(enemy.nId), i);

					// スキル保有時のみ
					if(0 < enemy.listBattleEnemy[i].cL_TempEnemyDetail.SKILL_ID) {
						enemy.listBattleEnemy[i].goSkillBar.transform.SetParent(enemy.listBattleEnemy[i].goBattleEnemy.transform);
						enemy.listBattleEnemy[i].goSkillBar.transform.localPosition = new Vector3(-0.77f, -1.547f, 0.0f);
					}

					enemy.listBattleEnemy[i].goCastStatus.transform.SetParent(enemy.listBattleEnemy[i].goBattleEnemy.transform);
					enemy.listBattleEnemy[i].goCastStatus.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);

					enemy.listBattleEnemy[i].goCoolTime.transform.SetParent(enemy.listBattleEnemy[i].goBattleEnemy.transform);
					enemy.listBattleEnemy[i].goCoolTime.transform.localPosition = new Vector3(0.0f, -1.0f, 0.0f);
					// Seeds the countdown from saved TEMP_COOL_TIME, so a member restored
					// mid-quest keeps its remaining wait.
					enemy.listBattleEnemy[i].nCoolTime = enemy.listBattleEnemy[i].cL_TempEnemyDetail.COOL_TIME - enemy.listBattleEnemy[i].cL_TempEnemyDetail.TEMP_COOL_TIME;

					enemy.listBattleEnemy[i].goAngry.transform.SetParent(enemy.listBattleEnemy[i].goBattleEnemy.transform);
					enemy.listBattleEnemy[i].goAngry.transform.localPosition = new Vector3(0.5f, 1.0f, 0.0f);
					_updateCoolTime(enemy.listBattleEnemy[i]);

					// Starts hidden; drawBattleEnemy shows only members with HP above 0.
					enemy.listBattleEnemy[i].goBattleEnemy.SetActive(false);
				}

				// 状態異常の状況が変わらないように念のためチーム情報から当てはめる
				if(null != enemy.listBattleEnemy[i].goBattleEnemy) {
					for(int j=0; j<cQuest.cLTempCastStatus.Count; j++) {
						if(cQuest.cLTempCastStatus[j].CAST_CHARACTER == 2				// 敵の状態異常
						&& enemy.nId == cQuest.cLTempCastStatus[j].CAST_ENEMY_ID		// 敵に対して
						&& enemy.listBattleEnemy[i].nIdx == cQuest.cLTempCastStatus[j].CAST_CHARACTER_IDX) {// 指定ポジション
							nBattleGroupIdx = listEntry.IndexOf(enemy.nId); 
							_addCastStatus(enemy.listBattleEnemy[i].nIdx, cQuest.cLTempCastStatus[j], true);
						}
					}
				}
			}
		}

		// ターゲット
		if(!goTarget) {
			// The target marker is created once and reused; tap handlers, deleteEnemy and dieEnemy
			// move it or hide it.
			goTarget = GX_ugUtility.createImage("TargetIcon", goParent_battle, Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Quest", "Battle_TargetIcon.png"));
			goTarget.AddComponent<Canvas>();
			goTarget.GetComponent<Canvas>().overrideSorting = true;
			goTarget.GetComponent<Canvas>().sortingLayerName = "FG";
			goTarget.GetComponent<Canvas>().sortingOrder = 1;
			goTarget.SetActive(false);
		}
	}

	// 敵の追加
	public int addEnemy(Vector3 vecStart, GameObject goParent_quest, L_TEMP_ENEMY cL_TempEnemy, int nDBIdx) {

		// 一時保存配列に入れておく
		Enemy					enemy = new Enemy();

		// グループ内敵数固定
		int nEnemyCount = 3;

		// Gets an id, starts at vecStart unless the template saved POINT_X or POINT_Y above 0 (a
		// saved (0,0) falls back to vecStart), and loads the model. The group is added to
		// listEnemy before setPos runs, because setPos looks it up by id.
		enemy.nId			= _createId();
		enemy.eState		= E_STATE.WAIT;
		enemy.vecTilePos	= vecStart;
		if(0 < cL_TempEnemy.POINT_X || 0 < cL_TempEnemy.POINT_Y) {
			enemy.vecTilePos.x	= (float)cL_TempEnemy.POINT_X;
			enemy.vecTilePos.y	= (float)cL_TempEnemy.POINT_Y;
		}
		// MOVE_PATTERN's digit count bounds MOVE_PATTERN_INDEX in movePattern and update.
		enemy.nMoveTurnMax	= MC_Master.getNumDigit(cL_TempEnemy.MOVE_PATTERN);
		// The asset bundle name is lowercased before lookup.
		enemy.goQuestEnemy	= (GameObject)GameObject.Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle(cL_TempEnemy.ASSET_PATH.ToLower()).LoadAsset(cL_TempEnemy.ASSET_NAME));
		enemy.listBattleEnemy = new List<BattleEnemy>();
		enemy.nEnemyCount	= nEnemyCount;
		enemy.cL_TempEnemy	= cL_TempEnemy;
		enemy.nDBIdx		= nDBIdx;

		// 敵リストへ登録
		listEnemy.Add(enemy);

		// 位置の調整
		setPos(enemy.nId);

		// 親の設定
		enemy.goQuestEnemy.transform.SetParent(goParent_quest.transform);
		enemy.goQuestEnemy.transform.Find("PositionSizeChange").localScale = new Vector3(1.0f, 1.0f, 0.1f);

		return enemy.nId;
	}

	// 戦闘用の敵追加
	public void addEnemy_battle(int nId, L_TEMP_ENEMY_DETAIL cL_TempEnemyDetail, List<L_TEMP_ENEMY_DROP> listL_TempEnemyDrop, int nDBIdx, List<L_TEMP_SKILL> cLTempSkill) {
		// Adds one member to group nId. Its nIdx is the group's current count, drops are filtered
		// by DROP_ID, and skill rows are picked by id and level and then ordered by SKILL_ORDER.
		// Members with HP 0 or less get no GameObject or UI.
		BattleEnemy				_enemy;
		int						nIdx, nIdxNum;

		nIdx = listEntry.IndexOf(nId);

		_enemy = new BattleEnemy();
		_enemy.nIdx = listEnemy[nIdx].listBattleEnemy.Count;
		_enemy.nAtkPoint = new List<int>();
		_enemy.listL_CastStatus = new List<L_TEMP_CAST_STATUS>();
		_enemy.listCastStatusIcon = new List<MC_BattleMaster.CastInfo>();
		_enemy.listChildrenId	= new List<int>();

		_enemy.cL_TempEnemyDetail	= cL_TempEnemyDetail;
		// With DROP_ID 0 the drop list stays null; dieEnemy and the detail window test for null.
		if(0 < _enemy.cL_TempEnemyDetail.DROP_ID) {
			_enemy.cL_TempEnemyDrop = new List<L_TEMP_ENEMY_DROP>();
			foreach(L_TEMP_ENEMY_DROP cLDrop in listL_TempEnemyDrop) {
				if(cLDrop.ID == _enemy.cL_TempEnemyDetail.DROP_ID) {
					_enemy.cL_TempEnemyDrop.Add(cLDrop);
				}
			}
		}
		_enemy.nDBIdx				= nDBIdx;


		// スキル
		nIdxNum = 1;
		_enemy.clistL_Skill = new List<L_TEMP_SKILL>();
		List<L_TEMP_SKILL>		listWork = new List<L_TEMP_SKILL>();
		for(int i=0; i<cLTempSkill.Count; i++) {
			if(_enemy.cL_TempEnemyDetail.SKILL_ID == cLTempSkill[i].SKILL_ID
			&& _enemy.cL_TempEnemyDetail.SKILL_LV == cLTempSkill[i].SKILL_LV) {
				listWork.Add(cLTempSkill[i]);
			}
		}
		// スキルの準備
		for(int i=0; i<listWork.Count; i++) {
			// After each match the scan restarts (i = -1) looking for the next SKILL_ORDER, so
			// entries are added 1, 2, 3, … and stop at the first missing number. Example: orders
			// {2, 1, 4} add 1 and 2, while 4 is dropped because 3 is absent.
			if(nIdxNum == listWork[i].SKILL_ORDER) {
				_enemy.clistL_Skill.Add(listWork[i]);
				nIdxNum++;
				i = -1;
			}
		}

		// 初動スキル
		nIdxNum = 1;
		_enemy.clistL_FirstSkill = new List<L_TEMP_SKILL>();
		listWork = new List<L_TEMP_SKILL>();
		for(int i=0; i<cLTempSkill.Count; i++) {
			if(_enemy.cL_TempEnemyDetail.FIRST_SKILL_ID == cLTempSkill[i].SKILL_ID
			&& _enemy.cL_TempEnemyDetail.FIRST_SKILL_LV == cLTempSkill[i].SKILL_LV) {
				listWork.Add(cLTempSkill[i]);
			}
		}
		// スキルの準備
		for(int i=0; i<listWork.Count; i++) {
			if(nIdxNum == listWork[i].SKILL_ORDER) {
				_enemy.clistL_FirstSkill.Add(listWork[i]);
				nIdxNum++;
				i = -1;
			}
		}

		if(0 < cL_TempEnemyDetail.HP) {
			// HPがある敵
			_enemy.goBattleEnemy	= (GameObject)GameObject.Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle(cL_TempEnemyDetail.ASSET_PATH.ToLower()).LoadAsset(cL_TempEnemyDetail.ASSET_NAME));
			_enemy.goBattleEnemy.transform.SetParent(GameObject.Find("Quest/Buf").transform);
			_enemy.goBattleEnemy.transform.Find("PositionSizeChange").localScale = new Vector3(1.0f, 1.0f, 0.01f);
			// This name is what _onEnemyClick and _onEnemyDetail parse back into nIdx.
			_enemy.goBattleEnemy.name = "BattleEnemy_"+_enemy.nIdx;
			_enemy.goBattleEnemy.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);

			// The callback stores any Animator it finds on objects handed to it, and the
			// Animator's parameters then decide the death and waiting types.
			MC_Master.setMaterial_Shader(_enemy.goBattleEnemy, 5, (GameObject go)=>{
				if(go.GetComponent<Animator>()) {
					_enemy.anim = go.GetComponent<Animator>();
				}

				return true;
			});
			_enemy.eDeathType	= E_DEATH_TYPE.NORMAL;
			_enemy.eWaitType	= E_WAIT_TYPE.NORMAL;
			if(_enemy.anim) {
				for(int i=0; i<_enemy.anim.parameters.Length; i++) {
					if("Death" == _enemy.anim.parameters[i].name) {
						_enemy.eDeathType = E_DEATH_TYPE.ANIM;
					}
					if("Hp" == _enemy.anim.parameters[i].name) {
						_enemy.eWaitType = E_WAIT_TYPE.ANIM;
					}
				}
			}

			// 戦闘オブジェクト生成
			_enemy.goHPBar	= (GameObject)GameObject.Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle("quest").LoadAsset("Enemy_HPBar"));
			_enemy.goHPBar.name = "Enemy_HPBar";
			_enemy.goHPBar.transform.SetParent(cQuest.goLayout.transform);
			_enemy.goHPBar.transform.localScale = Vector3.one;
			GX_ugUtility.addCanvas(_enemy.goHPBar);
			// 属性アイコン生成
			MC_Master.createAttributeIcon(_enemy.cL_TempEnemyDetail.ATTRIBUTE_TYPE, "s", _enemy.goHPBar, SpriteAlignment.Center, -80.0f, 0.0f, 26.0f);

			// スキルバー
			if(0 < _enemy.cL_TempEnemyDetail.SKILL_ID) {
				_enemy.goSkillBar = GX_ugUtility.createGo("Enemy_SkillBar", cQuest.goLayout);
				GX_ugUtility.addCanvas(_enemy.goSkillBar);

				// スキルポイント
				_enemy.listSkillPoint = new List<GameObject>();
				GameObject goSkillPoint;
				// Trigger 0 makes one icon; otherwise one icon per point, 16.5 apart, e.g. trigger
				// 3 puts them at x 0, 16.5 and 33.
				if(_enemy.cL_TempEnemyDetail.SKILL_TRIGGER == 0) {
					// 1つ丸ごと
					goSkillPoint = GX_ugUtility.createImage("SkillPointMax", _enemy.goSkillBar);
					goSkillPoint.GetComponent<RectTransform>().pivot = new Vector2(0.0f, 0.5f);
					goSkillPoint.GetComponent<RectTransform>().sizeDelta = new Vector2(24.0f, 20.0f);
					goSkillPoint.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
					_enemy.listSkillPoint.Add(goSkillPoint);
				} else {
					// 分割
					for(int i=0; i<_enemy.cL_TempEnemyDetail.SKILL_TRIGGER; i++) {
						// イメージ
						goSkillPoint = GX_ugUtility.createImage("SkillPoint"+i, _enemy.goSkillBar);
						goSkillPoint.GetComponent<RectTransform>().pivot = new Vector2(0.0f, 0.5f);
						goSkillPoint.transform.localPosition = new Vector3((float)i*16.5f, 0.0f, 0.0f);
						goSkillPoint.GetComponent<RectTransform>().sizeDelta = new Vector2(24.0f, 20.0f);
						_enemy.listSkillPoint.Add(goSkillPoint);
					}
				}
			}

			// 怒り
			_enemy.goAngry	= (GameObject)GameObject.Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle("quest").LoadAsset("Angry_Enemy"));
			_enemy.goAngry.transform.SetParent(cQuest.goLayout.transform);
			_enemy.goAngry.transform.localScale = Vector3.one;
			GX_ugUtility.addCanvas(_enemy.goAngry);
			// クールタイム
			_enemy.goCoolTime = GX_ugUtility.createText("CoolTime", cQuest.goLayout, (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font"), "あと０", 32, new Color(1.0f, 0.278431f, 0.278431f, 1.0f), FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter, null, true);
			// A black outline and preferred-size fitting keep the "あと" countdown readable and
			// sized to its text.
			_enemy.goCoolTime.AddComponent<UnityEngine.UI.Outline>();
			_enemy.goCoolTime.GetComponent<UnityEngine.UI.Outline>().effectDistance = new Vector2(1.0f, 1.0f);
			_enemy.goCoolTime.GetComponent<UnityEngine.UI.Outline>().effectColor = Color.black;
			_enemy.goCoolTime.AddComponent<UnityEngine.UI.ContentSizeFitter>();
			_enemy.goCoolTime.GetComponent<UnityEngine.UI.ContentSizeFitter>().verticalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize;
			_enemy.goCoolTime.GetComponent<UnityEngine.UI.ContentSizeFitter>().horizontalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize;
			_enemy.goCoolTime.transform.SetParent(cQuest.goLayout.transform);
			GX_ugUtility.addCanvas(_enemy.goCoolTime);

			// 状態異常アイコン
			_enemy.goCastStatus = GX_ugUtility.createGo("CastStatus", cQuest.goLayout);
			// A 128 by 128 area with 32-pixel cells and flexible constraint fits four status icons
			// per row, filled from the lower left.
			GX_ugUtility.addCanvas(_enemy.goCastStatus);
			RectTransform			rect;
			UnityEngine.UI.GridLayoutGroup	grid;
			rect = _enemy.goCastStatus.GetComponent<RectTransform>();
			// 位置合わせ
			rect.localPosition = rect.anchoredPosition = Vector2.zero;
			rect.sizeDelta = new Vector2(128.0f, 128.0f);
			// 格子レイアウト
			grid = _enemy.goCastStatus.AddComponent<UnityEngine.UI.GridLayoutGroup>();
			grid.cellSize = new Vector2(32.0f, 32.0f);
			grid.spacing = Vector2.zero;
			grid.startCorner = UnityEngine.UI.GridLayoutGroup.Corner.LowerLeft;
			grid.startAxis	= UnityEngine.UI.GridLayoutGroup.Axis.Horizontal;
			grid.childAlignment = TextAnchor.LowerLeft;
			grid.constraint = UnityEngine.UI.GridLayoutGroup.Constraint.Flexible;
		} else {
			// HPがない敵
			_enemy.goBattleEnemy = null;
		}
		// 敵リストへ登録
		listEnemy[nIdx].listBattleEnemy.Add(_enemy);
	}

	// 子供敵をセット
	public void addChildren(int nId, L_TEMP_ENEMY_DETAIL enemyDetail) {
		// Adds the child's ENEMY_ID to every member whose ENEMY_ID equals PARENT_ID, so several
		// matching parents all get it.
		int	nIdx;
		nIdx = listEntry.IndexOf(nId);
		for(int i=0; i<listEnemy[nIdx].listBattleEnemy.Count; i++) {
			if(listEnemy[nIdx].listBattleEnemy[i].cL_TempEnemyDetail.ENEMY_ID == enemyDetail.PARENT_ID) {
				listEnemy[nIdx].listBattleEnemy[i].listChildrenId.Add(enemyDetail.ENEMY_ID);
			}
		}
	}

	// 敵の削除
	public void deleteEnemy(int nId) {
		// IndexOf must run before _removeId changes listEntry. Destroying each member object also
		// destroys the UI pieces setParent reparented under it. Later groups shift down by one
		// index.
		int	nIdx;
		nIdx = listEntry.IndexOf(nId);

		_removeId(nId);

		Object.Destroy(listEnemy[nIdx].goQuestEnemy);
		for(int i=0; i<listEnemy[nIdx].listBattleEnemy.Count; i++) {
			Object.Destroy(listEnemy[nIdx].listBattleEnemy[i].goBattleEnemy);
		}

		// ターゲット削除
		nTargetEnemy = -1;
		goTarget.SetActive(false);

		listEnemy.RemoveAt(nIdx);
	}

	// 時間更新
	public void update() {
		// Per-frame map movement: x and z move linearly, and y follows a curve whose control point
		// is 1.5 above the end point for upward moves and above the start point otherwise.
		foreach(Enemy enemy in listEnemy) {
			switch(enemy.eState) {
			case E_STATE.WAIT:
				break ;
			case E_STATE.MOVE:
				float					fTimer;
				fTimer = (Time.time - enemy.fAnimStartTime) / fSpd_CharaMove;

				// 移動中
				if(enemy.eMove == MC_QuestDef.E_MOVE_DIR.R_UP
				|| enemy.eMove == MC_QuestDef.E_MOVE_DIR.L_UP) {
					// 上
					enemy.vecWorldPos.x = Mathf.Lerp(enemy.vecMoveStartPos.x, enemy.vecMoveEndPos.x, fTimer);
					enemy.vecWorldPos.y = MC_Math.getBezPoint(enemy.vecMoveStartPos.y, enemy.vecMoveEndPos.y + 1.5f, enemy.vecMoveEndPos.y, fTimer);
					enemy.vecWorldPos.z = Mathf.Lerp(enemy.vecMoveStartPos.z, enemy.vecMoveEndPos.z, fTimer);
				} else {
					// 下
					enemy.vecWorldPos.x = Mathf.Lerp(enemy.vecMoveStartPos.x, enemy.vecMoveEndPos.x, fTimer);
					enemy.vecWorldPos.y = MC_Math.getBezPoint(enemy.vecMoveStartPos.y, enemy.vecMoveStartPos.y + 1.5f, enemy.vecMoveEndPos.y, fTimer);
					enemy.vecWorldPos.z = Mathf.Lerp(enemy.vecMoveStartPos.z, enemy.vecMoveEndPos.z, fTimer);
				}

				// On arrival the exact end position and next tile are taken and the tile is saved
				// back into the template. MOVE_PATTERN_INDEX then advances with wraparound; with
				// nMoveTurnMax 3 it runs 0, 1, 2, 0.
				if(1.0f <= fTimer) {
					// 移動終了
					enemy.vecWorldPos   = enemy.vecMoveEndPos;
					enemy.vecTilePos    = enemy.vecTileNextPos;
					// 移動したので位置を記録しておく
					enemy.cL_TempEnemy.POINT_X		= (int)enemy.vecTilePos.x;
					enemy.cL_TempEnemy.POINT_Y		= (int)enemy.vecTilePos.y;

					// 次回移動の位置を格納
					enemy.cL_TempEnemy.MOVE_PATTERN_INDEX++;
					if(enemy.nMoveTurnMax <= enemy.cL_TempEnemy.MOVE_PATTERN_INDEX) {
						enemy.cL_TempEnemy.MOVE_PATTERN_INDEX = 0;
					}

					enemy.eState = E_STATE.WAIT;
				}
				enemy.goQuestEnemy.transform.localPosition = enemy.vecWorldPos;
				break ;
			}
		}
	}

	// 戦闘の更新
	public void		updateBattle(int nId) {
		// Per-frame battle step for each member of group nId. Acting states wait for nActCount 0
		// and their timer before handing the turn on through _setAttackEnemy. The death states
		// animate and destroy the model, and reaching the end of a death returns from the whole
		// method.
		int						nIdx;
		float					fTimer;

		nIdx = listEntry.IndexOf(nId);
		foreach(BattleEnemy enemy in listEnemy[nIdx].listBattleEnemy) {
			switch(enemy.eBattleState) {
			case E_BATTLE_STATE.WAIT:
				break ;
			// A FREQUENCY above 1 uses the short repeat duration. Once the effects have landed and
			// the timer passes 1, the repeat count grows; when it reaches FREQUENCY, the next
			// entry starts. Example: FREQUENCY "3" runs three times on the same targets, and "0"
			// or "1" runs once.
			case E_BATTLE_STATE.FIRST_SKILL:
				// 移動中
				if(1 < int.Parse(enemy.clistL_FirstSkill[enemy.nUsedSkill].FREQUENCY)) {
					// 複数回スキル
					fTimer = (Time.time - enemy.fMoveStartTime) / fSpd_SkillRepeat;
				} else {
					// 通常発動
					fTimer = (Time.time - enemy.fMoveStartTime) / fSpd_SkillNormal;
				}

				if(nActCount == 0 && 1.0f <= fTimer) {
					// 複数回スキル
					if(0 < int.Parse(enemy.clistL_FirstSkill[enemy.nUsedSkill].FREQUENCY)) {
						enemy.nFrequencyCount++;
						if(int.Parse(enemy.clistL_FirstSkill[enemy.nUsedSkill].FREQUENCY) <= enemy.nFrequencyCount) {
							enemy.nFrequencyCount = 0;
							enemy.nUsedSkill++;
						}
					} else {
						// 通常時
						enemy.nUsedSkill++;
					}
					// _setAttackEnemy re-scans from nAttackEnemy, so the same member continues
					// with the next entry. Finishing an opening skill does not set bAttacked,
					// unlike a regular skill.
					if(enemy.nUsedSkill < enemy.clistL_FirstSkill.Count) {
						// スキル継続
						_setAttackEnemy(nId, nAttackEnemy);
					} else {
						// 次のキャラクターへ
						enemy.nUsedSkill = 0;
						enemy.eBattleState = E_BATTLE_STATE.WAIT;
						nAttackEnemy++;
						if(listEnemy[nIdx].listBattleEnemy.Count <= nAttackEnemy || !cQuest.isAlivePlayer()) {
							bEnemyAttack = false;
						}else{
							_setAttackEnemy(nId, nAttackEnemy);
						}
					}
				}
				break ;
			// Same sequencing as FIRST_SKILL but over clistL_Skill; finishing sets bAttacked so
			// goNextTurn resets the cool time and skill points.
			case E_BATTLE_STATE.SKILL:
				// 移動中
				if(1 < int.Parse(enemy.clistL_Skill[enemy.nUsedSkill].FREQUENCY)) {
					// 複数回スキル
					fTimer = (Time.time - enemy.fMoveStartTime) / fSpd_SkillRepeat;
				} else {
					// 通常発動
					fTimer = (Time.time - enemy.fMoveStartTime) / fSpd_SkillNormal;
				}

				if(nActCount == 0 && 1.0f <= fTimer) {
					// 複数回スキル
					if(0 < int.Parse(enemy.clistL_Skill[enemy.nUsedSkill].FREQUENCY)) {
						enemy.nFrequencyCount++;
						if(int.Parse(enemy.clistL_Skill[enemy.nUsedSkill].FREQUENCY) <= enemy.nFrequencyCount) {
							enemy.nFrequencyCount = 0;
							enemy.nUsedSkill++;
						}
					} else {
						// 通常時
						enemy.nUsedSkill++;
					}
					if(enemy.nUsedSkill < enemy.clistL_Skill.Count) {
						// スキル継続
						_setAttackEnemy(nId, nAttackEnemy);
					} else {
						// 次のキャラクターへ
						enemy.nUsedSkill = 0;
						enemy.eBattleState = E_BATTLE_STATE.WAIT;
						enemy.bAttacked = true;
						nAttackEnemy++;
						if(listEnemy[nIdx].listBattleEnemy.Count <= nAttackEnemy || !cQuest.isAlivePlayer()) {
							bEnemyAttack = false;
						}else{
							_setAttackEnemy(nId, nAttackEnemy);
						}
					}
				}
				break ;
			case E_BATTLE_STATE.ATTACK:
				// x and y follow curves whose control point and end are both vecPosEd.
				fTimer = (Time.time - enemy.fMoveStartTime) / fSpd_Atk;

				// 移動中
				{	// 下
					enemy.vecPos.x = MC_Math.getBezPoint(enemy.vecPosSt.x, enemy.vecPosEd.x, enemy.vecPosEd.x, fTimer);
					enemy.vecPos.y = MC_Math.getBezPoint(enemy.vecPosSt.y, enemy.vecPosEd.y, enemy.vecPosEd.y, fTimer);
				}

				// The attack ends only when its effects have landed and no counter is pending, so
				// every counter finishes before the next member acts.
				if(nActCount == 0 && cQuest.cBattle.nCounterCount == 0) {
					// 攻撃終了
					enemy.vecPos   = enemy.vecPosEd;

					// Without body-blow mode the type is forced to BACK, so the attack ends on
					// this frame.
					if(!NORMAL_ATK_BODY_BLOW) {
						// 隊列バラバラ除外
						enemy.eMoveType = E_BATTLE_MOVE_TYPE.BACK;
					}
					switch(enemy.eMoveType) {
					case E_BATTLE_MOVE_TYPE.GO:
						// まっすぐ戻る
						break ;
					case E_BATTLE_MOVE_TYPE.BACK:
						enemy.eBattleState = E_BATTLE_STATE.WAIT;
						// 元の位置に戻す
						enemy.eMoveType = E_BATTLE_MOVE_TYPE.GO;
						enemy.bAttacked = true;

						nAttackEnemy++;
						if(listEnemy[nIdx].listBattleEnemy.Count <= nAttackEnemy || !cQuest.isAlivePlayer()) {
							bEnemyAttack = false;
						}else{
							_setAttackEnemy(nId, nAttackEnemy);
						}
						break ;
					}
				}
				// Only body-blow mode moves the model; otherwise vecPos is updated but never
				// shown.
				if(NORMAL_ATK_BODY_BLOW) {
					enemy.vecPos.z = 0.0f;
					enemy.goBattleEnemy.transform.Find("PositionSizeChange").localPosition = enemy.vecPos;
				}
				break ;
			// Waits for the hit shake to stop, then counters with the first cast status whose
			// CAST_STATUS is 8.
			case E_BATTLE_STATE.COUNTER_WAIT:
				// 揺れが止まるまで待機
				if(enemy.goBattleEnemy.transform.GetComponent<MC_ShakeObject>().isShake()) {
					break ;
				}
				// 反撃を呼ぶ
				for(int i=0; i<enemy.listL_CastStatus.Count; i++) {
					if(enemy.listL_CastStatus[i].CAST_STATUS != 8) {
						continue ;
					}
					_counterEnemy(enemy.nIdx, enemy.nCounterIdx, enemy.listL_CastStatus[i]);
					break ;	// スロット1のみ
				}

				enemy.eBattleState = E_BATTLE_STATE.COUNTER;
				break ;
			case E_BATTLE_STATE.COUNTER:
				// 反撃終了
				if(nActCount == 0) {
					enemy.eBattleState = E_BATTLE_STATE.WAIT;
					// Ends the counter once its effect has landed; the shared counter count is
					// lowered and kept from going below 0.
					cQuest.cBattle.nCounterCount--;
					if(cQuest.cBattle.nCounterCount <= 0) {
						cQuest.cBattle.nCounterCount = 0;
					}
				}
				break ;
			// Spins three full turns (1080°) while shrinking from 1 to 0 and rising along a curve
			// that peaks 2 above vecPosEd.y, which dieEnemy sets to 1.
			case E_BATTLE_STATE.DEAD:
				if(!enemy.goBattleEnemy) {
					continue ;
				}
				fTimer = (Time.time - enemy.fMoveStartTime) / fSpd_Dead;

				// 移動中
				{	// 上
					enemy.vecPos.y = MC_Math.getBezPoint(enemy.vecPosSt.y, enemy.vecPosEd.y + 2.0f, enemy.vecPosEd.y, fTimer);
				}
				enemy.goBattleEnemy.transform.Find("PositionSizeChange").localPosition = enemy.vecPos;
				enemy.goBattleEnemy.transform.Find("PositionSizeChange").localRotation = Quaternion.Euler(0.0f, 0.0f, Mathf.Lerp(0.0f, 360.0f*3, fTimer));
				enemy.goBattleEnemy.transform.Find("PositionSizeChange").localScale = new Vector3(1.0f-fTimer, 1.0f-fTimer, 1.0f);

				if(1.0f <= fTimer) {
					// 死亡演出終了
					Object.Destroy(enemy.goBattleEnemy);
					enemy.goBattleEnemy = null;
					// Returning ends this frame's loop, so the remaining members update on the
					// next frame.
					return ;
				}
				break ;
			case E_BATTLE_STATE.DEAD_ANIM:
				// 移動のシェイクが終わるまで待ってからアニメーション
				if(!enemy.goBattleEnemy || enemy.goBattleEnemy.GetComponent<MC_ShakeObject>().isShake()) {
					continue ;
				}
				// The Death trigger is set and the Animator is advanced by zero time so it
				// processes the trigger now.
				enemy.anim.SetTrigger("Death");
				enemy.anim.Update(0.0f);
				enemy.eBattleState = E_BATTLE_STATE.DEAD_ANIM_WAIT;
				break ;
			case E_BATTLE_STATE.DEAD_ANIM_WAIT:
				// アニメーション終了
				if(!enemy.goBattleEnemy) {
					continue ;
				}
				// normalizedTime of 1 or more on layer 0 means the current state has played
				// through once.
				if(1.0f <= enemy.anim.GetCurrentAnimatorStateInfo(0).normalizedTime) {
					Object.Destroy(enemy.goBattleEnemy);
					enemy.goBattleEnemy = null;
					return ;
				}
				break ;
			}
		}
	}

	// ターン処理
	public void turnEndPhase() {
		// End-of-turn poison: each living member with a GameObject loses a share of HP_MAX, read
		// from common settings as a percentage. POIZON uses BATTLE_COT_SMALL, DEADLY_POIZON uses
		// BATTLE_DOT_MIDDLE, and POIZON wins when both are present. Example: HP_MAX 1000 and a
		// setting of "5" give 50 damage.
		int						nValue;
		float					temp_pair_dot, temp_pair_cot;
		bool					bOnce;

		nValue = 0;
		bOnce = true;
		// A setting that fails to parse leaves the factor 0, so no poison damage is dealt.
		float.TryParse(Singleton<MC_CommonSetting>.getInstance.Get("BATTLE_COT_SMALL"), out temp_pair_cot);
		temp_pair_cot /= 100.0f;
		float.TryParse(Singleton<MC_CommonSetting>.getInstance.Get("BATTLE_DOT_MIDDLE"), out temp_pair_dot);
		temp_pair_dot /= 100.0f;

		// It iterates the group at nBattleGroupIdx but damages through nEncounterEnemyId, so both
		// must name the same group.
		foreach(BattleEnemy enemy in listEnemy[nBattleGroupIdx].listBattleEnemy) {
			if(null == enemy.goBattleEnemy || enemy.cL_TempEnemyDetail.HP <= 0) {
				continue ;
			}
			nValue = 0;
			// キャストステータスのチェック
			if(MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.POIZON, enemy.listL_CastStatus)) {
				// 全ダメージ固定パーセントダメージ
				nValue = (int)((float)enemy.cL_TempEnemyDetail.HP_MAX * temp_pair_cot);
			} else if(MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.DEADLY_POIZON, enemy.listL_CastStatus)) {
				// 全ダメージ固定パーセントダメージ
				nValue = (int)((float)enemy.cL_TempEnemyDetail.HP_MAX * temp_pair_dot);
			}
			if(0 < nValue) {
				// ダメージを与える
				if(!Debug.isDebugBuild || (Debug.isDebugBuild && !cQuest.bDebugMode[1] && !cQuest.bDebugMode[4])) {
					// In debug builds with debug mode 1 or 4 set, the damage is skipped while the
					// effect still plays.
					damageEnemy(cQuest.cBattle.nEncounterEnemyId, enemy.nIdx, 0, nValue, MC_QuestDef.E_ATK_TYPE.POIZON, 1.0f, false, true);
				}
				// エフェクト再生
				cQuest.cBattleEffect.create("Damage_Poison", enemy.goBattleEnemy.transform.position, enemy.goBattleEnemy.transform.position,
										enemy.nIdx, MC_QuestDef.E_CHARA_TYPE.ENEMY, enemy.nIdx,
										null,// MasterTempSkill
										false,// bCounter
										bOnce,// bAct
										null,// MC_BattleEffect.OnCharaAction()
										enemy.goBattleEnemy);
				// Only the first poison effect of the turn carries bAct true.
				bOnce = false;
			}
		}
	}

	// クールタイム
	public void goNextTurn(int nId) {
		// Per-turn bookkeeping for living members: targets and repeat count are cleared. Members
		// that acted restart their cool time and gain a skill point, or reset points after a skill
		// turn. Idle members that are not frozen move one step closer to acting.
		int						nIdx;

		nIdx = listEntry.IndexOf(nId);

		foreach(BattleEnemy enemy in listEnemy[nIdx].listBattleEnemy) {
			// 既に退治された敵はスキップ
			if(enemy.cL_TempEnemyDetail.IS_DEFEAT == 1) {
				continue ;
			}

			// カード攻撃に関するステータスを初期化
			enemy.nAtkPoint.Clear();
			// Example with COOL_TIME 3: after acting TEMP_COOL_TIME is 0 and 3 remains; idle turns
			// then show 2, 1 and finally 0 with the angry icon.
			enemy.nFrequencyCount = 0;

			// 攻撃していたら加算
			if(enemy.bAttacked) {
				enemy.bAttacked = false;
				enemy.cL_TempEnemyDetail.TEMP_COOL_TIME = 0;
				// スキルポイント
				if(0 < enemy.clistL_Skill.Count) {
					// Example with trigger 3: three acting turns bring points to 3 and arm the
					// skill; the next acting turn uses it, and this branch resets points to 0.
					if(enemy.bUseSkill) {
						// リセット
						enemy.cL_TempEnemyDetail.SKILL_POINT = 0;
					} else {
						// 加算
						enemy.cL_TempEnemyDetail.SKILL_POINT++;
					}
					_updateSkillPoint(enemy);
				}
			}else if(!MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.FREEZE, enemy.listL_CastStatus)) {
				// 攻撃していない+気絶以外ならば加算
				enemy.cL_TempEnemyDetail.TEMP_COOL_TIME++;
			}

			// キャストステータスの切れたものを削除
			if(cQuest.isAlivePlayer()) {
				// Statuses tick down only while the player is alive; _updateCastStatus then drops
				// expired entries and icons.
				enemy.listL_CastStatus = MC_BattleMaster.courseCastStatus(enemy.listL_CastStatus);
				_updateCastStatus(enemy.nIdx);
			}
			enemy.nCoolTime = enemy.cL_TempEnemyDetail.COOL_TIME - enemy.cL_TempEnemyDetail.TEMP_COOL_TIME;
			_updateCoolTime(enemy);
		}
	}

	// 位置の調整
	public void setPos(int nId) {
		// The 0.45 lift and 0.4 depth offsets must match those in movePattern, or the model jumps
		// when a move starts.
		int	nIdx;

		nIdx = listEntry.IndexOf(nId);

		// 描画位置
		listEnemy[nIdx].vecWorldPos = MC_Map.getWorldPos_fromTilePos((int)listEnemy[nIdx].vecTilePos.x, (int)listEnemy[nIdx].vecTilePos.y);
		Vector3 vec = listEnemy[nIdx].vecWorldPos;
		// vecWorldPos keeps the un-offset tile position, while the model gets the offset copy.
		vec.y += 0.45f;
		vec.z = listEnemy[nIdx].vecWorldPos.z - 0.4f;// カードよりも奥に配置
		listEnemy[nIdx].goQuestEnemy.transform.localPosition  = vec;
	}

	// 敵のタイル座標を取得
	public Vector3 getTilePos(int nId) {
		int	nIdx;

		nIdx = listEntry.IndexOf(nId);

		return listEnemy[nIdx].vecTilePos;
	}

	// 敵のワールド座標を取得
	public Vector3 getWorldPos(int nId) {
		int						nIdx;
		nIdx = listEntry.IndexOf(nId);
		return listEnemy[nIdx].vecWorldPos;
	}
	// 戦闘の敵のワールド座標を取得
	public Vector3 getWorldPos(int nId, int nTargetIdx) {
		int						nIdx;
		nIdx = listEntry.IndexOf(nId);
		// Needs a living member GameObject; members created with no HP, or already destroyed by a
		// death state, have none.
		return listEnemy[nIdx].listBattleEnemy[nTargetIdx].goBattleEnemy.transform.position;
	}

	// 敵の移動地点を算出
	public void movePattern(int nId, int eMovableDir, int nDis)
	{
		// Reads the digit of MOVE_PATTERN at MOVE_PATTERN_INDEX, counting from the left, and
		// starts a move along it if the direction is allowed. Example: pattern 3719, four digits,
		// index 1 gives nPower 2, and 3719/100 = 37.19, which becomes 7 after %10 and truncation.
		int						nIdx;
		MC_QuestDef.E_MOVE_DIR	eDirType;
		int						nPower;
		int						nPattern;
		Vector3					pos;

		nIdx = listEntry.IndexOf(nId);

		nPower = listEnemy[nIdx].nMoveTurnMax - 1 - listEnemy[nIdx].cL_TempEnemy.MOVE_PATTERN_INDEX;
		if(nPower == 0) {
			nPattern = listEnemy[nIdx].cL_TempEnemy.MOVE_PATTERN % 10;
		} else {
			nPattern = (int)(((double)listEnemy[nIdx].cL_TempEnemy.MOVE_PATTERN / Mathf.Pow(10.0f, nPower)) % 10);
		}

		// Digit 0 returns without advancing MOVE_PATTERN_INDEX, so the enemy stays on that step.
		if (nPattern == 0)
		{
			return;
		}

		eDirType = MOVE_DIR[nPattern];
		// eMovableDir is a bit mask of directions. A blocked or DEAD_END step is skipped by
		// advancing the index with the same wraparound as update.
		if(eDirType == MC_QuestDef.E_MOVE_DIR.DEAD_END || (eMovableDir & (int)eDirType) == 0) {
			// 移動不可
			listEnemy[nIdx].cL_TempEnemy.MOVE_PATTERN_INDEX++;
			if(listEnemy[nIdx].nMoveTurnMax <= listEnemy[nIdx].cL_TempEnemy.MOVE_PATTERN_INDEX) {
				listEnemy[nIdx].cL_TempEnemy.MOVE_PATTERN_INDEX = 0;
			}
			return ;
		}
		// 描画位置
		pos = MC_Map.getWorldPos_fromTilePos((int)listEnemy[nIdx].vecTilePos.x, (int)listEnemy[nIdx].vecTilePos.y);
		pos.y += 0.45f;
		pos.z -= 0.4f;
		listEnemy[nIdx].vecMoveStartPos = pos;
		// nDis is the tile distance passed to MC_Map.getNextTilePos; the tile is saved only when
		// update finishes the move.
		listEnemy[nIdx].vecTileNextPos  = MC_Map.getNextTilePos((int)listEnemy[nIdx].vecTilePos.x, (int)listEnemy[nIdx].vecTilePos.y, eDirType, nDis);
		pos = MC_Map.getWorldPos_fromTilePos((int)listEnemy[nIdx].vecTileNextPos.x, (int)listEnemy[nIdx].vecTileNextPos.y);
		pos.y += 0.45f;
		pos.z -= 0.4f;
		listEnemy[nIdx].vecMoveEndPos = pos;
		listEnemy[nIdx].eState = E_STATE.MOVE;
		listEnemy[nIdx].fAnimStartTime = Time.time;
		listEnemy[nIdx].eMove = eDirType;
	}

	// 表示非表示
	public void setActive(int nId, bool bActive) {
		int	nIdx;
		nIdx = listEntry.IndexOf(nId);

		listEnemy[nIdx].goQuestEnemy.SetActive(bActive);
	}

	// 戦闘の描画
	public void drawBattleEnemy(int nId) {
		// Shows members with HP above 0, refreshes their skill icons, makes this group the current
		// one for index-based helpers, and clears the player's selection.
		int						nIdx;
		nIdx = listEntry.IndexOf(nId);
		foreach(BattleEnemy enemy in listEnemy[nIdx].listBattleEnemy) {
			if(enemy.cL_TempEnemyDetail.HP <= 0) {
				continue ;
			}
			enemy.goBattleEnemy.SetActive(true);
			_updateSkillPoint(enemy);
		}
		nBattleGroupIdx = nIdx;
		nTargetEnemy = -1;
	}

	// 攻撃する敵の指定
	public void	setAttackEnemy(int nId, int nCardCount, E_ATTACK_MODE eMode = E_ATTACK_MODE.NORMAL) {
		// With no living member, the phase ends at once and no member acts.
		if(getEnemyAliveCount(nId) == 0) {
			bEnemyAttack = false;
			return ;
		}

		// The search always restarts at member 0; the mode decides which members qualify.
		nAttackEnemy = 0;
		bEnemyAttack = true;
		this.nCardCount = nCardCount;
		eAttackMode = eMode;

		_setAttackEnemy(nId, 0);
	}

	// 敵の攻撃処理が終わったか
	public bool isEnemyAttack() {
		return bEnemyAttack;
	}

	// ターゲットの敵を取得
	public int getEnemyTarget(int nId) {
		// Returns the player's selection if any. Otherwise it scans for living WAIT members whose
		// nOrderId is at least the current pick; setParent makes nOrderId equal the index, so this
		// lands on the highest-index one. If none qualifies, 0 is returned even when member 0 is
		// dead.
		int						nIdx, nTargetIdx;

		nIdx = listEntry.IndexOf(nId);
		if(0 <= nTargetEnemy) {
			nTargetIdx = nTargetEnemy;
		} else {
			// 選択してない場合は、0番目側にいる敵を選択
			nTargetIdx = 0;
			for(int i=0; i<listEnemy[nIdx].listBattleEnemy.Count; i++) {
				if(listEnemy[nIdx].listBattleEnemy[i].eBattleState == E_BATTLE_STATE.WAIT 
				&& nTargetIdx <= listEnemy[nIdx].listBattleEnemy[i].nOrderId && 0 < listEnemy[nIdx].listBattleEnemy[i].cL_TempEnemyDetail.HP) {
					nTargetIdx = i;
				}
			}
		}
		return nTargetIdx;
	}

	// 防御力
	public int	getEnemyDefValue(int nId, int nTargetIdx) {
		// Defense after cast-status adjustment, as used by the damage formulas.
		int						nIdx;

		nIdx = listEntry.IndexOf(nId);
		return MC_BattleMaster.getDefense(listEnemy[nIdx].listBattleEnemy[nTargetIdx].cL_TempEnemyDetail.DEF, listEnemy[nIdx].listBattleEnemy[nTargetIdx].listL_CastStatus);
	}

	// 属性取得
	public int	getEnemyAttributeType(int nId, int nTargetIdx) {
		int						nIdx;

		nIdx = listEntry.IndexOf(nId);
		return listEnemy[nIdx].listBattleEnemy[nTargetIdx].cL_TempEnemyDetail.ATTRIBUTE_TYPE;
	}

	// 戦闘敵のオブジェクト取得
	public GameObject getBattleEnemyObj(int nId, int nTargetIdx) {
		int						nIdx;
		nIdx = listEntry.IndexOf(nId);
		return listEnemy[nIdx].listBattleEnemy[nTargetIdx].goBattleEnemy;
	}

	// 敵ダメージ処理
	public void	damageEnemy(int nId, int nTargetIdx, int nAtkIdx, int nDamage, MC_QuestDef.E_ATK_TYPE eAtkType, float fAttribute, bool bCounter, bool bScore)
	{
		// Ignores members already at 0 HP. Normal attacks or skill attacks are blocked by their
		// invalid statuses, which records 0 damage. Otherwise the number is shown, HP falls
		// (except in some debug modes), the bar updates and score is added. Then the member dies,
		// taking its children with it, or a counter may start.
		int						nIdx, nChildrenId;
		BattleEnemy				enemy;

		nIdx = listEntry.IndexOf(nId);
		enemy = listEnemy[nIdx].listBattleEnemy[nTargetIdx];

		if(enemy.cL_TempEnemyDetail.HP <= 0) {
			// すでに死んでるのでキャンセル
			return ;
		}

		if(eAtkType == MC_QuestDef.E_ATK_TYPE.NORMAL
		&& MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.NOMAL_ATK_INVALID, enemy.listL_CastStatus)) {
			// 通常攻撃無効
			enemy.nDamageValue = 0;
			cQuest.playEffectGuard(enemy.goBattleEnemy.transform.position, "攻撃\n");
		} else if(eAtkType == MC_QuestDef.E_ATK_TYPE.SKILL
		&& MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.SKILL_ATK_INVALID, enemy.listL_CastStatus)) {
			// 攻撃スキル無効
			enemy.nDamageValue = 0;
			cQuest.playEffectGuard(enemy.goBattleEnemy.transform.position, "攻撃スキル\n");
		} else {
			enemy.nDamageValue = nDamage;

			// ダメージ表示
			if(eAtkType != MC_QuestDef.E_ATK_TYPE.GIMMICK) {
				int						nSize;
				// Popup size grows with damage: 12000 gives 38, 20000 or more gives 48, and under
				// 1000 gives 24.
				if(20000 <= nDamage) {
					nSize = 48;
				} else if(10000 <= nDamage) {
					nSize = 38;
				} else if(5000 <= nDamage) {
					nSize = 32;
				} else if(1000 <= nDamage) {
					nSize = 28;
				} else {
					nSize = 24;
				}
				string							strAttr = string.Empty;
				MC_QuestFryMess.E_FONT_COLOR	eColorType = MC_QuestFryMess.E_FONT_COLOR.DAMAGE;
				// A ratio above 1 shows WEAK, and one below 1 shows RESIST.
				if(1.0f < fAttribute) {
					strAttr = "WEAK\n";
					eColorType = MC_QuestFryMess.E_FONT_COLOR.DAMAGE_WEAK;
				}
				if(fAttribute < 1.0f) {
					strAttr = "RESIST\n";
					eColorType = MC_QuestFryMess.E_FONT_COLOR.DAMAGE_RESIST;
				}
				cQuest.cFryMess.create(string.Format("{0}{1}", strAttr, nDamage), enemy.goBattleEnemy.transform.position, MC_QuestFryMess.E_DRAW_PATTERN.RANDOM_MOVE, fWait:0.5f, nSize:nSize
										, time:0.5f, enColor:eColorType);
			}

			// データ処理(デバッグ時はHPを減らさない場合あり)
			if(!(MC_Master.isVarsion_enableDebug() && (cQuest.bDebugMode[0] || cQuest.bDebugMode[4]))) {
				// HP never goes below 0.
				enemy.cL_TempEnemyDetail.HP -= nDamage;
				if(enemy.cL_TempEnemyDetail.HP < 0) {
					enemy.cL_TempEnemyDetail.HP = 0;
				}
			}
			_updateEnemyHP(nIdx, nTargetIdx);
			// 与ダメージに対してスコアを加算
			if(bScore && 0 < nDamage) {
				// Score points are shown only for stages with IS_SCORE_RANKING 1, 2 or 3, and only
				// for positive damage when bScore is set.
				if(cQuest.cLTempStage.IS_SCORE_RANKING == 1
				|| cQuest.cLTempStage.IS_SCORE_RANKING == 2
				|| cQuest.cLTempStage.IS_SCORE_RANKING == 3) {
					cQuest.cRankPoint.createPointEffect(nDamage, enemy.goBattleEnemy.transform.position);
				}
			}
		}

		// HP0ならば死亡
		if(enemy.cL_TempEnemyDetail.HP <= 0) {
			// 子供いる？
			if(0 < enemy.listChildrenId.Count) {
				// Children still alive are killed before the parent, so each child's rewards and
				// death state are set first.
				for(int i=0; i<enemy.listChildrenId.Count; i++) {
					nChildrenId = enemy.listChildrenId[i];
					for(int j=0; j<listEnemy[nIdx].listBattleEnemy.Count; j++) {
						if(nChildrenId == listEnemy[nIdx].listBattleEnemy[j].cL_TempEnemyDetail.ENEMY_ID && 0 < listEnemy[nIdx].listBattleEnemy[j].cL_TempEnemyDetail.HP) {
							// 殺す
							dieEnemy(nId, j);
						}
					}
				}
			}

			// 親
			dieEnemy(nId, nTargetIdx);
		} else if(bCounter && MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.COUNTER, enemy.listL_CastStatus)) {
			// 反撃
			enemy.nCounterIdx = nAtkIdx+1;
			// A blocked hit still reaches this check, so a counter can start even when no damage
			// was taken. The attacker index plus one becomes the counter's target, and
			// nCounterCount keeps the attacker's ATTACK state waiting.
			enemy.eBattleState = E_BATTLE_STATE.COUNTER_WAIT;
			cQuest.cBattle.nCounterCount++;
		}
	}

	// 敵が死ぬ
	public void dieEnemy(int nId, int nTargetIdx) {
		// Kills member nTargetIdx of group nId. If it was acting, the turn passes to the next
		// member. Its selection is cleared, it is marked defeated and its death animation starts.
		// EXP, YELL and drops are granted with staggered popups.
		int						nIdx;
		BattleEnemy				enemy;

		nIdx = listEntry.IndexOf(nId);
		enemy = listEnemy[nIdx].listBattleEnemy[nTargetIdx];

		// 今攻撃しているやつによるスキップ処理
		if(enemy.eBattleState == E_BATTLE_STATE.ATTACK || enemy.eBattleState == E_BATTLE_STATE.SKILL) {
			// 次のターゲットへ
			nAttackEnemy++;
			// HP is already 0 when damageEnemy calls this, so _setAttackEnemy's search skips this
			// member.
			if(listEnemy[nIdx].listBattleEnemy.Count <= nAttackEnemy || !cQuest.isAlivePlayer()) {
				bEnemyAttack = false;
			}else{
				_setAttackEnemy(nId, nAttackEnemy);
			}
		}

		// ターゲット削除
		if(enemy.nIdx == nTargetEnemy) {
			nTargetEnemy = -1;
			goTarget.SetActive(false);
		}

		// HPがなくなった時のみここくる
		enemy.cL_TempEnemyDetail.HP = 0;
		enemy.cL_TempEnemyDetail.IS_DEFEAT = 1;
		// The animated death is used only when the Animator has "Death" and one was found;
		// otherwise the spin-out is used.
		if(enemy.eDeathType == E_DEATH_TYPE.ANIM && enemy.anim) {
			enemy.eBattleState = E_BATTLE_STATE.DEAD_ANIM;
		} else {
			enemy.eBattleState = E_BATTLE_STATE.DEAD;
		}
		enemy.fMoveStartTime = Time.time;
		enemy.vecPos = Vector3.zero;
		enemy.vecPosSt = Vector3.zero;
		enemy.vecPosEd = Vector3.zero;
		// vecPosEd.y 1 is the end height of the DEAD arc in updateBattle.
		enemy.vecPosEd.y = 1.0f;
		int							nData;
		float						fBonusPoint = 0.0f;
		nData = listEnemy[nIdx].listBattleEnemy[nTargetIdx].cL_TempEnemyDetail.EXP;
		if(0 < nData) {
			// 報酬経験値取得
			cQuest.addGetItem(0, 302, nData, 0, 0);

			// The EXP popup waits 0.6 s. The YELL popup waits 0.4 s, or 1.0 s when an EXP popup
			// was also shown.
			fBonusPoint += 0.6f;
			// エフェクト
			cQuest.cFryMess.create(MC_QuestDef.FEY_MESS_EXP+nData, enemy.goBattleEnemy.transform.position, MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, fWait:0.5f, nSize:32, time:0.4f, enColor:MC_QuestFryMess.E_FONT_COLOR.NORMAL, fWaitTime:fBonusPoint);
		}
		nData = listEnemy[nIdx].listBattleEnemy[nTargetIdx].cL_TempEnemyDetail.YELL;
		if(0 < nData) {
			fBonusPoint += 0.4f;
			// 報酬エール取得
			cQuest.addGetItem(0, 102, nData, 0, 0);
			// エフェクト
			cQuest.cFryMess.create(MC_QuestDef.FEY_MESS_YELL+nData, enemy.goBattleEnemy.transform.position, MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, fWait:0.5f, nSize:32, time:0.4f, enColor:MC_QuestFryMess.E_FONT_COLOR.NORMAL, fWaitTime:fBonusPoint);
		}
		if(null != enemy.cL_TempEnemyDrop) {
			for(int i=0; i<enemy.cL_TempEnemyDrop.Count; i++) {
				// ドロップアイテム取得
				cQuest.cBattleItem.addDropItem(enemy.cL_TempEnemyDrop[i], enemy.goBattleEnemy.transform.localPosition);
				// Each drop is added both as a visible item at the member's local position and to
				// the quest's gained items.
				cQuest.addGetItem(enemy.cL_TempEnemyDrop[i].ID, enemy.cL_TempEnemyDrop[i].ITEM_TYPE, enemy.cL_TempEnemyDrop[i].ITEM_NUM, enemy.cL_TempEnemyDrop[i].ITEM_ID, enemy.cL_TempEnemyDrop[i].ITEM_RANK);
			}
		}
	}

	// キャストステータスの追加
	public float addCastStatusEnemy(int nTargetIdx, L_TEMP_CAST_STATUS cLCastStatus) {
		// Public route into _addCastStatus with isSet false, so the chance rolls and invalid
		// checks apply.
		return _addCastStatus(nTargetIdx, cLCastStatus);
	}

	// HP回復
	public void	heal_Enemy(int nTargetIdx, int nHealPoint) {
		// HP is capped at HP_MAX, but the popup shows the requested amount; e.g. HP 950 of 1000
		// healed by 100 ends at 1000 and shows 100.
		BattleEnemy				enemy = listEnemy[nBattleGroupIdx].listBattleEnemy[nTargetIdx];

		enemy.cL_TempEnemyDetail.HP += nHealPoint;
		if(enemy.cL_TempEnemyDetail.HP_MAX <= enemy.cL_TempEnemyDetail.HP) {
			enemy.cL_TempEnemyDetail.HP = enemy.cL_TempEnemyDetail.HP_MAX;
		}
		_updateEnemyHP(nBattleGroupIdx, enemy.nIdx);

		cQuest.cFryMess.create(string.Format(MC_QuestDef.FRY_MESS_HEART, nHealPoint), cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, nTargetIdx), MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, fWait:0.5f, nSize:32, time:0.5f, enColor:MC_QuestFryMess.E_FONT_COLOR.HEAL);
	}

	// クールタイム＋(ー)
	public void	plusCoolTime_Enemy(int nTargetIdx, int nCoolTime) {
		BattleEnemy				enemy = listEnemy[nBattleGroupIdx].listBattleEnemy[nTargetIdx];

		// TEMP_COOL_TIME counts toward COOL_TIME, so subtracting lengthens the wait. Example:
		// COOL_TIME 3 and TEMP 2 (1 left); +2 makes TEMP 0 (3 left), while -2 makes TEMP 4, which
		// is capped to 3 (0 left, angry).
		enemy.cL_TempEnemyDetail.TEMP_COOL_TIME -= nCoolTime;
		if(nCoolTime != 0) {
			// 増減表示
			string				strPlusMinus;
			if(0 < nCoolTime) {
				strPlusMinus = string.Format("{0}+{1}", MC_QuestDef.FEY_MESS_COOLTIME, nCoolTime);
			} else {
				strPlusMinus = string.Format("{0}{1}", MC_QuestDef.FEY_MESS_COOLTIME, nCoolTime);
			}
			cQuest.cFryMess.create(strPlusMinus, cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, nTargetIdx), MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, fWait:0.5f, nSize:24, time:0.4f, enColor:MC_QuestFryMess.E_FONT_COLOR.NORMAL);
		}
		if(enemy.cL_TempEnemyDetail.COOL_TIME <= enemy.cL_TempEnemyDetail.TEMP_COOL_TIME) {
			enemy.cL_TempEnemyDetail.TEMP_COOL_TIME = enemy.cL_TempEnemyDetail.COOL_TIME;
		}
		enemy.nCoolTime = enemy.cL_TempEnemyDetail.COOL_TIME - enemy.cL_TempEnemyDetail.TEMP_COOL_TIME;
		_updateCoolTime(enemy);
	}

	// スキルポイント＋(ー)
	public void	plusSkillPoint_Enemy(int nTargetIdx, int nSkillPoint) {
		BattleEnemy				enemy = listEnemy[nBattleGroupIdx].listBattleEnemy[nTargetIdx];
		// Points are not clamped, so they can go below 0 or above the trigger. A change of 0 shows
		// the "down" message.
		enemy.cL_TempEnemyDetail.SKILL_POINT += nSkillPoint;

		if(0 < nSkillPoint) {
			cQuest.cFryMess.create(MC_QuestDef.FEY_MESS_SKILL_POINT_UP, cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, nTargetIdx), MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, fWait:0.5f, nSize:24, time:0.5f, enColor:MC_QuestFryMess.E_FONT_COLOR.NORMAL);
		} else {
			cQuest.cFryMess.create(MC_QuestDef.FEY_MESS_SKILL_POINT_DOWN, cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, nTargetIdx), MC_QuestFryMess.E_DRAW_PATTERN.DOWN_MOVE, fWait:0.5f, nSize:24, time:0.5f, enColor:MC_QuestFryMess.E_FONT_COLOR.NORMAL);
		}

		// スキルポイントの切り替え
		_updateSkillPoint(enemy);
	}

	// キャストステータスのリセット
	public void releaseCastStatus(int nTargetIdx, MC_QuestDef.E_CAST_STATUS eCastStatus) {
		BattleEnemy				enemy = listEnemy[nBattleGroupIdx].listBattleEnemy[nTargetIdx];

		// ポップ
		cQuest.cFryMess.create(MC_QuestDef.FEY_MESS_EFFECT_RELEASE, cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, nTargetIdx), MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, fWait:0.6f, nSize:24, time:0.4f, enColor:MC_QuestFryMess.E_FONT_COLOR.NORMAL);

		// The helper clears the matching category, then _updateCastStatus removes entries whose
		// TURN is 0 or less along with their icons.
		MC_BattleMaster.releaseCastStatus(enemy.listL_CastStatus, new MC_QuestDef.E_CAST_STATUS[]{eCastStatus});
		_updateCastStatus(nTargetIdx);
	}

	// カードが揺れているか
	public bool isCardShake() {
		// Members without a GameObject are skipped; any member still shaking makes this true.
		for(int i=0; i<listEnemy[nBattleGroupIdx].listBattleEnemy.Count; i++) {
			if(listEnemy[nBattleGroupIdx].listBattleEnemy[i].goBattleEnemy
			&& listEnemy[nBattleGroupIdx].listBattleEnemy[i].goBattleEnemy.GetComponent<MC_ShakeObject>().isShake()) {
				return true;
			}
		}
		return false;
	}

	// 生きている敵が居る？
	public bool isEnemyAlive(int nIdx) {
		// Checks by member index in the current battle group, based on HP alone.
		return 0 < listEnemy[nBattleGroupIdx].listBattleEnemy[nIdx].cL_TempEnemyDetail.HP;
	}
	// グループで生きている敵の数
	public int	getEnemyAliveCount(int nId) {
		// Counts members with HP above 0, including members without a GameObject if their HP is
		// positive.
		int						nIdx;
		int						nCount = 0;
		nIdx = listEntry.IndexOf(nId);
		foreach(BattleEnemy enemy in listEnemy[nIdx].listBattleEnemy) {
			if(0 < enemy.cL_TempEnemyDetail.HP) {
				nCount++;
			}
		}
		return nCount;
	}

	// 敵全滅しているかどうか
	public bool isEnemyOblirate(int nId) {
		// Based on GameObjects, so it stays false until every death animation has destroyed its
		// model, unlike isAnnihilation, which becomes true as soon as HP reaches 0.
		int						nIdx;
		nIdx = listEntry.IndexOf(nId);
		foreach(BattleEnemy enemy in listEnemy[nIdx].listBattleEnemy) {
			if(enemy.goBattleEnemy) {
				return false;
			}
		}
		return true;
	}

	// 対象となる敵を取得
	public List<int> getTargetEenmyIdx(int nId, MC_QuestDef.E_TARGET_TYPE eTarget, MC_QuestDef.E_TARGET_RANGE eRange) {
		// Builds enemy-side target indices. ACTIVE is the acting member. NON_ACTIVE is the other
		// living members. Any other type is all living members. For a range other than ALL, up to
		// (int)eRange of them are picked in the order given by MC_Math.getNotConflictRandom.
		List<int>				listRet, listWork, listRand;
		int						nIdx;

		nIdx = listEntry.IndexOf(nId);
		listWork  = new List<int>();
		listRet	  = new List<int>();
		listRand  = new List<int>();

		switch(eTarget) {
		case MC_QuestDef.E_TARGET_TYPE.ACTIVE:// 発動者
			listRet.Add(nAttackEnemy);
			return listRet;
		case MC_QuestDef.E_TARGET_TYPE.NON_ACTIVE:// 発動者以外
			for(int i=0; i<listEnemy[nIdx].listBattleEnemy.Count; i++) {
				if(0 < listEnemy[nIdx].listBattleEnemy[i].cL_TempEnemyDetail.HP && i != nAttackEnemy) {
					listWork.Add(i);
				}
			}
			if(eRange == MC_QuestDef.E_TARGET_RANGE.ALL) {
				listRet.AddRange(listWork);
			} else {
				if(0 < listWork.Count) {
					listRand = MC_Math.getNotConflictRandom(listWork.Count);
					for(int i=0; i<(int)eRange; i++) {
						if(listRand.Count <= i) {
							break ;
						}
						listRet.Add(listWork[listRand[i]]);
					}
				}
			}
			break ;
		default:
			int						nTargetEnemyIdx;

			// 生きている対象者全てを管理
			for(int i=0; i<listEnemy[nIdx].listBattleEnemy.Count; i++) {
				if(0 < listEnemy[nIdx].listBattleEnemy[i].cL_TempEnemyDetail.HP) {
					listWork.Add(i);
				}
			}
			if(listWork.Count == 0) {
				return listRet;	// 対象がいない
			}
			if(eRange == MC_QuestDef.E_TARGET_RANGE.ALL) {
				// 全体
				listRet.AddRange(listWork);
			} else {
				// A player selection is placed first and removed from the pool; the random fill
				// then starts at slot 1, so the selection counts toward eRange. Example: eRange 2
				// with a selection gives the selection plus one random member.
				nTargetEnemyIdx = 0;
				// 対象範囲をチェック
				if(0 <= nTargetEnemy) {
					// プレイヤーが選択している者を対象に
					listRet.Add(nTargetEnemy);
					listWork.RemoveAt(listWork.IndexOf(nTargetEnemy));
					nTargetEnemyIdx++;
				}
				if(0 < listWork.Count) {
					listRand = MC_Math.getNotConflictRandom(listWork.Count);
					for(int i=nTargetEnemyIdx; i<(int)eRange; i++) {
						if(listRand.Count <= i) {
							break ;
						}
						listRet.Add(listWork[listRand[i]]);
					}
				}
			}
			break ;
		}
		return listRet;
	}

	// 敵全滅判定
	public bool isAnnihilation(int nId) {
		// HP-based: true as soon as every member's HP is 0 or less, even while death animations
		// still run.
		int						nIdx;
		nIdx = listEntry.IndexOf(nId);
		for(int i=0; i<listEnemy[nIdx].listBattleEnemy.Count; i++) {
			if(0 < listEnemy[nIdx].listBattleEnemy[i].cL_TempEnemyDetail.HP) {
				return false;
			}
		}
		return true;
	}

	// MasterのID取得
	public int getQuestEnemyDBIdx(int nId) {
		int nIdx;
		nIdx = listEntry.IndexOf(nId);
		return listEnemy[nIdx].nDBIdx;
	}

	// グループ全体のキャストステータス
	public List<L_TEMP_CAST_STATUS> getAllCastStatus(int nId) {
		// Returns the members' status entries concatenated into a new list; the entries themselves
		// are the members' own objects.
		int						nIdx;
		List<L_TEMP_CAST_STATUS> listWork = new List<L_TEMP_CAST_STATUS>();

		nIdx = listEntry.IndexOf(nId);
		for(int i=0; i<listEnemy[nIdx].listBattleEnemy.Count; i++) {
			listWork.AddRange(listEnemy[nIdx].listBattleEnemy[i].listL_CastStatus);
		}
		return listWork;
	}
	// 指定キャストステータス
	public List<L_TEMP_CAST_STATUS> getCastStatus(int nId, int nIdx) {
		// Returns the member's own list, so changes made by callers affect that member.
		int						nEnemyIdx;

		nEnemyIdx = listEntry.IndexOf(nId);
		return listEnemy[nEnemyIdx].listBattleEnemy[nIdx].listL_CastStatus;
	}

	// 戦闘敵の詳細情報を全て取得
	public L_TEMP_ENEMY_DETAIL[]	getAllBattleEnemyDetail(int nId) {
		// The array holds the members' own detail objects, in member order.
		int						nIdx;
		L_TEMP_ENEMY_DETAIL[]	cDetail;

		nIdx = listEntry.IndexOf(nId);
		cDetail = new L_TEMP_ENEMY_DETAIL[listEnemy[nIdx].listBattleEnemy.Count];

		for(int i=0; i<listEnemy[nIdx].listBattleEnemy.Count; i++) {
			cDetail[i] = listEnemy[nIdx].listBattleEnemy[i].cL_TempEnemyDetail;
		}
		return cDetail;
	}


	// 基礎値の取得
	public float	getBaseParamater(int nIdx, L_TEMP_SKILL cLSkill, int eParam, MC_QuestDef.E_CHARA_TYPE eChara, int nTarget) {
		// eParam 0 returns the minimum and anything else the maximum. SET_VALUE uses the skill's
		// range, SKILL_VALUE and DAMAGE use the caster's stored values, and stat types give the
		// same min and max. Unknown base types return 0.
		float					fMin, fMax, fBaseParam;
		BattleEnemy				enemy = listEnemy[nBattleGroupIdx].listBattleEnemy[nIdx];

		fMin = fMax = 0.0f;
		switch((MC_QuestDef.E_SKILL_PARAM_BASE_TYPE)cLSkill.BASE_PARAMATER) {
		case	MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SET_VALUE:		// 設定値
			fMin = cLSkill.VALUE_RANGE_MIN;
			fMax = cLSkill.VALUE_RANGE_MAX;
			break ;
		case	MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_VALUE:	// 前スキルの値
			fMin = enemy.fSkillEffectValue;
			fMax = enemy.fSkillEffectValue;
			break ;
		case	MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.DAMAGE:			// ダメージ
			fMin = enemy.nDamageValue;
			fMax = enemy.nDamageValue;
			break ;
		case	MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.DEF:			// 防御
		case	MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.ATK:			// 攻撃
		case	MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.MAX_HP:			// 最大HP
		case	MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.HP:				// 現在HP
		case	MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.HP_GAP:			// HP差
		case	MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_TRIGGER:	// スキル必要数
		case	MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_POINT:	// スキルポイント
		case	MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_POINT_GAP:// スキルポイント差分
			// Attack skills read the stat from the caster (nIdx). Other skills read it from the
			// target: enemies through _getBaseParamater, cards through the deck with nTarget-1.
			if(cLSkill.SKILL_TYPE == (int)MC_QuestDef.E_SKILL.ATK		// 攻撃
			|| cLSkill.SKILL_TYPE == (int)MC_QuestDef.E_SKILL.REPEAT_ATTACK	// 連続攻撃
			) {
				// 攻撃系(攻撃系は発動側からのベースパラメータを取得する)
				fMin = fMax = _getBaseParamater(nIdx, cLSkill);
			} else if(eChara == MC_QuestDef.E_CHARA_TYPE.ENEMY) {
				// 敵スキル
				fMin = fMax = _getBaseParamater(nTarget, cLSkill);
			} else {
				// プレイヤースキル
				fMin = fMax = cQuest.cQuestDeck.getBaseParamater(nTarget-1, cLSkill, 0, eChara, nTarget);
			}
			break ;
		}
		fBaseParam = (eParam == 0) ? fMin : fMax;
		return fBaseParam;
	}

	// 開幕スキルが発動するか
	public bool isFirstSkill(int nId) {
		// True when any member still has an opening skill id and loaded opening-skill rows;
		// _setAttackEnemy clears the id when the skill starts.
		int nIdx;
		BattleEnemy enemy;

		nIdx = listEntry.IndexOf(nId);
		for(int i=0; i<listEnemy[nIdx].listBattleEnemy.Count; i++) {
			enemy = listEnemy[nIdx].listBattleEnemy[i];
			if(0 < enemy.cL_TempEnemyDetail.FIRST_SKILL_ID && 0 < enemy.clistL_FirstSkill.Count) {
				return true;
			}
		}
		return false;
	}

	// 開幕行動するか
	public bool isFirstAttack(int nId) {
		// True when any member's FIRST_ATTACK is nonzero, whether or not it is alive.
		int nIdx;
		BattleEnemy enemy;

		nIdx = listEntry.IndexOf(nId);
		for(int i=0; i<listEnemy[nIdx].listBattleEnemy.Count; i++) {
			enemy = listEnemy[nIdx].listBattleEnemy[i];
			if(enemy.cL_TempEnemyDetail.FIRST_ATTACK != 0) {
				return true;
			}
		}
		return false;
	}

	// ターン継続
	public void continueEnemy(int nId) {
		// Clears every member's opening attack and opening skill and removes its buffs.
		int nIdx;

		nIdx = listEntry.IndexOf(nId);
		for(int i=0; i<listEnemy[nIdx].listBattleEnemy.Count; i++) {
			var enemy = listEnemy[nIdx].listBattleEnemy[i];
			enemy.cL_TempEnemyDetail.FIRST_ATTACK = 0;
			enemy.cL_TempEnemyDetail.FIRST_SKILL_ID = 0;
			// バフ解除
			MC_BattleMaster.releaseCastStatus(enemy.listL_CastStatus, new MC_QuestDef.E_CAST_STATUS[]{ MC_QuestDef.E_CAST_STATUS.BUFF});
			// This passes the loop index, but _updateCastStatus reads through nBattleGroupIdx, so
			// group nId must be the current battle group.
			_updateCastStatus(i);
		}
	}
}
