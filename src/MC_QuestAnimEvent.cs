/*
 * Relays animation event calls to the Quest component on the scene object named "Quest", looked up
 * once in Awake. Each method only forwards, adding shake strength 0.5 or 1.0, the player id for
 * motions, or the current telop id for the pause.
 */
using UnityEngine;

//=============================================================================
/// <summary>
/// アニメーションから呼び出されるコールバック
/// </summary>
//=============================================================================
public class MC_QuestAnimEvent : MonoBehaviour
{
    //--------------------------------------------
    // CLASS :: フィールド ( SELF )
    //--------------------------------------------
    private Quest cQuest;

    void Awake()
    {
        // GameObject.Find returns null when no object has this name, and GetComponent on it then
        // throws.
        cQuest = GameObject.Find("Quest").GetComponent<Quest>();
    }

    public void DeckEffectComplete()
    {
        cQuest.drawstartBattle();
    }

    public void pauseCutin()
    {
        cQuest.cTelop.pouse(cQuest.cTelop.getTelopID());
        cQuest.cTelop.drawTouth();
    }

    public void timeOver()
    {
        cQuest.cBattle.skipCardSet(true);
    }

    public void shakeCamera_s(float fTime)
    {
        cQuest.shakeCamera(fTime, 0.5f);
    }

    public void shakeCamera_l(float fTime)
    {
        cQuest.shakeCamera(fTime, 1.0f);
    }

    public void playMotion(string sMotion)
    {
        cQuest.cChara.setAnim(cQuest.nPlayerId, sMotion);
    }
    
    public void playSe(string sSe)
    {
        cQuest.playStageSE(sSe);
    }

    public void playDamage()
    {
    }

}
