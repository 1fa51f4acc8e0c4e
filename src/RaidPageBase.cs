using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// This is the base for pages loaded by RaidMain. Each subclass drives ePhase from its own Update.
/// </summary>
public class RaidPageBase : MonoBehaviour
{
    // デリゲート

    // 内部クラス

    // 内部enum
    protected enum E_PHASE
    {
        NONE = 0,
        SETUP,
        CONNECTING,
        WAIT,
        ACT_IN,
        DRAW,
        ACT_OUT,
        HIDE,
    }

    // 構造体

    // メンバ定数

    // publicメンバ変数
    
    // privateメンバ変数
    [SerializeField, ReadOnly]
    protected E_PHASE ePhase;
    protected List<GameObject> listUiParts;
    protected RaidMain cRaid;
    
    // プロパティ
    public string keyName { get { return GetType().Name; } }
    
    //--------------------------------------------------------------
    // @brief Awake is called when the script instance is being loaded.
    //--------------------------------------------------------------
    void Awake ()
    {
        listUiParts = new List<GameObject>();
    
        // The GameObject is renamed to its class name, for example "RaidResult".
        name = keyName;
        // cRaid stays null when no object named RaidMain exists. Subclasses that call it would
        // then throw.
        if (GameObject.Find("RaidMain"))
        {
			cRaid = GameObject.Find("RaidMain").GetComponent<RaidMain>();
		}

        ePhase = E_PHASE.NONE;
    }

    //--------------------------------------------------------------
    // @brief Use this for initialization.
    //--------------------------------------------------------------
    void Start ()
    {
        // The lookup is repeated in Start in case RaidMain appeared after this Awake ran.
        if (GameObject.Find("RaidMain"))
        {
			cRaid = GameObject.Find("RaidMain").GetComponent<RaidMain>();
		}
    }

    //--------------------------------------------------------------
    // @brief OnDestroy is called when the MonoBehaviour will be destroyed.
    //--------------------------------------------------------------
    void OnDestroy()
    {   
    }
}
