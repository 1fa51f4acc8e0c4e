/*
 * Holds the title and close-button references of a web view dialog, caching the Title and
 * CloseButton descendants in Awake. InitView must run after Awake; it fills both with localized
 * text from CommonText. A lookup that returns null or empty leaves the existing text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WebViewDialogView : ArcMonoBehaviour
{
		private const string Path_Title = "Title";
		private const string Path_CloseButton = "CloseButton";
		private const string Path_Label = "Label";

	public GameObject closeButtonObj { get; set; }
	
    private GameObject backgroundObj;
    private GameObject titleLabelObj;

	public void Awake(){
		this.titleLabelObj 		= gameObject.SearchChild (Path_Title);
		this.closeButtonObj 	= gameObject.SearchChild (Path_CloseButton);
	}

	public void SetTitleLabel( string text ){
		UILabel label = this.titleLabelObj.GetComponent <UILabel> ();
		if (label != null) {
			label.text = text;
		}
	}
	public void SetCenterButtonLabel( string text ){
		// The caption label is the close button's descendant named Label. A missing child makes
		// this call throw before the null check.
		UILabel label = this.closeButtonObj.SearchChild ( Path_Label ).GetComponent <UILabel> ();
		if (label != null) {
			label.text = text;
		}
	}

	public IEnumerator InitView(){
				
		#region 翻訳
		
		// Title
		string titleLabel = CommonText.Get ("Notice");
		if( !string.IsNullOrEmpty( titleLabel ) ){
			this.SetTitleLabel ( titleLabel );
		}

		// 閉じる
		string okButtonLabel = CommonText.Get ("OkButtonText");
		if( !string.IsNullOrEmpty( okButtonLabel ) ){
			this.SetCenterButtonLabel ( okButtonLabel );
		}

		#endregion

		// The coroutine never yields a frame, so StartCoroutine runs it to completion in the
		// calling frame.
		yield break;
	}


}
