/*
 * Builds the quest's ranking score display from the "quest" asset bundle and raises the score as
 * point effects land. init must run before setup, because setup parents the UI under the Quest's
 * layout. setup must run before createPointEffect, which flies a "ScoreGet" effect toward the
 * ranking panel. When the effect ends, the score is capped at the quest's maximum and the number
 * redraws and animates. The point is logged as a damage entry unless the score was already at the
 * maximum, and the stage high score rises when beaten.
 */
using UnityEngine;

public class MC_QuestRanking
{
	Quest	cQuest = null;

	GameObject	goRanking = null;
	GameObject	goScore = null;
	Animator	animScore = null;

	int		nScore = 0;
	int		nHighScore = 0;

	//--------------------------------------------------------------
	~MC_QuestRanking()
	{
	}
	public MC_QuestRanking()
	{
	}

	//--------------------------------------------------------------
	public void		init()
	{
		// Looks up the scene object named "Quest"; setup and the effect callback both rely on this
		// reference.
		cQuest = GameObject.Find("Quest").GetComponent<Quest>();
	}
	public void		setup( int nScore, int nHighScore )
	{
		this.nScore = nScore;
		this.nHighScore = nHighScore;

		//--------------------------------------
		//		Transform edit.
		//--------------------------------------
		AssetBundle cAssetBundle	= Singleton<AssetBundleMng>.getInstance.getAssetBundle("quest");
				
		GameObject	goUI = (GameObject)GameObject.Instantiate( cAssetBundle.LoadAsset("Ranking_UI") );
		goUI.transform.SetParent( cQuest.goLayout.transform );
		goUI.name						= "Ranking_UI";
		goUI.transform.localPosition	= new Vector3( 0.0f, 0.0f, 0.0f );
		goUI.transform.localScale		= new Vector3( 1.0f, 1.0f, 1.0f );
		goUI.GetComponent<RectTransform>().sizeDelta = new Vector2( 0.0f, 0.0f );

		// Replaces the font on every Text component under the new UI with the shared "Font"
		// resource.
		MC_Master.actAllGameObject( goUI, delegate( GameObject go )
		{
			if ( go.GetComponent<UnityEngine.UI.Text>() ){
				go.GetComponent<UnityEngine.UI.Text>().font = (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font");
			}
		}, true );
		//--------------------------------------
		goRanking = goUI;

		//	Component only.
		goScore = goRanking.transform.Find("Ranking/Score/Num").gameObject;
		goScore.AddComponent<MC_Number>();
		goScore.GetComponent<MC_Number>().setup_assetBundle( "score", "MC_SP_Number", "Quest", MC_Number.E_ALIGNMENT.R, false, 0, MC_Number.E_PACK.STUFF );
		goScore.GetComponent<MC_Number>().setNum( this.nScore );

		animScore = goRanking.transform.Find("Ranking/Score/Num").GetComponent<Animator>();
	}

	//--------------------------------------------------------------
	public void		createPointEffect( int nPoint, Vector3 vecStart )
	{
		// The effect runs from vecStart to the ranking panel's world position and reports back
		// through _onPointEffectEnd.
		cQuest.cBattleEffect.create( "ScoreGet", vecStart, goRanking.transform.Find("Ranking").position, nPoint, MC_QuestDef.E_CHARA_TYPE.PLAYER, 0, null, false, false, _onPointEffectEnd );
	}

	//--------------------------------------------------------------
	void	_onPointEffectEnd( int nPoint, MC_QuestDef.E_CHARA_TYPE eTarget, int nTarget, L_TEMP_SKILL cLSkill=null, bool bCounter=false )
	{
		//--------------------------------------
		//	Add Ranking.
		if ( cQuest.nMaxScore <= nScore ){
			nScore = cQuest.nMaxScore;
		}
		else{
			// For example, with a maximum of 1000, a score of 950 and 80 points, the score becomes
			// 1000, not 1030.
			if ( cQuest.nMaxScore <= nScore+nPoint ){
				nScore = cQuest.nMaxScore;
			}
			else{
				nScore += nPoint;
			}

			//--------------------------------------
			//	Add DIV Damaged data.
			L_TEMP_BATTLE_DAMAGED	cLDamaged = new L_TEMP_BATTLE_DAMAGED();
			// The ID is the list count before adding, so entries are numbered 0, 1, 2 in the order
			// they arrive.
			cLDamaged.ID		= cQuest.cLTempBattleDamaged.Count;
			cLDamaged.DAMAGE	= nPoint;
			cQuest.cLTempBattleDamaged.Add( cLDamaged );
		}
		
		//--------------------------------------
		goScore.GetComponent<MC_Number>().setNum( nScore );
		// A zero-length cross-fade restarts the number animation at once on every gain.
		animScore.CrossFadeInFixedTime( "NumAnim", 0.0f ); 

		//	Highscore party.
		if ( nHighScore < nScore ){
			nHighScore = nScore;
			cQuest.cLTempStage.HIGH_SCORE = nHighScore;
		}
	}
}
