/*
 * Base component for the windows the window manager builds. setup stores the window's own id, the
 * id of the window beneath it and an optional following id, clears the click sound names, enables
 * Escape and leaves the object inactive. The manager later reads getPrevWindowId and nNextId to
 * decide what to show or close next. It also forwards Escape and parameters through the two
 * virtual methods.
 */
using System.Collections.Generic;
using UnityEngine;

public class MC_WinBase : MonoBehaviour {

	/// <summary>
	/// Subclasses compare nEntryId with the manager's current id so they ignore clicks while
	/// another window is on top.
	/// </summary>
	protected int		nEntryId;
	protected int		nPrevId;
		/// <summary>
		/// Escapeキーで閉じることができるか
		/// </summary>
	public bool			bEnableEscape;

	public string		sSeRightClick;
	public string		sSeLeftClick;
	public string		sSeCenterClick;
	public string		sSeCloseClick;

	public MC_WindowMng.OnButtonClick	onRightClick;
	public MC_WindowMng.OnButtonClick	onLeftClick;
	public MC_WindowMng.OnButtonClick	onCenterClick;
	public MC_WindowMng.OnButtonClick	onCloseClick;
	public MC_WindowMng.OnCloseWindow onCloseWindow;	//!< このWindowが破棄される直前に呼ばれる

	/// <summary>
	/// Zero means no following window. addNavigationPrefab links windows through this value, and
	/// closeWindow_next opens the linked one.
	/// </summary>
	public	int nNextId		{ get; set; }	//!< 次が呼びたい先のID(前に戻るときに参照するからいると思う)
	
	/// <summary>
	/// 初期化
	/// </summary>
	void Awake()
	{
		
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDestroy()
	{

	}
	/// <summary>
	/// セットアップ
	/// </summary>
	public void setup(int nEntryId , int nPrevId , int nNextId = 0)
	{
		this.nEntryId		= nEntryId;
		this.nPrevId		= nPrevId;
		this.nNextId		= nNextId;
		sSeRightClick		= string.Empty;
		sSeLeftClick		= string.Empty;
		sSeCenterClick		= string.Empty;
		sSeCloseClick		= string.Empty;
		bEnableEscape		= true;

		gameObject.SetActive(false);
	}

	/// <summary>
	/// 前のWindowIDを取得
	/// </summary>
	public int getPrevWindowId()
	{
		return nPrevId;
	}

	// 親で処理する方法が分からないから各々してます
	public virtual void setParam(Dictionary<string, string> dicParam)
	{
	}

	/// <summary>
	/// The manager calls this on the current window only, and the base version does nothing.
	/// </summary>
	public virtual void onClickEscape()
	{
	}
}
