/*
 * Ties a battle cast's model to its on-screen object and a separately parented info widget.
 * SetupMe binds the model, gives it a delegate returning this component, seeds TempActHP from the
 * model's HP and runs the overridable face loading; SetupInfo then creates the CastInfoComponent
 * once and starts a view refresh. During a turn ShowTempStatus previews heals and damage on the HP
 * slider through the clamped TempActHP, and UpdateMyStatus later resyncs the display with the
 * model's real HP. Subclasses fill in the virtual hooks, and OnAttacked plays a shake tween on
 * damage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen;

public class CastComponent : ArcMonoBehaviour
{
    public delegate void OnAttackedDelegate();
    
    public CastModel MyCast { get; set; }
	public CastInfoComponent MyInfo{get;set;}
	public SpriteRenderer MyFace;
    public OnAttackedDelegate AttackedDelegate;
    public OnAttackedDelegate AttackBGDelegate;

    public string AssetPath{get;set;}
    public string CutinAssetPath{get;set;}
    public string AssetName{get;set;}
	
    public bool IsActEnd{get;set;}

    private GameObject infoParent;

    private bool isSetPosition = false;
    private Vector3 originalPosition;

    /// <summary>
    /// Preview HP kept apart from MyCast.HP; with MaxHP 100, setting 120 stores 100 and setting -5
    /// stores 0.
    /// </summary>
    private int tempActHP;
	public int TempActHP
	{
		get 
		{
			return this.tempActHP;
		}
		set
		{
			// Reads MyCast, so MyCast must be assigned before the first set, as SetupMe does.
			if(value > this.MyCast.MaxHP)
			{
				this.tempActHP = MyCast.MaxHP;
			}
			else if(value < 0)
			{
				this.tempActHP = 0;
			}
			else
			{
				tempActHP = value;
			}
		}
	}
	
	/// <summary>
	/// Signs picked at random in OnAttacked to choose the shake direction on each axis.
	/// </summary>
	private float[] quArr = new float[2]{-1F,1F};
    public virtual void Awake()
    {
    }

    void OnDestroy()
    {
		if(MyInfo != null)
		{
			// The widget lives under another parent, so it is not destroyed with this object and
			// must be removed here.
			GameObject.Destroy(this.MyInfo.gameObject);
		}

        // A parent sharing this object's name is treated as a wrapper and destroyed too.
        if(this.gameObject.transform.parent && this.gameObject.transform.parent.name == this.gameObject.name)
        {
            GameObject.Destroy(this.gameObject.transform.parent.gameObject);
        }

    }

    /// <summary>
    /// LoadFace
    /// </summary>	
	public IEnumerator SetupMe(CastModel myCast)
    {
        this.MyCast = myCast;
        this.MyCast.ReturnComponent = ReturnMe;
        TempActHP = this.MyCast.HP;
        yield return StartCoroutine(InitFaces());
    }

    public virtual void ReleaseCast()
    {
    }

    /// <summary>
    /// SetHPView
    /// </summary>	
    public IEnumerator SetupInfo(GameObject infoPref,Dictionary<string,Sprite> preLoadSprites, GameObject castInfoArea)
    {        
        Vector3 popPosition = this.GetPopPosition();

        // The widget is created and loaded only on the first call; later calls just refresh HP and
        // the views.
        if(MyInfo == null)
        {        
            this.MyInfo = (Instantiate(infoPref,popPosition,Quaternion.identity,castInfoArea) as GameObject).GetComponent<CastInfoComponent>();
	        yield return StartCoroutine(MyInfo.InitLoad(preLoadSprites));
        }
	    this.MyInfo.SetHP(this.MyCast.HP,this.MyCast.MaxHP);
	    StartCoroutine(this.UpdateInfoViews());
    }
	
    /// <summary>
    /// OnUpdateStatus
    /// </summary>
    public void ShowTempStatus(CastModel.AddValue tempValue)
    {
		StartCoroutine(updateMyInfo());
        // Heal raises and Damage lowers the preview HP; other value types only refresh the icons.
        if(tempValue.ValueType == CastModel.AddValueType.Heal)
        {
            this.UpdateTempHP(tempValue.Value);
        }
        else if(tempValue.ValueType == CastModel.AddValueType.Damage)
        {
            this.UpdateTempHP(-tempValue.Value);
        }
    }

    public void UpdateMyStatus()
    {      
		StartCoroutine(this.RoundAction());
		StartCoroutine(this.UpdateInfoViews());
        // Drops any preview by setting TempActHP back to the model's HP.
        this.UpdateHPInfo();
    }

    /// <summary>
    /// callback function
    /// </summary>
    public CastComponent ReturnMe()
    {
        return this;
    }

    #region overRidables
    public virtual Vector3 GetPopPosition()
    {
        return new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y,this.gameObject.transform.position.z-0.5F);
    }

    public virtual IEnumerator RoundAction()
    {
		this.IsActEnd = true;
        yield return null;
    }

    public virtual IEnumerator InitFaces()
    {
        yield return null;
    }

	public virtual void UpdateHPInfo()
	{
		this.MyInfo.SetHP(this.MyCast.HP,this.MyCast.MaxHP);
        this.TempActHP = this.MyCast.HP;
    }

    public virtual void UpdateTempHP(int tempHP)
    {
        this.MyInfo.SetHPSlider(TempActHP = TempActHP+tempHP,this.MyCast.MaxHP);
    }
    #endregion

	private IEnumerator updateMyInfo()
	{
        if(this.MyInfo != null)
        {
		    this.MyInfo.SetStatusIcon(this.MyCast.TempBadStatus);
		    this.MyInfo.SetBuffIconATK(this.MyCast.ATK - this.MyCast.DefaultATK);
		    this.MyInfo.SetBuffIconDEF(this.MyCast.DEF - this.MyCast.DefaultDEF);
            this.MyInfo.SetCounterIcon(this.MyCast.CounterAttack);
            // Waiting for the end of the frame lets Reposition lay out the table after this
            // frame's icon activation changes.
            yield return new WaitForEndOfFrame();
		    this.MyInfo.Reposition();
        }
        yield return null;
	}

    /// <summary>
    /// Update Info Views
    /// </summary>
    public virtual IEnumerator UpdateInfoViews()
    {
        this.MyInfo.SetCOOLTime(this.MyCast.CoolTime);
        this.ShowActiveStatus(this.MyCast.Active);
        yield return StartCoroutine(this.updateMyInfo());
    }


    public virtual void ShowActiveStatus(bool isActive)
    {
    }
	
    public virtual void TapDown()
    {}
    
    public virtual void TapUp()
    {}

    public virtual void OnAttacked(CastModel.AddValue tempValue)
    {
        if(tempValue.ValueType != CastModel.AddValueType.Damage)
        {
            return;
        }
        // The range is truncated to an int, so 1.9 shakes like 1.
        float rate = (int)tempValue.DamageRange;

        Vector3 movePosition = this.transform.position;
        // Only the first hit of overlapping shakes records the rest position, so resetPos returns
        // to where the object stood before any shaking.
        if(!this.isSetPosition)
        {
            this.originalPosition = movePosition;
        }
        this.isSetPosition = true;

        float randomX = quArr[UnityEngine.Random.Range(0, 2)];
        float randomY = quArr[UnityEngine.Random.Range(0, 2)];
        Vector3[] patharr = new Vector3[4];
        patharr[0].Set(movePosition.x,movePosition.y,movePosition.z);
        // The path moves out by half the rate on a random diagonal, crosses to the opposite side,
        // then returns; with rate 2, randomX -1 and randomY 1 the middle points are (x-1, y+1) and
        // (x+1, y-1).
        patharr[1].Set((movePosition.x+(0.5F * (randomX*rate))),(movePosition.y+(0.5F * (randomY*rate))),movePosition.z);
        patharr[2].Set((movePosition.x+(0.5F * ((randomX*rate)*-1))),(movePosition.y+(0.5F * ((randomY*rate)*-1))),movePosition.z);
        patharr[3].Set(movePosition.x,movePosition.y,movePosition.z);
        iTween.MoveTo(this.gameObject,iTween.Hash("time",0.5F,"path",patharr,"oncomplete","resetPos","oncompletetarget",this.gameObject,"easetype",iTween.EaseType.easeOutElastic)); 
    }

    /// <summary>
    /// Invoked by name through iTween's oncomplete message, so renaming it stops the reset.
    /// </summary>
    void resetPos()
    {
        this.transform.position = this.originalPosition;
        this.isSetPosition = false;
    }

}
