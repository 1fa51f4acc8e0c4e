/*
 * Animates and decorates an allied cast's card during battle. InitLoad copies preloaded sprites
 * onto the shadow, frame, leader or friend icon and skill markers. InitFaces and SetCardSprite
 * load the card face from an asset bundle by size. UpdateInfoViews scales the skill gauge to the
 * cast's skill progress and toggles the max markers. For attacks, SetAttacker moves and enlarges
 * the card in world space and BackHome returns it to its local origin. onMoveComplete then brings
 * the info panel along, and tap scaling works relative to the size stored by these moves.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 味方キャラタップ時のアニメーションなどを提供します
/// </summary>
public class PlayerCastComponent : CastComponent
{
	public SpriteRenderer MyShadow;

	public SpriteRenderer MyFrame;

	public SpriteRenderer MyTypeIcon;

	public SpriteRenderer SkillStar;

	public SpriteRenderer SkillStar_opt;

	public SpriteRenderer SkillMax_opt;

	public SpriteRenderer SkillPoint_P;
	
	public SpriteRenderer SkillPoint_C;

	public GameObject SkillPoint;

	public GameObject SkillPoint_Max;

	public GameObject SkillPoint_Max_Star;

	/// <summary>
	/// myFaceSize is the resting scale, and tempFaceSize is the scale taps return to after an
	/// attack move.
	/// </summary>
	private Vector3 myFaceSize = Vector3.one;

	private Vector3 tempFaceSize = Vector3.one;

	
	public override System.Collections.IEnumerator RoundAction()
	{
		// IsActEnd is false for exactly one frame, since this cast takes no round action.
		this.IsActEnd = false;
		yield return null;
		this.IsActEnd = true;
	}

	public IEnumerator InitLoad(System.Collections.Generic.Dictionary<string, Sprite> preLoadSprites)
	{
		yield return null;

		Sprite tempst = null;
		tempst = getSprite(preLoadSprites, "Battle_CardShadow_M");
		if(tempst != null)
		{
			MyShadow.sprite = tempst;
		}
		tempst = null;
		
		tempst = getSprite(preLoadSprites, "Battle_FlashBorder_Rainbow");
		if(tempst != null)
		{
			MyFrame.sprite = tempst;
		}
		tempst = null;
		
		// MyCast must be a PlayerCastModel. Leader takes precedence over friend, and with neither
		// the icon keeps its current sprite.
		if(((PlayerCastModel)MyCast).IsLeader)
		{
			tempst = getSprite(preLoadSprites, "Battle_DeckIcon_Leader");
		}
		else if(((PlayerCastModel)MyCast).IsFriend)
		{
			tempst = getSprite(preLoadSprites, "Battle_DeckIcon_Friend");
		}
		
		if(tempst != null)
		{
			MyTypeIcon.sprite = tempst;
		}
		tempst = null;
		
		tempst = getSprite(preLoadSprites, "Battle_CircleSymbol_Root_Star_SS");
		if(tempst != null)
		{
			SkillStar.sprite = tempst;
		}
		tempst = null;

		tempst = getSprite(preLoadSprites, "SkillMax_Symbol_2");
		if(tempst != null)
		{
			SkillStar_opt.sprite = tempst;
		}
		tempst = null;

		tempst = getSprite(preLoadSprites, "Battle_SkillMax_Texture");
		if(tempst != null)
		{
			SkillMax_opt.sprite = tempst;
		}
		tempst = null;

		tempst = getSprite(preLoadSprites, "Battle_Skill_1_Texture");
		if(tempst != null)
		{
			SkillPoint_C.sprite = tempst;
		}
		tempst = null;

		tempst = getSprite(preLoadSprites, "Battle_Skill_2_Texture");
		if(tempst != null)
		{
			SkillPoint_P.sprite = tempst;
		}
		tempst = null;
		
	}

	public override System.Collections.IEnumerator InitFaces()
	{
		yield return null;
		
		// Loading is skipped if either value is null, and only the small card size is used here.
		if(this.AssetPath != null && this.AssetName != null)
		{
			yield return StartCoroutine(this.SetCardSprite(this.AssetPath, this.AssetName, CardSpriteSize.Small));
		}
	}

	/// <summary>
	/// 設置できるかどうか.
	/// </summary>
	/// <returns><c>true</c>, if setup was caned, <c>false</c> otherwise.</returns>
	public bool CanSetup()
	{
		return MyCast.Active && !MyCast.IsAttacker;
	}

	/// <summary>
	/// HP情報更新.
	/// </summary>
	public override void UpdateHPInfo()
	{
		MyCast.UpdateHPInfo();
	}

	/// <summary>
	/// 一時的HP情報更新.
	/// </summary>
	public override void UpdateTempHP(int tempHP)
	{
		MyCast.UpdateTempHP(tempHP);

	}

	public override System.Collections.IEnumerator UpdateInfoViews()
	{
		yield return StartCoroutine(base.UpdateInfoViews());
		float skillPointScale = 0;
		// A TriggerSkillPoint of 0 leaves the scale at 0, which hides the max markers and avoids
		// dividing by zero.
		if(this.MyCast.TriggerSkillPoint > 0) {
			// For example, 30 points plus 20 stacked out of 100 gives 0.5. Values under 0.05 snap
			// to 0, and values over 1 clamp to 1.
			skillPointScale = ((float)this.MyCast.SkillPoint + (float)this.MyCast.StackedSkillPoint)/this.MyCast.TriggerSkillPoint;
			skillPointScale = skillPointScale < 0.05f ? 0 : skillPointScale > 1 ? 1 : skillPointScale;
			iTween.ScaleTo(SkillPoint, iTween.Hash("y", skillPointScale,"time",0.3f));
		}
		if(skillPointScale == 1) {
			// An attacker at full gauge leaves both markers as they were.
			if(!this.MyCast.IsAttacker)
			{
				SkillPoint_Max.SetActive(true);
				SkillPoint_Max_Star.SetActive(true);
			}
		}
		else
		{
			SkillPoint_Max_Star.SetActive(false);
			SkillPoint_Max.SetActive(false);
		}
	}

	public override void ShowActiveStatus(bool isActive)
	{
		if(MyFace != null)
		{
			if(isActive)
			{
				MyFace.color = Color.white;
			}
			else
			{
				MyFace.color = Color.gray;
			}
		}
	}

	#region PericeTap処理.

	/// <summary>
	/// 攻撃アニメーション.
	/// </summary>
	/// <param name="pos">Position.</param>
	public void SetAttacker(Vector2 pos)
	{
		setAttackerPosition(pos);
	}

	/// <summary>
	/// ホームポジションに戻る.
	/// </summary>
	public void BackHome()
	{
		backHome();
	}

	private void setAttackerPosition(Vector2 pos)
	{
		// This move uses world coordinates, and its completion message triggers onMoveComplete on
		// this object.
		iTween.MoveTo(gameObject, 
	              	iTween.Hash("x", pos.x,
	             	 			"y", pos.y, 
	              				"time", 0.15f,
	             	 			"islocal", false,
		            			"oncomplete", "onMoveComplete",
	              				"oncompletetarget", gameObject));

		iTween.ScaleTo(gameObject, 
		               iTween.Hash("x", myFaceSize.x*1.5f, 
		                           "y", myFaceSize.y*1.5f, 
		                           "time",0.15f));

		iTween.ScaleTo(MyInfo.gameObject, 
		               iTween.Hash("x", 1.5f, 
		                           "y", 1.5f, 
		                           "time",0.15f));

		// Read at call time, before the tween has grown the card, so taps later scale from 1.5
		// times the pre-move scale.
		tempFaceSize = gameObject.transform.localScale * 1.5f;
	}
	
	private void backHome()
	{
		// The return move is local, to (0,0) under the parent, and again ends in onMoveComplete.
		iTween.MoveTo(gameObject, 
		              iTween.Hash("x", 0.0f, 
		                          "y", 0.0f, 
		                          "time", 0.15f,
		                          "islocal", true,
		                          "oncomplete", "onMoveComplete",
		                          "oncompletetarget", gameObject));
		
		iTween.ScaleTo(gameObject, 
		               iTween.Hash("x", myFaceSize.x, 
		                           "y", myFaceSize.y, 
		                           "time", 0.15f));
		
		iTween.ScaleTo(MyInfo.gameObject, 
		               iTween.Hash("x", 1.0f, 
		                           "y", 1.0f, 
		                           "time",0.15f));
		
		tempFaceSize = myFaceSize;
	}

	private void onMoveComplete()
	{
		// The info panel follows to wherever the card ended up, once the card's own move has
		// finished.
		iTween.MoveTo(MyInfo.gameObject, 
		              iTween.Hash("x", gameObject.transform.position.x,
		                          "y", gameObject.transform.position.y, 
		                          "time", 0.15f));
	}

	#endregion

	#region カードボタンサイズ調整.
	
	/// <summary>
	/// カードスプライトの設定.
	/// </summary>
	public IEnumerator SetCardSprite(string assetPath, string assetName, CardSpriteSize cardSize)
	{
		// For example, path "p" with Small loads bundle "p_S". An empty path or name skips loading
		// and just yields one frame.
		if (!String.IsNullOrEmpty(assetPath) && !String.IsNullOrEmpty(assetName)) {
			string cardSizeText = String.Empty;
			switch (cardSize) {
				case CardSpriteSize.Small:
					cardSizeText = "_S";
					break;
				case CardSpriteSize.Medium:
					cardSizeText = "_M";
					break;

				case CardSpriteSize.Large:
					cardSizeText = "_L";
					break;
				default:
					cardSizeText = String.Empty;
					break;
			}
			
			yield return StartCoroutine(BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite(assetPath + cardSizeText, assetName, r => {
				MyFace.sprite = r;
			}));
		}
		yield return null;
	}
	
	#endregion

	#region タッチイベント.

	/// <summary>
	/// タップ
	/// </summary>
	public override void TapDown()
	{
		// The tap grows 10% from tempFaceSize, so it works both at home and while attacking.
		iTween.ScaleTo(gameObject, 
		               iTween.Hash("x", tempFaceSize.x*1.1f, 
		                           "y", tempFaceSize.y*1.1f, 
		                           "time", 0.1f));
	}

	/// <summary>
	/// タップおわり.
	/// </summary>
	public override void TapUp()
	{
		iTween.ScaleTo(gameObject, 
		               iTween.Hash("x", tempFaceSize.x, 
		                           "y", tempFaceSize.y, 
		                           "time", 0.1f));
	}

	#endregion

	private Sprite getSprite(System.Collections.Generic.Dictionary<string, Sprite> pDic, string sKey)
	{
		Sprite sprite = null;
		if(pDic.ContainsKey(sKey))
		{
			// A sprite counts only if its own name equals the key. Otherwise null is returned, as
			// it is for a missing key.
			sprite = pDic[sKey].name == sKey ? pDic[sKey] : null;
		}
		return sprite;
	}
}
