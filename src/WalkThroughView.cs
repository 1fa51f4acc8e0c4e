/*
 * Fills a scrolling list of information banners from locally stored M_INFORMATION records. Awake
 * finds a template banner, the scroll view and the table by child name. InitView keeps only
 * records whose date window includes the current time, sorts them, clones the template under the
 * table once per record and starts each banner's image load. The template is destroyed after
 * cloning, and the layout is redone after the end of the frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen.AssetBundleSystem;
using BrireFen.WebApi;

public class WalkThroughView : ArcMonoBehaviour 
{
	private const string Const_0_InformationBaseObj = "0_InformationBaseObj";
	private const string Const_InfoScrollView = "InfoScrollView";
	private const string Const_InfoListTable = "InfoListTable";

	private GameObject baseObj = null;
	private GameObject infoScrollViewObj = null;
	private GameObject infoListTableObj = null;

	private void Awake()
	{
		// A missing child is logged as an error and Awake carries on with the next lookup.
		baseObj = gameObject.SearchChild(Const_0_InformationBaseObj);
		if(baseObj == null)
		{
			Log4u.Log("0_InformationBaseObjがnullです.",LogErrorLevel.ERROR);
		}
		infoScrollViewObj = gameObject.SearchChild(Const_InfoScrollView);
		if(infoScrollViewObj == null)
		{
			Log4u.Log("InfoScrollViewがnullです.",LogErrorLevel.ERROR);
		}
		infoListTableObj = gameObject.SearchChild(Const_InfoListTable);
		if(infoListTableObj == null)
		{
			Log4u.Log("InformationListTableがnullです.",LogErrorLevel.ERROR);
		}
	}
	
	public IEnumerator InitView(EventDelegate.Callback onClickInfoBanner) 
	{
		SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();
		SingletonMonoBehaviour<CommonRootView>.Instance.TurnOffOpitonButton();
		GameObject cloneObj = null;
		BrireFen.WebApi.M_INFORMATION mInformation = null;
		List<BrireFen.WebApi.M_INFORMATION> mInformationOriginalList = LocalDataController.GetData<BrireFen.WebApi.M_INFORMATION>();
		List<BrireFen.WebApi.M_INFORMATION> mInformationList = new List<BrireFen.WebApi.M_INFORMATION>();
		DateTime nowDate = DateTime.Now;
		foreach(BrireFen.WebApi.M_INFORMATION mInformationOriginal in mInformationOriginalList)
		{
			DateTime startDate;
			// A start date that is missing or cannot be parsed counts as already started, and such
			// an end date counts as never ending, so that record is filtered only by its other
			// bound.
			if(!DateTime.TryParse(mInformationOriginal.STARTDATE,out startDate))
			{
				startDate = DateTime.MinValue;
			}
			DateTime endDate;
			if(!DateTime.TryParse(mInformationOriginal.ENDDATE,out endDate))
			{
				endDate = DateTime.MaxValue;
			}
			// Both bounds are inclusive: a record whose end date is exactly the current time is
			// still shown.
			if(startDate <= nowDate && nowDate <= endDate)
			{
				mInformationList.Add(mInformationOriginal);
			}
		}
		if(mInformationList != null && mInformationList.Count > 0)
		{
			// Sorts by ORDERNUM ascending, then by INFORMATIONID descending on ties. For example,
			// (order 1, id 5), (order 1, id 7) and (order 0, id 9) come out as id 9, id 7, id 5.
			mInformationList.Sort(delegate(BrireFen.WebApi.M_INFORMATION a, BrireFen.WebApi.M_INFORMATION b)
			{
				if (a.ORDERNUM < b.ORDERNUM)
				{
					return -1;
				}
				else if (a.ORDERNUM == b.ORDERNUM)
				{
					if (a.INFORMATIONID > b.INFORMATIONID)
					{
						return -1;
					}
					else
					{
						return 1;
					}
				}
				else
				{
					return 1;
				}
			});
		}
		for(int index = 0;index < mInformationList.Count;index ++)
		{
			mInformation = mInformationList[index];
			cloneObj = Instantiate(baseObj,infoListTableObj);
			// For index 3 and id 42 the name is 0003_42_InformationBannerObj. The four-digit index
			// keeps string order matching list order for up to 9999 entries.
			cloneObj.name = string.Format("{0}{1}{2}{3}",index.ToString("D4"),"_",mInformation.INFORMATIONID,"_InformationBannerObj");
			Common.setButtonClickEvent(cloneObj,onClickInfoBanner);
			setInfoBannerParameter(cloneObj,mInformation);
			// Waits for each banner's setup coroutine before cloning the next, but the image load
			// that coroutine starts is not waited for.
			yield return StartCoroutine(InitInfoBannerView(cloneObj,mInformation));
		}
		// The template is destroyed only after the loop, because every clone is copied from it.
		Destroy(baseObj);
		// The layout runs after the end of the frame, once the new children are in place. Passing
		// true resets the scroll view rather than only updating its position.
		StartCoroutine(waitResetPosition(true));
	}
	
	private void setInfoBannerParameter(GameObject cloneObj,BrireFen.WebApi.M_INFORMATION mInformation)
	{
		InfoBannerParameterComponent infoBannerParameterComponent = cloneObj.GetComponent<InfoBannerParameterComponent>();
		if(infoBannerParameterComponent == null)
		{
			Debug.LogError("InfoBannerParameterComponentがnullです.");
			return;
		}
		infoBannerParameterComponent.informationId = mInformation.INFORMATIONID;
		infoBannerParameterComponent.informationType = mInformation.INFORMATIONTYPE;
		infoBannerParameterComponent.moveType = mInformation.MOVETYPE;
		infoBannerParameterComponent.moveValue = mInformation.MOVEVALUE;
		infoBannerParameterComponent.orderNum = mInformation.ORDERNUM;
		infoBannerParameterComponent.assetPath = mInformation.ASSETPATH;
		infoBannerParameterComponent.assetName = mInformation.ASSETNAME;
		infoBannerParameterComponent.startDate = mInformation.STARTDATE;
		infoBannerParameterComponent.endDate = mInformation.ENDDATE;
	}

	private IEnumerator waitResetPosition(bool isReset)
	{
		yield return new WaitForEndOfFrame();
		infoListTableObj.GetComponent<UITable>().Reposition();
		if(isReset)
		{
			infoScrollViewObj.GetComponent<UIScrollView>().ResetPosition();
		}
		else
		{
			infoScrollViewObj.GetComponent<UIScrollView>().UpdatePosition();
		}
	}
	
	public IEnumerator InitInfoBannerView(GameObject cloneBannerObj,BrireFen.WebApi.M_INFORMATION mInformation) 
	{
		UI2DSprite cloneBannerSprite = cloneBannerObj.GetComponent<UI2DSprite>();
		if(cloneBannerSprite == null)
		{
			Log4u.Log("cloneBannerSpriteがnullです.",LogErrorLevel.ERROR);
			yield break;
		}
		if(mInformation.ASSETPATH != null && mInformation.ASSETNAME != null)
		{
			// The sprite is cleared first so the template's sprite does not show while this
			// banner's image loads. When either asset field is null, the clone keeps the
			// template's sprite.
			cloneBannerSprite.sprite2D = null;
			StartCoroutine(AssetBundleResources.Instance.LoadSprite(mInformation.ASSETPATH,mInformation.ASSETNAME,(r)=>cloneBannerSprite.sprite2D = r));
		}
		yield break;
	}
}
