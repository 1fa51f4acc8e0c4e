/*
 * Builds and refreshes the quest and battle HUD on the canvas owned by the scene's Quest
 * component. init must run first to find that Quest, then setupQuestUI and setupBattleUI each
 * instantiate a prefab from the "quest" asset bundle, wire its buttons back to
 * Quest.onClick/onLongTap and register animated panels with Quest. After setup, Quest-side code
 * pushes state in through updateHpBar, updateGetItem and setSpeedBtn, while update is polled to
 * flash the HP gauges when HP is low. The quest and battle HP bars are always scaled and recolored
 * together, so both setups must have run before the HP methods are used.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

// UIの更新を行います
public class MC_QuestUI
{
	/// <summary>
    /// 構築されたQuestメインスクリプト
	/// </summary>
	private Quest	cQuest;
	/// <summary>
    /// クエストの速度変更ボタン
	/// </summary>
	public GameObject		goQuestSpeedBtn;
	/// <summary>
    /// クエストのHPUI
	/// </summary>
	public GameObject		goQuestHp;
	/// <summary>
	/// Gauge image whose x scale is the HP ratio; update reads that scale to decide whether to
	/// flash.
	/// </summary>
	private GameObject		goQuestHpBar;
	/// <summary>
	/// Phase of the low-HP flash, advanced by 0.1 per update, kept within 0 to 180 and reset to 0
	/// on every HP change.
	/// </summary>
	private float			fFlashingTime;
	/// <summary>
    /// ドロップアイテムの描画
	/// </summary>
	private GameObject		goGetItem;
	private List<GameObject>listGetItem;
	/// <summary>
	/// Per-slot counts of drops shown in the "GetItemList&lt;n&gt;" cells, indexed by the value
	/// TREASURE_TYPE_CHANGE gives for an item rank; its 11 slots match that table's length.
	/// </summary>
	private int[]			listGetItemNum;
	/// <summary>
	/// Running GP total for this quest, shown in goGp and only increased by rank-0 GP drops.
	/// </summary>
	private int				nGp;
	private GameObject		goGp;

	/// <summary>
    /// 戦闘UI
	/// </summary>
	public GameObject		goBattleUI;
	/// <summary>
	/// Battle-side HP widgets; they are only assigned in setupBattleUI, so updateHpBar and the
	/// flashing in update need that setup done first.
	/// </summary>
	private GameObject		goBattleHp;
	private GameObject		goBattleHpBar;
	private GameObject		goBattleHpIcon;
	/// <summary>
    /// 自動戦闘ボタン
	/// </summary>
	public GameObject		goBattleAutoBtn;
	/// <summary>
    /// スキル発動ボタン
	/// </summary>
	public GameObject		goBattleSkillBtn;
	/// <summary>
    /// バトルでの速度変更ボタン
	/// </summary>
	public GameObject		goBattleSpeedBtn;

	/// <summary>
	/// Maps ITEM_RANK (index 0 to 10) to a drop-table slot, e.g. rank 4 lands in slot 3 and ranks 5
	/// to 9 in slot 0; a rank outside 0..10 throws when indexed.
	/// </summary>
	int[] TREASURE_TYPE_CHANGE = new int[]{0,1,2,3,3,0,0,0,0,0,10};

	public MC_QuestUI()
	{
	}

	// 初期化
	public void init()
	{
		// Every later method goes through cQuest, so this must be called before any setup or
		// update call.
		cQuest	= GameObject.Find("Quest").GetComponent<Quest>();
	}

	// クエストのUIを作ります
	public void setupQuestUI()
	{
		// The new UI is parented under Quest's layout and reset to zero position, unit scale and
		// zero sizeDelta so it fills the parent as laid out in the prefab.
		GameObject goQuestUI = (GameObject)GameObject.Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle("quest").LoadAsset("Quest_UI"));
		goQuestUI.transform.SetParent(cQuest.goLayout.transform);
		goQuestUI.name						= "Quest_UI";
		goQuestUI.transform.localPosition	= Vector3.zero;
		goQuestUI.transform.localScale		= Vector3.one;
		goQuestUI.GetComponent<RectTransform>().sizeDelta	= new Vector2(0f,0f);

		// 上部
		GameObject goUpper = cQuest.goLayout.transform.Find("Quest_UI/Upper").gameObject;
		goUpper.AddComponent<MC_DrawStyle>();
		// Both panels slide up on show and hide; registering them with Quest lets it drive those
		// animations together.
		goUpper.GetComponent<MC_DrawStyle>().setup(0.5f, MC_DrawStyle.E_ANIM_TYPE.MOVE, MC_DrawStyle.E_ANIM_MOVE_DIR.UP,   MC_DrawStyle.E_INTER_TYPE.BEZIERS, 0.3f, 0.5f,
													MC_DrawStyle.E_ANIM_TYPE.MOVE, MC_DrawStyle.E_ANIM_MOVE_DIR.UP,   MC_DrawStyle.E_INTER_TYPE.BEZIERS, 0.5f, 0.2f);
		cQuest.addDrawParts_quest(goUpper);
		goQuestSpeedBtn		= goUpper.transform.Find("SpeedUp_Btn").gameObject;
		// The listener looks up the button again by path at click time, so the "Quest_UI" name set
		// above must not change.
		goQuestSpeedBtn.GetComponent<Button>().onClick.AddListener(()=>cQuest.onClick(cQuest.goLayout.transform.Find("Quest_UI/Upper/SpeedUp_Btn").gameObject));
		goUpper.transform.Find("Pause_Btn").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_QuestUI", "Quest_MenuButton.png");
		goUpper.transform.Find("Pause_Btn").gameObject.AddComponent<MC_MouseEvent>();
		goUpper.transform.Find("Pause_Btn").GetComponent<MC_MouseEvent>().onShortTap	= (GameObject go)=> cQuest.onClick(  cQuest.goLayout.transform.Find("Quest_UI/Upper/Pause_Btn").gameObject );
		if( MC_Master.isVarsion_enableDebug() )
		{
			// Long press on the menu button is only wired in debug-enabled builds.
			goUpper.transform.Find("Pause_Btn").GetComponent<MC_MouseEvent>().onLongTap		= (GameObject go)=> cQuest.onLongTap(  cQuest.goLayout.transform.Find("Quest_UI/Upper/Pause_Btn").gameObject );
		}
		if( cQuest.bTutorialNavi )
		{
			// チュートリアル時だけメニューを非表示
			goUpper.transform.Find("Pause_Btn").gameObject.SetActive( false );
		}

		// 下部
		GameObject goUnder = cQuest.goLayout.transform.Find("Quest_UI/Under").gameObject;
		goUnder.AddComponent<MC_DrawStyle>();
		goUnder.GetComponent<MC_DrawStyle>().setup(0.5f, MC_DrawStyle.E_ANIM_TYPE.MOVE, MC_DrawStyle.E_ANIM_MOVE_DIR.DOWN, MC_DrawStyle.E_INTER_TYPE.BEZIERS, 0.3f, 0.5f,
													MC_DrawStyle.E_ANIM_TYPE.MOVE, MC_DrawStyle.E_ANIM_MOVE_DIR.DOWN, MC_DrawStyle.E_INTER_TYPE.BEZIERS, 0.5f, 0.2f);
		cQuest.addDrawParts_quest(goUnder);

		// Background, mask and gauge get their sprites from the same atlas; the gauge itself is
		// what updateHpBar scales.
		goUnder.transform.Find("HP_Base").GetComponent<Image>().sprite							= Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_QuestUI", "Quest_HPGauge_Background.png");
		goUnder.transform.Find("HP_Base/HP_Gauge_Mask").GetComponent<Image>().sprite			= Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_QuestUI", "Quest_HPGauge.png");
		goUnder.transform.Find("HP_Base/HP_Gauge_Mask/HP_Gauge").GetComponent<Image>().sprite	= Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_QuestUI", "Quest_HPGauge.png");
		
		goQuestHp		= goUnder.transform.Find("HP_Base").gameObject;
		goQuestHpBar	= goUnder.transform.Find("HP_Base/HP_Gauge_Mask/HP_Gauge").gameObject;

		goQuestHp.transform.Find("HP").GetComponent<Text>().font = (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font");




		// Restarts the low-HP flash phase for a freshly built UI.
		fFlashingTime	= 0f;

		// ドロップアイテム表
		goUnder.transform.Find("Deck_Base").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_QuestUI", "Quest_Deck_Background.png");
		goUnder.transform.Find("GetItem_Base").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_QuestUI", "Quest_GetItem_Background.png");
		goGetItem		= goUnder.transform.Find("GetItem_Base/Grid").gameObject;
		listGetItem		= new List<GameObject>();
		listGetItemNum	= new int[11];
		// Clears every drop counter and writes "0" into each cell; the Find check skips slot
		// indices that have no matching cell in the prefab.
		for( int ii = 0 ; ii < listGetItemNum.Length ; ii++ )
		{
			listGetItemNum[ii] = 0;
			if( goGetItem.transform.Find("GetItemList" + ii + "/Num") )
			{
				goGetItem.transform.Find("GetItemList" + ii + "/Num").GetComponent<Text>().text	= listGetItemNum[ii].ToString();
			}
		}

		nGp				= 0;
		goGp			= goUnder.transform.Find("GetItem_Base/GP").gameObject;
		goGp.GetComponent<Text>().font = (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font");



		// The prefab has already been instantiated above, so its loaded resource is released here.
		SingletonMono<ResourceMng>.getInstance.unload("Quest_UI");
	}

	// バトル用UIを作ります
	public void setupBattleUI()
	{
		// This local shadows the goBattleUI field, which is only filled in at the end of the
		// method.
		GameObject goBattleUI = (GameObject)GameObject.Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle("quest").LoadAsset("Battle_UI"));
		goBattleUI.transform.SetParent(cQuest.goLayout.transform);
		goBattleUI.name							= "Battle_UI";
		goBattleUI.transform.localPosition		= Vector3.zero;
		goBattleUI.transform.localScale			= Vector3.one;
		goBattleUI.GetComponent<RectTransform>().sizeDelta	= new Vector2(0f,0f);


		
		// 暗幕はすべてのUIの下に描かなければならない！
		MC_Master.resizeTransform_fullScreen(goBattleUI.transform.Find("BackGround").gameObject, cQuest.goCanvasUI);
		goBattleUI.transform.Find("BackGround").GetComponent<Image>().material = (Material)SingletonMono<ResourceMng>.getInstance.getResource("SpriteDefault");
		goBattleUI.transform.Find("BackGround").gameObject.AddComponent<MC_DrawStyle>();
		goBattleUI.transform.Find("BackGround").GetComponent<MC_DrawStyle>().setup(0.3f, MC_DrawStyle.E_ANIM_TYPE.FADE, MC_DrawStyle.E_ANIM_MOVE_DIR.DOWN, MC_DrawStyle.E_INTER_TYPE.BEZIERS, 0.3f, 0.0f,
									  												 MC_DrawStyle.E_ANIM_TYPE.FADE, MC_DrawStyle.E_ANIM_MOVE_DIR.DOWN, MC_DrawStyle.E_INTER_TYPE.BEZIERS, 0.3f, 0.0f);
		cQuest.addDrawParts_battle( goBattleUI.transform.Find("BackGround").gameObject );

		GX_ugUtility.addCanvas(goBattleUI.transform.Find("BackGround").gameObject, true, -1);



		// 上部
		goBattleUI.transform.Find("PlayerArea/Upper").gameObject.AddComponent<MC_DrawStyle>();
		goBattleUI.transform.Find("PlayerArea/Upper").GetComponent<MC_DrawStyle>().setup(0.3f, MC_DrawStyle.E_ANIM_TYPE.MOVE, MC_DrawStyle.E_ANIM_MOVE_DIR.UP,    MC_DrawStyle.E_INTER_TYPE.BEZIERS, 0.3f, 0.0f,
									  												     MC_DrawStyle.E_ANIM_TYPE.MOVE, MC_DrawStyle.E_ANIM_MOVE_DIR.UP,    MC_DrawStyle.E_INTER_TYPE.BEZIERS, 0.3f, 0.0f);
		cQuest.addDrawParts_battle( goBattleUI.transform.Find("PlayerArea/Upper").gameObject );

		// The speed button is optional in the prefab, so goBattleSpeedBtn can stay null;
		// setSpeedBtn checks for that.
		if( goBattleUI.transform.Find("PlayerArea/Upper/SpeedUp_Btn") )
		{
			goBattleSpeedBtn = goBattleUI.transform.Find("PlayerArea/Upper/SpeedUp_Btn").gameObject;
			// Battle listeners find their buttons by absolute path under "Battle_UI" at click
			// time, which relies on the name given to the instance above.
			goBattleSpeedBtn.GetComponent<Button>().onClick.AddListener( ()=> cQuest.onClick(GameObject.Find("Battle_UI/PlayerArea/Upper/SpeedUp_Btn")) );
		}
		goBattleAutoBtn		= goBattleUI.transform.Find("PlayerArea/Upper/Auto_Btn").gameObject;
		goBattleAutoBtn.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_QuestUI", "autobtn_off.png");
		goBattleAutoBtn.GetComponent<Button>().onClick.AddListener( ()=> cQuest.onClick(GameObject.Find("Battle_UI/PlayerArea/Upper/Auto_Btn")) );
		goBattleUI.transform.Find("PlayerArea/Upper/Skip_Btn").GetComponent<Button>().onClick.AddListener( ()=> cQuest.onClick(GameObject.Find("Battle_UI/PlayerArea/Upper/Skip_Btn")) );

		goBattleUI.transform.Find("PlayerArea/Upper/Pause_Btn").gameObject.AddComponent<MC_MouseEvent>();
		// Short and long taps on the battle menu button call Quest with the quest UI's Pause_Btn
		// object, so Quest sees the same sender from either screen.
		goBattleUI.transform.Find("PlayerArea/Upper/Pause_Btn").GetComponent<MC_MouseEvent>().onShortTap	= (GameObject go) => cQuest.onClick(  cQuest.goLayout.transform.Find("Quest_UI/Upper/Pause_Btn").gameObject );
		if( MC_Master.isVarsion_enableDebug() )
		{
			goBattleUI.transform.Find("PlayerArea/Upper/Pause_Btn").GetComponent<MC_MouseEvent>().onLongTap	= (GameObject go) => cQuest.onLongTap(  cQuest.goLayout.transform.Find("Quest_UI/Upper/Pause_Btn").gameObject );
		}
		if( cQuest.bTutorialNavi )
		{
			// チュートリアル時だけメニューを非表示
			goBattleUI.transform.Find("PlayerArea/Upper/Pause_Btn").gameObject.SetActive( false );
		}
		// 下部
		goBattleSkillBtn	= goBattleUI.transform.Find("PlayerArea/Under/Deck_Base/Skill_Button").gameObject;
		goBattleSkillBtn.transform.GetComponent<Button>().onClick.AddListener( ()=> cQuest.onClick(GameObject.Find("Battle_UI/PlayerArea/Under/Deck_Base/Skill_Button")) );
		// The skill button starts disabled; nothing in this class enables it.
		goBattleSkillBtn.transform.GetComponent<Button>().interactable					= false;

		goBattleHp			= goBattleUI.transform.Find("PlayerArea/Under/Deck_Base/HP_Base").gameObject;
		goBattleHpBar		= goBattleUI.transform.Find("PlayerArea/Under/Deck_Base/HP_Base/HP_Gauge_Mask/HP_Gauge").gameObject;
		goBattleHpIcon		= goBattleUI.transform.Find("PlayerArea/Under/Deck_Base/HP_Base/HP_Gauge_Symbol/HP_Heart").gameObject;
		goBattleHp.transform.Find("HP").GetComponent<Text>().font = (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font");


		// The enemy area is pinned to a single anchor point at 50% width and 76% height, with zero
		// offset, so it stays at that relative spot on any screen size.
		goBattleUI.transform.Find("Enemy").GetComponent<RectTransform>().anchorMin			= MC_Master.setVector(0.5f, 0.76f, 0.0f);
		goBattleUI.transform.Find("Enemy").GetComponent<RectTransform>().anchorMax			= MC_Master.setVector(0.5f, 0.76f, 0.0f);
		goBattleUI.transform.Find("Enemy").GetComponent<RectTransform>().anchoredPosition	= new Vector2(0f,0f);


		goBattleUI.transform.Find("PlayerArea/Under/Deck_Base").gameObject.AddComponent<MC_DrawStyle>();
		goBattleUI.transform.Find("PlayerArea/Under/Deck_Base").GetComponent<MC_DrawStyle>().setup(0.3f, MC_DrawStyle.E_ANIM_TYPE.MOVE, MC_DrawStyle.E_ANIM_MOVE_DIR.DOWN,  MC_DrawStyle.E_INTER_TYPE.BEZIERS, 0.3f, 0.0f,
									  												MC_DrawStyle.E_ANIM_TYPE.MOVE, MC_DrawStyle.E_ANIM_MOVE_DIR.DOWN,  MC_DrawStyle.E_INTER_TYPE.BEZIERS, 0.3f, 0.0f);
		cQuest.addDrawParts_battle( goBattleUI.transform.Find("PlayerArea/Under/Deck_Base").gameObject );

		// グローバル変数更新
		this.goBattleUI			= goBattleUI;
	}

	// 更新
	/// <summary>
	/// UIの更新を行います
	/// </summary>
	public void update()
	{
		// 残りHPが少ない場合はキラキラさせる
		if( goQuestHpBar )
		{
			// Flashes only while the gauge is non-empty and under 20% full; at 0 or at 20% and
			// above the color is left as is.
			if( 0f < goQuestHpBar.transform.localScale.x )
			{
				if( goQuestHpBar.transform.localScale.x < 0.2f )
				{
					fFlashingTime += 0.1f;
					if( 180f <= fFlashingTime )
					{
						fFlashingTime -= 180f;
					}
					// Brightness is |cos(180 - phase)| applied equally to R, G and B, giving a
					// pulsing gray-to-white tint on both gauges.
					float col = 180f - fFlashingTime;

					col = Mathf.Abs( Mathf.Cos(col) );
					goQuestHpBar.GetComponent<Image>().color = new Color(col,col,col);
					goBattleHpBar.GetComponent<Image>().color = new Color(col,col,col);
				}
			}
		}
	}

	/// <summary>
	/// HPバーの増減を更新する
	/// </summary>
	/// <param name="fRatio">F ratio.</param>
	public void updateHpBar(float fRatio)
	{
		// fRatio becomes the x scale of both gauges, with y and z kept at 1; e.g. 0.25 shows a
		// quarter-length bar.
		Vector3 scale = Vector3.one;
		scale.x							= fRatio;
		goQuestHpBar.transform.localScale 	= scale;
		goBattleHpBar.transform.localScale 	= scale;
		
		{
			// アイコンをバーの頭にもっていく
			string str;
			// Lerp clamps the ratio to 0..1, so the heart icon moves between 0 and 557 local
			// units; a ratio of 0.5 puts it at 278.5.
			float fIconPos	= Mathf.Lerp( 0f, 557.0f, goBattleHpBar.transform.localScale.x );
			goBattleHpIcon.transform.localPosition = new Vector3(fIconPos, 0f, 0f);
			// Both labels show current over total HP, the quest one with spaces around the slash
			// and the battle one without.
			str	= string.Format("{0} / {1}", cQuest.cL_TempStatus.HP, (float)cQuest.cL_TempStatus.HP_TOTAL);
			goQuestHp.transform.Find("HP").GetComponent<Text>().text	= str;
			str	= string.Format("{0}/{1}",   cQuest.cL_TempStatus.HP, (float)cQuest.cL_TempStatus.HP_TOTAL);
			goBattleHp.transform.Find("HP").GetComponent<Text>().text	= str;
			
			// Any HP change restores full white and restarts the flash phase; update darkens the
			// gauges again if the new ratio is still low.
			goQuestHpBar.GetComponent<Image>().color = Color.white;
			goBattleHpBar.GetComponent<Image>().color = Color.white;
			
			fFlashingTime = 0f;
		}
	}

	// ドロップアイテム表を更新
	/// <summary>
	/// ドロップアイテム表を更新
	/// </summary>
	/// <param name="cLGetItem">L temp get item.</param>
	public void updateGetItem(L_TEMP_GET_ITEM cLGetItem)
	{
		// EXP, YELL, UNLOCK_KEY and rank-0 GP never reach the drop table; GP of any other rank
		// falls through and is counted by rank like an item.
		switch( cLGetItem.TYPE )
		{
			case (int)MC_QuestDef.E_ITEM.EXP:		// プレイヤー経験値
				return; // UIには表示させない
			case (int)MC_QuestDef.E_ITEM.GP:		// 山吹色のお菓子
				if( cLGetItem.ITEM_RANK == 0 )
				{
					// Adds the drop's VALUE to the GP total and shows the new sum, e.g. 120 plus a
					// 30-GP drop shows "150".
					nGp	+= cLGetItem.VALUE;
					goGp.GetComponent<Text>().text	= nGp.ToString();
					return;
				}
				else
				{
					break;
				}
			case (int)MC_QuestDef.E_ITEM.YELL:		// エール
				return;
			case (int)MC_QuestDef.E_ITEM.UNLOCK_KEY:	// 潜水艦開錠キー
				return;
		}
		// Types 1001 through 10000 are left out of the drop table; type 1000 and types above 10000
		// are still counted.
		if( 1000 < cLGetItem.TYPE && cLGetItem.TYPE <= 10000 )
		{
			return;
		}

		// 項目の整理
		int nIdx;
		// The slot comes from the item's rank, not its type; rank 10 goes to slot 10, and its cell
		// must exist or the Find below fails.
		nIdx	= TREASURE_TYPE_CHANGE[ cLGetItem.ITEM_RANK ];

		// ドロップアイテム表の描画
		listGetItemNum[nIdx]++;
		goGetItem.transform.Find("GetItemList"+nIdx+"/Num").GetComponent<Text>().text	= listGetItemNum[nIdx].ToString();

	}

	// 速度ボタンを直接操作する
	public void setSpeedBtn(float fSpeed, bool bAuto)
	{
		// Auto mode takes priority, so the auto sprite is shown whatever the speed is.
		if( bAuto )
		{
			goQuestSpeedBtn.GetComponent<Image>().sprite	= Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_QuestUI", "autobtn_on.png");
			if( goBattleSpeedBtn )
			{
				goBattleSpeedBtn.GetComponent<Image>().sprite	= Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_QuestUI", "autobtn_on.png");
			}
		}
		else
		{
			// Only an exact 1.5 counts as sped up; any other speed shows the off sprite.
			if( fSpeed == 1.5f )
			{
				goQuestSpeedBtn.GetComponent<Image>().sprite	= Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_QuestUI", "speed_on.png");
				if( goBattleSpeedBtn )
				{
					goBattleSpeedBtn.GetComponent<Image>().sprite	= Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_QuestUI", "speed_on.png");
				}
			}
			else
			{
				goQuestSpeedBtn.GetComponent<Image>().sprite	= Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_QuestUI", "speed_off.png");
				if( goBattleSpeedBtn )
				{
					goBattleSpeedBtn.GetComponent<Image>().sprite	= Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_QuestUI", "speed_off.png");
				}
			}
		}
	}
}
