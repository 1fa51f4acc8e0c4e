/*
 * Runs a whole PvP battle to completion through MC_PvpPlayer and records each step as an
 * L_TEMP_PVP_LOG entry. setup registers each user's deck, collects the distinct team ids and logs
 * up to three group statuses per player. Each updateTurn call builds the action and damage orders,
 * logs the turn marker and every action, then checks which teams still stand, and logs a win or a
 * draw once at most one team is left. toString turns the log into text, starting a new string at
 * every turn marker.
 */
using System.Collections.Generic;
using System.Text;

public class MC_PvpLog
{
    /// <summary>
    /// Public so that callers can read or store the entries; setup clears it, but reset leaves it
    /// untouched.
    /// </summary>
    public List<L_TEMP_PVP_LOG> listLog;                // ログリスト
    private MC_PvpPlayer player;                        // プレイヤークラス
    /// <summary>
    /// One id per user, in user order, as returned by setupDeck.
    /// </summary>
    private List<int> listPlayerId;                     // プレイヤーIDリスト
    private int nTurn;                                  // 経過ターン
    /// <summary>
    /// Distinct team ids in the order they were first seen.
    /// </summary>
    private List<int> listTeamId;                       // チームIDリスト
    /// <summary>
    /// Recomputed at the end of every updateTurn; it is empty after setup and reset.
    /// </summary>
    private List<int> listAliveTeamId;                  // 生存しているプレイヤー

    /// コンストラクタ
    public MC_PvpLog()
    {
        listLog = new List<L_TEMP_PVP_LOG>();
        player = new MC_PvpPlayer();
        nTurn = 0;
        listTeamId = new List<int>();
        listAliveTeamId = new List<int>();
        listPlayerId = new List<int>();
    }

    /// 初期化
    public void setup(
        List<L_TEMP_PVP_DECK> listPvpDeck,
        List<L_TEMP_PVP_USER> listPvpUser)
    {
        // ログをクリア
        listLog.Clear();
        // All state is cleared first, so setup can be called again to start another battle.
        listTeamId.Clear();
        listAliveTeamId.Clear();
        listPlayerId.Clear();
        nTurn = 0;

        // チーム一つ一つのデッキ情報を、プレイヤークラスの形に整えていく
        // ユーザ分ループ
        for (int i = 0; i < listPvpUser.Count; ++i)
        {
            // プレイヤーデッキ設定情報を取得
            listPlayerId.Add(player.setupDeck(listPvpUser[i], listPvpDeck));

            // 同じチームはカットするよ
            bool bPort = true;
            // A linear search keeps listTeamId free of duplicates: users with TEAM_IDs 1, 2, 1
            // give [1, 2].
            foreach (int port in listTeamId)
            {
                if(port == listPvpUser[i].TEAM_ID)
                {
                    bPort = false;
                    break;
                }
            }
            if(bPort == true)
            {
                listTeamId.Add(listPvpUser[i].TEAM_ID);
            }
        }

        // プレイヤー分ループ
        for (int nLoop = 0; nLoop < listPlayerId.Count; ++nLoop)
        {
            L_TEMP_PVP_LOG log = null;
            // バトル用ステータスログを取得
            // それぞれのパーティー分ログを出力する
            for (int nLoop2 = 0; nLoop2 < 3; ++nLoop2)
            {
                // Group indices 0 to 2 are asked for; a null result means no status log for that
                // slot.
                log = this.player.output_groupStatus(listPlayerId[nLoop], nLoop2);
                // nullは出力しない
                if (log == null)
                {
                    continue;
                }
                // リストに出力
                listLog.Add(log);
            }
        }
    }

