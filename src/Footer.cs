/*
 * Footer buttons switch Home pages. Start finds Home and wires each button named in BUTTON_PAGE to
 * cbFooterButton. A tap passes only when bFooterButton is true, the name is in the table and Home
 * reports its page drawn; it then records the name, plays the button sound, tells onEndTap, asks
 * Home for the page and moves the focus marks. Because cHome is set in Start, taps must come after
 * Start has run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ホームのフッター: メニューのボタンで Home のページを切り替える
/// </summary>
public class Footer : MonoBehaviour
{
	/// <summary>フッターのボタンが押されて今のページが退場するとき</summary>
	public delegate void OnEndTapCallback(string menuname);

	public OnEndTapCallback onEndTap;
	// フッターのボタンを受け付けるか
	public bool bFooterButton = true;
	// 最後に押されたボタン
	public string bFooterButtonName = string.Empty;

	// ボタン名と切り替えるページ
	private static readonly Dictionary<string, Home.E_PAGE> BUTTON_PAGE = new Dictionary<string, Home.E_PAGE>
	{
		{ "MyPageBtn", Home.E_PAGE.MY_PAGE },
		{ "QuestBtn", Home.E_PAGE.QUEST_AREA_SELECT },
		{ "CardBtn", Home.E_PAGE.CARD_MENU },
		{ "AvatarBtn", Home.E_PAGE.AVATAR_MENU },
		{ "GachaBtn", Home.E_PAGE.GACHA_MENU },
	};

	private Home cHome;

	private void Start()
	{
		cHome = GameObject.Find("Home").GetComponent<Home>();
		foreach (string sName in BUTTON_PAGE.Keys)
		{
			GameObject goButton = transform.Find(sName).gameObject;
			// goButton is declared inside the loop, so each listener captures its own button.
			goButton.GetComponent<Button>().onClick.AddListener(() => cbFooterButton(goButton));
		}
	}

	/// <summary>ボタンの入力許可切り替え</summary>
	public void setButtonEnable(bool bEnable)
	{
		Singleton<MC_WindowMng>.getInstance._setButtonEnable(gameObject, bEnable);
	}

	/// <summary>フッターのボタン: 今のページを退場させ、ボタンのページへ</summary>
	public void cbFooterButton(GameObject go)
	{
		if (!bFooterButton || !BUTTON_PAGE.ContainsKey(go.name) || !cHome.isPageDrawComplete())
		{
			return;
		}
		bFooterButtonName = go.name;
		cHome.playSe_Button();
		if (null != onEndTap)
		{
			onEndTap(go.name);
		}
		cHome.changePage(BUTTON_PAGE[go.name]);
		SetFocus(BUTTON_PAGE[go.name]);
	}

	/// <summary>そのページのボタンを選択中にする</summary>
	public void SetFocus(Home.E_PAGE ePage)
	{
		foreach (KeyValuePair<string, Home.E_PAGE> button in BUTTON_PAGE)
		{
			// Each button's Focus child is lit only when its page equals ePage; a page outside the
			// table lights none.
			transform.Find(button.Key + "/Focus").gameObject.SetActive(button.Value == ePage);
		}
	}

	/// <summary>背景の変更が済んだらボタンを戻す</summary>
	public void onBgChange()
	{
		setButtonEnable(true);
	}
}
