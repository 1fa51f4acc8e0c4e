/*
 * Holds the progress of a quest in play, read from local temporary tables, plus helpers that
 * compare date strings with the device clock. The constructor loads QuestStatus from the first
 * L_TEMP_STATUS row and QuestStageInfo from the first L_TEMP_STAGE row, and resolves
 * StageAttributes from the M_TARGET_SET rows for the stage's TARGETSETID. Callers change
 * QuestStatus in memory, for example HP, and persist it with SaveQuestStatusData or its coroutine
 * form. The date helpers split strings in the form "yyyy-MM-dd HH:mm:ss" by hand and compare them
 * with local DateTime.Now.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using BrireFen.WebApi;
using UnityEngine;

public class QuestModel
{
    private const int Hours24 = 24;
    private const int Minutes59 = 59;
    private const int Seconds59 = 59;

    /// <summary>
    /// 	
    /// クエスト経過状態を持つ
    /// </summary>

    public BrireFen.WebApi.L_TEMP_STATUS QuestStatus { get; set; }

    public BrireFen.WebApi.L_TEMP_STAGE QuestStageInfo { get; set; }

    /// <summary>
    /// Stays null when there is no temp stage row or no matching target set rows.
    /// </summary>
    public int[] StageAttributes { get; set; }

    public QuestModel()
    {
        // 経過情報取得
        UpdateQuestStatus();

        var lTempStageList = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_STAGE>();
        if (lTempStageList == null || lTempStageList.Count == 0)
        {
            QuestStageInfo = null;
        }
        else
        {
            // Only the first stored row is used; any other rows are ignored.
            QuestStageInfo = lTempStageList[0];
            StageAttributes = this.getStageAttribute(QuestStageInfo.TARGETSETID);
        }
    }

    /// <summary>
    /// -1 means not read yet. The value is cached only once a U_STATUS row exists; until then every
    /// access queries again and the property reports false.
    /// </summary>
    private int isTutorialDone = -1;
    public bool IsTutorialDone
    {
        get
        {
            if (isTutorialDone == -1)
            {
                var uStatus = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>();
                if (uStatus != null && uStatus.Count > 0)
                {
                    isTutorialDone = uStatus[0].ISTUTORIALDONE;
                }
            }

            // Only the stored value 1 counts as done.
            return isTutorialDone == 1;
        }
    }

    /// <summary>
    /// 一時データテーブルドロップ(クエスト情報と報酬情報以外を削除)
    /// </summary>
    public void DropTempTable()
    {
        // The status and stage tables are dropped too, but the QuestStatus and QuestStageInfo
        // objects already loaded in memory are left as they are.
        LocalDataController.DropTable<BrireFen.WebApi.L_TEMP_STATUS>();
        LocalDataController.DropTable<BrireFen.WebApi.L_TEMP_STAGE>();
        LocalDataController.DropTable<BrireFen.WebApi.L_TEMP_AVATAR_SKILL>();
        LocalDataController.DropTable<BrireFen.WebApi.L_TEMP_BATTLE_SKILL>();
        LocalDataController.DropTable<BrireFen.WebApi.L_TEMP_SKILL_UPPER>();
        LocalDataController.DropTable<BrireFen.WebApi.L_TEMP_SKILL>();
        LocalDataController.DropTable<BrireFen.WebApi.L_TEMP_DECK>();
        LocalDataController.DropTable<BrireFen.WebApi.L_TEMP_FRIEND>();
        LocalDataController.DropTable<BrireFen.WebApi.L_TEMP_ENEMY>();
        LocalDataController.DropTable<BrireFen.WebApi.L_TEMP_ENEMY_DETAIL>();
        LocalDataController.DropTable<BrireFen.WebApi.L_TEMP_ENEMY_DROP>();
        LocalDataController.DropTable<BrireFen.WebApi.L_TEMP_TREASURE>();
        LocalDataController.DropTable<BrireFen.WebApi.L_TEMP_COIN>();
        LocalDataController.DropTable<BrireFen.WebApi.L_TEMP_GET_ITEM>();
        LocalDataController.DropTable<BrireFen.WebApi.L_TEMP_NOTE>();
        LocalDataController.DropTable<BrireFen.WebApi.L_TEMP_BONUS_CHARACTER>();
        LocalDataController.DropTable<BrireFen.WebApi.L_TEMP_BONUS_SYMBOL>();
        LocalDataController.DropTable<BrireFen.WebApi.L_TEMP_BONUS_VOLUME>();
    }

    /// <summary>
    /// Returns the TARGETID of each M_TARGET_SET row with the given id, in the order GetData
    /// returns them. For example, rows with TARGETIDs 2 and 5 give {2, 5}. Returns null, not an
    /// empty array, when no row matches.
    /// </summary>
    private int[] getStageAttribute(int targetSetId)
    {
        int[] result = null;

        var where = new SqlCondition();
        where.Where("TARGET_SET_ID", targetSetId);
        var list = LocalDataController.GetData<BrireFen.WebApi.M_TARGET_SET>(where);

        if (list == null || list.Count == 0)
        {
            return result;
        }

        result = new int[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
            result[i] = list[i].TARGETID;
        }

        return result;
    }

    /// <summary>
    /// 一時ステージデータ取得
    /// </summary>
    public BrireFen.WebApi.L_TEMP_STAGE GetLTempStage()
    {
        // Reads the table again on each call and does not update QuestStageInfo.
        var lTempStageList = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_STAGE>();
        if (lTempStageList == null || lTempStageList.Count == 0)
        {
            return null;
        }
        return lTempStageList[0]; 
    }

    /// <summary>
    /// クエスト経過情報更新
    /// </summary>
    public void UpdateQuestStatus()
    {
        // Reloading replaces any unsaved in-memory changes to QuestStatus and sets it to null when
        // the table is empty.
        var lTempStatusList = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_STATUS>();
        if (lTempStatusList == null || lTempStatusList.Count == 0)
        {
            QuestStatus = null;
            return;
        }
        QuestStatus = lTempStatusList[0];
    }

    /// <summary>
    /// クエスト経過情報保存
    /// </summary>
    public void SaveQuestStatusData()
    {
        if (QuestStatus != null)
        {
            LocalDataController.SetData(QuestStatus);
        }
    }

    /// <summary>
    /// クエスト経過情報保存(Coroutine)
    /// </summary>
    public IEnumerator SaveQuestStatusDataCoroutine()
    {
        if (QuestStatus != null)
        {
            // Waits one fixed-update step before writing. When QuestStatus is null, the coroutine
            // ends without yielding.
            yield return new WaitForFixedUpdate();
            LocalDataController.SetData(QuestStatus);
        }
    }

    /// <summary>
    /// クエスト一時情報保存
    /// </summary>
    public void SaveQuestStageInfoData()
    {
        if (QuestStageInfo != null)
        {
            LocalDataController.SetData(QuestStageInfo);
        }
    }

    /// <summary>
    /// クエストデータ登録
    /// </summary>
    public void SetQuestData()
    {
    }

    /// <summary>
    /// カードデータ登録
    /// </summary>
    private void setCardData()
    {
    }

    /// <summary>
    /// スキルデータ登録
    /// </summary>
    private void setSkillData()
    {
    }

    /// <summary>
    /// アイテムデータ登録
    /// </summary>
    private void setItemData()
    {
    }

    /// <summary>
    /// プレイヤーＨＰ更新
    /// </summary>
    public void UpdatePlayerHp(int val)
    {
        if (QuestStatus != null)
        {
            // Sets an absolute value with no clamping; does nothing when no status is loaded.
            QuestStatus.HP = val;
        }
    }

    /// <summary>
    /// プレイヤーＨＰ増減
    /// </summary>
    public void DiffPlayerHp(float diffRate)
    {
        // Subtracts a fraction of the current HP, truncated toward zero, then keeps HP at least 1.
        // For example, HP 100 at rate 0.25 becomes 75, and at rate 1.0 it becomes 0 and is raised
        // to 1. A negative rate raises HP.
        QuestStatus.HP -= (int)(QuestStatus.HP * diffRate);
        if (QuestStatus.HP <= 0)
        {
            QuestStatus.HP = 1;
        }
    }

    /// <summary>
    /// クエスト進行状況データ変更
    /// </summary>
    public void UpdateQuestProgress()
    {
    }

    public int GetDayOfWeek()
    {
        // Formats the local time into the string form the overload below parses; the result
        // follows DayOfWeek, so Sunday is 0 and Saturday is 6.
        var time = DateTime.Now;
        var nowStr = time.ToString("yyyy-MM-dd HH:mm:ss");
        return GetDayOfWeek(nowStr);
    }

    public int GetDayOfWeek(string targetData)
    {
        // Splitting on '-' gives year, month and "dd HH:mm:ss". That last part is split on a space
        // into day and time, and the time is split on ':' into hour, minute and second. This
        // overload has no try/catch, so a malformed string throws.
        string[] dateTime = targetData.Split(new char[] { '-' });
        string buf = dateTime[2].ToString(); ;
        string[] day = buf.Split(new char[] { ' ' });
        string[] time = day[1].Split(new char[] { ':' });
        var t = new DateTime(Int32.Parse(dateTime[0]), Int32.Parse(dateTime[1]), Int32.Parse(day[0]), Int32.Parse(time[0]), Int32.Parse(time[1]), Int32.Parse(time[2]));
        return (int)t.DayOfWeek;

    }

    private enum EventStatus
    {
        EventStart,
        EventEnd,
    }

    /// <summary>
    /// 状態　0=イベント期間前、1=イベント期間後
    /// </summary>
    private bool calEventDate(string targetData , EventStatus status)
    {
        //比較対象
        if (string.IsNullOrEmpty(targetData))
        {
            return false;
        }
        
        try
        {
            string[] dateTime = targetData.Split(new char[] { '-' });
            string buf = dateTime[2].ToString(); ;
            string[] day = buf.Split(new char[] { ' ' });
            string[] time = day[1].Split(new char[] { ':' });
            var t2 = new DateTime(Int32.Parse(dateTime[0]), Int32.Parse(dateTime[1]), Int32.Parse(day[0]), Int32.Parse(time[0]), Int32.Parse(time[1]), Int32.Parse(time[2]));

            var t1 = DateTime.Now;
            // A positive span means the target time is still in the future.
            TimeSpan ts = t2 - t1;
            double totalSeconds = ts.TotalSeconds;

            switch (status)
            {

                case EventStatus.EventStart:
                    if (totalSeconds < 0)
                    {
                        return true;
                    }
                    break;

                case EventStatus.EventEnd:
                    if (totalSeconds > 0)
                    {
                        return true;
                    }
                    break;

                default:
                    return false;
                }
            return false;
        }
        catch
        {
            return false;
        }
    }

    public bool CheckEventStart(string targetData)
    {
        return calEventDate(targetData, EventStatus.EventStart);
    }

    public bool CheckEventEnd(string targetData)
    {
        return calEventDate(targetData, EventStatus.EventEnd);
    }

    /// <summary>
    /// Reports the largest remaining unit. Whole days above 0 give LeftDay; otherwise hours from 1
    /// to 23 give LeftHour; otherwise minutes from 1 to 59 give LeftMinute. For example, 2 days 5
    /// hours left gives LeftDay with "2", and 40 minutes left gives LeftMinute with "40". Less than
    /// a minute left, a past time (negative components) or an unparseable string gives EndEvent.
    /// </summary>
    public string CalDate(string targetData)
    {
        if (string.IsNullOrEmpty(targetData))
        {
            return CommonText.Get("EndEvent");
        }

        try
        {
            string[] dateTime = targetData.Split(new char[]{'-'});
            string buf = dateTime[2].ToString();;
            string[] day = buf.Split(new char[] { ' ' });
            string[] time = day[1].Split(new char[] { ':' });
            var t2 = new DateTime(Int32.Parse(dateTime[0]), Int32.Parse(dateTime[1]), Int32.Parse(day[0]), Int32.Parse(time[0]), Int32.Parse(time[1]), Int32.Parse(time[2]));
            
            var t1 = DateTime.Now;
            TimeSpan ts = t2 - t1;

            int days = ts.Days;
            if (days > 0)
            {
                return CommonText.Get("LeftDay", days.ToString());
            }

            int hours = ts.Hours;
            if (0 < hours && hours < Hours24)
            {
                return CommonText.Get("LeftHour", hours.ToString());
            }

            int minutes = ts.Minutes;
            if (0 < minutes && minutes <= 59)
            {
                return CommonText.Get("LeftMinute", minutes.ToString());
            }
            else
            {
                return CommonText.Get("EndEvent");
            }
        }
        catch
        {
            return CommonText.Get("EndEvent");
        }
    }

    /// <summary>
    /// データDateとシステム時刻が同日　返値(true:同日　false:別日)
    /// </summary>
    public bool CheckSameDay(string targetData)
    {
        // TryParse follows the current culture's date formats. An unparseable string gives false,
        // and only the calendar dates are compared, not the times.
        DateTime dt = DateTime.MinValue;
        if (DateTime.TryParse(targetData, out dt))
        {
            return DateTime.Now.Date == dt.Date;
        }

        return false;
    }
}
