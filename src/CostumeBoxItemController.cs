/*
 * Drives one costume item cell in a costume list and decides what a tap on it does, based on
 * ParentSceneName: it opens a detail view, opens an enhance detail, passes the item to the recycle
 * screen, or fills a costume change slot. A tap lock lives on the parent scene controller.
 * SetTapStatus writes it through costumeParentScene, while CheckTap reads it from whatever active
 * object carries the ParentSceneName name, so the two lookups must resolve to the same controller.
 * The click sound clip is loaded one frame after Start. IsTap waits longTapDuration and then
 * treats the press as a long tap if tapFlg is still set.
 */
using System;
using System.Collections;
using UnityEngine;

public class CostumeBoxItemController : ArcMonoBehaviour
{
	/// <summary>
	/// Passed to the detail controllers and used as the key when clearing the item's new flag.
	/// </summary>
	public int ItemId;

	/// <summary>
	/// Selects the branch in every dispatch below and is also the object name CheckTap searches
	/// for. Only CostumeBox, CostumeEnhance, CostumeBook, CostumeRecycle and CostumeChange are
	/// handled; any other value makes those dispatches do nothing.
	/// </summary>
	public string ParentSceneName;

	[SerializeField]
	[Tooltip("クリック音有効フラグ(true：有効)")]
	public bool SoundToClick = true;

	[SerializeField]
	[Tooltip("ボタンクリック音(有効時のみ)")]
	public ClickSoundType ButtonClickSoundType = ClickSoundType.OK;

	/// <summary>
	/// Stays null until InitSoundSet loads it, and PlaySoundData skips playback while it is null.
	/// </summary>
	private AudioClip clickSoundAudioClip;

	private Vector3 pos = Vector3.zero;

	/// <summary>
	/// The parent scene and the enhance detail's UIRoot are moved to this local position rather
	/// than being deactivated.
	/// </summary>
	private Vector3 hidePos = new Vector3(1000f, 0f, 0f);

	/// <summary>
	/// Instances this item spawned; EndDetails can end only these, not views opened by other items.
	/// </summary>
	private GameObject CostumeDetail;

	private GameObject CostumeEnhanceDetail;

	/// <summary>
	/// Must be assigned before any tap, since hiding, tap status, new-flag clearing, recycle and
	/// costume change all dereference it.
	/// </summary>
	public GameObject costumeParentScene;

	private float lastTap;

	/// <summary>
	/// Seconds IsTap waits before checking tapFlg.
	/// </summary>
	private float longTapDuration = 0.8f;

	private float shortTapDuration = 0.2f;

	/// <summary>
	/// Mirrors the last value passed to SetTapStatus; IsTap reads it to decide whether the press
	/// became a long tap.
	/// </summary>
	public bool tapFlg;

	private struct ClickSoundAssetPath
	{
		/// <summary>
		/// Same paths as the literals used in InitSoundSet.
		/// </summary>
		public const string OK = "Common/Sounds/ClickSound_OK";

		public const string Cancel = "Common/Sounds/ClickSound_Cancel";
	}

	private void Start()
	{
		StartCoroutine(InitSoundSet());
	}

	protected virtual IEnumerator InitSoundSet()
	{
		// Resumes on the next frame, so the load runs one frame after Start.
		yield return null;
		// An already cached clip is not reloaded, so running this again has no effect.
		if (ButtonClickSoundType != 0 && clickSoundAudioClip == null)
		{
			string path = null;
			switch (ButtonClickSoundType)
			{
			case ClickSoundType.OK:
				path = "Common/Sounds/ClickSound_OK";
				break;
			case ClickSoundType.Cancel:
				path = "Common/Sounds/ClickSound_Cancel";
				break;
			}
			// Resources.Load returns null for a missing asset, so only thrown failures, such as a
			// failed cast, reach the log; the clip then stays null and no sound plays.
			try
			{
				clickSoundAudioClip = (AudioClip)Resources.Load(path);
			}
			catch (Exception ex)
			{
				Log4u.Log("ButtonScaleComponent: クリック音読み込み失敗\n" + ex.Message, LogErrorLevel.ERROR);
			}
		}
	}

