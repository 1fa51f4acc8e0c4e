/*
 * Skill menu with up to four slots, Skill_0 to Skill_3. Awake applies the menu sprites, and
 * setParam fills or hides each slot and hooks up its tap handlers. Taps and the close button are
 * passed to the base-class callbacks only while the draw style is in PLAY and this window is
 * current.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MC_WinMagicalSkill : MC_WinBase
{
	void Awake()
	{
		gameObject.transform.Find("BG").GetComponent<Image>().sprite = GX_Sprite.getInstance.getSprite("MC_SP_Quest", "Battle_SkillMenu_Background.png");
		gameObject.transform.Find("BG/Tab").GetComponent<Image>().sprite = GX_Sprite.getInstance.getSprite("MC_SP_Quest", "Battle_SkillMenu_Header.png");
		gameObject.transform.Find("Button/CloseButton").GetComponent<Image>().sprite = GX_Sprite.getInstance.getSprite("MC_SP_Quest", "Battle_SkillMenu_Close.png");
		// Slots missing from the prefab are skipped here and in setParam.
		for(int i=0;i < 4;i++){
			if(gameObject.transform.Find("BG/Skill_"+i)){
				gameObject.transform.Find("BG/Skill_"+i+"/Base").GetComponent<Image>().sprite = GX_Sprite.getInstance.getSprite("MC_SP_Quest", "Battle_SkillMenu_Button.png");
			}
		}
	}

    public override void setParam(Dictionary<string, string> dicParam)
    {
        if (null != dicParam)
        {      
			for(int i=0;i < 4;i++){
				Transform t = gameObject.transform.Find("BG/Skill_"+i);
				if (t == null) continue;
				// SkillNum is required and is parsed on each pass; for example, SkillNum 2 fills
				// Skill_0 and Skill_1 and hides Skill_2 and Skill_3. Each filled slot i needs the
				// keys SkillName_i, SkillCount_i, SkillCountTotal_i and SkillUse_i.
				if (i< int.Parse(dicParam["SkillNum"]) ){
					t.Find("SkillName").GetComponent<Text>().text = dicParam["SkillName_"+i];
					t.Find("SkillCount").GetComponent<Text>().text = dicParam["SkillCount_"+i];
					t.Find("SkillCountTotal").GetComponent<Text>().text = dicParam["SkillCountTotal_"+i];
					t.gameObject.GetComponent<MC_MouseEvent>().onShortTap = onSkillClick_short;
					t.gameObject.GetComponent<MC_MouseEvent>().onLongTap = onSkillClick_long;
					// A SkillUse value of 0 greys the slot's base image, but its tap handlers stay
					// attached.
					if(int.Parse(dicParam["SkillUse_"+i]) == 0 ){
						t.Find("Base").GetComponent<Image>().color = Color.gray;
					}

				}else{
					t.gameObject.SetActive(false);
				}

			}
		}

    }

	public void onSkillClick_short(GameObject go){
		if(GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY)
			return;
		if(nEntryId != MC_WindowMng.getInstance.getCurrentWindowId())
		{
			return;
		}else{
			if(onRightClick != null){
				// A short tap reports the tapped slot with ONE and a long tap reports it with TWO,
				// both through onRightClick.
				onRightClick (go, MC_WindowMng.E_BTN_TYPE.ONE);
			}
		}
	}

	public void onSkillClick_long(GameObject go){
		if(GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY)
			return;
		if(nEntryId != MC_WindowMng.getInstance.getCurrentWindowId())
		{
			return;
		}else{
			if(onRightClick != null){
				onRightClick (go, MC_WindowMng.E_BTN_TYPE.TWO);
			}
		}
	}

	public void onCloseButtonClick(){
		if(GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY)
			return;
		if(nEntryId != MC_WindowMng.getInstance.getCurrentWindowId())
		{
			return;
		}else{
			if(onCloseClick != null){
				onCloseClick(gameObject, MC_WindowMng.E_BTN_TYPE.ZERO);
			}else{
				MC_WindowMng.getInstance.closeWindow(nPrevId);
			}
		}
	}
}