    /// バトル更新
    public bool updateTurn()
    {
        // 行動順を登録する
        int nLoop1, nLoop2;
        // createActOrder returns how many entries the action order holds, and the same count
        // drives both the damage order and the action loop.
        int nCount = player.createActOrder();

        // ダメージ確定順を登録する
        for (nLoop1 = 0; nLoop1 < nCount; ++nLoop1)
        {
            // ダメージ確定順は行動順番号を取得する
            player.createDamageOrder(nLoop1);
        }

        nTurn += 1;

        // Type 5 is the turn marker carrying the turn number; toString also starts a new output
        // string at each of these entries.
        L_TEMP_PVP_LOG logTurn = new L_TEMP_PVP_LOG(5, nTurn.ToString());
        listLog.Add(logTurn);

        // 行動実行
        for (nLoop1 = 0; nLoop1 < nCount; ++nLoop1)
        {
            // 行動順番号取得
            MC_PvpPlayer.ActOrderInfo actinfo = player.getActOrder(nLoop1);
            // 行動可能な状態でなければ次の人に
            if (!player.isAction_Group(actinfo))   continue;

            // 攻撃グループを取得
            List<MC_PvpPlayer.ActOrderInfo> listgroup = player.setActGroup(actinfo);
            // 攻撃グループが以上な時はスルー
            if (listgroup == null || listgroup.Count == 0)      continue;

            // 攻撃グループ分ループ
            for (nLoop2 = 0; nLoop2 < listgroup.Count; ++nLoop2)
            {
                // 攻撃グループ無しのパターン
                if (listgroup[nLoop2] == null)
                {
                    continue;
                }
                // ログ出力
                L_TEMP_PVP_LOG log = player.output_actGroup(actinfo, listgroup[nLoop2]);
                listLog.Add(log);

                // 攻撃グループが倒されていたら行動不能に
                if (!player.isAlive_Group(listgroup[nLoop2]))
                {
                    // Type 4 is logged for a target group that is no longer alive after the
                    // action, with that group's nId minus 3 as its data.
                    log = new L_TEMP_PVP_LOG(4, (listgroup[nLoop2].nId - 3).ToString());
                    listLog.Add(log);
                }
            }
        }

        // 誰か生き残ってるチームを取得しておく
        listAliveTeamId.Clear();
        // A team counts as alive when isAnnihilation reports false for its id.
        for (nLoop1 = 0; nLoop1 < this.listTeamId.Count; ++nLoop1)
        {
            if (!player.isAnnihilation(this.listTeamId[nLoop1]))
            {
                listAliveTeamId.Add(this.listTeamId[nLoop1]);
            }
        }

        // 生存チームが１チーム以下になった
        if (listAliveTeamId.Count <= 1)
        {
            // Type 6 records the single surviving team and the turn; type 7 records a draw with
            // only the turn.
            L_TEMP_PVP_LOG log = new L_TEMP_PVP_LOG();
            // パターン１勝ち
            if (listAliveTeamId.Count == 1)
            {
                log.LOG_TYPE = 6;
                log.addLogData(listAliveTeamId[0]);
                log.addLogData(nTurn);
            }
            else
            {   // パターン２引き分け
                log.LOG_TYPE = 7;
                log.addLogData(nTurn);
            }
            listLog.Add(log);
            // True tells the caller the battle is over and that no further updateTurn calls are
            // needed.
            return true;
        }

        return false;
    }

    /// バトル終了
    public void reset()
    {
        // listLog is not cleared here; setup clears it.
        nTurn = 0;
        player.reset();
        listTeamId.Clear();
        listAliveTeamId.Clear();
        listPlayerId.Clear();
    }


    /// バトル終了判定
    public bool isFinish()
    {
        // 生存しているチームが１チーム以下になったらバトル終了
        if (listAliveTeamId.Count <= 1)
        {   // 終了
            // Because listAliveTeamId is empty until the first updateTurn, this also returns true
            // straight after setup or reset.
            return true;
        }
        return false;
    }
    /// 勝利チームを取得
    public int getWinner()
    {
        // 存在チェック
        if (listAliveTeamId.Count == 0)
        {
            // Zero is returned when no team is alive, as in a draw or before any turn has run.
            return 0;
        }

        // Returns the first alive team, even when more than one team is still alive.
        return listAliveTeamId[0];
    }
    /// 経過ターン取得
    public int getTurn()
    {
        return nTurn;
    }
    /// リストの内容を文字列で返却
    public List<string> toString()
    {
        // Each LOG_DATA string is split on commas, and the parts fill the placeholders of the
        // format string chosen by LOG_TYPE.
        string[] arr_value;
        List<string> listStrOutput = new List<string>();

        StringBuilder builder = new StringBuilder();
        for(int loop = 0; loop < listLog.Count; ++loop)
        {
            // 改行の度にリストに入れる
            if(listLog[loop].LOG_TYPE == 5)
            {
                // A turn marker closes the string built so far, so the first string holds the
                // setup status logs, and it is empty if the log opens with a turn marker.
                listStrOutput.Add(builder.ToString());
                builder = new StringBuilder();
            }
            // 区切りを分解して数値を設定する
            arr_value = listLog[loop].LOG_DATA.Split(',');
            
            // フォーマットを元に文章を生成していく。
            builder.Append(string.Format(MC_PvPDef.LOG_FORMAL[listLog[loop].LOG_TYPE], arr_value));
        }

        // ラスト分追加しとく
        listStrOutput.Add(builder.ToString());

        // The last string is always appended, so the result holds one more string than there are
        // turn markers.
        return listStrOutput;
    }
}
