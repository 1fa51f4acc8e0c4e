using UnityEngine;
using UnityEngine.UI;
using LitJson;

// キャラ状態.
public class MC_BattleCharacter {
}
