/*
 * Holds one PvP card's stats and its on-screen card object, starts the card's attack movement,
 * applies damage with HP bar and greying updates, and packs a card's stats into a log entry.
 * setAtk reads goCard without a null check, so it needs the card object to be assigned first.
 */
using UnityEngine;
using System.Security.Cryptography;

public class MC_PvpDeckGroup
{
	//カード情報
	public int nId;
	public string sPlayerName;
	public int nCardId;
	public int nLeaderIdx;
	public int nCost;
	public int nAttribute;
	public int nAtk;
	public int nDef;
	public int nHp;
	public int nHpMax;
	public string sHashSrc;
	public MC_PvPDef.E_CRITICAL_RANK eCri;
	public Vector3 vecPos;
	public Vector3 vecPosSt;
	public Vector3 vecPosEd;
	public Vector3 vefScale;
	public float fScale;
	public float fScaleSt;
	public float fScaleEd;
	public float fMoveStartTime;
	public GameObject goCard;

	public MC_PvPDef.E_ACT eAct;

	//結果ログ
	public int nLogType;
	public int[] nLogInfo;

	public MC_PvpDeckGroup()
	{
		nCardId = 0;
		nLeaderIdx = 0;
		nCost = 0;
		nAttribute = 0;
		nAtk = 0;
		nDef = 0;
		nHp = 0;
		sHashSrc = string.Empty;
		eCri = MC_PvPDef.E_CRITICAL_RANK.E;
		eAct = MC_PvPDef.E_ACT.WAIT;
		vefScale = Vector3.one;
		fMoveStartTime = 0.0f;

		goCard = null;

	}

	~MC_PvpDeckGroup()
	{

	}


	/// <summary>
	/// 攻撃セット
	/// </summary>
	public void setAtk()
	{
		fMoveStartTime = Time.time;

		eAct = MC_PvPDef.E_ACT.ATTACK_SET;

		// The attack moves the card 0.5 units along x from its current position: right when
		// sPlayerName is "Player", left otherwise.
		vecPosSt = goCard.transform.position;
		vecPosEd = vecPosSt;
		vecPosEd.x += ("Player" == sPlayerName) ? 0.5f : -0.5f;
		fScaleSt = 1.00f;
		fScaleEd = 1.10f;
	}

	public void damage( int nDamage )
	{
		// A card already at zero HP ignores further damage, so the greying happens only once.
		if( nHp == 0 ) return;

		nHp -= nDamage;
		if( nHp <= 0 ) nHp = 0;

		//HPバーの表示
		if( null != goCard )
		{
			Vector3 vecBar = Vector3.one;
			// The bar's x scale is the remaining HP fraction; for example, 30 HP of 120 gives
			// 0.25.
			vecBar.x = ((float)nHp / (float)nHpMax);
			goCard.transform.parent.Find("Hp_Bar/Mask/Bar").transform.localScale = vecBar;

			if( 0 == nHp ) //０になったら画像を暗くする
			{
				goCard.GetComponent<UnityEngine.UI.Image>().color = Color.gray;
			}
		}
	}

	public L_TEMP_PVP_LOG outputStatus()
	{
		// Cards with nLeaderIdx 0 give no log entry, so callers receive null.
		if(0 == nLeaderIdx) return null;

		L_TEMP_PVP_LOG cLog = new L_TEMP_PVP_LOG();

		// The values are appended in a fixed order (id, cost, HP, critical rank, attack, defence),
		// and a reader of the log depends on that order.
		cLog.LOG_TYPE = 0;
		cLog.addLogData(nId-3);
		cLog.addLogData(nCost);
		cLog.addLogData(nHp);
		cLog.addLogData(eCri);
		cLog.addLogData(nAtk);
		cLog.addLogData(nDef);

		return cLog;
	}

}
