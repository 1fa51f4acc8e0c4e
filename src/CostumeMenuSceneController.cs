using UnityEngine;
using System.Collections;
using BrireFen.WebApi;

public class CostumeMenuSceneController : SceneController
{

	private int userId;
	private CostumeMenuView costumeMenuView;

	void Start()
	{
		// Runs the button check as a coroutine so it can wait a frame before reading local data
		// and the attached view.
		StartCoroutine(CheckChangeCharacterButton());
	}

	public override void InitializeScene()
	{
		Log4u.Log("@@@@__================ START CostumeMenuSceneController ================");
	}

	/// <summary>
	/// キャラクター変更ボタン判定処理
	/// </summary>
	private IEnumerator CheckChangeCharacterButton()
	{
		// Waits one frame before the status and avatar rows are read and the view is fetched.
		yield return 0;

		var userStatus = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>();
		// Uses the first status row's user id, so at least one status row must exist.
		userId = userStatus[0].USERID;
		costumeMenuView = this.gameObject.GetComponent<CostumeMenuView>();

		bool isActive = false;
		Log4u.CheckRapTime("CostumeMenuSceneController#L_USER_AVATAR()　開始");
		var condition = new SqlCondition();
		condition.Where("USER_ID", userId);
		condition.OrderBy("CHARACTER_ID");
		// Avatar rows come sorted by character id, so the loop below only compares each row with
		// the first row's character.
		var uAvatar = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR>(condition);
		Log4u.CheckRapTime("CostumeMenuSceneController#L_USER_AVATAR()　完了");


		// Needs at least one avatar row. The loop stops at the first different character, so
		// charaCnt ends at 1 or 2: ids 3,3,5 give 2 and turn the button on, while 3,3,3 leave it
		// at 1.
		int checkChara = uAvatar[0].CHARACTERID;
		int charaCnt = 1;
		foreach (var data in uAvatar)
		{
			if (checkChara !=  data.CHARACTERID)
			{
				charaCnt ++;
				checkChara = data.CHARACTERID;
				break;
			}
		}

		if (charaCnt > 1)
		{
			isActive = true;
		}
		// The change-character button is shown only when the user has avatars for at least two
		// characters.
		costumeMenuView.isActiveChangeCharacter(isActive);

		Log4u.CheckRapTime("CostumeMenuSceneController#CheckChangeCharacterButton()　完了");

	}

	/// <summary>
	/// Back only writes a log entry; it changes no scene.
	/// </summary>
	public override void OnBackButtonClick()
	{
		//暫定対応
		Log4u.CheckRapTime("メインロードボタン押下　暫定対応押下されました.",true);
	}
	public void OnCostumeChangeButtonClick()
	{
		Log4u.CheckRapTime("着せ替えボタン押下　暫定対応押下されました.",true);
		// Each button handler logs its press, then has the shared MainSceneController switch to
		// the scene named here.
		MainSceneController.Instance.ChangeScene("CostumeChange");
	}
	public void OnCostumeCharacterChangeButtonClick()
	{
		Log4u.CheckRapTime("キャラクター変更ボタン押下　暫定対応押下されました.",true);
		MainSceneController.Instance.ChangeScene("CostumeCharacterChange");
	}
	public void OnCostumeEnhanceButtonClick()
	{
		Log4u.CheckRapTime("衣装合成ボタン押下　暫定対応押下されました.",true);
		MainSceneController.Instance.ChangeScene("CostumeEnhance");
	}
	public void OnCostumeBookButtonClick()
	{
		Log4u.CheckRapTime("衣装図鑑ボタン押下　暫定対応押下されました.",true);
		MainSceneController.Instance.ChangeScene("CostumeBook");
	}
	public void OnCostumeRecycleButtonClick()
	{
		Log4u.CheckRapTime("衣装リサイクルボタン押下　暫定対応押下されました.",true);
		MainSceneController.Instance.ChangeScene("CostumeRecycle");
	}
	public void OnCostumeBoxButtonClick()
	{
		Log4u.CheckRapTime("衣装ボックスボタン押下　暫定対応押下されました.",true);
		MainSceneController.Instance.ChangeScene("CostumeBox");
	}
	public void OnCostumeMaterialBoxButtonClick()
	{
		Log4u.CheckRapTime("素材一覧ボタン押下　暫定対応押下されました.",true);
		MainSceneController.Instance.ChangeScene("CostumeMaterialBox");
	}


}
