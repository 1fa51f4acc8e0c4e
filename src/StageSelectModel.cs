/*
 * Reads the M_ and U_ tables for areas, music, quests and events from local data, either whole or
 * filtered by ID. Most getters pass LocalDataController's list straight through and return null
 * when that call gives null, leaving the error display to the caller. The three-ID GetMQuest
 * returns a single quest or null. GetUEvent reduces the rows to one per event ID.
 */
using BrireFen.WebApi;
using System.Collections.Generic;

public class StageSelectModel
{
    public StageSelectModel()
    {

    }

    /// <summary>
    /// Mエリア情報取得
    /// </summary>
    /// <returns></returns>
    public List<BrireFen.WebApi.M_AREA> GetMArea()
    {
        // No condition is set, so every row of the table is returned.
        List<BrireFen.WebApi.M_AREA> data = LocalDataController.GetData<BrireFen.WebApi.M_AREA>();
        if (data == null)
        {
            return null;    // to thow ERROR dialog
        }
        return data;
    }

    /// <summary>
    /// Mmusic情報
    /// </summary>
    /// <returns></returns>
    public List<BrireFen.WebApi.M_MUSIC> GetMMusic()
    {
        List<BrireFen.WebApi.M_MUSIC> data = LocalDataController.GetData<BrireFen.WebApi.M_MUSIC>();
        if (data == null)
        {
            return null;  // to thow ERROR dialog
        }
        return data;
    }

    /// <summary>
    /// Mクエスト(ストーリ)情報取得
    /// </summary>
    /// <returns></returns>
    public List<BrireFen.WebApi.M_QUEST> GetMQuest()
    {
        List<BrireFen.WebApi.M_QUEST> data = LocalDataController.GetData<BrireFen.WebApi.M_QUEST>();
        if (data == null)
        {
            return null;    // to thow ERROR dialog
        }
        return data;
    }

    /// <summary>
    /// Mイベント情報取得
    /// </summary>
    /// <returns></returns>
    public List<BrireFen.WebApi.M_EVENT> GetMEvent()
    {
        List<BrireFen.WebApi.M_EVENT> data = LocalDataController.GetData<BrireFen.WebApi.M_EVENT>();
        if (data == null)
        {
            return null;
        }
        return data;
    }

    /// <summary>
    /// Mイベントクエスト情報取得
    /// </summary>
    /// <returns></returns>
    public List<BrireFen.WebApi.M_EVENT_QUEST> GetMEventMission(int eventId)
    {
        // Filters on one event ID. A null result and an empty list reach the caller as different
        // values.
        SqlCondition sqlCondition = new SqlCondition();
        sqlCondition.Where("EVENT_ID", eventId);
        List<BrireFen.WebApi.M_EVENT_QUEST> data = LocalDataController.GetData<BrireFen.WebApi.M_EVENT_QUEST>(sqlCondition);
        if (data == null)
        {
            return null;
        }
        return data;
    }

    /// <summary>
    /// Uクエスト(ストーリ)情報取得
    /// </summary>
    /// <returns></returns>
    public List<BrireFen.WebApi.U_QUEST> GetUQuest()
    {
        List<BrireFen.WebApi.U_QUEST> data = LocalDataController.GetData<BrireFen.WebApi.U_QUEST>();
        if (data == null)
        {
            return null;    // to thow ERROR dialog
        }
        return data;
    }

