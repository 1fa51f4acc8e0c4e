/*
 * Holds state and helpers for the gacha draw animation and for the present (voltage reward)
 * reveal. The public flags AnimationIsStart, AnimationIsDone and ShowResultSceneTrigger record
 * progress, and AnimationSkipButtonOnClick sets the last two in order so a skip ends the sequence.
 * ManupilateAnimation and SetPresentCount both write the "cardNum" integer on the Animator of the
 * "Scene" object, then turn on child objects that match each card's or reward's rarity. The
 * present path also reads and shortens MC_GameMaster's reward list. doMeterAnimation moves a
 * Slider in steps from the before voltage point to the after voltage point.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System;
using System.Collections;
using System.Collections.Generic;

public class MC_GachaAnimEvent : MonoBehaviour
{

    /// <summary>
    /// Reset to false in Start; SetPresentCount sets it, so the present reveal runs only once per
    /// component.
    /// </summary>
    public bool AnimationIsStart;
    public bool AnimationIsDone;
    /// <summary>
    /// Set when the result scene may be prepared; the skip path sets it only if it is not already
    /// set.
    /// </summary>
    public bool ShowResultSceneTrigger;
    public GameObject FadeObj;

    private const bool ON = true;
    private const bool OFF = false;

    /// <summary>
    /// AnimationSkipButtonOnClick uses this to fade out the halo sound, so it must be set before
    /// any skip.
    /// </summary>
    public GachaSoundEffectComponent _gachaSoundEffectComponentInstance;

    // Use this for initialization
    void Start()
    {
        AnimationIsStart = false;
        switchCollider(OFF);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void AnimationEnded()
    {
        AnimationIsDone = true;
    }

    void readyToPrepareResultScene()
    {
        Debug.Log("readyToPrepareResultScene");
        ShowResultSceneTrigger = true;
    }

    void setCardCount(int cardCount)
    {
        GameObject sceneObj;
        // The Animator on the object named "Scene" receives the count; if no such object is
        // active, nothing happens.
        sceneObj = GameObject.Find("Scene");
        if (sceneObj != null)
        {
            sceneObj.GetComponent<Animator>().SetInteger("cardNum", cardCount);
        }
    }

    void switchTheRarelityOfComet(List<L_CARD> _lcardList)
    {
        int _cardIndex = 0;
        string _strRarelity = string.Empty;

        GameObject comet_GoldObj;
        // Each child of Comet_Gold is one card back, in the same order as the card list.
        comet_GoldObj = gameObject.transform.Find("Gacha_Animation_01x10").transform.Find("Comet_Gold").gameObject;

        foreach (L_CARD lcard in _lcardList)
        {
            // Null cards are skipped but still advance _cardIndex, which keeps later cards lined
            // up with their child.
            if (lcard != null)
            {
                // RARE values map in pairs to one label: 1-2 N, 3-4 R, 5-6 SR, 7-8 SSR. The label
                // names the child to turn on under the card back.
                switch (lcard.RARE)
                {
                    case 1: // 1☆ 背景暗
                        _strRarelity = "N";
                        break;
                    case 2: // 1☆ 背景明
                        _strRarelity = "N";
                        break;
                    case 3: // 2☆ 背景暗
                        _strRarelity = "R";
                        break;
                    case 4: // 2☆ 背景明
                        _strRarelity = "R";
                        break;
                    case 5: // 3☆ 背景暗
                        _strRarelity = "SR";
                        break;
                    case 6: // 3☆ 背景明
                        _strRarelity = "SR";
                        break;
                    case 7: // 4☆ 背景暗
                        _strRarelity = "SSR";
                        break;
                    case 8: // 4☆ 背景明
                        _strRarelity = "SSR";
                        break;
                    default:
                        break;
                }
                GameObject card_Back_PrefabObj;
                card_Back_PrefabObj = comet_GoldObj.transform.GetChild(_cardIndex).gameObject;
                // This only activates; children turned on by an earlier call stay active.
                card_Back_PrefabObj.transform.Find(_strRarelity).gameObject.SetActive(true);
            }
            _cardIndex++;
        }
    }

    /// <summary>
    /// 効果音を鳴らす処理
    /// </summary>
    public void playSound()
    {
        GameObject gachaMainScene;
        gachaMainScene = GameObject.Find("Gacha");
        if (gachaMainScene != null)
        {
            // Passes the call to the Gacha component on the "Gacha" object; nothing happens if
            // that object is not found.
            gachaMainScene.GetComponent<Gacha>().playSound();
        }
    }

    /// <summary>
    /// ガチャアニメーションスキップボタンを押下した時の処理
    /// </summary>
    public void AnimationSkipButtonOnClick()
    {
        _gachaSoundEffectComponentInstance.fadeOutHaloSound();

        // The guard keeps the log and trigger from running twice if the animation already reached
        // this point.
        if (!ShowResultSceneTrigger)
        {
            readyToPrepareResultScene();
        }
        // AnimationIsDone is set last, after the result trigger.
        AnimationEnded();
    }

    public void switchCollider(bool isTurnOn)
    {
    }

    public void turnOnCollider()
    {
        switchCollider(ON);
    }

    public void makeActiveBackgroundCluster()
    {
        UnityEngine.Debug.Log("makeActiveBackgroundCluster");
        // SearchChild looks up BackgroundCluster under this object, which is then made active.
        GameObject obj = gameObject.SearchChild("BackgroundCluster");
        obj.SetActive(true);
    }

    public void ManupilateAnimation(List<L_CARD> _lcardList)
    {
        // The card count goes to the Animator before the comet backs are switched; the list must
        // not be null.
        setCardCount(_lcardList.Count);
        switchTheRarelityOfComet(_lcardList);
    }

    //プレゼント
    public void SetPresentCount()
    {
        // Later calls return at once, because only Start clears AnimationIsStart.
        if(AnimationIsStart)
        {
            return;
        }
        AnimationIsStart = true;
        UnityEngine.Debug.Log("SetPresentCount");
        UnityEngine.Debug.Log(Singleton<MC_GameMaster>.getInstance.nIsVoltageCount);
        /*ボルテージ数を設定*/
        GameObject sceneObj;
        sceneObj = GameObject.Find("Scene");
        if (sceneObj != null)
        {
            // Uses the same cardNum parameter as setCardCount, set here to the number of voltage
            // rewards earned.
            sceneObj.GetComponent<Animator>().SetInteger("cardNum", Singleton<MC_GameMaster>.getInstance.nIsVoltageCount);
        }

        /*画像切り替え*/

        switchTheRarelityOfPresent();
    }

    /*プレゼントゲージ*/
    public void doMeterAnimation()
    {
        StartCoroutine(doMeterAnimations());
        // The coroutine and the sound start together; the coroutine then runs over the following
        // frames.
        Singleton<MC_Sound>.getInstance.loadPlaySE("kirakira_019");
    }
    IEnumerator doMeterAnimations()
    {
        // Example: before 100 and after 400 give diff 300 and step 5, so the slider takes 59 steps
        // (105 to 395), one frame apart, then lands on 400.
        int diff = Singleton<MC_GameMaster>.getInstance.nAfterVoltagePoint - Singleton<MC_GameMaster>.getInstance.nBeforeVoltagePoint;
        int count = diff / 60;
        // A difference under 60 gives step 0, and the slider jumps straight to the final value; a
        // negative step fails the loop test at once.
        if (count != 0)
        {
            for (int i = count; i < diff; i += count)
            {
                gameObject.transform.Find("Slider").GetComponent<Slider>().value = Singleton<MC_GameMaster>.getInstance.nBeforeVoltagePoint + i;
                yield return new WaitForEndOfFrame();
            }
        }
        // Set after the loop because the stepped values stop short of diff.
        gameObject.transform.Find("Slider").GetComponent<Slider>().value = Singleton<MC_GameMaster>.getInstance.nAfterVoltagePoint;
    }

    public void checkPresentAnimation()
    {
    }

    /*プレゼント画像入れ替え*/
    void switchTheRarelityOfPresent()
    {
        Singleton<MC_Sound>.getInstance.loadPlaySE("AS_optic_angle");

        string iconName = string.Empty;
        string cardBackName = string.Empty;
        string contentEffectName = string.Empty;

        // Copy of the reward list. One entry is removed from its front for each reward shown, and
        // the copy replaces the master list at the end.
        List<L_MUSIC_VOLTAGE_REWARD> temp = new List<L_MUSIC_VOLTAGE_REWARD>();
        for (int i = 0; i < Singleton<MC_GameMaster>.getInstance.listMusicVoltageReward.Count; i++)
        { 
            temp.Add(Singleton<MC_GameMaster>.getInstance.listMusicVoltageReward[i]); 
        }

        // Only the first nIsVoltageCount rewards are handled, and no more than the list holds.
        for (int i = 0; i < Singleton<MC_GameMaster>.getInstance.nIsVoltageCount; i++)
        {
            if (Singleton<MC_GameMaster>.getInstance.listMusicVoltageReward.Count > i)
            {
                // Reward indices 0 to 3 pick present slots 01 to 04; a higher index keeps the
                // previous slot name.
                switch (i)
                {
                    case 0:
                        cardBackName = "01";
                        break;
                    case 1:
                        cardBackName = "02";
                        break;
                    case 2:
                        cardBackName = "03";
                        break;
                    case 3:
                        cardBackName = "04";
                        break;
                    default:
                        break;
                }

                M_CARD cardData = new M_CARD();
                // The reward's ITEM_ID, as a string, is the key into the card master; a missing
                // key leaves a new M_CARD.
                if (Singleton<MC_GameData>.getInstance.dicM_Card.ContainsKey(Singleton<MC_GameMaster>.getInstance.listMusicVoltageReward[i].ITEM_ID.ToString()))
                {
                    cardData = Singleton<MC_GameData>.getInstance.dicM_Card[Singleton<MC_GameMaster>.getInstance.listMusicVoltageReward[i].ITEM_ID.ToString()];
                }
                // RARE 7 and 8 show present_1 and hide present_0; RARE 1 to 6 do the opposite.
                switch (cardData.RARE)
                {
                    case 1: // 1☆ 背景暗
                        iconName = "present_0";
                        contentEffectName = "present_1";
                        break;
                    case 2: // 1☆ 背景明
                        iconName = "present_0";
                        contentEffectName = "present_1";
                        break;
                    case 3: // 2☆ 背景暗
                        iconName = "present_0";
                        contentEffectName = "present_1";
                        break;
                    case 4: // 2☆ 背景明
                        iconName = "present_0";
                        contentEffectName = "present_1";
                        break;
                    case 5: // 3☆ 背景暗
                        iconName = "present_0";
                        contentEffectName = "present_1";
                        break;
                    case 6: // 3☆ 背景明
                        iconName = "present_0";
                        contentEffectName = "present_1";
                        break;
                    case 7: // 4☆ 背景暗
                        iconName = "present_1";
                        contentEffectName = "present_0";
                        break;
                    case 8: // 4☆ 背景明
                        iconName = "present_1";
                        contentEffectName = "present_0";
                        break;
                    default:
                        break;
                }
                Debug.Log(i + " : " + cardBackName + ": " + cardData.RARE + ": " + iconName);
                // Removes from the front whatever i is, so after n rewards the first n entries are
                // gone.
                temp.RemoveAt(0);
                gameObject.transform.Find("Get_Animation").Find("present").Find(cardBackName).Find(iconName).gameObject.SetActive(true);
                gameObject.transform.Find("Get_Animation").Find("present").Find(cardBackName).Find(contentEffectName).gameObject.SetActive(false);
            }
        }
        // Example: five rewards and a voltage count of 3 leave the last two rewards in
        // listMusicVoltageReward.
        Singleton<MC_GameMaster>.getInstance.listMusicVoltageReward = temp;
    }
}
