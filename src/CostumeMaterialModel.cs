/*
 * Reads avatar material rows from local data and converts between material IDs and thumbnail
 * button names. SetMaterialButtonsName maps MATERIALID 1 through 20 to a button name.
 * RetAvatarMaterialRecordByObjName applies the reverse mapping and then queries by the resulting
 * ID. GetMaterialButtonObjList collects the thumbnail objects by tag. The two switch tables must
 * stay in step, so that the name produced for an ID maps back to that same ID.
 */
using UnityEngine;
using System.Collections.Generic;
using BrireFen.WebApi;
using System.Linq;

public class CostumeMaterialModel
{
	/// <summary>
	//  IDを指定してアバター素材情報を取得する
	/// </summary>
	public List<BrireFen.WebApi.L_USER_AVATAR_MATERIAL> GetYourAvatarMaterials( int userID )
	{
		List<BrireFen.WebApi.L_USER_AVATAR_MATERIAL> avatarMaterialList = new List<BrireFen.WebApi.L_USER_AVATAR_MATERIAL>();
		
		SqlCondition avatarMaterialCondition = new SqlCondition();
		avatarMaterialCondition.Where("USER_ID", userID);
		// The freshly constructed list is replaced by the query result, so the caller gets
		// whatever LocalDataController returns for this USER_ID.
		avatarMaterialList = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_MATERIAL>(avatarMaterialCondition);
		
		return avatarMaterialList;
	}

	/// <summary>
	//  素材ボタンのGameObjの取得
	/// </summary>
	public List<GameObject> GetMaterialButtonObjList()
	{
		// FindGameObjectsWithTag returns only active objects, so inactive thumbnails are not
		// included.
		List<GameObject> materialButtonObjList = new List<GameObject>( GameObject.FindGameObjectsWithTag( "AvatarMaterialThumbnails" ) );

		return materialButtonObjList;
	}

	/// <summary>
	//  対象GameObjの素材IDに基づいた画像名をリターン
	/// </summary>
	public string SetMaterialButtonsName( BrireFen.WebApi.L_USER_AVATAR_MATERIAL avatarMaterialList )
	{
		string buttonName = string.Empty;
		// IDs come in groups of four per material kind: 1 to 4 are Scissors, 5 to 8 String, 9 to
		// 12 MagicGem, 13 to 16 ShiningGem and 17 to 20 Soul. For example, MATERIALID 6 gives
		// "MaterialButton31String". An ID outside 1 to 20 returns an empty string.
		switch( avatarMaterialList.MATERIALID )
		{
			case 1:
				buttonName = "MaterialButton40Scissors";
				break;
			case 2:
				buttonName = "MaterialButton30Scissors";
				break;
			case 3:
				buttonName = "MaterialButton20Scissors";
				break;
			case 4:
				buttonName = "MaterialButton10Scissors";
				break;
			case 5:
				buttonName = "MaterialButton41String";
				break;
			case 6:
				buttonName = "MaterialButton31String";
				break;
			case 7:
				buttonName = "MaterialButton21String";
				break;
			case 8:
				buttonName = "MaterialButton11String";
				break;
			case 9:
				buttonName = "MaterialButton42MagicGem";
				break;
			case 10:
				buttonName = "MaterialButton32MagicGem";
				break;
			case 11:
				buttonName = "MaterialButton22MagicGem";
				break;
			case 12:
				buttonName = "MaterialButton12MagicGem";
				break;
			case 13:
				buttonName = "MaterialButton43ShiningGem";
				break;
			case 14:
				buttonName = "MaterialButton33ShiningGem";
				break;
			case 15:
				buttonName = "MaterialButton23ShiningGem";
				break;
			case 16:
				buttonName = "MaterialButton13ShiningGem";
				break;
			case 17:
				buttonName = "MaterialButton44Soul";
				break;
			case 18:
				buttonName = "MaterialButton34Soul";
				break;
			case 19:
				buttonName = "MaterialButton24Soul";
				break;
			case 20:
				buttonName = "MaterialButton14Soul";
				break;
			default:
				break;
		}

		return buttonName;
	}

	/// <summary>
	//  素材ボタンのレコードIDに基づいたデータ（リスト）をリターン
	/// </summary>
	public BrireFen.WebApi.L_USER_AVATAR_MATERIAL RetAvatarMaterialRecordByObjName( string objName )
	{
		BrireFen.WebApi.L_USER_AVATAR_MATERIAL avatarMaterialList = new BrireFen.WebApi.L_USER_AVATAR_MATERIAL();
		int materialID = 0;
		// This is the inverse of SetMaterialButtonsName. An unrecognised name leaves materialID at
		// 0, and the query still runs with that value.
		switch( objName )
		{
			case "MaterialButton40Scissors":
				materialID = 1;
				break;
			case "MaterialButton30Scissors":
				materialID = 2;
				break;
			case "MaterialButton20Scissors":
				materialID = 3;
				break;
			case "MaterialButton10Scissors":
				materialID = 4;
				break;
			case "MaterialButton41String":
				materialID = 5;
				break;
			case "MaterialButton31String":
				materialID = 6;
				break;
			case "MaterialButton21String":
				materialID = 7;
				break;
			case "MaterialButton11String":
				materialID = 8;
				break;
			case "MaterialButton42MagicGem":
				materialID = 9;
				break;
			case "MaterialButton32MagicGem":
				materialID = 10;
				break;
			case "MaterialButton22MagicGem":
				materialID = 11;
				break;
			case "MaterialButton12MagicGem":
				materialID = 12;
				break;
			case "MaterialButton43ShiningGem":
				materialID = 13;
				break;
			case "MaterialButton33ShiningGem":
				materialID = 14;
				break;
			case "MaterialButton23ShiningGem":
				materialID = 15;
				break;
			case "MaterialButton13ShiningGem":
				materialID = 16;
				break;
			case "MaterialButton44Soul":
				materialID = 17;
				break;
			case "MaterialButton34Soul":
				materialID = 18;
				break;
			case "MaterialButton24Soul":
				materialID = 19;
				break;
			case "MaterialButton14Soul":
				materialID = 20;
				break;
			default:
				break;
		}

		List<BrireFen.WebApi.L_USER_AVATAR_MATERIAL> avatarMaterialData = new List<BrireFen.WebApi.L_USER_AVATAR_MATERIAL>();
		SqlCondition avatarMaterialCondition = new SqlCondition();
		// The filter is MATERIAL_ID alone, with no user condition.
		avatarMaterialCondition.Where("MATERIAL_ID", materialID);
		avatarMaterialData = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_MATERIAL>(avatarMaterialCondition);

		// The first returned row is the result.
		avatarMaterialList = avatarMaterialData[0];

		return avatarMaterialList;
	}
}
