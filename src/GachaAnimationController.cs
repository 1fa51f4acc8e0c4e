/*
 * Drives the gacha draw animation on the object that holds its Animator. ManupilateAnimation sets
 * the Animator's cardNum to the number of drawn cards and lights one comet per card under the
 * Comet_Gold child, chosen by rarity. GachaTypeSelectionButtonController polls two public flags:
 * ShowResultSceneTrigger lets result preparation begin, and AnimationIsDone ends the animation.
 * AnimationSkipButtonOnClick sets both.
 */
using System.Collections.Generic;
using UnityEngine;
using BrireFen.WebApi;
using BrireFen.Sound;
using BrireFen;

public class GachaAnimationController : ArcMonoBehaviour {

	public bool AnimationIsDone;
	public bool ShowResultSceneTrigger;
	public GameObject FadeObj;
	public GachaSoundEffectComponent _gachaSoundEffectComponentInstance;
	const bool ON = true;
	const bool OFF = false;
	
	void Start () {

		// The first BoxCollider among the children starts disabled, so touches on it are ignored
		// until turnOnCollider runs.
		switchCollider(OFF);
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}

	void AnimationEnded(){
		AnimationIsDone = true;
	}

	void readyToPrepareResultScene(){
		ShowResultSceneTrigger = true;
	}

	public void ManupilateAnimation(List<BrireFen.WebApi.L_CARD> _lcardList){
		setCardCount(_lcardList.Count);
		switchTheRarelityOfComet(_lcardList);

	}

	void setCardCount(int cardCount){

		this.gameObject.GetComponent<Animator>().SetInteger("cardNum",cardCount);

	}


	void switchTheRarelityOfComet(List<BrireFen.WebApi.L_CARD> _lcardList){

		// Index of the comet child that matches the card's position in the list. It advances for
		// null cards too, so their slot stays unlit.
		int lastItimeOfForeach = 0;
		string rare = string.Empty;
		GameObject cometsObjs = this.gameObject.SearchChild("Comet_Gold");
		foreach (var cardData in _lcardList){

			if(cardData != null){

				// Rarity values pair up: 1–2 give N, 3–4 give R, 5–6 give SR and 7–8 give SSR. Any
				// other value keeps the previous card's label, or leaves it empty for the first
				// card.
				switch (cardData.RARE) {
				case 1:
					rare = "N";
					break;
				case 2:
					rare = "N";
					break;
				case 3:
					rare = "R";
					break;
				case 4:
					rare = "R";
					break;
				case 5:
					rare = "SR";
					break;
				case 6:
					rare = "SR";
					break;
				case 7:
					rare = "SSR";
					break;
				case 8:
					rare = "SSR";
					break;
				default:
					break;
				
				}

				// The card at list position i fires the i-th child of Comet_Gold, so that object
				// needs at least as many children as there are cards.
				GameObject _targetChild = cometsObjs.transform.GetChild(lastItimeOfForeach).gameObject;
				GameObject _firedComet = _targetChild.SearchChild(rare);
				_firedComet.SetActive(true);
			
			}
			lastItimeOfForeach ++;
		}
	}


	public void AnimationSkipButtonOnClick(){
		// sound
		_gachaSoundEffectComponentInstance.fadeOutHaloSound();

		// ShowResultSceneTrigger is set before AnimationIsDone, so the waiting coroutine starts
		// result preparation before it tears the animation down.
		if(!ShowResultSceneTrigger){
			readyToPrepareResultScene();
		}
		AnimationEnded();
	}

	public void switchCollider(bool isTurnOn){

		FadeObj = this.gameObject.GetComponentInChildren<BoxCollider>().gameObject;
		FadeObj.GetComponent<BoxCollider>().enabled = isTurnOn;

	}

	public void turnOnCollider(){
		switchCollider(ON);
	}

	public void makeActiveBackgroundCluster(){

		GameObject backgroundCluster = this.gameObject.SearchChild("BackgroundCluster");
		backgroundCluster.SetActive(true);
	}


}
