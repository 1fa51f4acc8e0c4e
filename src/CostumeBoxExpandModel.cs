/*
 * Looks up the M_SYSTEM_LIMIT row with LIMIT_ID 201 through LocalDataController and returns the
 * first match, or a newly constructed M_SYSTEM_LIMIT when the query returns no rows.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using BrireFen.WebApi;

public class CostumeBoxExpandModel {

	/// <summary>
	//  アバター所持枠上限数の取得
	/// </summary>
	public BrireFen.WebApi.M_SYSTEM_LIMIT getCostumeOwnLimit()
	{
		BrireFen.WebApi.M_SYSTEM_LIMIT limit = new BrireFen.WebApi.M_SYSTEM_LIMIT();

		SqlCondition systemLimitCondition = new SqlCondition();
		systemLimitCondition.Where("LIMIT_ID", 201);
		List<BrireFen.WebApi.M_SYSTEM_LIMIT> systemLimit = LocalDataController.GetData<BrireFen.WebApi.M_SYSTEM_LIMIT>(systemLimitCondition);
		
		if (systemLimit.Count > 0){
			limit = systemLimit[0];
		}

		return limit;
	}
}
