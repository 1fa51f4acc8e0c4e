/*
 * Links a player's avatar material records to their thumbnail buttons on screen. Records come from
 * MC_LocalData, filtered by user or by material ID, and buttons are found by the
 * "AvatarMaterialThumbnails" tag. SetMaterialButtonsName turns a record's MATERIAL_ID into a
 * button object name, and RetAvatarMaterialRecordByObjName turns a button name back into an ID and
 * loads the matching record. The two switch tables must stay exact inverses of each other, or a
 * button would resolve to another material.
 */
using UnityEngine;
using System.Collections.Generic;

public class MC_AvatarMaterial : MonoBehaviour 
{
    static Dictionary<string, int> mMaterialNameDict;

    /// <summary>
    /// Returns every L_USER_AVATAR_MATERIAL row whose USER_ID equals userID; the empty list created
    /// first is replaced by the query result.
    /// </summary>
    public List<L_USER_AVATAR_MATERIAL> GetYourAvatarMaterials(int userID)
    {
        var ret = new List<L_USER_AVATAR_MATERIAL>();

		var dic = new Dictionary<string, object>();
		dic.Add("USER_ID", userID);

		ret = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_MATERIAL>(dic);
        return ret;
    }

    public List<GameObject> GetMaterialButtonObjList()
    {
        // FindGameObjectsWithTag returns only active objects, so hidden thumbnails are left out;
        // the array is copied into a new list.
        var ret = new List<GameObject>(GameObject.FindGameObjectsWithTag("AvatarMaterialThumbnails"));
        return ret;
    }

    /// <summary>
    /// A MATERIAL_ID outside the table returns an empty string. In each name the tens digit falls
    /// from 4 to 1 as the level rises from 1 to 4, and the ones digit picks the family: 0 scissors,
    /// 1 string, 2 magic gem, 3 shining gem, 4 soul. Example: STRING2 gives
    /// "MaterialButton31String" and M_GEM4 gives "MaterialButton12MagicGem".
    /// </summary>
    public string SetMaterialButtonsName(L_USER_AVATAR_MATERIAL avatarMaterialList)
    {
        string ret = string.Empty;
        switch (avatarMaterialList.MATERIAL_ID) {
            case (int)E_AVATAR_MATERIAL.SCISSORS1:
                ret = "MaterialButton40Scissors";
                break;
            case (int)E_AVATAR_MATERIAL.SCISSORS2:
                ret = "MaterialButton30Scissors";
                break;
            case (int)E_AVATAR_MATERIAL.SCISSORS3:
                ret = "MaterialButton20Scissors";
                break;
            case (int)E_AVATAR_MATERIAL.SCISSORS4:
                ret = "MaterialButton10Scissors";
                break;
            case (int)E_AVATAR_MATERIAL.STRING1:
                ret = "MaterialButton41String";
                break;
            case (int)E_AVATAR_MATERIAL.STRING2:
                ret = "MaterialButton31String";
                break;
            case (int)E_AVATAR_MATERIAL.STRING3:
                ret = "MaterialButton21String";
                break;
            case (int)E_AVATAR_MATERIAL.STRING4:
                ret = "MaterialButton11String";
                break;
            case (int)E_AVATAR_MATERIAL.M_GEM1:
                ret = "MaterialButton42MagicGem";
                break;
            case (int)E_AVATAR_MATERIAL.M_GEM2:
                ret = "MaterialButton32MagicGem";
                break;
            case (int)E_AVATAR_MATERIAL.M_GEM3:
                ret = "MaterialButton22MagicGem";
                break;
            case (int)E_AVATAR_MATERIAL.M_GEM4:
                ret = "MaterialButton12MagicGem";
                break;
            case (int)E_AVATAR_MATERIAL.S_GEM1:
                ret = "MaterialButton43ShiningGem";
                break;
            case (int)E_AVATAR_MATERIAL.S_GEM2:
                ret = "MaterialButton33ShiningGem";
                break;
            case (int)E_AVATAR_MATERIAL.S_GEM3:
                ret = "MaterialButton23ShiningGem";
                break;
            case (int)E_AVATAR_MATERIAL.S_GEM4:
                ret = "MaterialButton13ShiningGem";
                break;
            case (int)E_AVATAR_MATERIAL.SOUL1:
                ret = "MaterialButton44Soul";
                break;
            case (int)E_AVATAR_MATERIAL.SOUL2:
                ret = "MaterialButton34Soul";
                break;
            case (int)E_AVATAR_MATERIAL.SOUL3:
                ret = "MaterialButton24Soul";
                break;
            case (int)E_AVATAR_MATERIAL.SOUL4:
                ret = "MaterialButton14Soul";
                break;
            default:
                break;
        }

        return ret;
    }