    /// <summary>
    /// Mクエスト(ストーリ)情報取得
    /// </summary>
    /// <returns></returns>
    public BrireFen.WebApi.M_QUEST GetMQuest(int AREAID, int STAGEID, int QUESTID)
    {
        // Returns a quest only when exactly one row matches all three IDs. Zero matches, several
        // matches, a null read or any exception all give null.
        SqlCondition sqlCondition;
        List<BrireFen.WebApi.M_QUEST> data;

        try
        {
            sqlCondition = new SqlCondition();
            sqlCondition.Where("AREA_ID", AREAID);
            sqlCondition.Where("STAGE_ID", STAGEID);
            sqlCondition.Where("QUEST_ID", QUESTID);

            data = LocalDataController.GetData<BrireFen.WebApi.M_QUEST>(sqlCondition);
            // For example, two rows for area 1, stage 2, quest 3 give null rather than the first
            // row.
            if (data != null && data.Count == 1)
            {
                return data[0];
            }
            else
            {
                return null;
            }
        }
        catch
        {
            return null;
        }
        finally
        {
            // The finally block runs after the return value has been chosen, so clearing these
            // locals does not change the result.
            sqlCondition = null;
            data = null;
        }
    }

    /// <summary>
    /// Uクエストディテール情報取得
    /// </summary>
    /// <returns></returns>
    public List<BrireFen.WebApi.U_QUEST_DETAIL> GetUQuestDetailAll()
    {
        List<BrireFen.WebApi.U_QUEST_DETAIL> data = LocalDataController.GetData<BrireFen.WebApi.U_QUEST_DETAIL>();
        if (data == null)
        {
            return null;    // to thow ERROR dialog
        }
        return data;
    }

    /// <summary>
    ///  Uクエストディテール情報
    /// </summary>
    /// <param name="area"></param>
    /// <returns></returns>
    public List<BrireFen.WebApi.U_QUEST_DETAIL> GetUQuestDetail(int area)
    {
        //条件を設定
        SqlCondition sqlCondition = new SqlCondition();
        // Returns every quest detail row for that one area.
        sqlCondition.Where("AREA_ID", area);

        List<BrireFen.WebApi.U_QUEST_DETAIL> data = LocalDataController.GetData<BrireFen.WebApi.U_QUEST_DETAIL>(sqlCondition);
        if (data == null)
        {
            return null;    // to thow ERROR dialog
        }
        return data;
    }

    /// <summary>
    /// Uイベント情報取得
    /// </summary>
    /// <returns></returns>
    public List<BrireFen.WebApi.U_EVENT_DETAIL> GetUEvent()
    {
        List<BrireFen.WebApi.U_EVENT_DETAIL> uEventTmp = LocalDataController.GetData<BrireFen.WebApi.U_EVENT_DETAIL>();

        //重複のないイベント情報
        if (uEventTmp == null)
        {
            return null;
        }

        // Keeps the first row seen for each EVENTID, in read order. Rows with event IDs 5, 5, 7
        // give two entries: the first row for 5 and the row for 7.
        List<BrireFen.WebApi.U_EVENT_DETAIL> resultUEvent = new List<BrireFen.WebApi.U_EVENT_DETAIL>(); //重複を除いたイベントリスト
        // This starting object is replaced by the first Find result before it is ever read.
        BrireFen.WebApi.U_EVENT_DETAIL data = new BrireFen.WebApi.U_EVENT_DETAIL();
        for (var i = 0; i < uEventTmp.Count; i++)
        {
            //既に含まれる場合はスキップ
            data = resultUEvent.Find(data2 =>
            {
                return data2.EVENTID == uEventTmp[i].EVENTID;
            });
            if (data != null)
            {
                continue;
            }
            resultUEvent.Add(uEventTmp[i]);
        }
        return resultUEvent;
    }

    /// <summary>
    /// イベント開放済みかどうか
    /// </summary>
    /// <returns></returns>
    public List<BrireFen.WebApi.U_EVENT_DETAIL> GetUTargetEvent(int eventId)
    {
        // Unlike GetUEvent, rows for this event are not deduplicated. An empty list means no row
        // matched.
        SqlCondition sqlCondition = new SqlCondition();
        sqlCondition.Where("EVENT_ID", eventId);

        List<BrireFen.WebApi.U_EVENT_DETAIL> data = LocalDataController.GetData<BrireFen.WebApi.U_EVENT_DETAIL>(sqlCondition);
        if (data == null)
        {
            return null;
        }
        return data;
    }
}
