/*
 * Drives a cast's info widget: an HP slider and label, a cooldown label and a table of status
 * icons. InitLoad swaps the sprites of existing child widgets for entries from a preloaded sprite
 * dictionary, skipping any group whose guard field is unset and any key without a matching sprite.
 * SetHP animates the slider toward the new fraction over ten frames through a restartable
 * coroutine, while SetHPN sets it at once; both write the label as "hp/max". The icon setters
 * switch GameObjects on and off, and Reposition re-lays out the status table afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen;

public class CastInfoComponent : ArcMonoBehaviour
{
    public UILabel CoolTimeLabel;
    public UITable StatusTable;

    public UISlider HPSlider;
    public UILabel HPLabel;

    public GameObject AtkUp;
    public GameObject DefUp;
    public GameObject AtkDown;
    public GameObject DefDown;
    public GameObject Poison;
    public GameObject DeadlyPoison;
    public GameObject Darkness;
    public GameObject Freeze;
    public GameObject Counter;

    public GameObject AngryMark;

    private bool isMovingSlider;
    /// <summary>
    /// Target fraction for the slider animation; setHPSlider reads it when it starts, so it must be
    /// set before the coroutine begins.
    /// </summary>
    private float hpSliderValue = 1.0F;

    public IEnumerator InitLoad(Dictionary<string,Sprite> preLoadSprites)
    {
        Sprite tempst = null;
        // Each group is guarded by a single field: the HP sprites are found by child name under
        // this object, and the status sprites rely on every icon field being assigned once
        // StatusTable is.
        if(this.HPSlider != null)
        {
            tempst = this.getSprite(preLoadSprites, "Battle_EnemyHP_Background"); 
            if(tempst != null)
            {
	            this.gameObject.SearchChild("HPBar").GetComponent<UI2DSprite>().sprite2D = tempst;
            }
            tempst = null;
            tempst = this.getSprite(preLoadSprites, "Battle_EnemyHP_02Back"); 
            if(tempst != null)
            {
	            this.gameObject.SearchChild("Background").GetComponent<UI2DSprite>().sprite2D = tempst;
            }
            tempst = null;
            tempst = this.getSprite(preLoadSprites, "Battle_EnemyHP_01Front"); 
            if(tempst != null)
            {
                this.gameObject.SearchChild("Foreground").GetComponent<UI2DSprite>().sprite2D = tempst;
            }
        }
        if(this.StatusTable != null)
        {
            tempst = null;
            tempst = this.getSprite(preLoadSprites, "Battle_StatusIcon_AttackUp"); 
            if(tempst != null)
            {
                this.AtkUp.GetComponent<UI2DSprite>().sprite2D = tempst;
            }
            tempst = null;
            tempst = this.getSprite(preLoadSprites, "Battle_StatusIcon_DefenseUp"); 
            if(tempst != null)
            {
                this.DefUp.GetComponent<UI2DSprite>().sprite2D = tempst;
            }
            tempst = null;
            tempst = this.getSprite(preLoadSprites, "Battle_StatusIcon_AttackDown"); 
            if(tempst != null)
            {
                this.AtkDown.GetComponent<UI2DSprite>().sprite2D = tempst;
            }

            tempst = null;
            tempst = this.getSprite(preLoadSprites, "Battle_StatusIcon_DefenseDown"); 
            if(tempst != null)
            {
                this.DefDown.GetComponent<UI2DSprite>().sprite2D = tempst;
            }
            tempst = null;
            tempst = this.getSprite(preLoadSprites, "Battle_StatusIcon_Poison"); 
            if(tempst != null)
            {
                this.Poison.GetComponent<UI2DSprite>().sprite2D = tempst;
            }
            tempst = null;
            tempst = this.getSprite(preLoadSprites, "Battle_StatusIcon_DeadlyPoison"); 
            if(tempst != null)
            {
                this.DeadlyPoison.GetComponent<UI2DSprite>().sprite2D = tempst;
            }
            tempst = null;
            tempst = this.getSprite(preLoadSprites, "Battle_StatusIcon_Darkness"); 
            if(tempst != null)
            {
                this.Darkness.GetComponent<UI2DSprite>().sprite2D = tempst;
            }
            tempst = null;
            tempst = this.getSprite(preLoadSprites, "Battle_StatusIcon_Freeze"); 
            if(tempst != null)
            {
                this.Freeze.GetComponent<UI2DSprite>().sprite2D = tempst;
            }
            tempst = null;
            tempst = this.getSprite(preLoadSprites, "Battle_StatusIcon_Counter"); 
            if(tempst != null)
            {
                this.Counter.GetComponent<UI2DSprite>().sprite2D = tempst;
            }
        }

        if(this.AngryMark != null)
        {
            tempst = this.getSprite(preLoadSprites, "angry"); 
            if(tempst != null)
            {
                this.AngryMark.GetComponent<UI2DSprite>().sprite2D = tempst;
            }
        }
        yield return null;
    }

    public void SetHPSlider(int tmpHP,int maxHP)
	{
        if(this.HPSlider != null)
        {   
            // The casts avoid integer division, so 30 of 120 gives 0.25. A maxHP of 0 gives an
            // infinite or NaN fraction.
            hpSliderValue = (float)tmpHP / (float)maxHP;

            // Starting and stopping by name lets a new HP change cancel the running animation, so
            // the next one starts from the slider's current value instead of stacking.
            this.StopCoroutine("setHPSlider");
            this.StartCoroutine("setHPSlider");
        }
	}
	
	public void SetHP(int tmpHP,int maxHP)
	{
        this.SetHPSlider(tmpHP,maxHP);
        if(this.HPLabel != null)
        {
		    // The label is still written when there is no slider.
		    this.setHPLabel(tmpHP.ToString()+"/"+maxHP.ToString());
        }
	}

    public void SetHPN(int tmpHP,int maxHP)
    {
        if(this.HPSlider != null)
        {            
            hpSliderValue = (float)tmpHP / (float)maxHP;
            // No animation here: the slider jumps straight to the fraction.
            this.HPSlider.value = hpSliderValue;
        }
        if(this.HPLabel != null)
        {
            this.setHPLabel(tmpHP.ToString()+"/"+maxHP.ToString());
        }
    }

    public void SetCOOLTime(int coolTime)
	{
		// A zero cooldown clears the label; otherwise the count is formatted into the localized
		// "Message_WaitTurn" text.
		if(coolTime == 0)
		{
			this.CoolTimeLabel.text = string.Empty;
		}
		else
		{
	        this.CoolTimeLabel.text = CommonText.Get("Message_WaitTurn",new string[]{coolTime.ToString()});
		}
	}

	public void SetStatusIcon(CastModel.BadStatusType badstatusType)
	{
        // A specific status turns its own icon on without turning the other three off; only the
        // default branch, reached for Normal or any other value, hides all four.
        switch(badstatusType)
        {
            case CastModel.BadStatusType.Darkness:
                this.Darkness.SetActive(true);
                break; 
            case CastModel.BadStatusType.DeadlyPoison:
		        this.DeadlyPoison.SetActive(true);
                break;
            case CastModel.BadStatusType.Freeze:
		        this.Freeze.SetActive(true);
                break;
            case CastModel.BadStatusType.Poison:
		        this.Poison.SetActive(true);
                break;
            default:
                this.DeadlyPoison.SetActive(false);
                this.Poison.SetActive(false);
                this.Darkness.SetActive(false);
                this.Freeze.SetActive(false);
                break;
		}		
	}

	/// <summary>
	/// The sign of the difference from the default stat picks the icon: positive shows the up icon,
	/// negative the down icon, zero hides both. SetBuffIconDEF applies the same rule to DEF.
	/// </summary>
	public void SetBuffIconATK(int value)
	{
		if(value > 0)
		{
			this.AtkUp.SetActive (true);
			this.AtkDown.SetActive (false);
		}
		else if(value < 0)
		{
			this.AtkUp.SetActive (false);
			this.AtkDown.SetActive (true);
		}
		else
		{
			this.AtkUp.SetActive (false);
			this.AtkDown.SetActive (false);
		}
	}

	public void SetBuffIconDEF(int value)
	{
		if(value > 0)
		{
			this.DefUp.SetActive (true);
			this.DefDown.SetActive (false);
		}
		else if(value < 0)
		{
			this.DefUp.SetActive (false);
			this.DefDown.SetActive (true);
		}
		else
		{
			this.DefUp.SetActive (false);
			this.DefDown.SetActive (false);
		}
	}
    public void SetCounterIcon(bool value)
    {
        // Shown whenever the cast has a counter attack set, hidden otherwise.
        this.Counter.SetActive(value);
    }
	
	public void Reposition()
	{
		this.StatusTable.Reposition();
	}

    public void SetAngryMark(bool value)
    {
        this.AngryMark.SetActive(value);
    }
	
	#region private
	private void setHPLabel(string hpvalue)
	{
		this.HPLabel.text = hpvalue;
	}

    private IEnumerator setHPSlider()
    {
        // The remaining gap is split into ten equal steps, one per frame; going from 1.0 to 0.4
        // each step is -0.06, so the slider lands on the target after ten frames.
        float targetValue = this.hpSliderValue - this.HPSlider.value;
        for(int i = 0; i< 10;i++)
        {
            this.HPSlider.value += targetValue / 10.0F;
            yield return null;
        }
    }

    private Sprite getSprite(Dictionary<string,Sprite> pDic,string sKey)
    {
        Sprite rSprite = null;

        // The sprite is returned only when the key exists and the sprite's own name equals the
        // key; otherwise null, and callers leave the current sprite in place.
        if(pDic.ContainsKey(sKey))
        {
            rSprite = pDic[sKey].name == sKey ? pDic[sKey] : null;
        }

        return rSprite;
    }

	#endregion

}
