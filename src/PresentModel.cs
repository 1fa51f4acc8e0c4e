/*
 * Wraps the present list and present receive web API calls and keeps the device's copy of present
 * data in step with them. Each API method builds a new controller, attaches the caller's callback
 * as RequestMethod and passes it to WebApiController.Instance.StartApi. The receive callback
 * stores the controller's IDLIST in receivedIdList, which GetLastReceiverdPresentIdList returns.
 * RefreshLocalPresent replaces the stored L_PRESENT rows, and ReceiveLocalPresent writes the
 * granted items and then deletes the received presents' rows.
 */
using System.Collections.Generic;
using BrireFen.WebApi;
using UnityEngine;

public class PresentModel
{
    /// <summary>
    /// Replaced by a new controller on every GetPresentListApi call.
    /// </summary>
    private BrireFen.WebApi.GetPresentListAPIController getPresentListApi;
    private BrireFen.WebApi.ReceivePresentAPIController receivePresentApi;
    /// <summary>
    /// Null until a receive callback has run; afterwards holds the IDLIST of the latest response,
    /// whether it succeeded or failed.
    /// </summary>
    private List<BrireFen.WebApi.ID_LIST> receivedIdList;

    public PresentModel()
    {
    }

    /// <summary>
    /// プレゼントリストAPI
    /// </summary>
    public void GetPresentListApi(System.Action onResultAction)
    {
        this.getPresentListApi = new GetPresentListAPIController();
        getPresentListApi.RequestMethod = () =>
        {
            // The callback runs without checking any result flag of the list response.
            onResultAction();
        };
        WebApiController.Instance.StartApi(getPresentListApi);
    }

    /// <summary>
    /// プレゼント受け取りAPI
    /// </summary>
    /// <remarks>1件のプレゼントを受け取ります</remarks>
    public void ReceivePresentApi(int presentId, System.Action completeReceiveAction, System.Action notReceiveAction)
    {
        // Wraps the single id in a one-element list so both overloads share the same request path.
        var presentIdList = new List<int>();
        presentIdList.Add(presentId);
        this.ReceivePresentApi(presentIdList, completeReceiveAction, notReceiveAction);
    }

    /// <summary>
    /// プレゼント受け取りAPI
    /// </summary>
    /// <remarks>複数のプレゼントを受け取ります</remarks>
    public void ReceivePresentApi(List<int> presentIdList, System.Action completeReceiveAction, System.Action notReceiveAction)
    {
        // The field is overwritten here, and the callback below reads the field rather than a
        // local, so it sees whichever controller this method assigned last.
        receivePresentApi = new ReceivePresentAPIController(presentIdList);

        receivePresentApi.RequestMethod = () => 
        {
            // Both branches store IDLIST; only the callback chosen depends on ISSUCCESS.
            if (receivePresentApi.ISSUCCESS) {
                receivedIdList = receivePresentApi.IDLIST;
                completeReceiveAction();
            }
            else {
                receivedIdList = receivePresentApi.IDLIST;
                notReceiveAction();
            }
        };
        WebApiController.Instance.StartApi(receivePresentApi);
    }

    /// <summary>
    /// プレゼントリストデータの上書き（端末保存）
    /// </summary>
    public void RefreshLocalPresent(List<BrireFen.WebApi.L_PRESENT> presentList)
    {
        // Deleting every stored L_PRESENT row before writing makes the given list a full
        // replacement rather than a merge.
        LocalDataController.DeleteData<BrireFen.WebApi.L_PRESENT>();
        LocalDataController.SetData(presentList);
    }

    /// <summary>
    /// プレゼントを受け取り時の各データ上書き（端末保存）
    /// </summary>
    public void ReceiveLocalPresent(BrireFen.WebApi.U_STATUS uStatus, List<BrireFen.WebApi.ID_LIST> lPresentIDList, List<BrireFen.WebApi.L_BOOK> lBookList, List<BrireFen.WebApi.L_CARD> lCardList, List<BrireFen.WebApi.L_USER_AVATAR_ITEM> uAvatarItemList, List<BrireFen.WebApi.L_USER_AVATAR_BOOK> uAvatarBookList, List<BrireFen.WebApi.L_USER_AVATAR_MATERIAL> uAvatarMaterialList)
    {
        // Each group below is written only when it is non-null and non-empty, so a partial
        // response leaves the other local tables untouched.
        if (uStatus != null) {
            var m = new UserModel();
            m.SetLocalUserStatus(uStatus);
        }
        if (lCardList != null && lCardList.Count > 0) {
            var m = new CardModel();
            m.RegistUserCardList(lCardList);
            // Books are registered only inside the card branch, so a response with books but no
            // cards writes no books.
            if (lBookList != null && lBookList.Count > 0) {
                m.RegistUserBookList(lBookList);
            }
        }
        if (uAvatarItemList != null && uAvatarItemList.Count > 0) {
            var m = new AvatarItemModel();
            // Avatar books are passed along only with avatar items; avatar books without items are
            // ignored.
            if (uAvatarBookList != null && uAvatarBookList.Count > 0) {
                m.RegistAvatarItem(uAvatarItemList, uAvatarBookList);
            }
            else {
                m.RegistAvatarItem(uAvatarItemList);
            }
        }
        if (uAvatarMaterialList != null && uAvatarMaterialList.Count > 0) {
            var m = new AvatarMaterialModel();
            m.RegistAvatarMaterial(uAvatarMaterialList);
        }

        //ローカルデータから除去
        var removeWhere = new SqlCondition();
        var lPresentIDs = new List<int>();
        // Collects each entry's ID into an int array for the ID condition. For example, entries
        // with IDs 3 and 7 give the array {3, 7}, and the delete targets those two present rows.
        foreach (var lp in lPresentIDList)
        {
            lPresentIDs.Add(lp.ID);
        }
        removeWhere.Where("ID", lPresentIDs.ToArray());
        LocalDataController.DeleteData<BrireFen.WebApi.L_PRESENT>(removeWhere);
    }

    /// <summary>
    /// プレゼントリストを端末データから取得
    /// </summary>
    public List<BrireFen.WebApi.L_PRESENT> GetLocalPresentList()
    {
        var presentSqlWhere = new SqlCondition();
        // Only rows whose ENABLE column is 1 are returned.
        presentSqlWhere.Where("ENABLE", 1);
        var presentList = LocalDataController.GetData<BrireFen.WebApi.L_PRESENT>(presentSqlWhere);
        return presentList;
    }

    /// <summary>
    /// 最後に受け取ったPresentIdのリストを取得
    /// </summary>
    /// <returns></returns>
    public List<BrireFen.WebApi.ID_LIST> GetLastReceiverdPresentIdList()
    {
        return this.receivedIdList;
    }
}
