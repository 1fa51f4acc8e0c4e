using BrireFen.WebApi;
using System.Collections.Generic;
/// <summary>
/// プレイヤーのキャスト情報
/// </summary>
public class PlayerCastModel : CastModel
{
	/// <summary>
	/// プレイキャラクターのモデルを初期化するするコンストラクタ
	/// </summary>
	/// <param name="tempDeck">Temp deck.</param>
	/// <param name="mEffect">M effect.</param>
	public PlayerCastModel (BrireFen.WebApi.L_TEMP_DECK tempDeck, List<BrireFen.WebApi.M_EFFECT> mEffect) : base(tempDeck.CARDID, 
		tempDeck.CARDNAME, 
		tempDeck.TYPE, 
		tempDeck.HP,
		tempDeck.HP,
		tempDeck.ATT,
		tempDeck.DEF,
		tempDeck.COOLTIME,
		tempDeck.SKILLID,
		tempDeck.SKILLLV,
		tempDeck.SKILLTRIGGER,
		tempDeck.RARE,
		tempDeck.CRITICALRATE)
	{
		// This runs after the base constructor, so the saved TEMPCOOLTIME replaces the COOLTIME
		// passed to it.
		CoolTime = tempDeck.TEMPCOOLTIME;
		// Only the value 1 counts as true. Any other value, including 0, gives false.
		IsLeader = (tempDeck.ISLEADER == 1) ? true : false;
		IsFriend = (tempDeck.ISFRIEND == 1) ? true : false;
		// Player characters always target the enemy side.
		Target = new List<BattleModel.TargetType>(){BattleModel.TargetType.Enemy};
		AttackEffect = mEffect;
		SkillSEName = tempDeck.SKILLSE;
		DeckOrder = tempDeck.DECKORDER;
	}

	/// <summary>
	/// 選出したキャラクターのリーダーフラグ
	/// </summary>
	/// <value><c>true</c> if this instance is leader; otherwise, <c>false</c>.</value>
	public bool IsLeader { get; set; }

	/// <summary>
	/// 選出したキャラクターのフレンドキャラフラグ
	/// </summary>
	/// <value><c>true</c> if this instance is friend; otherwise, <c>false</c>.</value>
	public bool IsFriend { get; set; }
	
	/// <summary>
	/// 選択する順番
	/// </summary>
	/// <value>The deck order.</value>
	public int DeckOrder { get; set; }

	public override int AddHP (int addHP) {
		// The value is queued before AddHPEx applies it, and the result of AddHPEx is returned
		// unchanged.
		TempAddValueQueue.Enqueue( new AddValue(addHP) );
		return AddHPEx(addHP);
	}
}
