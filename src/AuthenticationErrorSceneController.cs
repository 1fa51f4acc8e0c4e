/*
 * When the player presses OK, drops every local table and view through LocalDataController and
 * then loads the Title scene, so the next run starts without local data.
 */
using UnityEngine;

/// <summary>
/// 認証エラーのメッセージが返却された際にはローカルのセーブデータを削除してタイトルに遷移する
/// </summary>
public class AuthenticationErrorSceneController : SceneController
{
    SettingModel settingModel;
    public AuthenticationErrorView authenticationErrorView;
    // Use this for initialization
    void Start()
    {
    }

    public override void FinalizeScene()
    {
        Log4u.Log("SettingSceneController::FinalizeScene", LogErrorLevel.DEBUG);

    }

    public void OnOkButton()
    {        
        deleteLocalData();
        Application.LoadLevel("Title");
    }

    void deleteLocalData()
    {
        LocalDataController.DropTableAll();
        LocalDataController.DropViewAll();
    }

}
