/*
 * Builds the mission list UI. InitView finds the template item and the page-info area, sets the
 * receive-button text, and then loads four UIParts sprites into the template one after another.
 * InitNothingMessageObj fills the panel shown when there are no missions. InitReceiveItemObject
 * fills one item from mission and reward data and keeps only the clear icon, receive button or try
 * button that fit the mission's cleared, received and type state.
 */
using UnityEngine;
using System.Collections.Generic;
using BrireFen;
using BrireFen.WebApi;
using BrireFen.AssetBundleSystem;
using System;
using System.Collections;

/// <summary>
/// ミッション一覧ビュークラス.
/// </summary>
public class MissionListView : ArcMonoBehaviour
{
	/// <summary>
	/// Template item found in InitView; InitloadSprite writes its sprites into it.
	/// </summary>
	private GameObject receiveItemBaseObj;
	private GameObject pageInfoAreaObj;

	public IEnumerator InitView()
	{
		receiveItemBaseObj		= this.gameObject.SearchChild("0_ReceiveMissionItemBaseObj");
		GameObject receiveBaseButtonObj	= receiveItemBaseObj	.SearchChild("ReceiveButton");
		receiveBaseButtonObj.SearchChild("Label").GetComponent<UILabel>().text	= CommonText.Get("Receive");
		pageInfoAreaObj			= this.gameObject.SearchChild("PageInfoArea");

		yield return StartCoroutine (InitloadSprite ());
	}

	private IEnumerator InitloadSprite()
	{
		// Each load runs to completion before the next one starts; tempSprite is reused and reset
		// to null after every assignment.
		Sprite tempSprite = null;
		yield return StartCoroutine
			(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite (
				"UIParts",
				"_UI_WhitePanel_Short",
				(Sprite r) =>
				{
					tempSprite = r;
				}
			)
		);
		receiveItemBaseObj.SearchChild("Background").GetComponent<UI2DSprite>().sprite2D	= tempSprite;
		tempSprite = null;

		yield return StartCoroutine
			(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite (
				"UIParts",
				"_UI_Title_Button_3",
				(Sprite r) =>
				{
					tempSprite = r;
				}
			)
		);
		receiveItemBaseObj.SearchChild("ReceiveButton").GetComponent<UI2DSprite>().sprite2D	= tempSprite;
		tempSprite = null;

		yield return StartCoroutine
			(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite (
				"UIParts",
				"_UI_Title_Button_2",
				(Sprite r) =>
				{
					tempSprite = r;
				}
				)
				);
		receiveItemBaseObj.SearchChild("TryButton").GetComponent<UI2DSprite>().sprite2D	= tempSprite;
		tempSprite = null;

		yield return StartCoroutine
			(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite (
				"UIParts",
				"_UI_ListIcon_Clear",
				(Sprite r) =>
				{
					tempSprite = r;
				}
				)
				);
		receiveItemBaseObj.SearchChild("ClearIcon").GetComponent<UI2DSprite>().sprite2D	= tempSprite;
		tempSprite = null;
	}

	/// <summary>
	/// ミッションが無いときのメッセージのとこ
	/// </summary>
	/// <returns>The nothing message object.</returns>
	/// <param name="nothingMessageObj">Nothing message object.</param>
	public IEnumerator InitNothingMessageObj(GameObject nothingMessageObj)
	{
		// A null panel ends the coroutine without loading anything.
		if (nothingMessageObj == null) {
			yield break;
		}
		{
			Sprite tempSprite = null;
			yield return StartCoroutine
				(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite (
					"UIParts",
					"_UI_Dialog_S_Background",
					(Sprite r) =>
					{
						tempSprite = r;
					}
					)
				);
			nothingMessageObj.SearchChild("NothingBackground").GetComponent<UI2DSprite>().sprite2D	= tempSprite;
			tempSprite = null;
		}
		nothingMessageObj.SearchChild("NothingMessagelabel").GetComponent<UILabel>().text	= CommonText.Get("Message_Mission_Nothing");
	}