    /// <summary>
    /// Reverse lookup of SetMaterialButtonsName: "MaterialButton23ShiningGem" gives S_GEM3, and a
    /// name outside the table queries with ID 0.
    /// </summary>
    public L_USER_AVATAR_MATERIAL RetAvatarMaterialRecordByObjName(string objName)
    {
        L_USER_AVATAR_MATERIAL ret = new L_USER_AVATAR_MATERIAL();
        int lMaterialID = 0;    // 不正な値ではエラーになる
        switch (objName) {
            case "MaterialButton40Scissors":
                lMaterialID = (int)E_AVATAR_MATERIAL.SCISSORS1;
                break;
            case "MaterialButton30Scissors":
                lMaterialID = (int)E_AVATAR_MATERIAL.SCISSORS2;
                break;
            case "MaterialButton20Scissors":
                lMaterialID = (int)E_AVATAR_MATERIAL.SCISSORS3;
                break;
            case "MaterialButton10Scissors":
                lMaterialID = (int)E_AVATAR_MATERIAL.SCISSORS4;
                break;
            case "MaterialButton41String":
                lMaterialID = (int)E_AVATAR_MATERIAL.STRING1;
                break;
            case "MaterialButton31String":
                lMaterialID = (int)E_AVATAR_MATERIAL.STRING2;
                break;
            case "MaterialButton21String":
                lMaterialID = (int)E_AVATAR_MATERIAL.STRING3;
                break;
            case "MaterialButton11String":
                lMaterialID = (int)E_AVATAR_MATERIAL.STRING4;
                break;
            case "MaterialButton42MagicGem":
                lMaterialID = (int)E_AVATAR_MATERIAL.M_GEM1;
                break;
            case "MaterialButton32MagicGem":
                lMaterialID = (int)E_AVATAR_MATERIAL.M_GEM2;
                break;
            case "MaterialButton22MagicGem":
                lMaterialID = (int)E_AVATAR_MATERIAL.M_GEM3;
                break;
            case "MaterialButton12MagicGem":
                lMaterialID = (int)E_AVATAR_MATERIAL.M_GEM4;
                break;
            case "MaterialButton43ShiningGem":
                lMaterialID = (int)E_AVATAR_MATERIAL.S_GEM1;
                break;
            case "MaterialButton33ShiningGem":
                lMaterialID = (int)E_AVATAR_MATERIAL.S_GEM2;
                break;
            case "MaterialButton23ShiningGem":
                lMaterialID = (int)E_AVATAR_MATERIAL.S_GEM3;
                break;
            case "MaterialButton13ShiningGem":
                lMaterialID = (int)E_AVATAR_MATERIAL.S_GEM4;
                break;
            case "MaterialButton44Soul":
                lMaterialID = (int)E_AVATAR_MATERIAL.SOUL1;
                break;
            case "MaterialButton34Soul":
                lMaterialID = (int)E_AVATAR_MATERIAL.SOUL2;
                break;
            case "MaterialButton24Soul":
                lMaterialID = (int)E_AVATAR_MATERIAL.SOUL3;
                break;
            case "MaterialButton14Soul":
                lMaterialID = (int)E_AVATAR_MATERIAL.SOUL4;
                break;
            default:
                break;
        }

        List<L_USER_AVATAR_MATERIAL> avatarMaterialRecords = new List<L_USER_AVATAR_MATERIAL>();
        
        // The query filters on MATERIAL_ID only, not on USER_ID, and the first row returned is
        // used as the result.
        avatarMaterialRecords = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_MATERIAL>(new Dictionary<string, object>{
            {"MATERIAL_ID", lMaterialID}
        });

        ret = avatarMaterialRecords[0];
        
        return ret;
    }
}
