/*
 * Runs one timing gauge in the battle UI, using the Animator's speed as its play switch: Awake
 * freezes it and sets the level floor, and StartPlaying applies Speeeed. InitSprite loads the
 * circle, attack-symbol and trail sprites for this Position. SetupGauge picks the bonus symbol,
 * effect and trail colour from BonusVolume, BonusSymbol and Character. StopOnSetCard freezes the
 * gauge, clears the symbol and shows an explosion and rating message chosen from BonusSymbol and
 * SetLevel, while LevelDown and LevelZero fade the trail between setups.
 */
using UnityEngine;
using System.Collections;
using BrireFen.AssetBundleSystem;

public class GaugeComponent: ArcMonoBehaviour
{
    
    /// <summary>
    /// Clamps to gaugeDefaulf..8, that is 1..8: 0 stores 1, 10 stores 8, and 5 stays 5.
    /// </summary>
    public int SetLevel
    {
        get { return setLevel; }
        set
        {
            if (value < gaugeDefaulf)
            {
                setLevel= gaugeDefaulf;
            }
            else if (value > 8)
            {
            	setLevel=8;
            }else{
            	setLevel=value;
            }
        }
    }
    private int setLevel;
    
    public float Speeeed { get; set;}
    public int BonusVolume{ get; set;}
    public BonusType BonusSymbol{ get; set;}
    public CharacterType Character{ get; set;}
    public GaugePos Position{ get; set;}
    public bool IsRunning{ get; set;}
    
    public GameObject CircleSymbol;
    public SpriteRenderer CircleSymbol_sprite;
    public SpriteRenderer GaugeCircle;
    public SpriteRenderer BattleCircle;
    public SpriteRenderer BattleCircle_ap;
    public SpriteRenderer CircleTrail;
    
    /// <summary>
    /// Lower bound for SetLevel; field initializers run before Awake, so the clamp in Awake already
    /// uses 1.
    /// </summary>
    private int gaugeDefaulf = 1;
    /// <summary>
    /// Running multiplier for the trail alpha, reset to 1 at the start of setupGauge.
    /// </summary>
    private float tempAlpha = 1f;

    void Awake()
    {
        StopPlaying();
        SetLevel= gaugeDefaulf;
    }

    /// <summary>
    /// Clearing the symbol sprite means a re-enabled gauge shows no symbol until setupGauge loads
    /// one.
    /// </summary>
    void OnDisable()
    {
        CircleSymbol_sprite.sprite = null;
    }
	
	/// <summary>
	/// Gaugeの中身の初期化
	/// </summary>
    public void InitSprite()
    {
        StartCoroutine(initSp());
    }
	/// <summary>
	/// Gauge内の回数計算.
	/// </summary>
    public void SetupGauge()
    {
        StartCoroutine(setupGauge());
    }

	/// <summary>
	/// プレイ開始.
	/// </summary>
    public void StartPlaying()
    {
    	// Speeeed is read at call time, so a value of 0 leaves the gauge as frozen as StopPlaying
    	// does.
    	gameObject.GetComponent<Animator>().speed=Speeeed;
    }
	/// <summary>
	/// プレイ中止.
	/// </summary>
    public void StopPlaying()
    {
    	gameObject.GetComponent<Animator>().speed=0;
    }
	/// <summary>
	/// カードを選ぶときに止める.
	/// </summary>
    public void StopOnSetCard()
    {
    	StopPlaying();
        CircleSymbol_sprite.sprite = null;
        // Removes bonus effects named GaugeEffect_S or GaugeEffect_SS under CircleSymbol before
        // the explosion appears; each is looked up again for the Destroy call.
        if(CircleSymbol.SearchChild("GaugeEffect_S"))
        {
        	Destroy(CircleSymbol.SearchChild("GaugeEffect_S"));
        }
        if(CircleSymbol.SearchChild("GaugeEffect_SS"))
        {
        	Destroy(CircleSymbol.SearchChild("GaugeEffect_SS"));
        }
        StartCoroutine(showExplosion());
    }
    