	/// <summary>
	/// ミッション入手オブジェクト作成
	/// </summary>
	/// <returns>The receive item object.</returns>
	/// <param name="receiveItemObj">Receive item object.</param>
	/// <param name="lMISSION">L mission.</param>
	/// <param name="lMISSIONREWARD">L mission reward.</param>
	public IEnumerator InitReceiveItemObject(GameObject receiveItemObj, BrireFen.WebApi.L_MISSION lMISSION, BrireFen.WebApi.L_REWARD lMISSIONREWARD)
	{
		receiveItemObj.SearchChild("TitleLabel").GetComponent<UILabel>().text	= lMISSION.MISSIONTITLE;
		// For example, an ITEMCOUNT of 3 gives the text "× 3".
		receiveItemObj.SearchChild("CountLabel").GetComponent<UILabel>().text	= "× " + lMISSIONREWARD.ITEMCOUNT.ToString();

		receiveItemObj.SearchChild("ReceiveButton").GetComponent<ReceiveItemInfoComponent>().presentId			= lMISSION.MISSIONID;
		receiveItemObj.SearchChild("TryButton")		.GetComponent<MissionTryItemInfoComponent>().missionId			= lMISSION.MISSIONID;
		receiveItemObj.SearchChild("TryButton")		.GetComponent<MissionTryItemInfoComponent>().missionTypeId		= lMISSION.MISSIONTYPEID;

		// A non-null CLEAREDDATE counts as cleared: the clear icon shows, the receive button shows
		// only while ISRECEIVED is 0, and the try button is removed. Otherwise the clear icon and
		// receive button are removed, and only mission type 2 keeps a labelled try button.
		if (lMISSION.CLEAREDDATE != null) {
			receiveItemObj.SearchChild("ClearIcon").SetActive(true);
			if (lMISSION.ISRECEIVED == 0) {
				receiveItemObj.SearchChild("ReceiveButton").SetActive(true);
			} else {
				receiveItemObj.SearchChild("ReceiveButton").SetActive(false);
			}

			receiveItemObj.SearchChild("TryButton").SetActive(false);
			// Destroy takes effect at the end of the frame, so SetActive(false) is what hides the
			// button at once.
			UnityEngine.Object.Destroy (receiveItemObj.SearchChild ("TryButton"));
		} else {
			receiveItemObj.SearchChild("ClearIcon").SetActive(false);
			receiveItemObj.SearchChild("ReceiveButton").SetActive(false);
			UnityEngine.Object.Destroy (receiveItemObj.SearchChild ("ClearIcon"));
			UnityEngine.Object.Destroy (receiveItemObj.SearchChild ("ReceiveButton"));
			switch (lMISSION.MISSIONTYPEID) {
				case 2 :
					receiveItemObj.SearchChild("TryButtonLabel").GetComponent<UILabel>().text	= CommonText.Get("Mission_TryReview");
					receiveItemObj.SearchChild("TryButton").SetActive(true);
					break;
				default:
					receiveItemObj.SearchChild("TryButton").SetActive(false);
					UnityEngine.Object.Destroy (receiveItemObj.SearchChild ("TryButton"));
					break;
			}
		}

		// The reward image is loaded only when both the asset path and the name are non-null;
		// otherwise ReceiveItemImage keeps its current sprite.
		if (lMISSIONREWARD.ASSETPATH != null && lMISSIONREWARD.ASSETNAME != null) {
			Sprite tempSprite = null;
			yield return StartCoroutine
				(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite (
					lMISSIONREWARD.ASSETPATH,
					lMISSIONREWARD.ASSETNAME,
					(Sprite r) =>
					{
						tempSprite = r;
					}
					)
				);
			receiveItemObj.SearchChild("ReceiveItemImage").GetComponent<UI2DSprite>().sprite2D	= tempSprite;
			tempSprite = null;
		}
		yield return null;
	}
}
