/*
 * Keeps a stack of UI windows under the Common_Canvas/Window object, each a prefab with an
 * MC_WinBase subclass and an MC_DrawStyle that plays in and out actions. The add methods register
 * a window under a reusable id, record the current window as its previous one and, depending on
 * E_ADD_MODE, show it or chain it. closeWindow and closeWindow_next only start an out action and
 * set targets. update, called every frame, finishes each switch once the out action ends and hides
 * the shared filter when no window remains. init must run before any other call.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

// WindowMng
public class MC_WindowMng : Singleton<MC_WindowMng>
{
	// ADDKEY
	public static string	KEY_TITLE			= "Title";
	/// <summary>
	/// These are keys of the dictionary each window receives through setParam; addNavigationPrefab
	/// fills the title, message, center button and alignment entries with them.
	/// </summary>
	public static string	KEY_MESSAGE			= "Message";
	public static string	KEY_L_BTN			= "LeftButton";
	public static string	KEY_R_BTN			= "RightButton";
	public static string	KEY_C_BTN			= "CenterButton";
	public static string	KEY_WIN_SIZE_HEIGHT = "Win_Size_H";

	public static string	KEY_MESSAGE_ALIGNMENT = "Mess_Alignment";
	public static string	KEY_ENABLE_ESCAPE	= "Escape_Enable";
	
	public static string	KEY_SE_L_CLICK		= "LeftClickSE";
	public static string	KEY_SE_R_CLICK		= "RightClickSE";
	public static string	KEY_SE_C_CLICK		= "CenterClickSE";
	public static string	KEY_SE_CLOSE		= "CloseClickSE";

	/// <summary>
	/// update treats any value above PREV as an add and runs its add branch, while WAIT and PREV
	/// run the closing branch.
	/// </summary>
	public enum E_ADD_MODE
	{
		WAIT	= 0,	//!< バック
		PREV,			//!< 前画面を上から破棄
		CHANGE,			//!< 前画面を引き継ぐ
		ADD,			//!< 出したまま次画面を開く
		NEXT,			//!< 出したまま上に破棄
		MAX
	}

	/// <summary>
	/// ウィンドウの ID: DEF は「ウィンドウなし」(closeWindow で前のウィンドウを出さない)
	/// </summary>
	public enum E_WINDOW_LIST
	{
		DEF = 0,
	}

	/// <summary>
	/// ウィンドウの種類 (エラーダイアログの詳細): GENERAL は一般のダイアログ
	/// </summary>
	public enum WINDOW_TYPE
	{
		GENERAL = 0,
	}

	public enum E_BTN_TYPE
	{
		ZERO = 0,
		ONE,
		TWO,
		THREE
	}

	public delegate void OnButtonClick( GameObject go = null ,E_BTN_TYPE eBtnType = E_BTN_TYPE.ONE );
	public delegate void OnCloseWindow( GameObject go = null );

	private E_ADD_MODE					eAddMode;
	/// <summary>
	/// Window ids start at 1, so 0 in these fields means no window.
	/// </summary>
	private int							nCurrentWindow;
	private int							nNextWindow;
	private int							nPrevWindow;
	private int							nTargetWindow;

	private GameObject					goWindowRoot;
	private GameObject					goFilter;
	private Dictionary<int, GameObject> dicWindow;

	/// <summary>
	/// Between them the two lists always hold each id from 1 to n exactly once: ids in use in
	/// listEntry, freed ones in listEnpty.
	/// </summary>
	private List<int>					listEntry;		//!< 登録可能Windowリスト
	private List<int>					listEnpty;		//!< 使用済み登録可能Windowリスト

	/// <summary>
	/// Common windows keep their prefab height unless a larger one is requested.
	/// </summary>
	private const float					COMMON_WINDOW_HEIGHT = 475.0f;

	/// <summary>
	/// コモンWindow親パス
	/// </summary>
	private string PARENT_PATH = "Common_Canvas/Window";

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public MC_WindowMng()
	{
		
	}

	/// <summary>
	/// 登録可能なWindow IDを取得
	/// </summary>
	private int _entryWindowId()
	{
		int nId;

		// The oldest freed id is reused first; otherwise the next new one is taken. With ids 1 and
		// 2 in use and none free, the result is 3. After 2 is freed, the next call returns 2
		// again.
		if (0 == listEnpty.Count)
		{
			nId = listEntry.Count + 1;
		}
		else
		{
			nId = listEnpty[0];
			listEnpty.RemoveAt(0);
		}

		listEntry.Add(nId);
		return nId;
	}

	/// <summary>
	/// 登録可能なWindow IDを削除
	/// </summary>
	private void _deleteWindowId(int nId)
	{
		listEntry.Remove(nId);
		listEnpty.Add(nId);
		return;
	}

	/// <summary>
	/// ボタンの入力許可切り替え
	/// </summary>
	public void _setButtonEnable(GameObject goWindow,bool bEnable)
	{
		// Sets enabled on each Button that MC_Master.actAllGameObject reaches under goWindow, so a
		// window below an ADD stays visible but cannot be clicked.
		MC_Master.actAllGameObject(goWindow, (GameObject go) =>
		{
			if (go.GetComponent<Button>())
			{
				go.GetComponent<Button>().enabled = bEnable;
			}
		}, true);
	}

	/// <summary>
	/// ボタン操作
	/// </summary>
	public void _onNavigationClick(GameObject go, E_BTN_TYPE eBtnType)
	{
		// This is the center button handler of navigation windows, so OK closes the window and
		// opens the one chained to it.
		closeWindow_next();
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public void init()
	{
		// Without the parent object nothing is set up, and dicWindow stays null.
		if (!GameObject.Find(PARENT_PATH))
		{
			return;
		}

		eAddMode				= E_ADD_MODE.WAIT;
		dicWindow				= new Dictionary<int, GameObject>();

		listEntry				= new List<int>();
		listEnpty				= new List<int>();

		goWindowRoot			= GameObject.Find(PARENT_PATH);
		goFilter				= GameObject.Find(PARENT_PATH + "/WindowFilter");
		goFilter.SetActive(false);
	}

	/// <summary>
	/// 終了
	/// </summary>
	public void remove()
	{

	}

	/// <summary>
	/// 描画
	/// </summary>
	public void update()
	{
		if (0 == dicWindow.Count)
		{
			return;
		}

		GameObject	goWindow;

		goWindow = dicWindow[nCurrentWindow];

		// Nothing happens until the current window's MC_DrawStyle has finished an out action. A
		// close or switch therefore takes effect on the first update after the animation ends, not
		// when closeWindow is called.
		if (goWindow.GetComponent<MC_DrawStyle>().getState() == MC_DrawStyle.E_ACT_STATE.WAIT &&
		   goWindow.GetComponent<MC_DrawStyle>().getActType() == MC_DrawStyle.E_ACT_TYPE.OUT)
		{
			GameObject			goNext = null;

			// Del前アクション
			if(goWindow.GetComponent<MC_WinBase>().onCloseWindow != null)
			{
				// Runs while the closing window still exists, before any destroy.
				goWindow.GetComponent<MC_WinBase>().onCloseWindow();
			}

			// Add
			if (1 < (uint)eAddMode)
			{
				if(0 < nNextWindow && dicWindow.ContainsKey(nNextWindow))
				{
					goNext = dicWindow[nNextWindow];
					// The next window is acted in only if it is still out, so one already shown is
					// left alone.
					if (goNext.GetComponent<MC_DrawStyle>().getActType() == MC_DrawStyle.E_ACT_TYPE.OUT)
					{
						goNext.GetComponent<MC_DrawStyle>().startActIn();

						_setButtonEnable(goNext, true);
					}
				}

				if (E_ADD_MODE.NEXT == eAddMode)
				{
					_deleteWindowId(nCurrentWindow);
					dicWindow.Remove(nCurrentWindow);

					UnityEngine.Object.Destroy(goWindow);

					// 次画面存在なし
					if (null == goNext)
					{
						// NEXT stays set while another window follows, so this step repeats when
						// that window acts out.
						eAddMode = E_ADD_MODE.WAIT;
					}
				}
				else
				{
					eAddMode = E_ADD_MODE.WAIT;
				}

				nCurrentWindow = nNextWindow;
			}
			// Delete
			else
			{
				if(nPrevWindow != nCurrentWindow)
				{
					_deleteWindowId(nCurrentWindow);
					dicWindow.Remove(nCurrentWindow);
					UnityEngine.Object.Destroy(goWindow);
				}
				nCurrentWindow = nPrevWindow;
	
				// Closing cascades down the previous ids until the target is reached. With windows
				// 1, 2, 3 stacked and closeWindow(0) on 3, this pass destroys 3 and acts out 2.
				// Later passes close 2, then 1, and stop at 0. With closeWindow(2), the target
				// equals the new current id, so the else branch acts 2 back in.
				if (0 < nCurrentWindow && nNextWindow != nCurrentWindow)
				{
					goNext = dicWindow[nCurrentWindow];
					goNext.GetComponent<MC_DrawStyle>().startActOut();

					nPrevWindow = goNext.GetComponent<MC_WinBase>().getPrevWindowId();
				}
				else
				{
					// After closeWindow_next the current id is 0 here, so the window linked by
					// nNextId is shown and becomes current.
					if (0 < nNextWindow)
					{
						goWindow = dicWindow[nNextWindow];
						goWindow.GetComponent<MC_DrawStyle>().startActIn();

						_setButtonEnable(goWindow,true);
						nCurrentWindow = nNextWindow;
					}

					eAddMode = E_ADD_MODE.WAIT;
				}
			}

			// The filter that every add method turns on is hidden once the last window is removed.
			if (0 == dicWindow.Count)
			{
				goFilter.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Windowを追加
	/// </summary>
	public int addAssetPrefab(E_ADD_MODE eMode, string sName,string sPash , Dictionary<string, string> dicParam, OnButtonClick actRightBtn = null, OnButtonClick actLeftBtn = null, OnButtonClick actCenterBtn = null, OnButtonClick actCloseBtn = null)
	{
		eAddMode = eMode;
		UnityEngine.Object	objAsset;
		GameObject	goWindow;

		// リソースロード
		objAsset = SingletonMono<ResourceMng>.getInstance.load(sName, sPash + sName);
		goWindow = UnityEngine.Object.Instantiate(objAsset) as GameObject;
		goWindow.name = sName;
		// The component added below is the type named sName, so the prefab file and the MC_WinBase
		// subclass must share that name.
		var sClassType = Type.GetType(sName);
		goWindow.GetComponent<RectTransform>().SetParent(goWindowRoot.transform);
		goWindow.transform.localPosition = Vector3.zero;
		goWindow.transform.localScale = Vector3.one;

		// Window登録
		int nId = _entryWindowId();
		nNextWindow = nId;
		goWindow.AddComponent(sClassType);
		// The new window records the current one as its previous window, which closing later
		// follows back.
		goWindow.GetComponent<MC_WinBase>().setup(nNextWindow,nCurrentWindow, 0);

		// 引数登録
		goWindow.GetComponent<MC_WinBase>().onRightClick	= actRightBtn;
		goWindow.GetComponent<MC_WinBase>().onLeftClick		= actLeftBtn;
		goWindow.GetComponent<MC_WinBase>().onCenterClick	= actCenterBtn;
		goWindow.GetComponent<MC_WinBase>().onCloseClick	= actCloseBtn;
		goWindow.GetComponent<MC_WinBase>().setParam(dicParam);
		dicWindow.Add(nId, goWindow);

		// リソースアンロード
		SingletonMono<ResourceMng>.getInstance.unload(sName);

		// With other windows open, CHANGE acts the current window out and leaves the switch to
		// update, and ADD shows the new window over the current one. In any other mode the new
		// window is registered but not shown, and the current id is unchanged.
		if (1 < dicWindow.Count)
		{
			GameObject	goCloess;

			//cross
			if (eMode == E_ADD_MODE.CHANGE)			//!< 前画面を引き継ぐ
			{
				goCloess = dicWindow[nCurrentWindow];
				goCloess.GetComponent<MC_DrawStyle>().startActOut();
			}
			//added
			else if (eMode == E_ADD_MODE.ADD)		//!< 出したまま次を開く
			{
				goCloess = dicWindow[nNextWindow];
				goCloess.GetComponent<MC_DrawStyle>().startActIn();
				// Like addLoadPrefab, this turns off the buttons of the window below, not the new
				// one.
				_setButtonEnable(dicWindow[nCurrentWindow], false);

				nCurrentWindow = nNextWindow;
			}
		}
		else
		{
			// The first window is acted in at once, whatever the mode.
			GameObject	goOpen = dicWindow[nNextWindow];
			goOpen.GetComponent<MC_DrawStyle>().startActIn();

			nCurrentWindow = nNextWindow;
		}

		goFilter.SetActive(true);
		return nId;
	}

	/// <summary>
	/// Windowを追加
	/// </summary>
	public int addLoadPrefab(E_ADD_MODE eMode, string sName, string sPash, Dictionary<string, string> dicParam, OnButtonClick actRightBtn = null, OnButtonClick actLeftBtn = null, OnButtonClick actCenterBtn = null, OnButtonClick actCloseBtn = null)
	{
		eAddMode = eMode;
		UnityEngine.Object	objAsset;
		GameObject	goWindow;

		// リソースロード
		objAsset = SingletonMono<ResourceMng>.getInstance.load(sName, sPash + sName);
		goWindow = UnityEngine.Object.Instantiate(objAsset) as GameObject;
		goWindow.name = sName;
		goWindow.GetComponent<RectTransform>().SetParent(goWindowRoot.transform);
		goWindow.transform.localPosition = Vector3.zero;
		goWindow.transform.localScale = Vector3.one;

		// Window登録
		int nId = _entryWindowId();
		nNextWindow = nId;
		// The prefab must already carry an MC_WinBase subclass, since nothing is added here.
		goWindow.GetComponent<MC_WinBase>().setup(nNextWindow, nCurrentWindow, 0);

		// 引数登録
		goWindow.GetComponent<MC_WinBase>().onRightClick	= actRightBtn;
		goWindow.GetComponent<MC_WinBase>().onLeftClick		= actLeftBtn;
		goWindow.GetComponent<MC_WinBase>().onCenterClick	= actCenterBtn;
		goWindow.GetComponent<MC_WinBase>().onCloseClick	= actCloseBtn;
		goWindow.GetComponent<MC_WinBase>().setParam(dicParam);
		dicWindow.Add(nId, goWindow);

		// リソースアンロード
		SingletonMono<ResourceMng>.getInstance.unload(sName);

		if (1 < dicWindow.Count)
		{
			GameObject	goCloess;
			if (E_ADD_MODE.CHANGE == eMode)
			{
				goCloess = dicWindow[nCurrentWindow];
				goCloess.GetComponent<MC_DrawStyle>().startActOut();
			}
			else if (E_ADD_MODE.ADD == eMode)
			{
				_setButtonEnable(dicWindow[nCurrentWindow], false);
				
				goCloess = dicWindow[nNextWindow];
				goCloess.GetComponent<MC_DrawStyle>().startActIn();

				nCurrentWindow = nNextWindow;
			}
		}
		else
		{
			GameObject	goOpen = dicWindow[nNextWindow];
			goOpen.GetComponent<MC_DrawStyle>().startActIn();

			nCurrentWindow = nNextWindow;
		}

		goFilter.SetActive(true);

		// Tipsがあれば閉じる
		Singleton<MC_TipsMng>.getInstance.closeTips();
		return nId;
	}

	/// <summary>
	/// Window用のコモンステータスウィンドウ追加
	/// </summary>
	public int addCommonPrefab(E_ADD_MODE eMode, string sName, Dictionary<string, string> dicParam, E_BTN_TYPE eBtnType, float fHeight = 0, OnButtonClick actRightBtn = null, OnButtonClick actLeftBtn = null, OnButtonClick actCenterBtn = null, OnButtonClick actCloseBtn = null)
	{
		// 親の作成
		int nId = addLoadPrefab(eMode, "Win_Common" + (int)eBtnType + "Button", "Graphics/Common/Prefab/", dicParam, actRightBtn, actLeftBtn, actCenterBtn, actCloseBtn);
		// Only heights above 475 are applied. fHeight 600 sets the height to 600, while the
		// default 0 or 400 keeps the prefab's height.
		if (COMMON_WINDOW_HEIGHT < fHeight)
		{
			dicWindow[nId].GetComponent<RectTransform>().sizeDelta = new Vector2(dicWindow[nId].GetComponent<RectTransform>().sizeDelta.x, fHeight); 
		}
		// The object is renamed only after loading, so the resource was loaded and unloaded under
		// the prefab name, not sName.
		dicWindow[nId].name = string.Format("{0}", sName);
		return nId;
	}

	/// <summary>
	/// ナビゲーションWindow追加
	/// </summary>
	public int addNavigationPrefab(string sName, string sTitle, string sIconName , string sIconPath , string sMess , TextAnchor textAnchor , OnCloseWindow actClose)
	{
		int nId;
		UnityEngine.Object	objAsset;
		GameObject	goWindow;

		Dictionary<string, string> dicParam = new Dictionary<string, string>();
		dicParam.Add(KEY_TITLE, sTitle);
		dicParam.Add(KEY_MESSAGE, sMess);
		dicParam.Add(KEY_C_BTN, "ＯＫ");
		// Alignment is stored as the enum's number; TextAnchor.MiddleCenter becomes "4".
		dicParam.Add(KEY_MESSAGE_ALIGNMENT, string.Format("{0}" , (int)textAnchor));

		eAddMode		=  E_ADD_MODE.NEXT;
		objAsset		= SingletonMono<ResourceMng>.getInstance.load(sName, "Graphics/Common/Prefab/Win_Navigation");
		goWindow		= UnityEngine.Object.Instantiate(objAsset) as GameObject;
		goWindow.name	= sName;
		goWindow.GetComponent<RectTransform>().SetParent(goWindowRoot.transform);
		goWindow.transform.localPosition = Vector3.zero;
		goWindow.transform.localScale = Vector3.one;

		// Window登録
		nId = _entryWindowId();
		nNextWindow = nId;
		goWindow.GetComponent<MC_WinBase>().setup(nNextWindow,nCurrentWindow,0);

		// 引数登録
		goWindow.GetComponent<MC_WinBase>().onRightClick	= null;
		goWindow.GetComponent<MC_WinBase>().onLeftClick		= null;
		goWindow.GetComponent<MC_WinBase>().onCenterClick	= _onNavigationClick;
		goWindow.GetComponent<MC_WinBase>().onCloseClick	= null;
		goWindow.GetComponent<MC_WinBase>().onCloseWindow	= actClose;

		if (!string.IsNullOrEmpty(sIconName) && !string.IsNullOrEmpty(sIconPath))
		{
			// The bundle is looked up by the lowercased path. Any result replaces the image's
			// sprite, but the size is set only from a sprite that was found.
			Sprite sprite = Singleton<AssetBundleMng>.getInstance.getAssetBundle(sIconPath.ToLower()).LoadAsset<Sprite>(sIconName);
			goWindow.transform.Find("Image").GetComponent<Image>().sprite = sprite;
			if (null != sprite)
			{
				goWindow.transform.Find("Image").GetComponent<RectTransform>().sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
			}
		}
		goWindow.GetComponent<MC_WinBase>().setParam(dicParam);
		dicWindow.Add(nId, goWindow);

		// リソースアンロード
		SingletonMono<ResourceMng>.getInstance.unload(sName);

		if (1 < dicWindow.Count)
		{
			// Chains behind the last window of the current chain without showing it; it appears
			// when the one before it closes.
			int nLast = nCurrentWindow;
			// Example: current window 1 has nNextId 4 and window 4 has 0. A new id 5 walks from 1
			// to 4 and sets window 4's nNextId to 5. The walk also stops at a link that points to
			// the new id or to an id no longer registered.
			while (0 < dicWindow[nLast].GetComponent<MC_WinBase>().nNextId &&
			       nId != dicWindow[nLast].GetComponent<MC_WinBase>().nNextId &&
			       dicWindow.ContainsKey(dicWindow[nLast].GetComponent<MC_WinBase>().nNextId))
			{
				nLast = dicWindow[nLast].GetComponent<MC_WinBase>().nNextId;
			}
			dicWindow[nLast].GetComponent<MC_WinBase>().nNextId = nNextWindow;
		}
		else
		{
			GameObject	goOpen = dicWindow[nNextWindow];
			goOpen.GetComponent<MC_DrawStyle>().startActIn();

			nCurrentWindow = nNextWindow;
		}

		goFilter.SetActive(true);
		
		// Tipsがあれば閉じる
		Singleton<MC_TipsMng>.getInstance.closeTips();
		return nId;
	}
	
	/// <summary>
	/// 追加したWindowを閉じる
	/// </summary>
	public void closeWindow(int nPrevId = 0)
	{
		// With no windows open, or before init has built the dictionary, this does nothing.
		if (null == dicWindow || 0 == dicWindow.Count)
		{
			return;
		}

		eAddMode = E_ADD_MODE.PREV;
		GameObject	goWindow;
		goWindow = dicWindow[nCurrentWindow];
		goWindow.GetComponent<MC_DrawStyle>().startActOut();

		// nPrevId is the window to return to, and nPrevWindow starts the walk down the previous
		// ids; update keeps closing windows until the two meet.
		nNextWindow = nPrevId;
		nPrevWindow = goWindow.GetComponent<MC_WinBase>().getPrevWindowId();
	}

	// 外↓
	public void onClickEscape()
	{
		GameObject	goWindow;
		// Assumes a current window is registered.
		goWindow = dicWindow[nCurrentWindow];
		goWindow.GetComponent<MC_WinBase>().onClickEscape();
	}

	// 外↓
	public void closeWindow_next()
	{
		eAddMode = E_ADD_MODE.PREV;
		GameObject	goWindow;
		goWindow = dicWindow[nCurrentWindow];
		goWindow.GetComponent<MC_DrawStyle>().startActOut();

		// Setting nPrevWindow to 0 sends update to its else branch, which destroys the current
		// window and opens the one linked by nNextId, if any.
		nNextWindow = goWindow.GetComponent<MC_WinBase>().nNextId;
		nPrevWindow = 0;
	}

	/// <summary>
	/// 現在描画しているWindowのEnryID
	/// </summary>
	public int getCurrentWindowId()
	{
		// Changes only when update or an add method completes a switch, not when a close is
		// requested.
		return nCurrentWindow;
	}

	/// <summary>
	/// Window描画しているか
	/// </summary>
	public bool isDrawWindow()
	{
		if (0 < dicWindow.Count)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// 前画面に戻っているか
	/// </summary>
	public bool isBackWindow()
	{
		// Becomes true on any close call and stays true until update sets the mode back to WAIT,
		// including while a chain of windows is still closing.
		if (E_ADD_MODE.PREV == eAddMode)
		{
			return true;
		}

		return false;
	}
}