    public void LevelDown()
    {
		// tempAlpha compounds and is multiplied into an alpha that already holds earlier cuts, so
		// the fade speeds up: from alpha 1 the first call gives 0.75, the second 0.75*0.5625≈0.42,
		// the third 0.42*0.42≈0.18.
		tempAlpha *= 0.75f; 
		Color tempColor = CircleTrail.material.GetColor("_Color");
		tempColor.a = tempColor.a * tempAlpha;
        CircleTrail.material.SetColor("_Color", tempColor);
        
    }
    public void LevelZero()
    {
		// With tempAlpha at 0, any further LevelDown also keeps the alpha at 0 until setupGauge
		// resets it to 1.
		tempAlpha = 0f;
        CircleTrail.material.SetColor("_Color", new Color(0,0,0,0));
    }
	

    /// <summary>
    /// ゲージ内のやつを初期化
    /// </summary>
    IEnumerator initSp()
    {
		// One variable carries each loaded sprite from its callback to the renderer that is
		// assigned after the yield.
		Sprite tempst = null;
		yield return null;
		
		//アタックのシンボル部分の取得
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_Circle", (r) =>
        {
            tempst = r;
        }));
        BattleCircle.sprite = tempst;
        BattleCircle_ap.sprite = tempst;

		//ゲージ最初の輪っかの取得
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_Circle_" + ((int)Position).ToString("D2"), (r) =>
        {
            tempst = r;
        }));
        GaugeCircle.sprite = tempst;
        
        //輪っかをたどる部分の取得
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_Circle_Trail", (r) =>
        {
            tempst = r;
        }));
        CircleTrail.sprite = tempst;
    }

	IEnumerator showExplosion(){

        string explosionName = string.Empty;
        switch (BonusSymbol)
        {
            case BonusType.ATK:
                explosionName = "Note";
                break;
            case BonusType.Heal:
                explosionName = "Heart";
                break;
            case BonusType.Normal:
            default:
                explosionName = "Star";
                break;
        }
        string getMessageName = string.Empty;
        // SetLevel 8 gives the large explosion with PERFECT, 6-7 medium with NICE, 4-5 small with
        // OK, and 1-3 small with no message; for example, Heal at level 6 loads Heart_M.
        switch (SetLevel)
        {
            case 8:
                getMessageName = "TrailGauge_PERFECT";
                explosionName += "_L";
                break;

            case 6:
            case 7:
                getMessageName = "TrailGauge_NICE";
                explosionName += "_M";
                break;
               
            case 4:
            case 5:
                explosionName += "_S";
                getMessageName="TrailGauge_OK";
                break;
            default:
            	explosionName += "_S";
                getMessageName=string.Empty;
                break;

        }
        if (explosionName != string.Empty)
        {
            GameObject tempPref = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab("Battle_Prefabs", explosionName, (r) =>
            {
                tempPref = r;
            }));
            if (tempPref != null)
            {
                // The explosion sits under CircleSymbol, while the rating message below goes under
                // the gauge root.
                GameObject explosionObj = Instantiate(tempPref, CircleSymbol) as GameObject;
                explosionObj.transform.localPosition = Vector3.zero;
                // The explosion is removed after 0.75 s, and the message below after 2 s.
                StartCoroutine(destroyObj(explosionObj, 0.75f));
            }
        }
        //get文字の処理
        if (getMessageName != string.Empty)
        {
            GameObject tempPref = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab("Battle_Prefabs", getMessageName, (r) =>
            {
                tempPref = r;
            }));
            if (tempPref != null)
            {
                GameObject getMessageObj = Instantiate(tempPref, gameObject) as GameObject;
                getMessageObj.transform.localPosition = Vector3.zero;
                StartCoroutine(destroyObj(getMessageObj, 2f));
            }
        }
    }
    IEnumerator destroyObj(GameObject obj ,float delay){
		yield return new WaitForSeconds(delay);
		Destroy(obj);
    }
	

    IEnumerator setupGauge()
    {
        // Restores the fade multiplier so LevelDown in the new round starts from the colour set
        // below.
        tempAlpha = 1f;
        if(CircleSymbol.SearchChild("GaugeEffect_S"))
        {
        	Destroy(CircleSymbol.SearchChild("GaugeEffect_S"));
        }
        if(CircleSymbol.SearchChild("GaugeEffect_SS"))
        {
        	Destroy(CircleSymbol.SearchChild("GaugeEffect_SS"));
        }
        // Staggers gauges by position at 0.1 s per step, so a Position value of 2 waits 0.2 s.
        yield return new WaitForSeconds(0.1f*((int)Position));

        GameObject volumePrefabs = null;
        GameObject effectPref = null;
        Sprite tempst = null;

        string volumeStr = string.Empty;
        string effectName = string.Empty;
        string symbolName = string.Empty;
        // BonusVolume 1 and 2 map to S and SS with a matching effect, and 0 or any other value
        // uses N with no effect; for example, Heal with 2 loads Battle_CircleSymbol_Root_Heart_SS.
        switch(BonusVolume){
	        case 1:
	        	effectName="GaugeEffect_S";
	        	volumeStr="S";
	        	break;
	        case 2:
	        	effectName="GaugeEffect_SS";
	        	volumeStr="SS";
	        	break;
	        case 0:
	        default:
	        	effectName=string.Empty;
	        	volumeStr="N";
	        	break;
        }
        
        switch (BonusSymbol)
        {
            case BonusType.ATK:
                symbolName = "Battle_CircleSymbol_Root_Note_";
                break;
            case BonusType.Heal:
                symbolName = "Battle_CircleSymbol_Root_Heart_";
                break;
            case BonusType.Normal:
            default:
                symbolName = "Battle_CircleSymbol_Root_Star_";
                break;
        }

		//シンボルの表示
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", symbolName + volumeStr, (r) =>
		{
			tempst = r;
		}));
		CircleSymbol_sprite.sprite = tempst;

		//エフェクトの取得
        if(effectName!=string.Empty){
			yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab("Battle_Prefabs", effectName, (r) =>
			{
				volumePrefabs = r;
			}));

			// effectPref stays null when there is no effect or the load returns nothing, which
			// also skips the Bright recolouring below.
			if (volumePrefabs != null)
			{
				effectPref = Instantiate(volumePrefabs, CircleSymbol) as GameObject;
				effectPref.transform.localPosition = Vector3.zero;
			}
		}
		
		//キャラクターの色
		Color charaColor=new Color(0,0,0,0);
        switch (Character)
        {
            case CharacterType.Miku:
                charaColor=BattleConfig.Color_Miku;
                break;
            case CharacterType.Rin:
                charaColor=BattleConfig.Color_Rin;
                break;
            case CharacterType.Len:
                charaColor=BattleConfig.Color_Len;
                break;
            case CharacterType.RinLen:
                charaColor=BattleConfig.Color_RinLen;
                break;
            case CharacterType.Luka:
                charaColor=BattleConfig.Color_Luka;
                break;
            case CharacterType.Meiko:
                charaColor=BattleConfig.Color_Meiko;
                break;
            case CharacterType.Kaito:
                charaColor=BattleConfig.Color_Kaito;
                break;
            case CharacterType.Unit:
                charaColor=BattleConfig.Color_Unit;
                break;
            case CharacterType.All:
            default:
                charaColor=BattleConfig.Color_All;
                break;
        }
        
		//キャラクター毎に輪っかの色を変更
        CircleTrail.material.SetColor("_Color", charaColor);
        // Bright particles are recoloured only when an effect was instantiated during this setup.
        if(effectPref!=null && 
        	CircleSymbol.SearchChild("Bright"))
        {
	        CircleSymbol.SearchChild("Bright").GetComponent<ParticleSystemRenderer>().material.SetColor("_Color",  charaColor);
        }

    }

}
