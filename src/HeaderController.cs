/*
 * Shows the player's name, level, coins, stones, avatar icon, EXP and stamina in the header, and
 * runs a stamina recovery countdown. SetStatusUpdates takes a fresh status, redraws what changed
 * and, while stamina is below maximum, starts a repeating timer that calls SetStaminaUpdates every
 * 0.5 seconds. On each tick the code adds recovered points from the time elapsed since
 * LastRecoveryTime and refreshes the "mm:ss" text. The timer stops when stamina reaches maximum,
 * and isStaminaTimer keeps it from being started twice.
 */
using BrireFen.WebApi;
using System;
using System.Runtime.CompilerServices;
using BrireFen.Dialog;
using UnityEngine;

public class HeaderController : SingletonMonoBehaviour<HeaderController>
{
    public HeaderView headerView;
    private GetUserInfoAPIController userInfo;
    private BrireFen.WebApi.U_STATUS UserStatus;
    /// <summary>
    /// Seconds needed to recover one stamina point; it starts at 180 and Start replaces it with
    /// STM_HEAL_MINUTE × 60.
    /// </summary>
    private int RecoverySettingTime;
    private float updateStaminaDisplayTime;
    private string DisplayStmRecoveryDate;
    private DateTime LastUpdateRecoveryTime;
    /// <summary>
    /// Reference point for recovery: the seconds elapsed since this moment count toward the next
    /// point, and a leftover remainder is carried over by moving this moment back.
    /// </summary>
    private DateTime LastRecoveryTime;
    private DateTime TempDateTimeNow;
    private TimeSpan TempDisplayTimeSpan;
    private TimeSpan TempRecoverySpan;
    /// <summary>
    /// True while the InvokeRepeating for SetStaminaUpdates is active; every start and cancel
    /// updates it so the repeat is never scheduled twice.
    /// </summary>
    private bool isStaminaTimer;
    private UserModel user;

    public HeaderController()
    {
        this.RecoverySettingTime = 180;
        this.updateStaminaDisplayTime = 0.5f;
        this.DisplayStmRecoveryDate = "00:00";
        LastUpdateRecoveryTime = DateTime.UtcNow;
        LastRecoveryTime = DateTime.UtcNow;
        this.TempDateTimeNow = DateTime.UtcNow;
        this.user = new UserModel();
    }

    private void Awake()
    {
        base.SetInstance(this);
    }

    private void Start()
    {
        // An empty status is set before the first SetStatusUpdates so that call has an object to
        // compare against; fields are then redrawn where they differ from the empty status's
        // values.
        UserStatus = new BrireFen.WebApi.U_STATUS();
        SetStatusUpdates(this.user.GetLocalUserStatus());

        string coolDownSetting;

        // This runs after SetStatusUpdates, so any recovery text computed in that first call uses
        // the 180-second default.
        coolDownSetting = CommonSetting.Get("STM_HEAL_MINUTE");
        if (null != coolDownSetting)
        {
            this.RecoverySettingTime = int.Parse(coolDownSetting) * 60;
        }

        // Start also starts the timer; the isStaminaTimer check avoids a second schedule when
        // SetStatusUpdates has already started it.
        if (UserStatus.STM != UserStatus.STMMAX && !this.isStaminaTimer)
        {
            this.InvokeRepeating("SetStaminaUpdates", this.updateStaminaDisplayTime, this.updateStaminaDisplayTime);
            this.isStaminaTimer = true;
        }
    }

    private void Update()
    {

    }

