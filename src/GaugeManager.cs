/*
 * Drives a set of gauges through a round of battle. AddGauges wraps each GaugeComponent in a Gauge
 * with a position. SetupGauges loads the weight tables once, and SetNewGauges draws a random
 * character, symbol and volume for every gauge and clears placed casts. After StartGauges, SetCast
 * fills gauges in order and stops each one, while DownGaugeBonus and DiscardGaugeBonus lower
 * levels or switch off mission bonuses on gauges still running. AddSkillPoint and AddBonus share
 * combo and perfect flags judged over all gauges and push the results onto each placed CastModel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using BrireFen.WebApi;

public class GaugeManager
{
	#region Declaration memberes -------------------------------------------

	/// <summary>
	/// Index of the gauge the next SetCast call fills. SetCast cycles it 0, 1, 2 and back to 0, and
	/// SetNewGauges resets it.
	/// </summary>
	public int SetCounter = 0;

	/// <summary>
	/// Only getPos uses this counter. It climbs to 3 and then stays there.
	/// </summary>
	private int posCounter = 0;

	#endregion

	#region Declaration Properties -----------------------------------------

	public GaugeManager.Gauge LeftGauge {get;set;}

	public GaugeManager.Gauge CenterGauge {get;set;}

	public GaugeManager.Gauge RightGauge {get;set;}

	public GaugeManager.Gauge TempGauge { get; set; }

	public List<GaugeManager.Gauge> Gauges = new List<Gauge>();

	/// <summary>
	/// Filled by AddBonus with the first symbol seen for each cast, and cleared by SetNewGauges.
	/// </summary>
	public Dictionary<CastModel, BonusType> BonusEffects = new Dictionary<CastModel, BonusType>();

	public float BonusCountDown { get; set; }

	public bool IsWaiting { get; set; }

	public bool IsPerfect
	{
		get
		{
			return isPerfect();
		}
	}

	#endregion

	#region Constructor ----------------------------------------------------

	/// <summary>
	/// Id-to-weight tables filled by SetupGauges and read by calcWeight.
	/// </summary>
	private Dictionary<int, int> charaWeight = new Dictionary<int, int>();
	private Dictionary<int, int> symbolWeight = new Dictionary<int, int>();
	private Dictionary<int, int> volumeWeight = new Dictionary<int, int>();

	#endregion

	#region Method ---------------------------------------------------------

	/// <summary>
	/// ゲージ追加.
	/// </summary>
	public void AddGauges(GaugeComponent[] myGauges)
	{
		for(int i = 0; i < myGauges.Length; i++){
			// Each call to getPos hands out the next position, so order in the array decides each
			// gauge's position.
			Gauges.Add(new GaugeManager.Gauge(myGauges[i], getPos()));
		}
	}

	public IEnumerator InitSprites()
	{
		foreach(GaugeManager.Gauge myGauge in Gauges)
		{
			myGauge.Init();
		}
		// Every gauge is initialised in the same frame, and then the coroutine yields once.
		yield return null;
	}

	/// <summary>
	/// タイマーに必要な初期化処理
	/// </summary>
	public void SetupGauges(){
		// Dictionary.Add throws on an existing key, so this runs once per manager, before
		// SetNewGauges. With empty tables, calcWeight returns 0 for every draw.
		getCharacterWeight();
		getSymbolWeight();
		getVolumeWeight();
	}

	/// <summary>
	/// ゲージ再セット.
	/// </summary>
	public void SetNewGauges()
	{
		Gauges.ForEach(gauge =>{
			gauge.Chara	= chooseCharacter();
			gauge.Symbol = chooseSymbol();
			gauge.Volume = chooseVolume();
			// Clearing the cast makes IsGreat and IsSuccessMission false until a new card is
			// placed.
			gauge.SetCast = null;
			gauge.MyGauge.SetupGauge();
		});

		this.BonusEffects.Clear();
		this.SetCounter = 0;
	}

	/// <summary>
	/// ゲージ稼働開始.
	/// </summary>
	public void StartGauges()
	{
		Gauges.ForEach(gauge =>{
			gauge.StartGauge();
		});
	}

	/// <summary>
	/// ゲージ停止.
	/// </summary>
	public void StopAllGauges()
	{
		Gauges.ForEach(gauge =>{
			gauge.StopGauge();
		});
	}

	/// <summary>
	/// ゲージボーナス減少.
	/// </summary>
	public void DownGaugeBonus()
	{
		Gauges.ForEach(gauge =>{
			gauge.GaugeDown();
		});
	}

	public void DiscardGaugeBonus()
	{
		Gauges.ForEach(gauge =>{
			gauge.DiscardBonus();
		});
	}

	/// <summary>
	/// カセット設置.
	/// </summary>
	public bool SetCast(CastModel pCastModel)
	{
		// Gauges must hold at least SetCounter+1 entries, or the indexer throws.
		TempGauge = Gauges[SetCounter];
		TempGauge.SetCast = pCastModel;

		TempGauge.StopGaugeOnSet();

		SetCounter += 1;
		// Returns true while more placements remain in the round. The third placement returns
		// false and wraps back to the first gauge.
		if(SetCounter >= 3)
		{
			SetCounter = 0;
			return false;
		}
		else
		{
			return true;
		}
	}

	/// <summary>
	/// スキルポイント加算.
	/// </summary>
	public bool AddSkillPoint()
	{
		// Combo and perfect are judged once over all gauges before any gauge is changed, so every
		// gauge gets the same flags.
		bool combo = isCombo();
		bool perfect = isPerfect();
		Gauges.ForEach(gauge =>{
			gauge.IsCombo = combo;
			gauge.IsPerfect = perfect;
			gauge.AddSkillPoint();
		});
		return true;
	}

	/// <summary>
	/// ボーナス処理.
	/// </summary>
	public bool AddBonus()
	{
		bool combo = isCombo();
		bool perfect = isPerfect();
		Gauges.ForEach(gauge =>{
			// Gauges with no cast are skipped entirely.
			if(gauge.SetCast != null)
			{
				gauge.IsCombo = combo;
				gauge.IsPerfect = perfect;
				gauge.AddStatusBonus();
				// A cast placed in two gauges keeps the symbol of the first one, and the guard
				// stops Add from throwing.
				if (!BonusEffects.ContainsKey(gauge.SetCast)) {
					BonusEffects.Add(gauge.SetCast, gauge.Symbol);
				}
			}
		});
		return true;
	}

	/// <summary>
	/// コンボ判定.
	/// </summary>
	private bool isCombo()
	{
		bool combo = false;
		// Combo needs every gauge to have a successful mission. With zero gauges, 0 == 0, so this
		// is true.
		int successCounter = Gauges.FindAll(gauge => gauge.IsSuccessMission == true).Count;
		if(successCounter == Gauges.Count)
		{
			combo = true;
		}
		return combo;
	}

	/// <summary>
	/// パーフェクト判定.
	/// </summary>
	private bool isPerfect()
	{
		bool perfect = false;
		// Perfect needs every gauge to be great, meaning a placed cast at level 8.
		int successCounter = Gauges.FindAll(gauge => gauge.IsGreat == true).Count;
		if(successCounter == Gauges.Count)
		{
			perfect = true;
		}
		return perfect;
	}

	#region その他の処理.

	private CharacterType chooseCharacter()
	{
		return (CharacterType)calcWeight(charaWeight);
	}

	private int chooseVolume()
	{
		return calcWeight(volumeWeight);
	}
	
	private BonusType chooseSymbol()
	{
		return (BonusType)calcWeight(symbolWeight);
	}

	private void getCharacterWeight()
	{
		var list = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_BONUS_CHARACTER>();
		// With no rows, id 100 with weight 100 is the only entry, so every draw returns 100.
		if(list.Count > 0)
			list.ForEach(chara => charaWeight.Add(chara.CHARACTERID, chara.WEIGHT));
		else
			charaWeight.Add(100,100);
	}

	private void getVolumeWeight()
	{
		var list = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_BONUS_VOLUME>();
		if(list.Count > 0)
			list.ForEach(volume => volumeWeight.Add(volume.BONUSVOLUME, volume.WEIGHT));
		else
			volumeWeight.Add(0,100);
	}

	private void getSymbolWeight()
	{
		var list = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_BONUS_SYMBOL>();
		if(list.Count > 0)
			list.ForEach(symbol => symbolWeight.Add(symbol.BONUSSYMBOL, symbol.WEIGHT));
		else
			symbolWeight.Add(0,100);
	}

	/// <summary>
	/// Weighted random pick of a key. For example, weights {1:30, 2:70} give a total of 100. With
	/// the shuffled order [2,1] and a roll of 50, the running sum 70 beats 50 and 2 is returned.
	/// With a roll of 80, the sum needs to reach 100 and 1 is returned.
	/// </summary>
	private int calcWeight(Dictionary<int, int> tgtdic)
	{
		int totalWeight = 0;
		int next = 0;
		
		foreach(int w in tgtdic.Values)
		{
			totalWeight += w;
		}
		
		// The int Range excludes its upper bound, so the roll is anywhere from 0 to totalWeight
		// inclusive.
		int ramNum = UnityEngine.Random.Range(0, totalWeight + 1);
		
		List<int> charas = new List<int>();

		
		foreach(int val in tgtdic.Keys)
		{
			charas.Add(val);
		}
		
		// A Fisher–Yates shuffle of the keys, so the pick does not depend on dictionary order.
		for(int i = charas.Count - 1; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			int tmp = charas[i];
			charas[i] = charas[j];
			charas[j] = tmp;
		}
		
		
		next = 0;
		
		int tmpWeight = 0;
		
		foreach(int val in charas)
		{
			
			tmpWeight += tgtdic[val];
			next = val;
			if(tmpWeight > ramNum){
				return next;
			}
		}
		
		// This is reached only when the roll equals the total, and then the last key in the
		// shuffled order is returned.
		return next;
	}

	private GaugePos getPos()
	{
		// The first three calls yield 1, 2 and 3, and every later call yields 3.
		if(posCounter < 3)
		{
			posCounter += 1;
		}
		return (GaugePos)posCounter;
	}

	#endregion

	#endregion

	#region Inner class ----------------------------------------------------

	/// <summary>
	/// ゲージ情報クラス.
	/// </summary>
	public class Gauge{
		/// <summary>
		/// クイックボーナスフラグ.
		/// </summary>
		private bool quickBouus = false;
		/// <summary>
		/// スキルゲージボーナスの値.
		/// </summary>
		private float gaugeBonusPitch;
		
		private float statusBoostPitch;
		/// <summary>
		/// ステータスボーナスの値
		/// </summary>
		private float statusBonusPitch;

		/// <summary>
		/// Cleared by DiscardBonus so isSuccess returns false, and set again by StartGauge.
		/// </summary>
		private bool enableBonus = true;

		public Gauge()
		{
			// Splitting each range into 7 steps spreads levels 1 to 8. Level 1 gives the minimum
			// and level 8 the minimum plus the whole range.
			gaugeBonusPitch 	= (BattleConfig.AddSkillPoint_Max - BattleConfig.AddSkillPoint_Min) / 7.0f;
			statusBoostPitch 	= (BattleConfig.StatusBoost_Max - BattleConfig.StatusBoost_Min) / 7.0f;
			statusBonusPitch 	= 100 / 7.0f;
		}

		public Gauge(GaugeComponent myGauge):this(){
			this.MyGauge 	= myGauge;
		}

		public Gauge(GaugeComponent myGauge, GaugePos myPos):this(){
			this.MyGauge 	= myGauge;
			this.Position 	= myPos;
		}

		public GaugeComponent MyGauge{get;set;}

		public GaugePos Position{
			get{ 
				// All gauge state except the cast, flags and pitches lives on MyGauge. The
				// parameterless constructor leaves MyGauge null, so these accessors need it set
				// first.
				return this.MyGauge.Position; 
			}
			set{ 
				this.MyGauge.Position = value; 
			}
		}

		public bool IsRunning{
			get{ 
				return this.MyGauge.IsRunning; 
			}
			set{ 
				this.MyGauge.IsRunning = value; 
			}
		}

		public CharacterType Chara{
			get{ 
				return MyGauge.Character; 
			}
			set{ 
				MyGauge.Character = value; 
			}

		}

		public BonusType Symbol{
			get{ 
				return MyGauge.BonusSymbol; 
			}
			set{ 
				MyGauge.BonusSymbol = value; 
			}
		}

		public int Volume{
			get{ 
				return MyGauge.BonusVolume; 
			}
			set{ 
				MyGauge.BonusVolume = value; 
			}
		}

		public int BonusLevel{
			get{ 
				return MyGauge.SetLevel; 
			}
			set{ 
				MyGauge.SetLevel = value; 
			}
		}

		public float Speed{
			set{ 
				MyGauge.Speeeed = value; 
			}
		}

		public bool IsGreat{
			get{

				if(this.SetCast != null
				   && this.BonusLevel == 8)
				{
					return true;
				}

				return false;
			}
		}

		public bool IsSuccessMission{
			get{
				if(this.SetCast != null
				   && this.isSuccess(Chara, SetCast.Character))
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// ミッション成功判定.
		/// </summary>
		private bool isSuccess(CharacterType chara, CharacterType setChara)
		{
			bool result = false;
			// After DiscardBonus, no mission can succeed until the gauge is started again.
			if(!enableBonus)
				return false;

			SqlCondition condition = new SqlCondition();
			// The mission succeeds when M_TARGET_SET has any row pairing this gauge's character
			// with the placed cast's character.
			condition.Where("TARGET_SET_ID", (int)chara);
			condition.Where("TARGET_ID", (int)setChara);
			var data = LocalDataController.GetData<BrireFen.WebApi.M_TARGET_SET>(condition);
			if(data.Count > 0)
			{
				result = true;
			}
			return result;
		}

		public CastModel SetCast{get;set;}

		public bool IsCombo{get;set;}

		public bool IsPerfect{get;set;}

		public void Init()
		{
			MyGauge.InitSprite();
		}

		/// <summary>
		/// ゲージ稼働開始.
		/// </summary>
		public void StartGauge()
		{
			MyGauge.StartPlaying();
			// Starting re-arms the quick bonus and the mission bonus for this gauge.
			this.quickBouus = true;
			this.enableBonus = true;
			this.IsRunning = true;
		}

		/// <summary>
		/// ゲージ停止.
		/// </summary>
		public void StopGauge()
		{
			MyGauge.StopPlaying();
			this.IsRunning = false;
		}

		/// <summary>
		/// カセット設置時のストップ
		/// </summary>
		public void StopGaugeOnSet()
		{
			MyGauge.StopOnSetCard();
			IsRunning = false;
		}

		/// <summary>
		/// ゲージボーナス減少
		/// </summary>
		public void GaugeDown()
		{
			if(this.IsRunning)
			{
				MyGauge.LevelDown();
			}
			// The quick bonus is lost on the first level-down, whether or not the gauge is
			// running.
			this.quickBouus = false;
		}

		public void DiscardBonus()
		{
			if(this.IsRunning)
			{
				MyGauge.LevelZero();
			}
			this.enableBonus = false;
		}

		/// <summary>
		/// スキルポイント加算
		/// </summary>
		public void AddSkillPoint()
		{
			if(this.SetCast == null)
				return;

			int resultSkillPoint = 0;

			// For example, if Min is 10 and Max is 24, the pitch is 2, so level 4 gives 10 +
			// ceil(6) = 16.
			int  bonusAmount 		= BattleConfig.AddSkillPoint_Min + Mathf.CeilToInt(gaugeBonusPitch*(this.BonusLevel - 1));

			if(this.Symbol == BonusType.ATK)
			{
				// Volume is used as an index into BonusVolumeValue, so drawn volume ids must be
				// valid indices.
				resultSkillPoint += BattleConfig.BonusVolumeValue[this.Volume];
			}
			
			if(this.quickBouus)
			{
				resultSkillPoint += BattleConfig.QuickBonusValue;
			}
			
			if(IsSuccessMission)
			{
				resultSkillPoint += BattleConfig.CharacterBonusValue;
			}
			
			if(IsCombo)
			{
				resultSkillPoint += BattleConfig.ComboBonusValue;
			}

			if(IsPerfect)
			{
				resultSkillPoint += BattleConfig.PerfectBonusValue;
			}
			
			// The percentages are summed and applied to the base. For example, a base of 16 with a
			// 30% total gives 16 + ceil(4.8) = 21.
			int skillPoint          = bonusAmount + Mathf.CeilToInt((float)bonusAmount * (float)resultSkillPoint / 100.0f);
			this.SetCast.StackSkillPoint(skillPoint);
		}

		/// <summary>
		/// ステータスボーナス適用.
		/// </summary>
		public void AddStatusBonus()
		{
			if(this.SetCast == null)
				return;

			// The attack boost applies for every symbol, and ATK and Heal then add their own bonus
			// on top.
			this.SetCast.AddStatusATK(this.atkBoost(this.SetCast.DefaultATK), 1);
			switch(this.Symbol)
			{
				case BonusType.ATK: 
					this.SetCast.AddBonusATK(this.statusBonus(this.SetCast.DefaultATK), 1); 
					break;
				case BonusType.Heal: 
					this.SetCast.AddHeal(this.statusBonus(this.SetCast.MaxHP)); 
					break;
			}
		}

		/// <summary>
		/// ステータスボーナス.
		/// </summary>
		private int statusBonus(int tgtSt)
		{
			// The base is a volume percentage of the stat. For example, a stat of 200 at 15% gives
			// 30.
			int bonusAmount 		= Mathf.CeilToInt(tgtSt * (float)BattleConfig.BonusVolumeValue[this.Volume] / 100.0f);
			int resultSttBonus 		= 0;

			// The level adds ceil(100/7 × (level−1)) percent. For example, level 4 adds 43 and
			// level 8 adds 100.
			resultSttBonus += Mathf.CeilToInt(statusBonusPitch * (this.BonusLevel - 1));

			if(quickBouus)
			{
				resultSttBonus += BattleConfig.QuickBonusValue;
			}

			if(IsSuccessMission)
			{
				resultSttBonus += BattleConfig.CharacterBonusValue;
			}
			
			if(IsCombo)
			{
				resultSttBonus += BattleConfig.ComboBonusValue;
			}

			if(IsPerfect)
			{
				resultSttBonus += BattleConfig.PerfectBonusValue;
			}

			int bonus  				= bonusAmount + Mathf.CeilToInt((float)bonusAmount * (float)resultSttBonus / 100.0f);
		
			return bonus;
		}

		/// <summary>
		/// コストアップ.
		/// </summary>
		private int atkBoost(int tgtATK)
		{
			// The boost percentage grows with the level the same way as skill points, and is then
			// taken from the attack stat, rounded up.
			int costUpPerc  = BattleConfig.StatusBoost_Min + Mathf.CeilToInt(statusBoostPitch*(this.BonusLevel - 1));
			int amount      = Mathf.CeilToInt((float)tgtATK * (float)costUpPerc / 100.0f);
			return amount;
		}
	}

	#endregion

}
