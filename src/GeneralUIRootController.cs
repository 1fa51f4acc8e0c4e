/*
 * Fans UI refreshes out to the header and footer singletons and schedules the stamina-full local
 * push notification. Each target is null-checked, so a scene without a header, footer or push
 * component is skipped without error. The parameterless RefreshDisplayCount reads the local user
 * status and the event list, then refreshes the counts, the quest icon and the friend icon in that
 * order.
 */
using System;
using BrireFen.WebApi;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class GeneralUIRootController : SingletonMonoBehaviour<GeneralUIRootController>
{
    public GeneralUIRootController()
    {
    }

    private void Awake()
    {
        base.SetInstance(this);
    }

    /// <summary>
    /// Builds new UserModel and StageSelectModel instances on each call and reads local data only,
    /// without a server request.
    /// </summary>
    public void RefreshDisplayCount()
    {
        UserModel userModel = new UserModel();

        // ユーザーステータスを取得
        BrireFen.WebApi.U_STATUS uStatus = userModel.GetLocalUserStatus();

        // ユーザーステータスを表示に設定
        this.RefreshDisplayCount(uStatus);

        // 期間表の情報を取得
        StageSelectModel stageSelectModel = new StageSelectModel();
        List<BrireFen.WebApi.M_EVENT> mEvent = stageSelectModel.GetMEvent();

        // クエストのアイコン表示の更新
        this.RefreshDisplayQuestIcon(mEvent);

        // 友達申請のアイコン表示の更新
        this.RefreshDisplayFriendIcon();
    }

    /// <summary>
    /// The same status object goes to both the header and the footer, and each is updated only if
    /// its singleton exists.
    /// </summary>
    public void RefreshDisplayCount(BrireFen.WebApi.U_STATUS uStatus)
    {
        if (null != SingletonMonoBehaviour<HeaderController>.Instance)
        {
            SingletonMonoBehaviour<HeaderController>.Instance.SetStatusUpdates(uStatus);
        }

        if (null != SingletonMonoBehaviour<FooterController>.Instance)
        {
            SingletonMonoBehaviour<FooterController>.Instance.RefreshFooterDisplay(uStatus);
        }
    }

    /// <summary>
    /// The footer reads its own friend data here, so no list is passed in.
    /// </summary>
    public void RefreshDisplayFriendIcon()
    {
        if (null != SingletonMonoBehaviour<FooterController>.Instance)
        {
            SingletonMonoBehaviour<FooterController>.Instance.RefreshFooterFriendMenuDisplay();
        }
    }

    public void RefreshDisplayQuestIcon(List<BrireFen.WebApi.M_EVENT> mEvent)
    {
        if (null != SingletonMonoBehaviour<FooterController>.Instance)
        {
            SingletonMonoBehaviour<FooterController>.Instance.RefreshFooterQuestMenuDisplay(mEvent);
        }
    }

    /// <summary>
    /// Schedules a notification for the moment stamina will be full, or cancels the pending one
    /// when stamina is already at maximum. Both paths use the same tag text.
    /// </summary>
    public void SetLocalPushStaminaMax(BrireFen.WebApi.U_STATUS uStatus)
    {
        if (null != SingletonMonoBehaviour<FelloPushComponent>.Instance)
        {
            if (uStatus.STM != uStatus.STMMAX)
            {
                DateTime staminaMaxTime = DateTime.UtcNow;
                // Seconds to full = missing points × STM_HEAL_MINUTE × 60. For example, STMMAX 50,
                // STM 47 and a 3-minute setting give 3 × 180 = 540 seconds after now (UTC).
                // int.Parse throws if the setting is not a number.
                staminaMaxTime = staminaMaxTime.AddSeconds(
                    (uStatus.STMMAX - uStatus.STM) * (int.Parse(CommonSetting.Get("STM_HEAL_MINUTE")) * 60)
                );

                SingletonMonoBehaviour<FelloPushComponent>.Instance.setLocalPushNotification(
                    CommonText.Get("LocalPushMessage_StaminaMax"),
                    staminaMaxTime,
                    CommonText.Get("LocalPushTag_StaminaMax")
                );
            }
            else
            {
                // Cancelling by tag removes a notification scheduled earlier through the other
                // branch.
                SingletonMonoBehaviour<FelloPushComponent>.Instance.cancelLocalPushNotification(CommonText.Get("LocalPushTag_StaminaMax"));
            }
        }
    }
}