    /// <summary>
    /// Runs every 0.5 seconds while stamina is below maximum. It either grants recovered points and
    /// redraws the whole stamina display, or updates only the countdown text.
    /// </summary>
    private void SetStaminaUpdates()
    {
        if (UserStatus.STM < UserStatus.STMMAX)
        {
            TempDateTimeNow = DateTime.UtcNow;

            // 回復時間の計算時間
            TempDisplayTimeSpan = TempDateTimeNow - LastUpdateRecoveryTime;

            // 基準時間から訪れた秒数
            TempRecoverySpan = TempDateTimeNow - LastRecoveryTime;

            // Elapsed seconds are truncated to a whole number, so a point is granted only after
            // the full interval has passed.
            if ((int)TempRecoverySpan.TotalSeconds >= RecoverySettingTime)
            {
                // Several points can be granted in one tick. For example, 400 s elapsed with a 180
                // s interval adds floor(400/180) = 2 points.
                UserStatus.STM += (int)Math.Floor(TempRecoverySpan.TotalSeconds / RecoverySettingTime);

                // 回復値を含め　MAXを超える場合は　MAX値にする
                if (UserStatus.STM > UserStatus.STMMAX)
                {
                    UserStatus.STM = UserStatus.STMMAX;
                }

                // 基準時間を更新する
                int waitTime = (int)Math.Floor(TempRecoverySpan.TotalSeconds % RecoverySettingTime);

                if (0 < waitTime)
                {
                    LastRecoveryTime = TempDateTimeNow.AddSeconds(waitTime * -1);
                }
                else
                {
                    LastRecoveryTime = TempDateTimeNow;
                }
                LastUpdateRecoveryTime = TempDateTimeNow;
                
                // Recomputed from the new reference point so the countdown shows the remaining 140
                // s ("02:20") instead of the time already used.
                TempRecoverySpan = TempDateTimeNow - LastRecoveryTime;
                DisplayStmRecoveryDate = CalculateRecoveryTime();

                
                // 表示を設定する
                this.headerView.SetStaminaProgress(this.GatProgressValue(UserStatus.STM, UserStatus.STMMAX));
                this.headerView.SetStaminaValue(UserStatus.STM.ToString() + "/" + UserStatus.STMMAX.ToString(), UserStatus.STM, UserStatus.STMMAX);
                this.headerView.SetStaminaRecoveryTime(DisplayStmRecoveryDate);

                // Reaching maximum stops the timer; SetStatusUpdates starts it again when a later
                // status has stamina below maximum.
                if (UserStatus.STM == UserStatus.STMMAX)
                {
                    this.CancelInvoke("SetStaminaUpdates");
                    this.isStaminaTimer = false;
                }
            }
            else
            {
                // 基準時間を更新する
                LastUpdateRecoveryTime = TempDateTimeNow;

                // Between grants only the countdown text changes; the stamina value and bar stay
                // as they are.
                DisplayStmRecoveryDate = CalculateRecoveryTime();
                this.headerView.SetStaminaRecoveryTime(DisplayStmRecoveryDate);
            }
        }
    }

    /// <summary>
    /// Formats the time until the next point as mm:ss from RecoverySettingTime and
    /// TempRecoverySpan, so TempRecoverySpan must be current before the call. At full stamina it
    /// returns "00:00".
    /// </summary>
    private string CalculateRecoveryTime()
    {
        string recoveryTime = "00:00";
        if (UserStatus.STM < UserStatus.STMMAX)
        {
            int TempMinute = RecoverySettingTime - (int)TempRecoverySpan.TotalSeconds;
            // リカバリー中
            if (0 < TempMinute)
            {
                // Integer division already truncates, so 140 remaining seconds gives 140/60 = 2
                // and 140%60 = 20, which formats as "02:20".
                recoveryTime = string.Format("{0:00}:{1:00}", Math.Floor((double)(TempMinute / 60)), Math.Floor((double)(TempMinute % 60)));
            }
            else
            {
                // When the interval has already passed, the full interval is shown, for example
                // "03:00" for 180 s.
                recoveryTime = string.Format("{0:00}:{1:00}", Math.Floor((double)(RecoverySettingTime / 60)), Math.Floor((double)(RecoverySettingTime % 60)));
            }
        }
        return recoveryTime;
    }

