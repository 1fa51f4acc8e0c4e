/*
 * Runs the friend menu. Start binds the four menu buttons found by name to the view and starts its
 * InitLoad coroutine. Each button handler writes the static FriendListView.TargetMode before
 * changing scene, because the FriendList scene reads that mode while loading to decide which
 * friends to show.
 */
using System;
using System.Collections.Generic;
using BrireFen;
using BrireFen.WebApi;
using BrireFen.Dialog;
using UnityEngine;

public class FriendMenuSceneController : SceneController
{
    public const string SepalatorChar = "_";

    public struct ResourceName
    {
        public const string UIBackground = "_UI_Background";
        public const string UIButtonMenu = "_UI_Button_Menu";
    }
    private const string UiAssetPath = "UIParts";
    public FriendMenuView FriendMenuViewInstance;

    private Dictionary<string, UnityEngine.Object> resourceDic;

    #region 初期化

    // Use this for initialization
    void Start()
    {
        FriendMenuViewInstance.FriendApplyButton = gameObject.SearchChild("FriendApplyButton");
        FriendMenuViewInstance.FriendListButton = gameObject.SearchChild("FriendListButton");
        FriendMenuViewInstance.FriendSearchButton = gameObject.SearchChild("FriendSearchButton");
        FriendMenuViewInstance.FriendReservationButton = gameObject.SearchChild("FriendReservationButton");
        StartCoroutine(FriendMenuViewInstance.InitLoad());


    }

    #endregion


    public override void InitializeScene()
    {
        base.InitializeScene();
        // Resets the shared mode to List on arrival, so a mode left by an earlier screen does not
        // carry into the next list.
        FriendListView.TargetMode = FriendMode.List;
    }
    public override void FinalizeScene()
    {
    }

    private bool isBackButton = false;

    public override void OnBackButtonClick()
    {
        if (!isBackButton)
        {
            isBackButton = true;
            // If ChangeScene fails, the latch is released so back can be pressed again.
            if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("MyRoom")) isBackButton = false;
        }
    }


    public void OnFriendListButtonClick()
    {
        FriendListView.TargetMode = FriendMode.List;
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("FriendList");
    }
    public void OnFriendApplyButtonClick()
    {
        FriendListView.TargetMode = FriendMode.Apply;
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("FriendList");
    }

    public void OnFriendFriendReservationButtonClick()
    {
        FriendListView.TargetMode = FriendMode.Reservation;
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("FriendList");
    }

    public void OnFriendSearchButtonClick()
    {

        // Search sets its own mode but opens FriendSearch instead of FriendList.
        FriendListView.TargetMode = FriendMode.Search;
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("FriendSearch");
    }
    public void OnStageSelectButtonClick()
    {
        FriendListView.TargetMode = FriendMode.StageSelect;
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("FriendList");
    }
    public void OnMainLoadButtonClick()
    {
        // Application.LoadLevel loads a whole Unity scene by name rather than switching screens
        // through MainSceneController.
        Application.LoadLevel("Main");
    }
    public void OnLoadButtonClick() {
        Application.LoadLevel("Load");
    }
}
