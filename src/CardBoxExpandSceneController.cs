/*
 * Runs the card box expansion screen. On start it loads three dialog sprites one after another. It
 * then fills the description and the button labels from the first local status row. Pressing OK
 * adds purchased and free stones, then either shows the failed dialog or sends the expand request.
 * That request's callback turns the returned error code into a result value for the view. Cancel
 * and back both return to CardMenu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen.WebApi;
using BrireFen.AssetBundleSystem;
public class CardBoxExpandSceneController : SceneController
{
    //Viewリファレンス
    public CardBoxExpandView cardBoxExpandViewInstance = null;

    // Listning modelsより宣言一個ずつ作る大丈夫です
    public CardBoxExpandModel cardBoxExpandModelInstance = new CardBoxExpandModel();

    //API controller
    private ExpandCardBoxAPIController expandCardBoxAPIController = null;

    /// <summary>
    /// Local status rows. Only index 0 is read, so at least one row must exist. The callback
    /// reloads this list after the request.
    /// </summary>
    private List<BrireFen.WebApi.U_STATUS> _u_status = null;

    /// <summary>
    /// Purchased plus free stones, worked out on each OK press and passed to the request.
    /// </summary>
    private int quantityOfStoneYouHave = 0;

    /// <summary>
    /// Stones needed for one expansion. With a cost of 1, the request is only sent when the player
    /// holds at least one stone.
    /// </summary>
    private const int howMuchCostToExpand = 1;
    /// <summary>
    /// Set on the first OK press and cleared only by initLoad, so a second press never sends a
    /// second request here.
    /// </summary>
    public bool isButtonPressed = false;
    private bool isBackButton = false;
    
    /// <summary>
    /// Result values handed to DisplayConfirmDialog. The callback picks one from the server error
    /// code.
    /// </summary>
    const int success = 1;
    const int failed = 0;
    const int gotLimit = 2;
    const int plzDoRetry = 3;
    const int unknownErr = 9;

    void Start()
    {
        StartCoroutine(initLoad());
    }

    private IEnumerator initLoad()
    {
        Sprite image = null;

        // Each yield waits for the load to finish, so image holds that sprite before it is
        // assigned. image is reset to null between loads so one load's callback result cannot
        // carry over to the next.
        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_StripePanel_LL_Background", (Sprite r) => { image = r; }));
        gameObject.SearchChild("MessageWindow").GetComponent<UI2DSprite>().sprite2D = image;
        image = null;

        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Dialog_Button_Yes", (Sprite r) => { image = r; }));
        gameObject.SearchChild("ButtonOK").GetComponent<UI2DSprite>().sprite2D = image;
        image = null;

        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Dialog_Button_No", (Sprite r) => { image = r; }));
        gameObject.SearchChild("ButtonCancel").GetComponent<UI2DSprite>().sprite2D = image;


        _u_status = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>();
        // The CARDMAX of the first status row is formatted into the message text.
        gameObject.SearchChild("DescriptionLabel").GetComponent<UILabel>().text = CommonText.Get("CardBoxExpand_messageBefore", _u_status[0].CARDMAX.ToString());
        gameObject.SearchChild("ButtonOK").SearchChild("ButtonLabel").GetComponent<UILabel>().text = CommonText.Get("OK");
        gameObject.SearchChild("ButtonCancel").SearchChild("ButtonLabel").GetComponent<UILabel>().text = CommonText.Get("Cancel");

        isBackButton = false;
        SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();
        
        isButtonPressed = false;
    }

    public void CancelButtonPressed()
    {
        // Unlike the back button, this has no guard, so repeated presses each call ChangeScene.
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardMenu");
    }

    public void OKButtonPressed()
    {
        if (!isButtonPressed)
        {
            isButtonPressed = true;
            // Example: 0 purchased and 0 free gives 0, which is below the cost of 1, so the failed
            // dialog opens and no request is made.
            quantityOfStoneYouHave = _u_status[0].PURCHASESTONE + _u_status[0].FREESTONE;
            if (howMuchCostToExpand > quantityOfStoneYouHave)
            {
                cardBoxExpandViewInstance.DisplayConfirmDialog(failed, _u_status);
            }
            else
            {
                ExpandCardBoxAPI();
            }
        }
    }

    private void ExpandCardBoxAPI()
    {
        // The request carries the cost, the current card limit and the stone total taken at press
        // time. The callback is set before StartApi so it is in place when the request runs.
        expandCardBoxAPIController = new ExpandCardBoxAPIController(howMuchCostToExpand, _u_status[0].CARDMAX, quantityOfStoneYouHave);
        //APIにコールバック処理を追加
        expandCardBoxAPIController.RequestMethod = expandCardBoxAPICallBack;

        //リクエスト開始
        SingletonMonoBehaviour<WebApiController>.Instance.StartApi(expandCardBoxAPIController);
        SingletonMonoBehaviour<WebApiController>.Instance.DoApi();
    }

    private void expandCardBoxAPICallBack()
    {
        // Status is loaded again so the dialog gets the values as they are stored now, not those
        // read at start.
        _u_status = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>();
        // 0 maps to success, 104 to gotLimit and 110 to plzDoRetry. Any other code maps to
        // unknownErr.
        switch (expandCardBoxAPIController.ERRCODE)
        {
            case 0:
                cardBoxExpandViewInstance.DisplayConfirmDialog(success, _u_status);
                break;
            case 104:
                cardBoxExpandViewInstance.DisplayConfirmDialog(gotLimit, _u_status);
                break;
            case 110:
                cardBoxExpandViewInstance.DisplayConfirmDialog(plzDoRetry, _u_status);
                break;
            default:
                cardBoxExpandViewInstance.DisplayConfirmDialog(unknownErr, _u_status);
                break;
        }
    }

    public override void OnBackButtonClick()
    {
        if (!isBackButton)
        {
            // The flag blocks repeated back presses. If ChangeScene reports failure, the flag is
            // cleared so the player can try again.
            isBackButton = true;
            if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardMenu"))
            {
                isBackButton = false;
            }
        }
    }
}