	public void SetMoveToDetail()
	{
		GameObject openDetail = GameObject.Find("CostumeDetail");
		if (openDetail != null)
		{
			return;
		}
		if (ParentSceneName == "CostumeChange")
		{
			SingletonMonoBehaviour<AvatarController>.Instance.avatarView(false);
		}
		// The prefab is instantiated under the Scenes object, and the item id and parent scene
		// name are handed to its controller before it runs.
		GameObject detailPrefab = (GameObject)Resources.Load("Costume/Prefabs/Hierarchy/CostumeDetail");
		GameObject scenesRoot = GameObject.Find("Scenes");
		CostumeDetail = UnityEngine.Object.Instantiate(detailPrefab, scenesRoot.transform);
		CostumeDetail.name = "CostumeDetail";
		CostumeDetail.GetComponent<CostumeDetailSceneController>().ItemId = ItemId;
		CostumeDetail.GetComponent<CostumeDetailSceneController>().Type = ParentSceneName;
		// Hides the list scene while the detail is shown.
		costumeParentScene.transform.localPosition = hidePos;
		AvatarItemModel avatarItemModel = new AvatarItemModel();
		// The book keeps its own new flag, so it is cleared through a separate model call.
		if (ParentSceneName == "CostumeBook")
		{
			avatarItemModel.UpdateBookIsNewOff(ItemId);
		}
		else
		{
			avatarItemModel.UpdateIsNewOff(ItemId);
		}
		SetOffNewIcon();
		// Releases the tap lock that LongTap or ShortTap set before calling here.
		SetTapStatus(false);
	}

	public void SetMoveToRankUp()
	{
		// Unlike the plain detail, this prefab is created at the scene root, and its UIRoot is
		// hidden before Init runs.
		CostumeEnhanceDetail = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Costume/Prefabs/Hierarchy/CostumeEnhanceDetail"));
		CostumeEnhanceDetail.SearchChild("UIRoot").transform.localPosition = hidePos;
		CostumeEnhanceDetail.name = "CostumeEnhanceDetail";
		CostumeEnhanceDetailSceneController enhanceDetailController = CostumeEnhanceDetail.GetComponent<CostumeEnhanceDetailSceneController>();
		enhanceDetailController.ItemId = ItemId;
		enhanceDetailController.Type = "CostumeEnhance";
		enhanceDetailController.Init();
		// The coroutine is started on this item, so it stops if this item's component is disabled
		// or destroyed.
		StartCoroutine(enhanceDetailController.StartToEnhanceDetail());
	}

	public void SetMoveToRecycle()
	{
		// Hands this cell's GameObject, not just the id, to the recycle controller.
		costumeParentScene.GetComponent<CostumeRecycleSceneController>().RecycleSelect(base.gameObject);
	}

	public void EndDetails(bool isFinalize)
	{
		if (CostumeDetail != null)
		{
			CostumeDetail.GetComponent<CostumeDetailSceneController>().SetEnd(isFinalize);
		}
		if (CostumeEnhanceDetail != null)
		{
			// The enhance detail is always ended with isReset false, whatever isFinalize is.
			CostumeEnhanceDetail.GetComponent<CostumeEnhanceDetailSceneController>().SetEnd(isReset: false);
		}
	}

	public void SetCostumeChange()
	{
		// The slot is chosen from this GameObject's name ChangeItem01 to ChangeItem05; any other
		// name does nothing.
		if (base.gameObject.name == "ChangeItem01")
		{
			costumeParentScene.GetComponent<CostumeChangeSceneController>().SetChange01();
		}
		else if (base.gameObject.name == "ChangeItem02")
		{
			costumeParentScene.GetComponent<CostumeChangeSceneController>().SetChange02();
		}
		else if (base.gameObject.name == "ChangeItem03")
		{
			costumeParentScene.GetComponent<CostumeChangeSceneController>().SetChange03();
		}
		else if (base.gameObject.name == "ChangeItem04")
		{
			costumeParentScene.GetComponent<CostumeChangeSceneController>().SetChange04();
		}
		else if (base.gameObject.name == "ChangeItem05")
		{
			costumeParentScene.GetComponent<CostumeChangeSceneController>().SetChange05();
		}
	}

	private void StopItemTableCroutine()
	{
		// StopCoroutine with a string stops only coroutines that were started by name on this same
		// component.
		StopCoroutine("SetCenterItemList");
		StopCoroutine("SetRightItemList");
		StopCoroutine("SetLeftItemList");
		StopCoroutine("CreateItemTables");
	}

	private IEnumerator IsTap()
	{
		yield return new WaitForSeconds(longTapDuration);
		// The press counts as a long tap only if tapFlg is still true after 0.8 seconds.
		if (tapFlg)
		{
			PlaySoundData();
			LongTap();
			SetTapStatus(tapStatus: false);
			lastTap = 0f;
		}
	}

	public void LongTap()
	{
		// Nothing happens while the parent scene reports that a tap is already in progress.
		if (!CheckTap())
		{
			SetTapStatus(tapStatus: true);
			CostumeLog("@@@_LongTap " + ItemId);
			CostumeLog("@@@_LongTap ParentSceneName " + ParentSceneName);
			SetMoveToDetail();
			// Also releases the lock when SetMoveToDetail returns early because a detail view is
			// already open, since that path does not clear it.
			SetTapStatus(tapStatus: false);
		}
	}

