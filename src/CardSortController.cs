/*
 * Drives a card sort dialog. Init loads sprites and label texts into child objects it finds by
 * name, and it collects the card type buttons and sort type buttons into lists. SetSort loads the
 * committed filter, sort type and order for the condition named by the static
 * CardSortConditionName. ShowCardSortWindow copies that committed state into temporary fields and
 * checks the matching buttons. Button taps change only the temporary fields and the check icons;
 * OnOkButtonClick copies them back, hides the window and then runs the callback, while Close and
 * background taps hide without committing. Init must run first, because it creates the lists and
 * dictionary every later method reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen.AssetBundleSystem;


/// <summary>
/// The static properties are shared by every instance, so a caller sets CardSortConditionName,
/// CardSortButtons, FirstSortType and FirstSortOrder before SetSort and ShowCardSortWindow.
/// Instance state is kept in pairs: committed values that the OK button writes, and temporary
/// values that the tap handlers edit.
/// </summary>
public class CardSortController : ArcMonoBehaviour
{
	#region ObjectName
	/// <summary>
	/// ラベルオブジェクト名
	/// </summary>
	private const string LabelObjectName = "Label";
	/// <summary>
	/// ウィンドウオブジェクト名
	/// </summary>
	private const string WindowObjectName = "Window";
	/// <summary>
	/// 背景オブジェクト名
	/// </summary>
	private const string BackgroundObjectName = "Background";
	/// <summary>
	/// タイトルグループオブジェクト名
	/// </summary>
	private const string TitleLabelGroupObjectName = "TitleLabelGroup";
	/// <summary>
	/// ウィンドウタイトルラベルオブジェクト名
	/// </summary>
	private const string WindowTitleLabelObjectName = "WindowTitleLabel";
	/// <summary>
	/// カードタイプラベルオブジェクト名
	/// </summary>
	private const string CardTypeLabelObjectName = "CardTypeLabel";
	/// <summary>
	/// ソートタイプラベルオブジェクト名
	/// </summary>
	private const string SortTypeLabelObjectName = "SortTypeLabel";
	/// <summary>
	/// カードタイプグループオブジェクト名
	/// </summary>
	private const string CardTypeGroupObjectName = "CardTypeGroup";
	/// <summary>
	/// 各カードタイプボタンオブジェクト名
	/// </summary>
	private const string CardTypeObjectName = "Icon";
	/// <summary>
	/// 各カードタイプボタンオブジェクト取得開始番号
	/// </summary>
	private const int CardTypeObjectStartNum = 1;
	/// <summary>
	/// ソートタイプグループオブジェクト名
	/// </summary>
	private const string SortTypeGroupObjectName = "SortTypeGroup";
	/// <summary>
	/// 各ソートタイプボタンオブジェクト名
	/// </summary>
	private const string SortTypeButtonObjectName = "SortTypeButton";
	/// <summary>
	/// 各ソートタイプボタンオブジェクト取得開始番号
	/// </summary>
	private const int SortTypeObjectStartNum = 1;
	/// <summary>
	/// オーダータイプグループオブジェクト名
	/// </summary>
	private const string OrderTypeGroupObjectName = "OrderTypeGroup";
	/// <summary>
	/// 昇順オーダーボタンオブジェクト名
	/// </summary>
	private const string AscOrderButtonObjectName = "AscOrderButton";
	/// <summary>
	/// 降順オーダーボタンオブジェクト名
	/// </summary>
	private const string DescOrderButtonObjectName = "DescOrderButton";
	/// <summary>
	/// ボタングループオブジェクト名
	/// </summary>
	private const string ButtonGroupObjectName = "ButtonGroup";
	/// <summary>
	/// OKボタンオブジェクト名
	/// </summary>
	private const string OkButtonObjectName = "OkButton";
	/// <summary>
	/// 閉じるボタンオブジェクト名
	/// </summary>
	private const string CloseButtonObjectName = "CloseButton";
	/// <summary>
	/// チェックアイコンオブジェクト名
	/// </summary>
	private const string CheckIconObjectName = "Checker";
	#endregion


	#region str
	/// <summary>
	/// UIAsset格納パス
	/// </summary>
	private const string UIAssetPath = "UIParts";
	/// <summary>
	/// ウィンドウのタイトルラベルテキスト名
	/// </summary>
	private const string WindowTitleLabelTextName = "CardSort_WindowTitle";
	/// <summary>
	/// カードタイプラベルのタイトルラベルテキスト名
	/// </summary>
	private const string CardTypeLabelTextName = "CardSort_CardTypeTitle";
	/// <summary>
	/// ソートタイプラベルのタイトルラベルテキスト名
	/// </summary>
	private const string SortTypeLabelTextName = "CardSort_SortTypeTitle";
	/// <summary>
	/// OKボタンラベルテキスト
	/// </summary>
	private const string OkButtonTextName = "OkButtonText";
	/// <summary>
	/// 閉じるボタンテキスト名
	/// </summary>
	private const string CloseButtonTextName = "CloseButtonText";
	#endregion
	
	/// <summary>
	/// カードソートの条件名
	/// </summary>
	public static string CardSortConditionName { get; set; }
	/// <summary>
	/// カードタイプのボタンのリスト
	/// </summary>
	private List<CardTypeComponent> cardTypeComponentList;
	/// <summary>
	/// ソートタイプのボタンのリスト
	/// </summary>
	private List<CardSortTypeComponent> sortTypeComponentList;
	/// <summary>
	/// ソートの対象にするカードタイプ
	/// </summary>
	public CharacterType[] SelectedCardTypes
	{
		// Returns the committed array itself, not a copy. A caller holding it can see its contents
		// change when OK commits the same number of types, because the array is then overwritten
		// in place.
		get { return selectedCardTypes; }
	}
	private CharacterType[] selectedCardTypes;
	/// <summary>
	/// 選択したソートタイプのボタン
	/// </summary>
	private GameObject selectedSortTypeButton;
	/// <summary>
	/// ソートタイプボタンに割り当てるソートタイプ
	/// </summary>
	public static CardSortType[] CardSortButtons { get; set; }
	/// <summary>
	/// 初期のソートタイプ
	/// </summary>
	public static CardSortType FirstSortType { get; set; }
	/// <summary>
	/// 選択されているソートタイプ
	/// </summary>
	public CardSortType SelectedSortType { get; private set; }
	/// <summary>
	/// 初期のソートオーダー
	/// </summary>
	public static SortOrder FirstSortOrder { get; set; }
	/// <summary>
	/// 選択されているソートオーダー
	/// </summary>
	public SortOrder SelectedSortOrder { get; private set; }
	/// <summary>
	/// ソートのオーダーの昇順ボタン
	/// </summary>
	private GameObject ascOrderButton;
	/// <summary>
	/// ソートのオーダーの降順ボタン
	/// </summary>
	private GameObject descOrderButton;
	/// <summary>
	/// 未選択時のボタンの色
	/// </summary>
	private readonly Color NotSelectedCardTypeButtonColor = new Color(0.34f, 0.47f, 0.6f);
	/// <summary>
	/// 選択時のボタンの色
	/// </summary>
	private readonly Color SelectedCardTypeButtonColor = new Color(1f, 1f, 1f);
	/// <summary>
	/// 未選択時のボタンの色
	/// </summary>
	private readonly Color NotSelectedSortTypeButtonColor = new Color(0.34f, 0.47f, 0.6f);
	/// <summary>
	/// 選択時のボタンの色
	/// </summary>
	private readonly Color SelectedSortTypeButtonColor = new Color(1, 1, 1);
	/// <summary>
	/// ソート条件辞書
	/// </summary>
	private Dictionary<string, CardSortCondition> cardSortConditionDic;
	/// <summary>
	/// 選択されているソートの条件
	/// </summary>
	private CardSortCondition selectedCardSortCondition;
	/// <summary>
	/// 一時選択のカードタイプリスト
	/// </summary>
	private List<CharacterType> tempSelectedCardTypeList;
	/// <summary>
	/// 一時選択のソートタイプ
	/// </summary>
	private CardSortType tempSelectedSortType;
	/// <summary>
	/// 一時選択のソートオーダー
	/// </summary>
	private SortOrder tempSelectedSortOrder;
	/// <summary>
	/// OKボタンタップ時のCallBackActionを指定
	/// </summary>
    public System.Action OnOkButtonClickCallBackAction { get; set; }


	/// <summary>
	/// リソースのファイル名
	/// </summary>
	private struct ResourceName
	{
		/// <summary>
		/// ウィンドウ背景
		/// </summary>
		public const string WindowBackground = "Sort_Card_Background";
		/// <summary>
		/// ミクアイコン
		/// </summary>
		public const string MikuIcon = "_UI_Header_AvatarIcon_Miku";
		/// <summary>
		/// カイトアイコン
		/// </summary>
		public const string KaitoIcon = "_UI_Header_AvatarIcon_Kaito";
		/// <summary>
		/// レンアイコン
		/// </summary>
		public const string LenIcon = "_UI_Header_AvatarIcon_Len";
		/// <summary>
		/// ルカアイコン
		/// </summary>
		public const string LukaIcon = "_UI_Header_AvatarIcon_Luka";
		/// <summary>
		/// メイコアイコン
		/// </summary>
		public const string MeikoIcon = "_UI_Header_AvatarIcon_Meiko";
		/// <summary>
		/// リンアイコン
		/// </summary>
		public const string RinIcon = "_UI_Header_AvatarIcon_Rin";
		/// <summary>
		/// 合わせ表示アイコン
		/// </summary>
		public const string GroupIcon = "_UI_Header_AvatarIcon_GroupCard";
		/// <summary>
		/// ソートタイプボタン
		/// </summary>
		public const string SortTypeButton = "Sort_Card_Button_Green";
		/// <summary>
		/// オーダータイプボタン
		/// </summary>
		public const string OrderTypeButton = "Sort_Card_Button_White";
		/// <summary>
		/// OKボタン
		/// </summary>
		public const string OkButton = "Sort_Button_OK";
		/// <summary>
		/// 閉じるボタン
		/// </summary>
		public const string CloseButton = "Sort_Card_Button_Close";
		/// <summary>
		/// チェックアイコン
		/// </summary>
		public const string CheckIcon = "Sort_Checker";
	}

	/// <summary>
	/// カードソートの状態
	/// </summary>
	private class CardSortCondition
	{
		/// <summary>
		/// After SetSort or OK, this array and selectedCardTypes refer to the same array object.
		/// </summary>
		public CharacterType[] CharacterTypes;
		public CardSortType SortType;
		public SortOrder Order;
	}

	/// <summary>
	/// カードソートコントローラの初期化
	/// </summary>
	public void Init()
	{
		// Defaults to all seven character types, sorted by level in descending order. These values
		// hold until SetSort or OK replaces them.
		selectedCardTypes = new CharacterType[] { CharacterType.Miku, CharacterType.Rin, CharacterType.Len, CharacterType.Luka, CharacterType.Meiko, CharacterType.Kaito, CharacterType.Unit };
		SelectedSortType = CardSortType.Level;
		SelectedSortOrder = SortOrder.Desc;
		cardTypeComponentList = new List<CardTypeComponent>();
		sortTypeComponentList = new List<CardSortTypeComponent>();
		cardSortConditionDic = new Dictionary<string, CardSortCondition>();
		tempSelectedCardTypeList = new List<CharacterType>();
		// The temporary list starts as a copy of the committed types, so the tap handlers have a
		// list to toggle even before the first ShowCardSortWindow.
		tempSelectedCardTypeList.AddRange(selectedCardTypes);
		tempSelectedSortType = SelectedSortType;
		tempSelectedSortOrder = SelectedSortOrder;
		
		// Each coroutine runs here until its first yield and continues on later frames as its
		// loads finish, so the button lists fill over time. settingTitleLabels is not a coroutine
		// and sets its texts immediately.
		StartCoroutine(settingBackground());
		settingTitleLabels();
		StartCoroutine(settingCardTypeIcons());
		StartCoroutine(settingSortTypeButtons());
		StartCoroutine(settingOrderTypeButtons());
		StartCoroutine(settingButtons());
	}

	/// <summary>
	/// ソートしたい条件を指定する
	/// </summary>
	public void SetSort()
	{
		// A stored condition is reused only when the name is non-empty and already in this
		// instance's dictionary. Dispose empties that dictionary.
		if (!string.IsNullOrEmpty(CardSortConditionName) && cardSortConditionDic.ContainsKey(CardSortConditionName))
		{
			// 辞書のインデックスを指定する
			selectedCardSortCondition = cardSortConditionDic[CardSortConditionName];
		}
		else
		{
			// Otherwise a fresh condition starts with all character types and the static
			// FirstSortType and FirstSortOrder, not the Level and Desc values that Init uses.
			selectedCardSortCondition = new CardSortCondition();
		
			selectedCardSortCondition.CharacterTypes = new CharacterType[] { CharacterType.Miku,
																			 CharacterType.Rin,
																			 CharacterType.Len,
																			 CharacterType.Luka,
																			 CharacterType.Meiko,
																			 CharacterType.Kaito,
																			 CharacterType.Unit };
			selectedCardSortCondition.SortType = CardSortController.FirstSortType;
			selectedCardSortCondition.Order = CardSortController.FirstSortOrder;
			
			// The condition is stored only under a non-empty name. For example, the first SetSort
			// with name "A" adds the condition, OK later writes into that same object, and the
			// next SetSort with "A" restores those choices. With a null or empty name, a default
			// condition is built again on every call.
			if (!string.IsNullOrEmpty(CardSortConditionName))
			{
				cardSortConditionDic.Add(CardSortConditionName, selectedCardSortCondition);
			}
		}
		
		// The committed properties now mirror the chosen condition, which ShowCardSortWindow then
		// copies into the temporary fields.
		selectedCardTypes = selectedCardSortCondition.CharacterTypes;
		SelectedSortType = selectedCardSortCondition.SortType;
		SelectedSortOrder = selectedCardSortCondition.Order;
	}
	
	/// <summary>
	/// 解放処理
	/// </summary>
    public void Dispose()
    {
		// Each collection is emptied and dropped. After this, Init must run again before SetSort,
		// ShowCardSortWindow or the tap handlers, since they all read these collections.
		if (selectedCardTypes != null)
		{
			System.Array.Clear(selectedCardTypes, 0, selectedCardTypes.Length);
			selectedCardTypes = null;
		}
		if (cardTypeComponentList != null)
		{
			cardTypeComponentList.Clear();
			cardTypeComponentList = null;
		}
		if (sortTypeComponentList != null)
		{
			sortTypeComponentList.Clear();
			sortTypeComponentList = null;
		}
		if (tempSelectedCardTypeList != null)
		{
			tempSelectedCardTypeList.Clear();
			tempSelectedCardTypeList = null;
		}
		if (cardSortConditionDic != null)
		{
			cardSortConditionDic.Clear();
			cardSortConditionDic = null;
		}
	}

	/// <summary>
	/// 背景画像指定処理
	/// </summary>
	private IEnumerator settingBackground()
	{
		// Every lookup is by child name. A missing object or a missing UI2DSprite skips the load
		// without error, and the object keeps whatever sprite it already had.
		GameObject windowObject = gameObject.SearchChild(WindowObjectName);
		if (windowObject != null)
		{
			GameObject backgroundObject = windowObject.SearchChild(BackgroundObjectName);
			if (backgroundObject != null)
			{
				UI2DSprite backgroundSprite = backgroundObject.GetComponent<UI2DSprite>();
				if (backgroundSprite != null)
				{
					// The yield waits for the LoadSprite coroutine, and its callback assigns the
					// sprite once it has loaded.
					yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UIAssetPath, ResourceName.WindowBackground, (r) =>
					{
						backgroundSprite.sprite2D = r;
					}));
				}
			}
		}
	}
	
	/// <summary>
	/// ラベルテキスト指定処理
	/// </summary>
	private void settingTitleLabels()
	{
		// Sets three labels from CommonText keys. titleObject and titleLabel are reused and
		// cleared between the lookups, so one lookup never touches another label.
		GameObject titleLabelGroup = gameObject.SearchChild(TitleLabelGroupObjectName);
		if (titleLabelGroup != null)
		{
			GameObject titleObject = null;
			UILabel titleLabel = null;
			
			titleObject = titleLabelGroup.SearchChild(WindowTitleLabelObjectName);
			if (titleObject != null)
			{
				titleLabel = titleObject.GetComponent<UILabel>();
				titleLabel.text = CommonText.Get(WindowTitleLabelTextName);
			}
			titleObject = null;
			titleLabel = null;
			
			titleObject = titleLabelGroup.SearchChild(CardTypeLabelObjectName);
			if (titleObject != null)
			{
				titleLabel = titleObject.GetComponent<UILabel>();
				titleLabel.text = CommonText.Get(CardTypeLabelTextName);
			}
			titleObject = null;
			titleLabel = null;
			
			titleObject = titleLabelGroup.SearchChild(SortTypeLabelObjectName);
			if (titleObject != null)
			{
				titleLabel = titleObject.GetComponent<UILabel>();
				titleLabel.text = CommonText.Get(SortTypeLabelTextName);
			}
		}
	}
	
	/// <summary>
	/// カードタイプアイコン指定、アイコンの取得処理
	/// </summary>
	private IEnumerator settingCardTypeIcons()
	{
		GameObject cardTypeGroupObject = gameObject.SearchChild(CardTypeGroupObjectName);
		if (cardTypeGroupObject != null)
		{
			GameObject cardTypeObject = null;
			GameObject checkIconObj = null;
			CardTypeComponent cardTypeComponent = null;
			// Scans children named Icon1, Icon2 and so on, and stops at the first number that is
			// missing. For example, with Icon1 to Icon7 present the loop ends at i = 8 with seven
			// buttons. A gap at Icon3 would mean Icon4 and later are never scanned.
			for (int i = CardTypeObjectStartNum; ; i++)
			{
				cardTypeObject = cardTypeGroupObject.SearchChild(CardTypeObjectName + i.ToString());
				if (cardTypeObject != null)
				{
					checkIconObj = cardTypeObject.SearchChild(CheckIconObjectName);
					if (checkIconObj != null)
					{	
						UI2DSprite checkIconSprite = checkIconObj.GetComponent<UI2DSprite>();
						if (checkIconSprite != null)
						{
							// Each load is awaited before the scan moves on, so the buttons are
							// processed one after another.
							yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UIAssetPath, ResourceName.CheckIcon, (r) =>
							{
								checkIconSprite.sprite2D = r;
							}));
						}
					}
					
					// A button is added to the list even when it has no UI2DSprite, so it still
					// gets its check state from setCardTypeButtons.
					cardTypeComponent = cardTypeObject.GetComponent<CardTypeComponent>();
					if (cardTypeComponent != null)
					{
						cardTypeComponentList.Add(cardTypeComponent);
						UI2DSprite cardTypeSprite = cardTypeObject.GetComponent<UI2DSprite>();
						if (cardTypeSprite != null)
						{
							string iconResourceName = string.Empty;
							// Each character type selects its own icon resource, and the Unit type
							// selects the group icon.
							switch (cardTypeComponent.OwnCardType)
							{
							case CharacterType.Miku:
								iconResourceName = ResourceName.MikuIcon;
								break;
							case CharacterType.Rin:
								iconResourceName = ResourceName.RinIcon;
								break;
							case CharacterType.Len:
								iconResourceName = ResourceName.LenIcon;
								break;
							case CharacterType.Meiko:
								iconResourceName = ResourceName.MeikoIcon;
								break;
							case CharacterType.Luka:
								iconResourceName = ResourceName.LukaIcon;
								break;
							case CharacterType.Kaito:
								iconResourceName = ResourceName.KaitoIcon;
								break;
							case CharacterType.Unit:
								iconResourceName = ResourceName.GroupIcon;
								break;
							}
							// The icon load is also awaited, so this button's component is in the
							// list before the next button is scanned.
							yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UIAssetPath, iconResourceName, (r) =>
							{
								cardTypeSprite.sprite2D = r;
							}));
						}
					}
				}
				else
				{
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// ソートタイプボタンのソートタイプ指定処理
	/// </summary>
	private IEnumerator settingSortTypeButtons()
	{
		GameObject sortTypeGroupObject = gameObject.SearchChild(SortTypeGroupObjectName);
		if (sortTypeGroupObject != null)
		{
			Sprite sortTypeButtonSprite = null;
			// The green button sprite is loaded once, before the scan, and the loop gives the same
			// sprite to every sort type button.
			yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UIAssetPath, ResourceName.SortTypeButton, (r) =>
			{
				sortTypeButtonSprite = r;
			}));
			
			GameObject sortTypeObject = null;
			GameObject checkIconObj = null;
			UILabel label = null;
			CardSortTypeComponent cardSortTypeComponent = null;
			
			// Uses the same numbered scan as the card type icons: SortTypeButton1, SortTypeButton2
			// and so on, stopping at the first missing number.
			for (int i = SortTypeObjectStartNum; ; i++)
			{
				sortTypeObject = sortTypeGroupObject.SearchChild(SortTypeButtonObjectName + i.ToString());
				if (sortTypeObject != null)
				{
					checkIconObj = sortTypeObject.SearchChild(CheckIconObjectName);
					if (checkIconObj != null)
					{	
						UI2DSprite checkIconSprite = checkIconObj.GetComponent<UI2DSprite>();
						if (checkIconSprite != null)
						{
							yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UIAssetPath, ResourceName.CheckIcon, (r) =>
							{
								checkIconSprite.sprite2D = r;
							}));
						}
					}
					
					cardSortTypeComponent = sortTypeObject.GetComponent<CardSortTypeComponent>();
					if (cardSortTypeComponent != null)
					{
						// A button's position in this list is the index that setSortTypeButtons
						// uses into CardSortButtons, so the numbering of the children decides
						// which sort type each button gets.
						sortTypeComponentList.Add(cardSortTypeComponent);
						UI2DSprite sortTypeButton = sortTypeObject.GetComponent<UI2DSprite>();
						if (sortTypeButton != null)
						{
							sortTypeButton.sprite2D = sortTypeButtonSprite;
						}
					}
				}
				else
				{
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// ソートオーダータイプボタンの指定処理
	/// </summary>
	private IEnumerator settingOrderTypeButtons()
	{
		GameObject orderTypeGroupObject = gameObject.SearchChild(OrderTypeGroupObjectName);
		if (orderTypeGroupObject != null)
		{
			GameObject orderTypeObject = null;
			GameObject checkIconObj = null;
			UILabel label = null;
			
			// The button is kept in a field so ShowCardSortWindow and the order handlers can
			// toggle its check icon later. If it is not found the field stays null, and
			// setCheckIcon then does nothing.
			ascOrderButton = orderTypeGroupObject.SearchChild(AscOrderButtonObjectName);
			if (ascOrderButton != null)
			{
				checkIconObj = ascOrderButton.SearchChild(CheckIconObjectName);
				if (checkIconObj != null)
				{	
					UI2DSprite checkIconSprite = checkIconObj.GetComponent<UI2DSprite>();
					if (checkIconSprite != null)
					{
						yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UIAssetPath, ResourceName.CheckIcon, (r) =>
						{
							checkIconSprite.sprite2D = r;
						}));
					}
				}
				orderTypeObject = ascOrderButton.SearchChild(LabelObjectName);
				if (orderTypeObject != null)
				{
					label = orderTypeObject.GetComponent<UILabel>();
					if (label != null)
					{
						// The label text comes from CommonText under a fixed key, not from one of
						// the constants.
						label.text = CommonText.Get("SortMenu_Assend");
					}
				}
				orderTypeObject = null;
				label = null;
				
				UI2DSprite ascOrderButtonSprite = ascOrderButton.GetComponent<UI2DSprite>();
				if (ascOrderButtonSprite != null)
				{
					yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UIAssetPath, ResourceName.OrderTypeButton, (r) =>
					{
						ascOrderButtonSprite.sprite2D = r;
					}));
				}
			}
			
			
			// Repeats the ascending button's steps for the descending button: check icon sprite,
			// label text, then button sprite.
			descOrderButton = orderTypeGroupObject.SearchChild(DescOrderButtonObjectName);
			if (descOrderButton != null)
			{
				checkIconObj = descOrderButton.SearchChild(CheckIconObjectName);
				if (checkIconObj != null)
				{	
					UI2DSprite checkIconSprite = checkIconObj.GetComponent<UI2DSprite>();
					if (checkIconSprite != null)
					{
						yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UIAssetPath, ResourceName.CheckIcon, (r) =>
						{
							checkIconSprite.sprite2D = r;
						}));
					}
				}
				orderTypeObject = descOrderButton.SearchChild(LabelObjectName);
				if (orderTypeObject != null)
				{
					label = orderTypeObject.GetComponent<UILabel>();
					if (label != null)
					{
						label.text = CommonText.Get("SortMenu_Descend");
					}
				}
				orderTypeObject = null;
				label = null;
				
				UI2DSprite descOrderButtonSprite = descOrderButton.GetComponent<UI2DSprite>();
				if (descOrderButtonSprite != null)
				{
					yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UIAssetPath, ResourceName.OrderTypeButton, (r) =>
					{
						descOrderButtonSprite.sprite2D = r;
					}));
				}
			}
		}
	}
	
	/// <summary>
	/// 下部ボタングループのボタン指定処理
	/// </summary>
	private IEnumerator settingButtons()
	{
		GameObject buttonGroupObject = gameObject.SearchChild(ButtonGroupObjectName);
		if (buttonGroupObject != null)
		{
			GameObject buttonObject = null;
			UI2DSprite buttonSprite = null;
			UILabel label = null;
			
			// Loads the OK button's sprite, then reuses buttonObject to reach its Label child.
			buttonObject = buttonGroupObject.SearchChild(OkButtonObjectName);
			if (buttonObject != null)
			{
				buttonSprite = buttonObject.GetComponent<UI2DSprite>();
				if (buttonSprite != null)
				{
					yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UIAssetPath, ResourceName.OkButton, (r) =>
					{
						buttonSprite.sprite2D = r;
					}));
				}
				
				// From here buttonObject points at the child label, not at the OK button.
				buttonObject = buttonObject.SearchChild(LabelObjectName);
				if (buttonObject != null)
				{
					label = buttonObject.GetComponent<UILabel>();
					if (label != null)
					{
						label.text = CommonText.Get(OkButtonTextName);
					}
				}
				buttonObject = null;
				label = null;
			}
			
			// Repeats the same steps for the close button with its own sprite and text key.
			buttonObject = buttonGroupObject.SearchChild(CloseButtonObjectName);
			if (buttonObject != null)
			{
				buttonSprite = buttonObject.GetComponent<UI2DSprite>();
				if (buttonSprite != null)
				{
					yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UIAssetPath, ResourceName.CloseButton, (r) =>
					{
						buttonSprite.sprite2D = r;
					}));
				}
				
				buttonObject = buttonObject.SearchChild(LabelObjectName);
				if (buttonObject != null)
				{
					label = buttonObject.GetComponent<UILabel>();
					if (label != null)
					{
						label.text = CommonText.Get(CloseButtonTextName);
					}
				}
			}
		}
	}
	
	#region Event
	/// <summary>
	/// ソート画面背景ボタンタップ時の反応処理
	/// </summary>
	public void OnSortWindowBackgroundClick()
	{
		// A background tap acts like Close: it hides the window and commits nothing.
		HideCardSortWindow();
	}
	/// <summary>
	/// カードタイプボタンのタップ時の反応処理
	/// </summary>
	public void OnCardTypeButtonClick()
	{
		// UIButton.current is the button whose click called this handler. The tap toggles that
		// button's type in the temporary list only. Removing a type and adding it again puts it at
		// the end, so the committed order can differ from the default order.
		GameObject selectedObject = UIButton.current.gameObject;
		CardTypeComponent selectedComponent = selectedObject.GetComponent<CardTypeComponent>();
		if (selectedComponent != null)
		{
			if (tempSelectedCardTypeList.Contains(selectedComponent.OwnCardType))
			{
				tempSelectedCardTypeList.Remove(selectedComponent.OwnCardType);
				setNotSelectedCardTypeButton(selectedObject);
			}
			else
			{
				tempSelectedCardTypeList.Add(selectedComponent.OwnCardType);
				setSelectedCardTypeButton(selectedObject);
			}
		}
	}
	/// <summary>
	/// ソートタイプボタンのタップ時の反応処理
	/// </summary>
	public void OnSortTypeButtonClick()
	{
		GameObject selectedObject = UIButton.current.gameObject;
		CardSortTypeComponent selectedComponent = selectedObject.GetComponent<CardSortTypeComponent>();
		if (selectedComponent != null)
		{
			// Unchecks the previously chosen button first. Before any sort button has been chosen
			// this field is null, and setCheckIcon ignores null.
			setNotSelectedSortTypeButton(selectedSortTypeButton);
			selectedSortTypeButton = selectedObject;
			tempSelectedSortType = selectedComponent.OwnCardSortType;
			setSelectedSortTypeButton(selectedObject);
		}
	}
	/// <summary>
	/// ソートオーダーの昇順ボタンのタップ時の反応処理
	/// </summary>
	public void OnAscOrderButtonClick()
	{
		// Both order buttons are set on every tap, so exactly one order check icon is visible.
		tempSelectedSortOrder = SortOrder.Asc;
		setAscOrderTypeButton(true);
		setDescOrderTypeButton(false);
	}
	/// <summary>
	/// ソートオーダーの降順ボタンのタップ時の反応処理
	/// </summary>
	public void OnDescOrderButtonClick()
	{
		// Same as the ascending handler, with the check states swapped.
		tempSelectedSortOrder = SortOrder.Desc;
		setAscOrderTypeButton(false);
		setDescOrderTypeButton(true);
	}

	/// <summary>
	/// OKボタンのタップ時の反応処理
	/// </summary>
	public void OnOkButtonClick()
	{
		// Array.Resize makes a new array when the count changes and keeps the same array when it
		// does not. In that second case CopyTo overwrites the existing array in place. For
		// example, going from seven selected types to five produces a new array of length 5.
		System.Array.Resize(ref selectedCardTypes, tempSelectedCardTypeList.Count);
		tempSelectedCardTypeList.CopyTo(selectedCardTypes);
		SelectedSortType = tempSelectedSortType;
		SelectedSortOrder = tempSelectedSortOrder;
		
		
		// selectedCardSortCondition is the same object stored in the dictionary, so these writes
		// are what the next SetSort with the same name restores. The field stays null until
		// SetSort first runs.
		if (selectedCardSortCondition != null)
		{
			selectedCardSortCondition.CharacterTypes = selectedCardTypes;
			selectedCardSortCondition.SortType = SelectedSortType;
			selectedCardSortCondition.Order = SelectedSortOrder;
		}
		
		// The window is hidden before the callback runs, so the callback sees the window inactive
		// and the new selected values already in place.
		HideCardSortWindow();
		
		if (OnOkButtonClickCallBackAction != null)
		{
			OnOkButtonClickCallBackAction();
		}
	}

	/// <summary>
	/// 閉じるボタンのタップ時の反応処理
	/// </summary>
	public void OnCloseButtonClick()
	{
		// Closing copies nothing back; the temporary choices are dropped when ShowCardSortWindow
		// next reloads them.
		HideCardSortWindow();
	}
	#endregion

	/// <summary>
	/// ソートウィンドウを表示
	/// </summary>
	public void ShowCardSortWindow()
	{
		// The cover is turned on first. The temporary state is then reloaded from the committed
		// values, so choices abandoned through Close or the background do not carry over.
		MainSceneController.Instance.TurnOnCover();
		tempSelectedCardTypeList.Clear();
		tempSelectedCardTypeList.AddRange(selectedCardTypes);
		tempSelectedSortType = SelectedSortType;
		tempSelectedSortOrder = SelectedSortOrder;
		// Refreshes the check icons from the committed state. Only buttons that Init's coroutines
		// have collected so far are refreshed.
		setCardTypeButtons();
		setSortTypeButtons();
		setAscOrderTypeButton(SelectedSortOrder == SortOrder.Asc);
		setDescOrderTypeButton(SelectedSortOrder == SortOrder.Desc);
		gameObject.SetActive(true);
	}
	/// <summary>
	/// ソートウィンドウを非表示
	/// </summary>
	public void HideCardSortWindow()
	{
		MainSceneController.Instance.TurnOffCover();
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Gives the sprite tint and the UIButton's default, pressed and hover colors the same value,
	/// so the button keeps that color across all states. A null target or a missing component is
	/// skipped.
	/// </summary>
	private void setButtonColor(GameObject target, Color color)
	{
		if (target != null)
		{
			UI2DSprite sprite = target.GetComponent<UI2DSprite>();
			if (sprite != null)
			{
				sprite.color = color;
			}
			UIButton uiButton = target.GetComponent<UIButton>();
			if (uiButton != null)
			{
				uiButton.defaultColor = uiButton.pressed = uiButton.hover = color;
			}
		}
	}

	/// <summary>
	/// Selection is shown only by turning the target's check icon child on or off. A null target or
	/// a missing icon does nothing.
	/// </summary>
	private void setCheckIcon(GameObject target, bool enable)
	{
		if (target != null)
		{
			GameObject checkIcon = target.SearchChild(CheckIconObjectName);
			if (checkIcon != null)
			{
				checkIcon.SetActive(enable);
			}
		}
	}

	#region カードタイプ選択
	/// <summary>
	/// カードタイプボタンを選択状態に設定
	/// </summary>
	/// <param name="target"></param>
	private void setSelectedCardTypeButton(GameObject target)
	{
		setCheckIcon(target, true);
	}
	/// <summary>
	/// カードタイプボタンを未選択状態に設定
	/// </summary>
	/// <param name="target"></param>
	private void setNotSelectedCardTypeButton(GameObject target)
	{
		setCheckIcon(target, false);
	}
	/// <summary>
	/// カードタイプボタン一括指定処理
	/// </summary>
	private void setCardTypeButtons()
	{
		if (cardTypeComponentList != null)
		{
			for (int i = 0; i < cardTypeComponentList.Count; i++)
			{
				if (cardTypeComponentList[i] != null)
				{
					// Tests the committed selectedCardTypes rather than the temporary list;
					// ShowCardSortWindow has just made the two equal.
					if (System.Array.Exists(selectedCardTypes, obj => obj == cardTypeComponentList[i].OwnCardType))
					{
						setSelectedCardTypeButton(cardTypeComponentList[i].gameObject);
					}
					else
					{
						setNotSelectedCardTypeButton(cardTypeComponentList[i].gameObject);
					}
				}
			}
		}
	}
	#endregion
	
	#region ソートタイプ選択
	/// <summary>
	/// ソートタイプボタンを選択状態に設定
	/// </summary>
	/// <param name="target"></param>
	private void setSelectedSortTypeButton(GameObject target)
	{
		setCheckIcon(target, true);
	}
	/// <summary>
	/// ソートタイプボタンを未選択状態に設定
	/// </summary>
	/// <param name="target"></param>
	private void setNotSelectedSortTypeButton(GameObject target)
	{
		setCheckIcon(target, false);
	}
	/// <summary>
	/// ソートタイプボタン一括指定処理
	/// </summary>
	private void setSortTypeButtons()
	{
		if (sortTypeComponentList != null)
		{
			for (int i = 0; i < sortTypeComponentList.Count; i++)
			{
				if (sortTypeComponentList[i] != null)
				{
					// Button i takes its sort type from CardSortButtons[i]. For example, with six
					// buttons and an array of length 4, the buttons at i = 4 and 5 are hidden.
					// Entries set to None are hidden as well.
					if (i >= CardSortButtons.Length || CardSortButtons[i] == CardSortType.None)
					{
						sortTypeComponentList[i].gameObject.SetActive(false);
					}
					else
					{
						sortTypeComponentList[i].gameObject.SetActive(true);
						// Assigning OwnCardSortType here is what lets OnSortTypeButtonClick read
						// the button's sort type later.
						sortTypeComponentList[i].OwnCardSortType = CardSortButtons[i];
						// If no button matches SelectedSortType, selectedSortTypeButton keeps its
						// earlier value. If two buttons match, both are checked and the field
						// points to the later one.
						if (SelectedSortType == sortTypeComponentList[i].OwnCardSortType)
						{
							selectedSortTypeButton = sortTypeComponentList[i].gameObject;
							setSelectedSortTypeButton(sortTypeComponentList[i].gameObject);
						}
						else
						{
							setNotSelectedSortTypeButton(sortTypeComponentList[i].gameObject);
						}
					}
				}
			}
		}
	}
	#endregion
	
	#region ソートオーダー選択
	/// <summary>
	/// The order buttons keep the references found during Init; a null reference is ignored by
	/// setCheckIcon.
	/// </summary>
	private void setAscOrderTypeButton(bool isSelected)
	{
		setCheckIcon(ascOrderButton, isSelected);
	}
	private void setDescOrderTypeButton(bool isSelected)
	{
		setCheckIcon(descOrderButton, isSelected);
	}
	#endregion
	
	/// <summary>
	/// Maps each sort type to the CardViewLabelType of the same role. CardId maps to Id and
	/// StrengthenCard maps to Strengthen, and any value without a case returns None.
	/// </summary>
	public CardViewLabelType GetCardViewLabelType(CardSortType sortType)
	{
		switch (sortType)
		{
		case CardSortType.Attack:
			return CardViewLabelType.Attack;
		case CardSortType.BookId:
			return CardViewLabelType.BookId;
		case CardSortType.CardId:
			return CardViewLabelType.Id;
		case CardSortType.Cost:
			return CardViewLabelType.Cost;
		case CardSortType.Defense:
			return CardViewLabelType.Defense;
		case CardSortType.Favorite:
			return CardViewLabelType.Favorite;
		case CardSortType.GotDate:
			return CardViewLabelType.GotDate;
		case CardSortType.HP:
			return CardViewLabelType.HP;
		case CardSortType.Level:
			return CardViewLabelType.Level;
		case CardSortType.Rarity:
			return CardViewLabelType.Rarity;
		case CardSortType.StrengthenCard:
			return CardViewLabelType.Strengthen;
		case CardSortType.None:
			return CardViewLabelType.None;
		}
		
		return CardViewLabelType.None;
	}
}
