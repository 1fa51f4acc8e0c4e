/*
 * Downloads the asset bundles listed by the server and records each one in the local SQLite table.
 * Start requests the master list through the web API, and its callback StartAssetBundle stores
 * that list in listDatas and launches LoadListInsert. LoadListInsert compares the list with the
 * stored rows, writes new or changed entries, then starts StartDownLoad. StartDownLoad fetches
 * every row still marked IS_DOWNLOAD 0, writes it to persistent storage and flags it, showing
 * progress either in a message dialog (isTutorial 1) or in on-screen labels. On success it sets
 * the end status and destroys its own GameObject; on an error it shows a dialog whose button
 * returns to the Title scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using BrireFen.Dialog;
using BrireFen.WebApi;
using UnityEngine;

public class AssetBundleLoading : ArcMonoBehaviour
{
    /// <summary>
    /// Negative codes shown after the failure text in errorDialog; the code is chosen by matching
    /// substrings of the error message.
    /// </summary>
    private enum ErorrCode
    {
        Erorr_404 = -1,
        Erorr_500 = -2,
        Erorr_CheckSum = -3,
        Erorr_TimeOut = -4,
        Erorr_NetError = -5,
        Erorr_Other = -6
    }

    private GetMasterAssetBundleAPIController masterAssetBundle;

    private List<L_ASSET_BUNDLE_LIST> listDatas;

    /// <summary>
    /// Overall percentage, recomputed by GetAllProgress on each call.
    /// </summary>
    private int downloadAllProgress;

    private float downloadProgress;

    private int totalDownLoadCount;

    /// <summary>
    /// Set only when StartDownLoad finishes without error; read by IsEndStatus.
    /// </summary>
    private bool isStatus;

    /// <summary>
    /// Base URL; each row's ASSETBUNDLEPATH is appended to it with no separator added.
    /// </summary>
    public string AssetBundleUrl;

    private BasicDialogController messegeDialog;

    private string statusMessage = string.Empty;

    /// <summary>
    /// 1-based index of the file being downloaded, shown as "n/total"; incremented after each
    /// successful write.
    /// </summary>
    private int nowDownLoadCount = 1;

    /// <summary>
    /// 1 selects the message-dialog display; any other value uses the balloon and loading labels.
    /// </summary>
    public int isTutorial;

    /// <summary>
    /// When false before the download starts, no dialog is created and nothing is cleaned up at the
    /// end.
    /// </summary>
    private bool isVisibleDialog = true;

    private GameObject Hukidashi;

    private GameObject HukidashiLabel;

    private GameObject LoadingLabel;

    private string loadingMessage = "データ更新中";

    private string connectMessage = "更新データのダウンロード中";

    private string connetcMessage2 = "\n\n※3G回線では、しばらく時間が掛かることがあります。通信状況の良いところでプレイしてください。データが破損する可能性がございます。※";

    private string connetcMessage3 = "※通信状況の良いところでプレイしてください。※";

    private void Start()
    {
        Log4u.Log("AssetBundle_Start", LogErrorLevel.DEBUG);

        statusMessage = string.Empty;

        if (isTutorial == 1)
        {
            // messegeDialog is only created in StartDownLoad, which runs after this, so this call
            // does nothing at Start time.
            setMessageDialog(statusMessage);
        }

        int platformType = SingletonMonoBehaviour<WebApiController>.Instance.PlatformType;

        masterAssetBundle = new GetMasterAssetBundleAPIController(platformType, isTutorial);

        // StartAssetBundle reads LASSETBUNDLELIST from this controller, so it is registered before
        // StartApi sends the request.
        masterAssetBundle.RequestMethod = StartAssetBundle;

        SingletonMonoBehaviour<WebApiController>.Instance.StartApi<GetMasterAssetBundleAPIResponse>(masterAssetBundle, true, false);

    }

    private void StartAssetBundle()
    {
        Log4u.Log("AssetBundle_StartAssetBundle", LogErrorLevel.DEBUG);

        listDatas = masterAssetBundle.LASSETBUNDLELIST;

        StartCoroutine(LoadListInsert());

    }

    /// <summary>
    /// アセットバンドル情報の差分とってくる
    /// </summary>
    /// <returns></returns>
    private IEnumerator LoadListInsert()
    {

        Log4u.Log("AssetBundle_LoadListInsert", LogErrorLevel.DEBUG);

        List<L_ASSET_BUNDLE_LIST> Insert_list = new List<L_ASSET_BUNDLE_LIST>();
        
        List<L_ASSET_BUNDLE_LIST> sqlite_list = LocalDataController.GetData<L_ASSET_BUNDLE_LIST>();
        
        int Listcount = 0;

        bool is_insert = false;

        int seelect_count = 0;

        // Stored rows keyed by bundle name; Add throws if two stored rows share a name.
        Dictionary<string, L_ASSET_BUNDLE_LIST> AssetListDic = new Dictionary<string, L_ASSET_BUNDLE_LIST>();

        // Sqliteにあるやつを全部物持ってくる
        foreach (var  Dbdata in sqlite_list)
		{
			AssetListDic.Add(Dbdata.ASSETBUNDLENAME,Dbdata);
			// seelect_count is shared by all three loops, so the coroutine yields one frame after
			// every ten items in total, spreading the work over frames.
			if (seelect_count == 10)
			{
				seelect_count = 0;
				yield return 0;
			}
			seelect_count++;
        }
        
        foreach (var List in listDatas)
        {
            Listcount++;

            is_insert = true;

            #region 分割読み込み
            if (seelect_count == 10)
            {
                seelect_count = 0;
                yield return 0;
            }
            seelect_count++;
            #endregion 分割読み込み

            // The loop stops at the first server entry whose name is already stored, so only
            // entries before it are collected. Example: with server names A, B, C and only B
            // stored, A is collected and C is never reached.
            if (AssetListDic.ContainsKey(List.ASSETBUNDLENAME))
            {
               is_insert = false;
               break;
            }

            if (is_insert)
            {
                // Entries with DELETETYPE 1 are marked as downloaded, so StartDownLoad's
                // IS_DOWNLOAD 0 query skips them.
                if (List.DELETETYPE == 1)
                {
                    List.ISDOWNLOAD = 1;
                }
                Insert_list.Add(List);
            }


            // Extra frame yield every 100 server entries, on top of the ten-item yield.
            if (Listcount % 100 == 0)
            {
                yield return null;
            }
        }

        if (Insert_list.Count != 0)
        {
            // Writes the entries collected above; the second pass below may write some of them
            // again.
            LocalDataController.SetData(Insert_list);
        }

        Listcount = 0;
        List<L_ASSET_BUNDLE_LIST> tmpLAssetBundle = new List<L_ASSET_BUNDLE_LIST>();
        foreach (var List in listDatas)
        {
            Listcount++;
            
            is_insert = true;

            #region 分割読み込み
            if (seelect_count == 10)
            {
                seelect_count = 0;
                yield return 0;
            }
            seelect_count++;
            #endregion 分割読み込み

            L_ASSET_BUNDLE_LIST aseetdata;

			AssetListDic.TryGetValue(List.ASSETBUNDLENAME, out aseetdata);

            // Same name and same version: only a changed path is written, by updating the stored
            // row so its existing IS_DOWNLOAD flag is kept. A new name or a different version
            // writes the server entry as it is, apart from the DELETETYPE rule.
            if (aseetdata != null && List.VERSION == aseetdata.VERSION)
            {
                if (List.ASSETBUNDLEPATH != aseetdata.ASSETBUNDLEPATH)
                {
                    aseetdata.ASSETBUNDLEPATH = List.ASSETBUNDLEPATH;
                    tmpLAssetBundle.Add(aseetdata);
                }
            }
            else
            {
                if (List.DELETETYPE == 1)
                {
                    List.ISDOWNLOAD = 1;
                }
                tmpLAssetBundle.Add(List);
            }
            
            if (Listcount % 100 == 0)
            {
                yield return null;
            }
        }

        // Written even when the list is empty.
        LocalDataController.SetData(tmpLAssetBundle);

        // Chained here so downloading starts only after the table has been brought up to date.
        StartCoroutine(StartDownLoad());
    }

    private IEnumerator StartDownLoad()
    {
        bool is_error = false;

        SqlCondition condition = new SqlCondition();

        condition.Where("IS_DOWNLOAD", 0);
        
        // Only rows not yet downloaded; this count is the denominator of the n/total display.
        List<L_ASSET_BUNDLE_LIST> sqlite_list = LocalDataController.GetData<L_ASSET_BUNDLE_LIST>(condition);

        this.totalDownLoadCount = sqlite_list.Count;

        if (this.isVisibleDialog && isTutorial == 1) {
            // Created only in tutorial mode while the dialog is visible; the end of this method
            // closes it on success.
            this.messegeDialog = CommonDialogs.CreateMessageDialogMedium(this.loadingMessage, string.Empty, false);
        }

        if (0 != this.totalDownLoadCount)
        {
            if (isTutorial != 1)
            {
                SetDownLoadAttention();
            }

            using (List<L_ASSET_BUNDLE_LIST>.Enumerator enumerator = sqlite_list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    L_ASSET_BUNDLE_LIST List = enumerator.Current;

                    Log4u.Log(AssetBundleUrl + List.ASSETBUNDLEPATH, LogErrorLevel.DEBUG);

                    // Checked again for each row, in addition to the query filter.
                    if (List.ISDOWNLOAD == 0)
                    {
                        this.downloadProgress = -1f;

                        float Timeout = 0;
                        
                        Timeout = Time.time;
                        
                        using (WWW www = new WWW(this.AssetBundleUrl + List.ASSETBUNDLEPATH))
                        {
                           

                            // Polls once per frame until the request completes or an error is
                            // flagged.
                            while (!www.isDone && !is_error)
                            {
                                if (Application.internetReachability == NetworkReachability.NotReachable)
                                {
                                    is_error = true;
                                    if (errorDialog("NetError")) yield break;
                                }
                                    
                                // Measures time since the last progress change, not since the
                                // request began, because Timeout is reset whenever progress moves.
                                // Example: if progress stays at 0.4 from time 10 to 40.5, the
                                // difference exceeds 30 and a TimeOut error is raised.
                                if ( Time.time - Timeout > 30.0f)
                                {
                                    is_error = true;

                                    if (errorDialog("TimeOut")) yield break;
                                }

                                if (!is_error)
                                {
                                    if (this.downloadProgress != www.progress)
                                    {

                                        this.downloadProgress = www.progress;

                                        if (isTutorial == 1)
                                        {
                                            // Example: the second of five files at progress 0.374
                                            // shows "2/5 (37%)" below the heading text; the int
                                            // cast truncates.
                                            statusMessage = connectMessage + "\n" + nowDownLoadCount + "/" + totalDownLoadCount + " (" + (int)(downloadProgress * 100) + "%)" + connetcMessage2;
                                            setMessageDialog(statusMessage);
                                        }
                                        else
                                        {
                                            statusMessage = nowDownLoadCount + "/" + totalDownLoadCount + "\n" + "(" + (int)(downloadProgress * 100) + "%)";
                                            SetDownLoadInfo(statusMessage);
                                        }
                                        Timeout = Time.time;
                                    }
                                }
                                yield return 0;
                            }

                            // A transport error ends the coroutine through errorDialog; with no
                            // error the bytes are written to persistentDataPath as the bundle name
                            // plus ".pack".
                            if (null != www.error)
                            {
                                if (errorDialog(www.error)) yield break;
                            }
                            else if (!is_error)
                            {
                                string path = Application.persistentDataPath + "/" + List.ASSETBUNDLENAME + ".pack";

                                File.WriteAllBytes(path, www.bytes);

                                // The flag is saved for each file, so a later IS_DOWNLOAD 0 query
                                // does not return this row again.
                                List.ISDOWNLOAD = 1;
                                LocalDataController.SetData(List);
                                nowDownLoadCount++;
                            }
                        }
                    }
                }
            }
        }

        Log4u.Log("@@_AssetBundle 終了", LogErrorLevel.DEBUG);

        // Only reached with is_error false, because every error path above leaves through yield
        // break.
        if (!is_error)
        {
            this.isStatus = true;

            if (this.isVisibleDialog)
            {
                if (isTutorial == 1)
                {
                    this.messegeDialog.CloseDialog();
                }
                else
                {
                    SetOffLoadingInfo();
                }
                this.isVisibleDialog = false;
            }

            // Removes this loader's GameObject once all files are stored.
            Destroy(gameObject);
        }
    }

    public int GetAllProgress()
    {
        // nowDownLoadCount starts at 1 and counts up after each finished file, so the result goes
        // above 100 at the end. Example: a total of 4 gives 25 before the first file completes and
        // (int)(5f/4*100) = 125 after all four.
        if (nowDownLoadCount == 0 || totalDownLoadCount == 0)
        {
            return 0;
        }

        downloadAllProgress = (int)(((float)nowDownLoadCount / totalDownLoadCount) * 100);

        return downloadAllProgress;
    }

    public float GetProgress()
    {
        return downloadProgress;
    }

    public bool IsEndStatus()
    {
        return isStatus;
    }

    /// <summary>
    /// エラーダイアログを表示
    /// </summary>
    /// <param name="error_messege"></param>
    private bool errorDialog(string error_messege)
    {
        if (messegeDialog != null)
        {
            messegeDialog.CloseDialog();
            messegeDialog = null;
        }
        SingletonMonoBehaviour<NavigationController>.Instance.HideTips();
        // Never set to false, so every call shows the dialog and returns true, and each caller
        // ends its coroutine.
        bool is_err404 = true;

        // Overwritten by every branch below.
        string ErrorMsg = 0.ToString();

        //**404	：　ファイルが見つかりません　−１
        if (error_messege.IndexOf("404") != -1)
        {
            ErrorMsg = ((int)ErorrCode.Erorr_404).ToString();
        }
        //**500	：　サーバー上でエラー −2
        else if (error_messege.IndexOf("500") != -1)
        {
            ErrorMsg = ((int)ErorrCode.Erorr_500).ToString();
        }
        //**CRC : チェックサムエラー −3
        else if (error_messege.IndexOf("CRC Mismatch") != -1)
        {
            ErrorMsg = ((int)ErorrCode.Erorr_CheckSum).ToString();
        }
        //**ネットエラー -5
        else if (error_messege.IndexOf("NetError") != -1) 
        {
            ErrorMsg = ((int)ErorrCode.Erorr_NetError).ToString();
        }
        //**タイムアウト -4
        else if (error_messege.IndexOf("TimeOut") != -1)
        {
            ErrorMsg = ((int)ErorrCode.Erorr_TimeOut).ToString();
        }
        else
        {
            ErrorMsg = ((int)ErorrCode.Erorr_Other).ToString();
            ErrorMsg += "(" + error_messege + ")";
            is_err404 = true;
        }

        //ダイアログを表示
        if (is_err404)
        {
            Log4u.Log("@@_error_messege = " + error_messege, LogErrorLevel.DEBUG);
            string messeg = "ダウンロードに失敗しました。" + "エラーコード：" + ErrorMsg;

            // The only button loads the Title scene, abandoning the download.
            CommonDialogs.CreateOneButtonDialogMedium(string.Empty, messeg, CommonText.Get("OK"), () => { Application.LoadLevel("Title"); });
        }
        return is_err404;
    }

    /// <summary>
    /// ダイアログの表示更新
    /// </summary>
    /// <param name="MeesgeText"></param>
    private void setMessageDialog(string MeesgeText)
    {
        // Skips updates when the dialog is hidden or was never created.
        if (this.isVisibleDialog && this.messegeDialog != null)
        {
            this.messegeDialog.SetMessageLabelAll(MeesgeText);
        }
    }
    public void SetVisibleDialog(bool isVisible)
    {
        this.isVisibleDialog = isVisible;
    }

    /// <summary>
    /// ローディング情報表示
    /// </summary>
    /// <param name="data"></param>
    void SetDownLoadInfo(string data)
    {
        // Finds the balloon and its label on first use and activates it; later calls reuse the
        // cached label.
        if (HukidashiLabel == null)
        {
            Hukidashi = GameObject.Find("Miku_Logo").SearchChild("Hukidashi");
            Hukidashi.SetActive(true);

            HukidashiLabel = Hukidashi.SearchChild("HukidashiLabel");
        }
        HukidashiLabel.GetComponent<UILabel>().text = data;
    }

    /// <summary>
    /// 注意
    /// </summary>
    void SetDownLoadAttention()
    {
        // Looked up once and cached; the text is replaced on every call.
        if (LoadingLabel == null)
        {
            LoadingLabel = GameObject.Find("LoadingLabel");
            LoadingLabel.SetActive(true);
        }
        LoadingLabel.GetComponent<UILabel>().text = connetcMessage3;
    }

    /// <summary>
    /// 終了時にメッセージ色々を消す
    /// </summary>
    void SetOffLoadingInfo()
    {
        // Looks the objects up again if they were never cached, for example when nothing needed
        // downloading and no progress was shown.
        if (Hukidashi == null)
        {
            Hukidashi = GameObject.Find("Miku_Logo").SearchChild("Hukidashi");
        }

        Hukidashi.SetActive(false);

        if (LoadingLabel == null)
        {
            LoadingLabel = GameObject.Find("LoadingLabel");
        }
        LoadingLabel.GetComponent<UILabel>().text = string.Empty;

    }

}