    /// <summary>
    /// Called from Start and from GeneralUIRootController with a newly read status. It redraws only
    /// changed header fields, resets the recovery countdown when stamina changed, always redraws
    /// the stamina and EXP bars, and then starts or stops the timer.
    /// </summary>
    public void SetStatusUpdates(BrireFen.WebApi.U_STATUS userStatus)
    {
        UserModel userModel = new UserModel();

        // With no previous status, name, level, coins and stones are all drawn without comparison.
        if (null == UserStatus)
        {
            this.headerView.SetPlayerName(userStatus.USERNAME);
            this.headerView.SetPlayerLevel(userStatus.LV.ToString());
            this.headerView.SetCoinValue(userStatus.GOLD.ToString());
            this.headerView.SetMikuCoinValue(userModel.GetUserStone(userStatus).ToString());
        }

        if (null != UserStatus)
        {
            if (UserStatus.USERNAME != userStatus.USERNAME)
            {
                this.headerView.SetPlayerName(userStatus.USERNAME);
            }

            if (UserStatus.LV != userStatus.LV)
            {
                this.headerView.SetPlayerLevel(userStatus.LV.ToString());
            }

            if (UserStatus.GOLD != userStatus.GOLD)
            {
                this.headerView.SetCoinValue(userStatus.GOLD.ToString());
            }

            userModel.GetUserStone(UserStatus);
            if (userModel.GetUserStone(UserStatus) != userModel.GetUserStone(userStatus))
            {
                this.headerView.SetMikuCoinValue(userModel.GetUserStone(userStatus).ToString());
            }
            if (UserStatus.AVATARIMG != userStatus.AVATARIMG)
            {
                // The avatar icon is loaded through a coroutine in the view, so the image may
                // appear after this method returns.
                StartCoroutine(this.headerView.SetAvatarIcon(userStatus.AVATARIMG));
            }
        }

        userModel = null;

        // A changed stamina value restarts the countdown from now, so TempRecoverySpan becomes
        // zero and the text shows the full interval. The status reference is kept, so the timer's
        // STM increments change this same object.
        if (UserStatus.STM != userStatus.STM)
        {
            UserStatus = userStatus;
            TempDateTimeNow = DateTime.UtcNow;
            
            // 基準時間を更新する
            LastUpdateRecoveryTime = TempDateTimeNow;
            LastRecoveryTime = TempDateTimeNow;
            TempRecoverySpan = TempDateTimeNow - LastRecoveryTime;
            
            DisplayStmRecoveryDate = CalculateRecoveryTime();
        }
        else
        {
            UserStatus = userStatus;
        }

        // The stamina and EXP displays are redrawn on every call, whether or not the values
        // changed.
        this.headerView.SetStaminaProgress(this.GatProgressValue(userStatus.STM, userStatus.STMMAX));
        this.headerView.SetStaminaRecoveryTime(this.DisplayStmRecoveryDate);
        this.headerView.SetStaminaValue(userStatus.STM.ToString() + "/" + userStatus.STMMAX.ToString(), userStatus.STM, userStatus.STMMAX);
        this.headerView.SetEXPProgress(this.GatProgressValue(userStatus.EXP, userStatus.ENDEXP));
        this.headerView.SetEXPValue(userStatus.EXP.ToString() + "/" + userStatus.ENDEXP.ToString());

        // Starts the timer only when stamina is below maximum and no timer is running, and stops
        // it only when stamina is full and a timer is running.
        if (UserStatus.STM != UserStatus.STMMAX && !this.isStaminaTimer)
        {
            this.InvokeRepeating("SetStaminaUpdates", this.updateStaminaDisplayTime, this.updateStaminaDisplayTime);
            this.isStaminaTimer = true;
        }
        else if (UserStatus.STM == UserStatus.STMMAX && this.isStaminaTimer)
        {
            this.CancelInvoke("SetStaminaUpdates");
            this.isStaminaTimer = false;
        }
    }

    /// <summary>
    /// Returns now / max capped at 1 for a progress bar; for example 30 and 60 give 0.5.
    /// </summary>
    private float GatProgressValue(float now, float max)
    {
        // 0 of 0 counts as a full bar instead of producing NaN from 0/0.
        if (0 == now && 0 == max)
        {
            return 1f;
        }

        float rate = now / max;
        if (1 < rate)
        {
            rate = 1;
        }

        return rate;
    }
}