	public void ShortTap()
	{
		Log4u.CheckRapTime("@@@@@@ ShortTap @@@@@@");
		if (CheckTap())
		{
			return;
		}
		// Stops list building and the named long-tap wait before acting, so the press is not
		// handled as a long tap as well.
		StopItemTableCroutine();
		StopCoroutine("onLongTapDuration");
		SetTapStatus(tapStatus: true);
		CostumeLog("@@@_ShortTap " + ItemId);
		CostumeLog("@@@_ShortTap ParentSceneName " + ParentSceneName);
		if (ParentSceneName == "CostumeBox")
		{
			SetMoveToDetail();
			SetTapStatus(tapStatus: false);
		}
		else if (ParentSceneName == "CostumeEnhance")
		{
			// The list is hidden and the loading label shown before the enhance detail is built.
			costumeParentScene.transform.localPosition = hidePos;
			setLoadIngLable(isSetting: true);
			SetMoveToRankUp();
			SetTapStatus(tapStatus: false);
		}
		else if (ParentSceneName == "CostumeBook")
		{
			SetMoveToDetail();
			SetTapStatus(tapStatus: false);
		}
		else if (ParentSceneName == "CostumeRecycle")
		{
			SetMoveToRecycle();
			SetTapStatus(tapStatus: false);
		}
		else if (ParentSceneName == "CostumeChange")
		{
			// This branch does not release the tap lock, unlike the branches above.
			SetCostumeChange();
		}
	}

	private void SetOffNewIcon()
	{
		// The cell is expected to have a child named New; the result is used without a null check.
		base.gameObject.SearchChild("New").SetActive(value: false);
		if (ParentSceneName == "CostumeBox")
		{
			costumeParentScene.GetComponent<CostumeBoxSceneController>().SetOffNew(ItemId);
		}
		else if (ParentSceneName == "CostumeEnhance")
		{
			costumeParentScene.GetComponent<CostumeEnhanceSceneController>().SetOffNew(ItemId);
		}
		else if (ParentSceneName == "CostumeBook")
		{
			costumeParentScene.GetComponent<CostumeBookSceneController>().UpdateBookIsNewOff(ItemId);
		}
		else if (ParentSceneName == "CostumeRecycle")
		{
			costumeParentScene.GetComponent<CostumeRecycleSceneController>().SetOffNew(ItemId);
		}
		else if (ParentSceneName == "CostumeChange")
		{
			costumeParentScene.GetComponent<CostumeChangeSceneController>().SetOffNew(ItemId);
		}
	}

	private void PlaySoundData()
	{
		if (SoundToClick && SingletonMonoBehaviour<BrireFen.Sound.SoundPlayer>.Instance != null && clickSoundAudioClip != null)
		{
			SingletonMonoBehaviour<BrireFen.Sound.SoundPlayer>.Instance.SePlay(clickSoundAudioClip);
		}
	}

	private bool CheckTap()
	{
		bool result = false;
		// Uses GameObject.Find, which only finds active objects, and returns false when the name
		// matches none of the five scenes.
		GameObject parentScene = GameObject.Find(ParentSceneName);
		if (ParentSceneName == "CostumeBox")
		{
			result = parentScene.GetComponent<CostumeBoxSceneController>().GetIsTap();
		}
		else if (ParentSceneName == "CostumeEnhance")
		{
			result = parentScene.GetComponent<CostumeEnhanceSceneController>().GetIsTap();
		}
		else if (ParentSceneName == "CostumeBook")
		{
			result = parentScene.GetComponent<CostumeBookSceneController>().GetIsTap();
		}
		else if (ParentSceneName == "CostumeRecycle")
		{
			result = parentScene.GetComponent<CostumeRecycleSceneController>().GetIsTap();
		}
		else if (ParentSceneName == "CostumeChange")
		{
			result = parentScene.GetComponent<CostumeChangeSceneController>().GetIsTap();
		}
		return result;
	}

	private void SetTapStatus(bool tapStatus)
	{
		// Forwarding to the parent makes the lock shared by every item in that scene, so only one
		// tap is handled at a time.
		tapFlg = tapStatus;
		if (ParentSceneName == "CostumeBox")
		{
			costumeParentScene.GetComponent<CostumeBoxSceneController>().SetIsTap(tapStatus);
		}
		else if (ParentSceneName == "CostumeEnhance")
		{
			costumeParentScene.GetComponent<CostumeEnhanceSceneController>().SetIsTap(tapStatus);
		}
		else if (ParentSceneName == "CostumeBook")
		{
			costumeParentScene.GetComponent<CostumeBookSceneController>().SetIsTap(tapStatus);
		}
		else if (ParentSceneName == "CostumeRecycle")
		{
			costumeParentScene.GetComponent<CostumeRecycleSceneController>().SetIsTap(tapStatus);
		}
		else if (ParentSceneName == "CostumeChange")
		{
			costumeParentScene.GetComponent<CostumeChangeSceneController>().SetIsTap(tapStatus);
		}
	}

	private void setLoadIngLable(bool isSetting)
	{
		SingletonMonoBehaviour<MainSceneController>.Instance.MainViewInstance.SetLoadIng(isSetting);
	}

	public void CostumeLog(string message)
	{
	}
}
