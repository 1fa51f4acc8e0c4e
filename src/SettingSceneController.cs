/*
 * Turns taps on the settings screen into actions. InitializeScene hooks the short-tap and long-tap
 * gesture events and FinalizeScene unhooks them, so the handlers fire only between those two
 * calls. Each handler finds the 2D collider under the tap. Depending on that collider's name, it
 * asks MainSceneController to switch to the Transfer or TransferCreateID scene, or it opens a web
 * page.
 */
using UnityEngine;

public class SettingSceneController : SceneController {

    private SettingModel settingModel;
    public SettingView settingView;

    public SettingSceneController()
    {
    }

    void Awake()
    {
    }

    public override void InitializeScene()
    {
        // Handlers added here must be removed in FinalizeScene. Each extra InitializeScene without
        // a matching FinalizeScene adds another subscription, so one tap would then run its action
        // more than once.
        Gesture.onShortTapE += onShortTap;
        Gesture.onLongTapE += onLongTap;
        Log4u.Log("SettingSceneController::InitializeScene", LogErrorLevel.DEBUG);
    }

    public override void OnBackButtonClick()
    {
        // ios戻るボタン無効
    }

    public override void FinalizeScene()
    {
        Gesture.onShortTapE -= onShortTap;
        Gesture.onLongTapE -= onLongTap;
        Log4u.Log("SettingSceneController::FinalizeScene", LogErrorLevel.DEBUG);
    }

    public void OnTransferButton()
    {
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("Transfer");
    }

    public void OnIDButton()
    {
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("TransferCreateID");
    }

    public void OnDetailButton() {

        string url = "http://sample-site.example/archives/600";
        string packageName = string.Empty;

        packageName = string.Empty;

        // The store URL replaces the one assigned above only when a package name is known.
        if (!string.IsNullOrEmpty(packageName))
            url = string.Format("https://play.google.com/store/apps/details?id={0}&hl=ja", packageName);
        Application.OpenURL(url);
    }

    private void onShortTap(Vector2 pos)
    {
        // ScreenToWorldPoint maps the tap's screen position into the main camera's world space.
        // OverlapPoint then returns a 2D collider at that point, or null when nothing is there, in
        // which case the tap is ignored.
        var touchPos = Camera.main.ScreenToWorldPoint(pos);
        var hitCollider = Physics2D.OverlapPoint(touchPos);
        if (hitCollider != null)
        {
            // Buttons are matched by their GameObject name, so renaming IDButton, TransferButton
            // or DetailButton in the scene stops that button from responding.
            if (hitCollider.name == "IDButton")
            {
                Log4u.Log("IDButton");
                OnIDButton();
            }
            else if (hitCollider.name == "TransferButton")
            {
                Log4u.Log("TransferButton");
                OnTransferButton();
            } else if (hitCollider.name == "DetailButton")
            {
                Log4u.Log("DetailButton");
                OnDetailButton();
            }
        }
    }

    private void onLongTap(Tap tap)
    {
        // Long taps follow the same path as short taps, using the Tap's pos, so holding a button
        // acts the same as tapping it.
        var touchPos = Camera.main.ScreenToWorldPoint(tap.pos);
        var hitCollider = Physics2D.OverlapPoint(touchPos);
        if (hitCollider != null)
        {
            if (hitCollider.name == "IDButton")
            {
                Log4u.Log("IDButton");
                OnIDButton();
            }
            else if (hitCollider.name == "TransferButton")
            {
                Log4u.Log("TransferButton");
                OnTransferButton();
            }
            else if (hitCollider.name == "DetailButton")
            {
                Log4u.Log("DetailButton");
                OnDetailButton();
            }
        }
    }
}
