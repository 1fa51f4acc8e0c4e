/*
 * Shows one tutorial or tip dialog at a time from a navigation record, using either a talking
 * bubble with an optional face picture or an explanation panel with a picture and title.
 * ShowTalkingDialog fills labels and sprites, sets the bubble's height and layout, wires
 * CloseDialog to the dialog's button, plays a pop-up scale effect, and turns on the dialog camera.
 * Input behind the dialog is blocked through changeCollider. That uses MainSceneController's cover
 * when the controller exists, and the dialog's own BoxCollider otherwise. CloseDialog is ignored
 * until the pop-up delay sets isAbleToClose. After that, isClose decides whether the dialog closes
 * or a new tip is requested from NavigationController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen;
using BrireFen.AssetBundleSystem;
using BrireFen.Sound;
using BrireFen.WebApi;


/// <summary>
/// Navigation dialog.
/// NavigationのTalkingサドル＆Explanationﾀﾞｲｱﾛｸﾞを管理するClass
/// </summary>
public class NavigationDialog : ArcMonoBehaviour {

    /// <summary>
    /// 吹き出しのタイプを決定するenum
    /// </summary>
    public enum DialogType {
        Talking    = 0,
        Explanation = 1
    }

    /// <summary>
    /// 吹き出しの高さを決定するenum
    /// </summary>
    public enum DialogPosition {
        low    = 0,
        mid    = 1,
        high = 2
    }

    /// <summary>
    /// 吹き出しのレイアウトを決定するenum
    /// </summary>
    public enum DialogLayout {
        pictLeft    = 0,
        pictRight    = 1,
        noPict        = 2
    }

    #region R
    /// <summary>
    /// 吹き出しのタイプ＝TalkingType
    /// </summary>
    const string ConstTalkingDialog = "TalkingDialog";
    /// <summary>
    /// 吹き出しのタイプ＝ExplanationType
    /// </summary>
    const string ConstExplanationDialog = "ExplanationDialog";

    /// <summary>
    /// OKボタンのサウンド
    /// </summary>
    const string ConstTalkingSound = "Common/Sounds/SE-C01-0929_4416";
    #endregion

    #region Variable
    /// <summary>
    /// Values of NAVITYPE in the navigation record: 1 selects the talking bubble and 2 the
    /// explanation panel.
    /// </summary>
    const int naviCharacter = 1;
    const int explanationDialog = 2;
    #endregion

    #region GameObject
    /// <summary>
    /// 全Dialogルート用の箱
    /// </summary>
    private GameObject DialogRootObj;
    /// <summary>
    /// TalkingDialogのRootObject
    /// </summary>
    private GameObject TalkingDialogObj;
    /// <summary>
    /// ExplanationDialogのRootObject
    /// </summary>
    private GameObject ExplanationDialogObj;
    /// <summary>
    /// NavigationDialogのカメラ
    /// </summary>
    private GameObject NavigationDialogCameraObj;

    /// <summary>
    /// TalkingDialogのコリジョンボックス
    /// </summary>
    private BoxCollider TalkingDialogBoxCollider;
    /// <summary>
    /// ExplanationDialogのコリジョンボックス
    /// </summary>
    private BoxCollider ExplanationDialogBoxCollider;
    #endregion

    #region public, private  variable
    /// <summary>
    /// NavigationManagerスクリプト内でtrue⇒false、false⇒trueで値が入れ替わる
    /// true =Navigationで使用している場合
    /// false=Tips用Dialogで動かしている場合
    /// </summary>
    public bool  isClose    = true;
    /// <summary>
    /// Reset to false by each show and set true by objPopUpEffect after the unreactive delay.
    /// CloseDialog does nothing while it is false.
    /// </summary>
    private bool    isAbleToClose;
    #endregion

    #region Common
    /// <summary>
    /// CommonRoot用 Object
    /// </summary>
    GameObject commonRoot;
    /// <summary>
    /// Gesture用 Object
    /// </summary>
    GameObject gesture;
    #endregion

    /// <summary>
    /// 表示してから閉じられるようになるまでの時間
    /// </summary>
    private float unReactiveTime    = 1.0f;
    /// <summary>
    /// SetYes/SetNo replace any handler already registered, while AddYes/AddNo append to it.
    /// </summary>
    private event System.Action pressYesButtonHandler;
    private event System.Action pressNoButtonHandler;

	/// <summary>
	/// isDisabledAllDialog hides both dialogs and always returns true, so the cover is turned off
	/// whenever MainSceneController exists.
	/// </summary>
	private void OnDestroy(){

        //消えるタイミングで前面パネルを元にもどす
        this.OnGesture();

        //最後のTalkingDialogまたはExplainDialogが押された時（念の為２重チェック）
        if ( SingletonMonoBehaviour<MainSceneController>.Instance != null && this.isDisabledAllDialog() ){
            SingletonMonoBehaviour<MainSceneController>.Instance.TurnOffCover();
        }
    }
    private void OnGesture(){
        // Only the CommonRoot reference is cleared; the cached gesture object is kept.
        if ( this.gesture != null) {
            this.commonRoot = null;
            Log4u.Log ("■■■■■■Gesture■■■■■■■true■■■■■■", LogErrorLevel.DEBUG);
        }
    }

    private void OffGesture(){
        // Caches CommonRoot and its descendant named Gesture, which OnGesture later checks.
        this.commonRoot = GameObject.Find ("CommonRoot");
        if ( this.commonRoot != null) {                    
            this.gesture = this.commonRoot.SearchChild ("Gesture");
            if( this.gesture != null){
                Log4u.Log ("■■■■■■Gesture■■■■■■■false■■■■■■", LogErrorLevel.DEBUG);
            }
        }
    }
    /// <summary>
    /// Awakeにて、オブジェクトを捜しに行く
    /// </summary>
    private void Awake() {
        /// 以後コードを簡略化
        this.TalkingDialogObj = gameObject.SearchChild(NavigationDialog.ConstTalkingDialog);
        // Both dialog children must exist under this object and carry BoxColliders, or Awake
        // throws here or on the next lookup.
        this.TalkingDialogBoxCollider = this.TalkingDialogObj.GetComponent<BoxCollider>();
        
        this.ExplanationDialogObj = gameObject.SearchChild(NavigationDialog.ConstExplanationDialog);
        this.ExplanationDialogBoxCollider = this.ExplanationDialogObj.GetComponent<BoxCollider>();
        
        // FindChild looks only among direct children, not deeper descendants.
        this.NavigationDialogCameraObj = gameObject.transform.FindChild("NavigationDialogCamera").gameObject;

        // 最初はDialog関連は消しておく
        this.SetTalkingDialogActive(false, false);
        this.SetExplanationDialogActive(false);

        // カメラも予め消しておく
        this.OffCamera();
    }
    /// <summary>
    /// DialogRoot がない時は、だれかが勝手に生成してしまうことを防ぐため
    /// navigationDialogをDialogRootの子へもっていく。
    /// 
    /// ※使ってない！
    /// </summary>
    private void setIntoRootDialog(){
        // The leading slash limits the lookup to a root-level object.
        DialogRootObj = GameObject.Find("/DialogRoot");
        if(DialogRootObj == null){
            DialogRootObj = new GameObject();
            // A newly created root is parked far off-screen at (-9999, -9999).
            DialogRootObj.transform.position = new Vector3(-9999, -9999, 0);
            DialogRootObj.name = "DialogRoot";
        }
        gameObject.transform.parent = DialogRootObj.transform;
        gameObject.transform.localPosition = Vector3.zero;
    }
	
    #region カメラ操作
    /// <summary>
    /// カメラを消す
    /// </summary>
    public void OffCamera() {
        if (NavigationDialogCameraObj != null) {
            NavigationDialogCameraObj.SetActive(false);
        }
        // Also clears the input block: with false, changeCollider disables the talking collider
        // and may turn off the cover.
        this.SetConnectActive(false);
        this.OnGesture ();
    }

    /// <summary>
    /// カメラを再生
    /// </summary>
    public void OnCamera() {
        if (NavigationDialogCameraObj != null) {
            NavigationDialogCameraObj.SetActive(true);
        }
        this.OffGesture ();
    }
    #endregion
	
    #region ﾀﾞｲｱﾛｸﾞ サドル  & 説明ﾀﾞｲｱﾛｸﾞ


    //^^^^^^^^^^^^^^ ボタンイベント ^^^^^^^^^^^^^^^^^^^^^^^^^
    /// <summary>
    /// YesButtonの処理を登録
    /// </summary>
    public void SetYesButtonEvent(System.Action yesAction) {
        pressYesButtonHandler = yesAction;
    }
    /// <summary>
    /// noButtonの処理を登録
    /// </summary>
    public void SetNoButtonEvent(System.Action noAction) {
        pressNoButtonHandler = noAction;
    }
    /// <summary>
    /// YesButtonの処理を追加登録
    /// </summary>
    public void AddYesButtonEvent(System.Action yesAction) {
        pressYesButtonHandler += yesAction;
    }
    /// <summary>
    /// noButtonの処理を追加登録
    /// </summary>
    public void AddNoButtonEvent(System.Action noAction) {
        pressNoButtonHandler += noAction;
    }
    

    //^^^^^^^^^^^^^^ Labelへのテキストセット ^^^^^^^^^^^^^^^^^^^^^^^^^
    /// <summary>
    /// 相手の名前（ネームプレートラベル）をｾｯﾄ
    /// </summary>
    public void SetNamePlateLabel(string somebodysName) {
        GameObject targetLabel = Common.SearchChild(TalkingDialogObj, "NamePlate");
        UILabel label = targetLabel.GetComponent<UILabel>();
        // A null name leaves the current text as it is; an empty string clears it.
        if (label != null && somebodysName != null) {
            label.text = somebodysName;
        }
    }
    /// <summary>
    /// YesButtonのテキストをｾｯﾄ
    /// </summary>
    public void SetYesButtonLabel(string yesButtonLabel) {
        GameObject targetLabel = Common.SearchChild(TalkingDialogObj, "YesLabel");
        UILabel label = targetLabel.GetComponent<UILabel>();
        if (label != null && yesButtonLabel != null) {
            label.text = yesButtonLabel;
        }
    }
    /// <summary>
    /// ラベルに文章をｾｯﾄ
    /// </summary>
    public void SetTextToLabel(GameObject targetLabel, string theSentence) {
        UILabel label = targetLabel.GetComponent<UILabel>();
        // Only null skips the update, so an empty string still clears the label.
        if (label != null && theSentence != null) {
            label.text = theSentence;
        }
    }
    /// <summary>
    /// noButtonのテキストをｾｯﾄ
    /// </summary>
    public void SetNoButtonLabel(string noButtonLabel) {
        GameObject targetLabel = Common.SearchChild(TalkingDialogObj, "NoLabel");
        UILabel label = targetLabel.GetComponent<UILabel>();
        if (label != null && noButtonLabel != null) {
            label.text = noButtonLabel;
        }
    }
    /// <summary>
    /// 定型文のセリフ                      ex. こんにちは、ようこそ！
    /// </summary>
    public void SetMessageLabel(string TalkingDialogsMessage) {
        GameObject targetLabel = Common.SearchChild(TalkingDialogObj, "Message");
        UILabel label = targetLabel.GetComponent<UILabel>();
        if (label != null && TalkingDialogsMessage != null) {
            label.text = TalkingDialogsMessage;
        }
    }
    
    #region　画像登録
    /// <summary>
    /// GameObjにsprite画像を登録する
    /// </summary>
    /// <param name="targetObj">Target object.</param>
    /// <param name="assetPath">Asset path.</param>
    /// <param name="assetName">Asset name.</param>
    public IEnumerator SetPictToObj(GameObject targetObj, string assetPath, string assetName) {
        // With a null path or name, the coroutine ends at once and the sprite is untouched. The
        // sprite starts as null, so if the load ends without calling back, the target's sprite is
        // cleared.
        if (assetPath != null && assetName != null) {

            Sprite sprite = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(assetPath, assetName, (Sprite r) => { sprite = r; }));
            targetObj.GetComponent<UI2DSprite>().sprite2D = sprite;
        }
    }
    #endregion
    
    #region　吹き出し位置 変更
    /// <summary>
    /// 吹き出しの位置を変更する
    /// </summary>
    /// <param name="Position">Position.   下段＝低い場所／中段=中場所 ／上段＝高い場所</param>
    private IEnumerator changeTalkingDialogPosition(DialogPosition Position) {

        // それぞれのDialogのルートが確定してから、Dialogを捜しに行く。
        //しかし、内部のObjectが確定してないと更新できないので、
        //また次のUpdate()できるようにyield return.
        yield return null;

        //GameObject                背景を捜しておく▼     TalkingDialogを捜す ▼
        GameObject DialogBackGroundObj = gameObject.SearchChild(NavigationDialog.ConstTalkingDialog).SearchChild("Background");
        GameObject talkingDialog = gameObject.SearchChild(NavigationDialog.ConstTalkingDialog);

        //topRelative,bottomRelative の値は、画面のRoot 親Objのサイズが横幅720pの時の値である。
        //なお画面サイズが変わった場合には、変更する事が好ましい
        float topRelative	= 112f;
        float bottomRelative = -112f;
        switch (Position) {
            case NavigationDialog.DialogPosition.low:	topRelative =-128f;bottomRelative  =-352f;	break;
            case NavigationDialog.DialogPosition.mid:	topRelative = 112f;bottomRelative  =-112f;	break;
            case NavigationDialog.DialogPosition.high:	topRelative = 352f;bottomRelative  = 128f;	break;
            default:
                Log4u.Log("@@@----- guess you might set wrong spell to Argument of function'setTalkingDialogPosition' ---@@@", LogErrorLevel.DEBUG);
                break;
        }

        DialogBackGroundObj.GetComponent<UI2DSprite>().SetBottomAnchor(talkingDialog, 0.5f, bottomRelative);
        DialogBackGroundObj.GetComponent<UI2DSprite>().SetTopAnchor(talkingDialog, 0.5f, topRelative);
    }
    #endregion

    #region 吹き出しレイアウト　変更
    /// <summary>
    /// サドル吹き出しのレイアウトを変更する
    /// </summary>
    /// <param name="layout"> DialogLayout.pictLeft＝写真が左／DialogLayout.pictRight＝写真が右</param>
    private void changeTalkingDialogLayout(DialogLayout layout) {
        // Names are searched from this whole object rather than TalkingDialogObj, so the first
        // match in SearchChild order is used.
        GameObject dialogBackGroundObj = gameObject.SearchChild("Background");
        GameObject messageLabelObj = gameObject.SearchChild("Message");
        GameObject characterPictObj = gameObject.SearchChild("FacePicture");
        GameObject namePlateLabelObj = gameObject.SearchChild("NamePlate");
        switch (layout) {
            case DialogLayout.pictLeft:
                characterPictObj.GetComponent<UI2DSprite>().enabled = true;
                // The picture spans -302 to -174, 128 wide, left of center, and the message fills
                // -147 to 277 beside it. pictRight mirrors both spans.
                characterPictObj.GetComponent<UI2DSprite>().SetLeftAnchor(dialogBackGroundObj, 0.5f, -302f);
                characterPictObj.GetComponent<UI2DSprite>().SetRightAnchor(dialogBackGroundObj, 0.5f, -174f);
                characterPictObj.GetComponent<UI2DSprite>().SetBottomAnchor(dialogBackGroundObj, 0.5f, -104f);
                characterPictObj.GetComponent<UI2DSprite>().SetTopAnchor(dialogBackGroundObj, 0.5f, +106f);

                messageLabelObj.GetComponent<UILabel>().SetLeftAnchor(dialogBackGroundObj, 0.5f, -147f);
                messageLabelObj.GetComponent<UILabel>().SetRightAnchor(dialogBackGroundObj, 0.5f, 277f);
                messageLabelObj.GetComponent<UILabel>().SetBottomAnchor(dialogBackGroundObj, 0.5f, -93f);
                messageLabelObj.GetComponent<UILabel>().SetTopAnchor(dialogBackGroundObj, 0.5f, +93f);
                break;
            case DialogLayout.pictRight:
                characterPictObj.GetComponent<UI2DSprite>().enabled = true;
                characterPictObj.GetComponent<UI2DSprite>().SetLeftAnchor(dialogBackGroundObj, 0.5f, 174f);
                characterPictObj.GetComponent<UI2DSprite>().SetRightAnchor(dialogBackGroundObj, 0.5f, 302f);
                characterPictObj.GetComponent<UI2DSprite>().SetBottomAnchor(dialogBackGroundObj, 0.5f, -104f);
                characterPictObj.GetComponent<UI2DSprite>().SetTopAnchor(dialogBackGroundObj, 0.5f, +106f);

                messageLabelObj.GetComponent<UILabel>().SetLeftAnchor(dialogBackGroundObj, 0.5f, -277f);
                messageLabelObj.GetComponent<UILabel>().SetRightAnchor(dialogBackGroundObj, 0.5f, 147f);
                messageLabelObj.GetComponent<UILabel>().SetBottomAnchor(dialogBackGroundObj, 0.5f, -93f);
                messageLabelObj.GetComponent<UILabel>().SetTopAnchor(dialogBackGroundObj, 0.5f, +93f);
                break;
            case DialogLayout.noPict:
                // The noPict layout disables the face sprite and clears the name text; the
                // pictLeft and pictRight layouts enable the sprite again.
                characterPictObj.GetComponent<UI2DSprite>().enabled = false;
                namePlateLabelObj.GetComponent<UILabel>().text = string.Empty;
                // Only the horizontal anchors change here, so the message keeps the top and bottom
                // anchors from the previous layout.
                messageLabelObj.GetComponent<UILabel>().SetLeftAnchor(dialogBackGroundObj, 0.5f, -277f);
                messageLabelObj.GetComponent<UILabel>().SetRightAnchor(dialogBackGroundObj, 0.5f, +277f);
                break;
            default:
                break;
        }
    }
    #endregion
    #region ネームプレート表示/非表示

    /// <summary>
    /// ネームプレートの表示非表示を変更する
    /// </summary>
    /// <param name="isEnable">相手の名前を表示するか。trueなら表示/falseなら非表示</param>
    public void SwitchNameLabelDisplay(bool isEnable) {
        GameObject namePlateObj = gameObject.SearchChild("NamePlate");
        // This toggles the whole NamePlate object, while the noPict layout only empties its text.
        namePlateObj.SetActive(isEnable);
    }
    #endregion
    
	#region  表示//ハイドアウト用   

    /// <summary>
    /// ﾀﾞｲｱﾛｸﾞ表示
    /// </summary>
    /// <param name="isTapButton"> falseなら矢印を隠す／trueならサウンドを鳴らす (WebAPI ﾚｽﾎﾟﾝｽの値)</param>
    /// <param name="isMask"> 禁止マスクを展開するか</param>
    public void ShowTalkingDialog(BrireFen.WebApi.M_TUTORIAL_NAVI_LIST _mNaviList, bool isTapButton, bool isMask) {

        // This overload always plays the expanding pop-up.
        ShowTalkingDialog(_mNaviList, isTapButton, isMask, true);
    }

    /// <summary>
    /// ﾀﾞｲｱﾛｸﾞ表示
    /// </summary>
    /// <param name="isTapButton"> falseなら矢印を隠す／trueならサウンドを鳴らす (WebAPI ﾚｽﾎﾟﾝｽの値)</param>
    /// <param name="isMask"> 禁止マスクを展開するか</param>
    /// <param name="isExpanding"> 出現時に拡大演出をするか</param>
    public void ShowTalkingDialog(BrireFen.WebApi.M_TUTORIAL_NAVI_LIST _mNaviList, bool isTapButton, bool isMask ,bool isExpanding) {
        // The sound is loaded on every call, though it is played only for a talking bubble with a
        // tap button.
        AudioClip navigationClip	= (AudioClip)Resources.Load(NavigationDialog.ConstTalkingSound);
		var dialogPosition = DialogPosition.mid;
		var dialogLayout = DialogLayout.pictLeft;//左吹きだし＋左パネル

		// objPopUpEffect sets the flag back to true after unReactiveTime, so taps during the
		// pop-up do nothing.
		this.isAbleToClose = false;//ダイアログタイプにより、閉じることができないようにするフラグ

        // サドルとか出る場合だったら。サーバーにデータうったのは、1＝サドルたち
        if(_mNaviList.NAVITYPE == naviCharacter){
			this.SetTalkingDialogActive(true, isMask);
            // Scale starts at zero so the pop-up grows from nothing. Without expansion,
            // objPopUpEffect sets the final scale directly.
            TalkingDialogObj.transform.localScale = Vector3.zero;

			if( !isTapButton ){
				// The arrow is hidden here and shown again when isTapButton is true.
				GameObject triangleObj = TalkingDialogObj.SearchChild("Tutorial_Message_Arrow");
                triangleObj.SetActive(false);
			}
			else{
				TalkingDialogObj.SearchChild("Tutorial_Message_Arrow").SetActive(true);
				SingletonMonoBehaviour<SoundPlayer>.Instance.SePlay(navigationClip);
			}

            // 表示位置の変更
            switch (_mNaviList.VIEWPOSITION) {
                case 1:
	                dialogPosition = DialogPosition.mid;
	                dialogLayout = DialogLayout.pictLeft;
					break;
                case 2:
					dialogPosition = DialogPosition.mid;
					dialogLayout = DialogLayout.pictRight;
                    break;
                case 3:
					dialogPosition = DialogPosition.mid;
					dialogLayout = DialogLayout.noPict;
                    break;
                case 4:
					dialogPosition = DialogPosition.high;
					dialogLayout = DialogLayout.pictLeft;
                    break;
                case 5:
					dialogPosition = DialogPosition.high;
					dialogLayout = DialogLayout.pictRight;
                    break;
                case 6:
					dialogPosition = DialogPosition.high;
					dialogLayout = DialogLayout.noPict;
                    break;
                case 7:
					dialogPosition = DialogPosition.low;
					dialogLayout = DialogLayout.pictLeft;
                    break;
                case 8:
					dialogPosition = DialogPosition.low;
					dialogLayout = DialogLayout.pictRight;
                    break;
                case 9:
					dialogPosition = DialogPosition.low;
					dialogLayout = DialogLayout.noPict;
                    break;

                default:
                    break;
            }
            //吹き出しの位置と向き
			StartCoroutine(this.changeTalkingDialogPosition(dialogPosition));
			this.changeTalkingDialogLayout(dialogLayout);
			
			// 相手の画像表示
			GameObject pictureObj = Common.SearchChild(TalkingDialogObj, "FacePicture");
			StartCoroutine(this.SetPictToObj(pictureObj, _mNaviList.ASSETPATH, _mNaviList.ASSETNAME));
			
            // 名前表示
			GameObject nameLabel = Common.SearchChild(TalkingDialogObj, "NamePlate");
			// This runs after the layout change, so a non-null NAVINAMEPLATE overwrites the empty
			// text set by the noPict layout.
			SetTextToLabel(nameLabel, _mNaviList.NAVINAMEPLATE);
			
            // ダイアログテキスト表示
			GameObject messageLabel = Common.SearchChild(TalkingDialogObj, "Message");
            // Only an exact empty string gets the placeholder. A null message leaves the label's
            // previous text.
            if (_mNaviList.NAVIMESSAGE == string.Empty) {
                // when no menssage
                SetTextToLabel(messageLabel, "Tap here");
            } else {
				SetTextToLabel(messageLabel, _mNaviList.NAVIMESSAGE);
            }
			
			//ボタンイベントの登録
			UIButton button = gameObject.SearchChild("Button_Invisible").GetComponent<UIButton>();
			// CloseDialog is added to the button's onClick on every show of a talking bubble.
			EventDelegate.Add(button.onClick, CloseDialog);
			
			//吹き出し出現のエフェクト
			StartCoroutine(objPopUpEffect(gameObject.SearchChild(ConstTalkingDialog), 1f, .35f, isExpanding));
			
        //  説明Dialogだったら
        } else if (_mNaviList.NAVITYPE == explanationDialog) {
			this.SetExplanationDialogActive(true);
            ExplanationDialogObj.transform.localScale = Vector3.zero;

			// 画像読み込み
			GameObject pictureObj = Common.SearchChild(ExplanationDialogObj, "ExplainPicture");
			StartCoroutine(this.SetPictToObj(pictureObj, _mNaviList.ASSETPATH, _mNaviList.ASSETNAME));
			
			//ボタンを現地語対応させる
			GameObject translateButton = Common.SearchChild(ExplanationDialogObj, "ExplainDialogButton");
			// The button sprite comes from a fixed asset in the UIParts bundle, whatever the
			// record says.
			StartCoroutine(this.SetPictToObj(translateButton, "UIParts", "_UI_Dialog_S_Button_No"));
			GameObject buttonLabelObj = translateButton.SearchChild("ExplainButtonLabel");
			// The OK caption is taken from CommonText under the key OK.
			buttonLabelObj.GetComponent<UILabel>().text = CommonText.Get("OK");
			
			// 説明タイトル表示
			GameObject titleLabel = Common.SearchChild(ExplanationDialogObj, "ExpalinTitleLabel");
			SetTextToLabel(titleLabel, _mNaviList.NAVITITLE);
			
			// 説明ダイアログテキスト表示
			GameObject messageLabel = Common.SearchChild(ExplanationDialogObj, "ExpalinDescription");
			SetTextToLabel(messageLabel, _mNaviList.NAVIMESSAGE);
			
            //ボタンイベントの登録
			UIButton button = gameObject.SearchChild("ExplainDialogButton").GetComponent<UIButton>();
			EventDelegate.Add(button.onClick, CloseDialog);
			
			//吹き出し出現のエフェクト
			StartCoroutine(objPopUpEffect(gameObject.SearchChild(ConstExplanationDialog), 1f, .35f, isExpanding));
        }

		//カメラ表示
		OnCamera();
    }
    #endregion

    #region ダイアログ表示/非表示
    /// <summary>
    /// TalkingDialogの表示非表示を変更する
    /// </summary>
    /// <param name="isMask">禁止マスクを展開するかを指示。通常はtrueを渡してください。trueなら展開する/falseならしない</param>
    public void SetTalkingDialogActive(bool active, bool isMask) {
		// The input block follows isMask, not active. Showing with isMask false leaves the cover
		// and collider off, and hiding with isMask true still turns the cover on.
		this.changeCollider(DialogType.Talking, isMask);
		this.TalkingDialogObj.SetActive(active);
    }
    /// <summary>
    /// ExplanationDialogの表示非表示を変更する
    /// </summary>
    /// <param name="active">trueなら表示/falseなら非表示</param>
    public void SetExplanationDialogActive(bool active) {
		// Here the input block follows visibility. Hiding also disables the collider and, with
		// MainSceneController present, hides both dialogs and turns off the cover.
		this.changeCollider(DialogType.Explanation, active);
        ExplanationDialogObj.SetActive(active);
    }
    /// <summary>
    /// 接客継続した時のコンタクトマスクを表示/非表示 に切り替える
    /// </summary>
    public void SetConnectActive(bool active) {
		// Only the talking dialog's input block is switched; its visibility is not changed here.
		this.changeCollider(DialogType.Talking, active);
    }
    #endregion
    /// <summary>
    /// Pops up effect.
    /// </summary>
    /// <param name="gameObj">指定したCameraObj(=UIパネル)が、出現する演出。</param>
    /// <param name="howBig">大きさ</param>
    /// <param name="effectiveTime">出現時間を指示</param>
    private IEnumerator objPopUpEffect(GameObject gameObj, float howBig, float effectiveTime, bool isExpanding) {
        if (isExpanding) {    // 指定Object型を拡大する
            iTween.ScaleTo(gameObj, iTween.Hash("x", howBig, "y", howBig, "time", effectiveTime, "easetype", iTween.EaseType.easeInOutBack));
			// Waits for the tween to finish before the final scale is set.
			yield return new WaitForSeconds(effectiveTime);
        }
        // ラベルが入る前とかはままIEnumerator出来てたからアニメ前なら演出しないで直接更新する
        gameObj.transform.localScale = new Vector3(howBig, howBig, 1);

		if (!isAbleToClose) {
			// With ShowTalkingDialog's 0.35 s pop-up, the wait is 1.0 - 0.35 = 0.65 s, so closing
			// is allowed 1.0 s after showing. Without expansion, the tween wait is skipped, so
			// closing is allowed after 0.65 s. From CloseDialog the flag is already true, so no
			// wait happens.
			float delayTime = unReactiveTime - effectiveTime;
			yield return new WaitForSeconds(delayTime);
			this.isAbleToClose = true;
		}
	}

    #region Close用メソッド

    /// <summary>
    /// 全Dialogを非表示にする
    /// </summary>
    /// <returns>常にtrue</returns>
	private bool isDisabledAllDialog(){
		GameObject talkingDialogObj = gameObject.SearchChild (NavigationDialog.ConstTalkingDialog);
		GameObject explanationDialogObj = gameObject.SearchChild (NavigationDialog.ConstExplanationDialog);
		// Callers use this as a condition, so evaluating it always hides both dialogs as a side
		// effect.
		talkingDialogObj.SetActive (false);
		explanationDialogObj.SetActive (false);
		return true;
	}

    
    /// <summary>
    /// 他のObjectを掴まないように入るCollider。
    ///
    /// isActiveがtrueの時にはMainSceneControllerのTurnOnCover()メソッドを呼んで、
    /// 接客中の禁止パネルを敷く。
    /// </summary>
    /// <param name="dialogType">Talking /Explanation</param>
    /// <param name="isActive">onのみ時</param>
    private void changeCollider(DialogType dialogType, bool isActive) {
        BoxCollider targetCollider;
        switch (dialogType) {
            case DialogType.Talking:
                targetCollider = this.TalkingDialogBoxCollider;
                break;
            case DialogType.Explanation:
                targetCollider = this.ExplanationDialogBoxCollider;
                break;
            // Any other DialogType value leaves both colliders and the cover untouched.
            default:
                return;
        }

        //isActiveがtrue　つまりonの時
        if (isActive) {
            // When MainSceneController exists, its cover blocks input and the dialog's own
            // collider is not enabled.
            if (SingletonMonoBehaviour<MainSceneController>.Instance != null) {
                SingletonMonoBehaviour<MainSceneController>.Instance.TurnOnCover();		//禁止マスクを展開　
			}
			else {
				targetCollider.enabled = true;
			}
        } 
        else {
            // The off path always disables the collider, then with MainSceneController present
            // hides both dialogs and removes the cover.
            targetCollider.enabled = false;
            if ( SingletonMonoBehaviour<MainSceneController>.Instance != null && this.isDisabledAllDialog() ){	SingletonMonoBehaviour<MainSceneController>.Instance.TurnOffCover(); }
        }
    }

    /// <summary>
    /// ダイアログを閉じる
    /// </summary>
    public void CloseDialog() {
        // Requires isAbleToClose. isClose true closes everything and marks the navigation as
        // ended. isClose false requests a new tip unless NavigationController's isTimer is set.
        if (this.isAbleToClose) {
            if (this.isClose) {
                if (UIButton.current != null) {
                    // Assumes the clicked button is a direct child of the dialog root, which is
                    // shrunk to zero and emptied.
                    GameObject dialogRootObj = UIButton.current.gameObject.transform.parent.gameObject;
                    // isAbleToClose is already true here, so the effect sets the scale to zero at
                    // once without waiting.
                    StartCoroutine(this.objPopUpEffect(dialogRootObj, 0f, .1f, false));
                    this.deleteContaints(dialogRootObj);
                }
                OffCamera();    // Dialogのカメラを外す
                gameObject.SearchChild(ConstTalkingDialog).SetActive(false);
                gameObject.SearchChild(ConstExplanationDialog).SetActive(false);
                SingletonMonoBehaviour<NavigationController>.Instance.SetIsNaviEnd(true);

                //Tips表示中に呼ばれた場合はisCloseがfalseのはずなので、Tips再開。
            }
            else if ( !SingletonMonoBehaviour<NavigationController>.Instance.isTimer ) {
                SingletonMonoBehaviour<NavigationController>.Instance.RandTips();
            }
        }

    }


    //deletePictの親Objにはnull化して、子供はそのままの状態に片してあげる
    /// <summary>
    /// Delete picture to parent.
    /// </summary>
    /// <param name="parentObj">Parent object.</param>
    private void deleteContaints(GameObject parentObj) {
        //サドルタイプの場合                                  FacePictureObj
        if (parentObj.SearchChild("FacePicture") != null) {
            parentObj.SearchChild("FacePicture").GetComponent<UI2DSprite>().sprite2D = null;
            //吹き出し消えるときに中身は空にして
            //一つのObjにラベルは複数あり得るので、
            UILabel[] labels = parentObj.GetComponentsInChildren<UILabel>();
            // GetComponentsInChildren without arguments skips inactive objects, so labels under an
            // inactive child, such as a hidden NamePlate, keep their text.
            foreach (UILabel label in labels) {
                label.text = string.Empty;
            }
        }
        //emlainタイプの場合                                    ExplanPicture
        if( parentObj.SearchChild("ExplainPicture") != null) {
            parentObj.SearchChild("ExplainPicture").GetComponent<UI2DSprite>().sprite2D = null;
        }
    }
    #endregion
    #endregion
}
