/*
 * Runs the present list screen. InitializeScene creates a hidden row template, waits for the view
 * to initialize and asks the model to fetch presents from the server. It then builds one row per
 * locally stored present in batches of ten, revealing each batch together. Rows are named by
 * position and present ID, so after a single or bulk receive deleteReceivedItemObj can destroy the
 * rows whose IDs the model reports as received, then re-lay out the table. isWaitInitEnd is
 * cleared once anything is shown, and isCompletedShowAll holds back bulk-receive cleanup until
 * every row exists. After a successful receive, the dialog's OK returns to MyRoom when no rows
 * remain.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen.WebApi;
using BrireFen.Dialog;

public class PresentListSceneController : SceneController
{
    PresentModel presentModel;
    List<BrireFen.WebApi.L_PRESENT> presentList;

    /// <summary>
    /// Batch size: rows are revealed in groups of this many as they are built.
    /// </summary>
    private int Const_DisplayCountPerPage = 10;

    public PresentListView PresentListViewInstance;

    List<BrireFen.WebApi.L_PRESENT> lPresentList; 

    GameObject presentListScrollViewObj;
    GameObject presentListTableObj;
    GameObject receiveItemBaseObj;
    GameObject receivedItemObj;
    /// <summary>
    /// Set only once every row has been built; bulk-receive cleanup waits on it.
    /// </summary>
    bool isCompletedShowAll = false;
    /// <summary>
    /// Blocks repeated back presses while a scene change is being requested.
    /// </summary>
    bool isBackButton = false;

    void Awake()
    {
        presentModel = new PresentModel();
    }

    public override void InitializeScene()
    {
        // Cleared when the first batch of rows or the empty message is shown.
        isWaitInitEnd = true;
        isCompletedShowAll = false;
        StartCoroutine(showPresentListScene());
    }

    public override void FinalizeScene()
    {
        // Removes every row under the table, so entering the scene again rebuilds the list from
        // scratch.
        Common.DeleteChildObject(presentListTableObj);
        SingletonMonoBehaviour<CommonRootController>.Instance.TurnOffOptionButton();
        isWaitInitEnd = false;
    }

    public override void OnOptionButtonClick()
    {
        AllReceiveAction();
    }

    public override void OnBackButtonClick()
    {
        if (!isBackButton)
        {
            // Released again only when ChangeScene refuses, so the user can retry.
            isBackButton = true;

            if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("MyRoom"))
            {
                isBackButton = false;
            }
        }
    }

    IEnumerator showPresentListScene()
    {
        // Must run first, because it locates the table and creates the hidden row template the
        // list is built from.
        InitObject();

        // View初期化
        yield return StartCoroutine(PresentListViewInstance.InitView());

        // Rows are built only after the server request reports back, from the list the model keeps
        // locally.
        Action apiResultHandler = () => {
            lPresentList = presentModel.GetLocalPresentList();
            StartCoroutine(createPresentObjectList(lPresentList));
        };

        presentModel.GetPresentListApi(apiResultHandler);
    }

    void InitObject()
    {
        SingletonMonoBehaviour<CommonRootController>.Instance.TurnOffOptionButton();

        presentListScrollViewObj = gameObject.SearchChild("ScrollView");
        presentListTableObj = presentListScrollViewObj.SearchChild("PresentListTable");

        // リソースを読み込み、必要なパラメータを設定してプレハブを生成
        GameObject origReceiveItemBaseObj = (GameObject)Resources.Load("Present/Prefabs/Hierarchy/0_ReceiveItemBaseObj");
        // Kept inactive, so every row cloned from it starts hidden until its batch is revealed.
        this.receiveItemBaseObj = Instantiate(origReceiveItemBaseObj, presentListTableObj);
        this.receiveItemBaseObj.SetActive(false);

        presentListScrollViewObj.SetActive(false);

        var receiveButtonObj = this.receiveItemBaseObj.SearchChild("ReceiveButton");
        // Wired on the template, so every cloned row carries the same click handler.
        Common.setButtonClickEvent(receiveButtonObj, new EventDelegate.Callback(OnClickReceiveButton));
    }

    IEnumerator createPresentObjectList(List<BrireFen.WebApi.L_PRESENT> lPresentList)
    {
        // プレゼントが存在したら順にプレゼントを表示する
        if (lPresentList != null && lPresentList.Count > 0)
        {
            PresentListViewInstance.SetPresentNumLabelText(lPresentList.Count);

            bool isFirstShow = true;
            int addCnt = 0;
            GameObject[] addObjList = new GameObject[Const_DisplayCountPerPage];

            for (int i = 1; i <= lPresentList.Count; i++)
            {
                addCnt++;

                BrireFen.WebApi.L_PRESENT lPresent = lPresentList[i - 1];

                // プレゼントゲットボタンのベースオブジェクトのインスタンス化
                addObjList[addCnt - 1] = Instantiate(this.receiveItemBaseObj, presentListTableObj);
                // The name is the 1-based position padded to four digits, plus the present ID; for
                // example, the 7th present with ID 123 becomes 0007_123_receiveItemObj. Deletion
                // relies on this suffix.
                addObjList[addCnt - 1].name = i.ToString("D4") + "_" + lPresent.ID + "_receiveItemObj";

                // Each row's view is initialized before the next one is cloned.
                yield return StartCoroutine(PresentListViewInstance.InitReceiveItemObject(addObjList[addCnt - 1], lPresent));

                // 指定した数の間隔でリスト更新
                if (addCnt >= Const_DisplayCountPerPage || i == lPresentList.Count)
                {
                    // With 23 presents, batches close at rows 10, 20 and 23. Only the first batch
                    // resets the scroll view to the top and turns on the option button that starts
                    // a bulk receive.
                    if (isFirstShow)
                    {
                        presentListScrollViewObj.GetComponent<UIScrollView>().contentPivot = UIWidget.Pivot.Top;
                        StartCoroutine(WaitResetPosition(true));

                        SingletonMonoBehaviour<CommonRootController>.Instance.TurnOnOptionButton();

                        isFirstShow = false;
                    }
                    else
                    {
                        StartCoroutine(WaitResetPosition(false));
                    }

                    presentListScrollViewObj.SetActive(true);

                    for (int j = 0; j < addObjList.Length; j++)
                    {
                        if (addObjList[j] != null)
                        {
                            addObjList[j].SetActive(true);
                        }
                    }

                    // Input may proceed once any rows are visible, while later batches keep
                    // loading.
                    isWaitInitEnd = false;

                    // 数のリセット
                    addCnt = 0;
                    addObjList = new GameObject[Const_DisplayCountPerPage];
                }
            }

            // 使い終わったデータの破棄
            Destroy(receiveItemBaseObj);

            // Final layout pass once all rows exist, keeping the current scroll position.
            StartCoroutine(WaitResetPosition(false));
            isCompletedShowAll = true;
        }
        // プレゼントがひとつも存在しない場合のメッセージイベント処理
        else
        {
            // For an empty list, a message is shown instead of rows and the option button stays
            // off.
            PresentListViewInstance.SetPresentNumLabelText(0);

            GameObject origNothingMessageObj = (GameObject)Resources.Load("Present/Prefabs/Hierarchy/NothingMessageObj");
            GameObject nothingMessageObj = Instantiate(origNothingMessageObj, presentListTableObj);
            nothingMessageObj.SetActive(true);

            yield return StartCoroutine(PresentListViewInstance.InitNothingMessageObj(nothingMessageObj));

            SingletonMonoBehaviour<CommonRootController>.Instance.TurnOffOptionButton();

            presentListScrollViewObj.GetComponent<UIScrollView>().contentPivot = UIWidget.Pivot.Center;

            Destroy(receiveItemBaseObj);

            StartCoroutine(WaitResetPosition(true));

            presentListScrollViewObj.SetActive(true);
            isWaitInitEnd = false;
        }
    }

    public IEnumerator deleteReceivedItemObj(bool isWaitingForAll)
    {
        // 全受け取りの場合は、リスト表示が完成するまで待つ
        if (isWaitingForAll)
        {
            // A bulk receive can finish while batches are still being built; waiting ensures rows
            // exist for every received ID before the search.
            while (!isCompletedShowAll)
            {
                yield return null;
            }
        }

        // IDs the model last reported as received; when the list is null, nothing is removed.
        List<BrireFen.WebApi.ID_LIST> idList = presentModel.GetLastReceiverdPresentIdList();

        if (idList != null)
        {
            Transform[] itemObjList = presentListTableObj.GetComponentsInChildren<Transform>();

            int deleteCount = 0;
            for (int i = 0, n = idList.Count; i < n; i++)
            {
                // Matching uses the _ID_receiveItemObj suffix: ID 12 matches
                // 0003_12_receiveItemObj but not 0003_112_receiveItemObj, because the underscore
                // before the ID is part of the pattern.
                Transform obj = System.Array.Find(itemObjList,
                                                  (Transform _obj) =>
                                                  {
                                                      return (_obj != null && _obj.name.EndsWith("_" + idList[i].ID.ToString() + "_receiveItemObj"));
                                                  });

                // 削除
                if (obj != null)
                {
                    Destroy(obj.gameObject);

                    deleteCount++;
                }
            }

            // The count label is adjusted by the number of rows actually found and destroyed,
            // which can be fewer than the IDs received.
            PresentListViewInstance.UpdatePresentNumLabelText(deleteCount);

            // After a bulk receive the list snaps back to the top; a single receive keeps the
            // current scroll.
            if (isWaitingForAll)
            {
                presentListScrollViewObj.GetComponent<UIScrollView>().contentPivot = UIWidget.Pivot.Top;

                StartCoroutine(WaitResetPosition(true));
            }
            else
            {
                StartCoroutine(WaitResetPosition(false));
            }
        }
        else
        {
            yield return null;
        }
    }

    IEnumerator WaitResetPosition(bool isReset)
    {
        // Waits for the end of the frame, so rows created, activated or destroyed during this
        // frame are settled before the table is laid out again.
        yield return new WaitForEndOfFrame();

        // UITable restacks the remaining rows; true then resets the scroll view to its start, and
        // false only recalculates its position.
        presentListTableObj.GetComponent<UITable>().Reposition();

        if (isReset)
        {
            presentListScrollViewObj.GetComponent<UIScrollView>().ResetPosition();
        }
        else
        {
            presentListScrollViewObj.GetComponent<UIScrollView>().UpdatePosition();
        }
    }

    #region プレゼント受け取りアクション

    void OnClickReceiveButton()
    {
        // The present ID comes from the ReceiveItemInfoComponent on the button that raised the
        // click.
        int id = UIButton.current.GetComponent<ReceiveItemInfoComponent>().presentId;

        // Both callbacks remove the rows the model reports as last received; only the dialog
        // differs.
        presentModel.ReceivePresentApi(id,
                                       () =>
                                       {
                                           this.StartCoroutine(this.deleteReceivedItemObj(false));
                                           this.showCompleteReceiveDialogAction();
                                       },
                                       () =>
                                       { 
                                           this.StartCoroutine(this.deleteReceivedItemObj(false));
                                           this.showNotReceiveDialogAction();
                                       });
    }

    void AllReceiveAction()
    {
        List<int> idList = new List<int>();

        // Calls the same API with an empty ID list; cleanup in both callbacks waits for the full
        // list before deleting rows.
        presentModel.ReceivePresentApi(idList,
                                       () =>
                                       {
                                           this.StartCoroutine(this.deleteReceivedItemObj(true));
                                           this.showCompleteReceiveDialogAction();
                                       },
                                       () => { 
                                           this.StartCoroutine(this.deleteReceivedItemObj(true));
                                           this.showNotReceiveDialogAction();
                                       });
    }

    void showCompleteReceiveDialogAction()
    {
        CommonDialogs.CreateOneButtonDialogMedium(string.Empty,
                                                  CommonText.Get("Present_Receive_Complete"),
                                                  CommonText.Get("OK"),
                                                  () =>
                                                  {
                                                      // Runs when the user taps OK: if no transform named
                                                      // with the _receiveItemObj suffix is left under the
                                                      // table, the scene returns to MyRoom.
                                                      Transform[] itemObjList = presentListTableObj.GetComponentsInChildren<Transform>();

                                                      if (itemObjList != null)
                                                      {
                                                          Transform obj = System.Array.Find(itemObjList,
                                                                                             (Transform _obj) =>
                                                                                             {
                                                                                                 return (_obj.name.EndsWith("_receiveItemObj"));
                                                                                             });

                                                          // 受け取り後にプレゼントが残っていなければ、マイルームシーンに戻る
                                                          if (obj == null)
                                                          {
                                                              SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("MyRoom");
                                                          }
                                                      }
                                                      // 一覧が取得できない場合も、マイルームシーンに戻る
                                                      else
                                                      {
                                                          SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("MyRoom");
                                                      }
                                                  });
    }

    void showNotReceiveDialogAction()
    {
        // A failure only informs the user; the list stays on screen.
        CommonDialogs.CreateOneButtonDialogMedium(string.Empty,
                                                  CommonText.Get("Present_Receive_Limit_Fail"),
                                                  CommonText.Get("OK"),
                                                  () => { });
    }

    #endregion
}
