/*
 * Holds one shared LoginModel that starts the login-bonus and rookie-bonus check requests through
 * WebApiController. It keeps each request controller in a property until the matching Clear method
 * nulls it. The rookie check is skipped when the locally stored user status marks that bonus done.
 */
using BrireFen.WebApi;
using System.Collections.Generic;

public class LoginModel
{
    private LoginModel() { }

    static LoginModel instance = null;

    /// <summary>
    /// ログインボーナス確認API
    /// </summary>
    public CheckLoginBonusAPIController CheckLoginBonusAPI { get; private set; }

    /// <summary>
    /// ルーキーボーナスprofileページ遷移、ログインボーナスページ遷移
    /// </summary>
    public CheckRookieBonusAPIController CheckRookieBonusAPI { get; private set; }

    /// <summary>
    /// このクラスの唯一のインスタンスを取得する。
    /// </summary>
    /// <returns>LoginModel のインスタンス</returns>
    public static LoginModel GetInstance()
    {
        // The object is created on the first call, and later calls return it, so all callers share
        // these controller properties.
        if (instance == null)
        {
            instance = new LoginModel();
        }
        return instance;
    }

    /// <summary>
    /// ルーキーボーナスページに遷移処理
    /// </summary>
    public void CheckRookieBonus()
    {
        // Only the first stored status entry is read.
        List<BrireFen.WebApi.U_STATUS> tApiRes = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>();

        //ルーキーボーナスが終わっている
        if (tApiRes[0].ISROOKIEBONUSDONE != 0)
        {
            return;
        }

        // Each call replaces any earlier controller, so the property holds the latest request.
        CheckRookieBonusAPI = new CheckRookieBonusAPIController();

        //ルーキーボーナス確認API
        CheckRookieBonusAPI.RequestMethod = () =>
        {
        };

        //API実行
        WebApiController.Instance.StartApi<CheckRookieBonusAPIResponse>(CheckRookieBonusAPI);
    }

    /// <summary>
    /// ログインボーナスページに遷移処理
    /// </summary>
    public void CheckLoginBonus()
    {
        CheckLoginBonusAPI = new CheckLoginBonusAPIController();

        //ログインボーナス確認API
        CheckLoginBonusAPI.RequestMethod = () =>
        {
            // Tells the room scene that the login bonus check has finished.
            MyRoomSceneController.IsCheckLoginBonusEnd = true;
        };

        //API実行
        WebApiController.Instance.StartApi<CheckLoginBonusAPIResponse>(CheckLoginBonusAPI);
    }

    /// <summary>
    /// ログインボーナス確認APIをクリアする
    /// </summary>
    public void ClearCheckLoginBonusAPI()
    {
        this.CheckLoginBonusAPI = null;
    }

    /// <summary>
    /// ルーキーボーナス確認APIをクリアする
    /// </summary>
    public void ClearCheckRookieBonusAPI()
    {
        this.CheckRookieBonusAPI = null;
    }
}
