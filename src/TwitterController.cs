/*
 * Stores a completion callback for a share request and fires it: OnTwitter invokes it right after
 * logging, and OnTwitterResult invokes it again only for the string "true". GetTwitter picks a
 * random M_TWITTER record from local data, preferring dated records active at the server time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class TwitterController : MonoBehaviour
{
	// コールバック用
	public delegate void TwitterCallBack();

	private TwitterCallBack callback;
		
	public void OnTwitter( UnityAction action )
	{
		callback = () => { 
			action();
		};

		Debug.Log( "Androidでは使用できません" );
		callback();
	}

	public void OnTwitterResult( string str )
	{
		if( str == "true" )
		{
			Debug.Log("OnTwitterResult success");
			// callback is null until OnTwitter has run, so a result before that only logs.
			if( callback != null ) callback();
		}
		else
		{
			Debug.Log("OnTwitterResult failure");
		}
	}

	public M_TWITTER GetTwitter()
	{
		M_TWITTER ret = new M_TWITTER();
		List<M_TWITTER> listTwitterDate = new List<M_TWITTER>();
		List<M_TWITTER> listTwitterDateNull = new List<M_TWITTER>();
		System.DateTime nowDate = MC_Clock.getServerTime();
		int index = 0;

		// ローカルデータの取得.
		List<M_TWITTER> list = Singleton<MC_LocalData>.getInstance.loadData<M_TWITTER>( null, MC_LocalData.E_CONDITION.AND );
		if( list != null )
		{
			foreach( M_TWITTER target in list )
			{
				System.DateTime startDate;
				// Unparsable or missing dates become open bounds: a record with only END_DATE set
				// counts as active from DateTime.MinValue until that end.
				if( !System.DateTime.TryParse( target.START_DATE, out startDate ) )
				{
					startDate = System.DateTime.MinValue;
				}
				System.DateTime endDate;
				if( !System.DateTime.TryParse( target.END_DATE, out endDate ) )
				{
					endDate = System.DateTime.MaxValue;
				}

				if( string.IsNullOrEmpty(target.START_DATE) && string.IsNullOrEmpty(target.END_DATE) )
				{
					// 日付データなしが入った時.
					listTwitterDateNull.Add( target );
				}
				else
				{
					// 日付データあり.

					// 期間外ならスキップ.
					if( startDate <= nowDate && nowDate <= endDate )
					{
						listTwitterDate.Add( target );
					}
				}
			}
		}
		
		try
		{
			// 日付ありのリストから取得.
			if( listTwitterDate.Count > 0 )
			{
				index = Random.Range( 0, listTwitterDate.Count );
				ret = listTwitterDate[ index ];
			}
			else
			{
				// With no entries in either list, Random.Range(0, 0) yields 0, indexing throws,
				// and the catch returns the freshly constructed M_TWITTER.
				index = Random.Range( 0, listTwitterDateNull.Count );
				ret = listTwitterDateNull[ index ];
			}
		}
		catch( System.Exception )
		{
			
		}

        return ret;
    }
}
