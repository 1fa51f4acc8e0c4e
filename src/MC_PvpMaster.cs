/*
 * Static helpers for PvP: a probability roll, an MD5 hex digest, the damage formula, formatting
 * log entries into text and opening the battle log window, and removing PvP local data.
 * drawLogWindow converts the log into one string per turn block and passes them as named arguments
 * to the "Win_PvpLog" prefab window. removePvpLocalData deletes the five PvP temporary data types
 * from MC_LocalData.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Security.Cryptography;

public class MC_PvpMaster
{
    // 成功確率判定
    public static bool checkprobability(float fValue)
    {
        // Random.value lies in [0, 1] inclusive, so fValue of 1 or more always succeeds and a
        // negative fValue never does.
        return (UnityEngine.Random.value <= fValue);
    }

    // 文字列をmd5加算で返    
    public static string calcMd5(string srcStr)
    {
        // C#でmd5計算するためのクラス
        MD5 md5 = new MD5CryptoServiceProvider();

        // md5計算して、２桁ずつの16進数で表示する処理を行うよ
        // C#の場合はToString("x2")でなんとかなる
        var bytes = System.Text.Encoding.UTF8.GetBytes(srcStr);
        // MD5 gives 16 bytes, and the loop writes each byte as two lowercase hex digits, making a
        // 32-character string.
        var bs = md5.ComputeHash(bytes);
        var result = new StringBuilder();
        foreach (var b in bs)
        {
            result.Append(b.ToString("x2"));
        }
        return result.ToString();
    }

    // 計算式：ダメージ＝攻撃力×（攻撃力÷防御力）×属性補正×クリティカル補正
    // fAtk：攻撃力
    // fDef：防御力
    // fAttr：属性補正
    // fCri：クリティカル補正
    public static int calcDamage_normal(float fAtk, float fDef, float fAttr, float fCri)
    {
        // Fixed at 1, so only fCri and fAttr scale the result.
        float fCritical = 1;    // クリティカル値

        // 物理ダメージ計算
        int result = Mathf.CeilToInt(fAtk * (fAtk / fDef) * fCritical * fAttr * fCri);

        // The result is rounded up: attack 100, defence 30, attribute and critical 1 gives 100 ×
        // 3.333… = 333.33, which becomes 334; attack 100, defence 50 and attribute 1.5 gives 300.
        return result;
    }

    /// リストの内容を文字列で返却
    private static List<string> toString_logData(List<L_TEMP_PVP_LOG> listLog)
    {
        string[] arr_value;
        List<string> listStrOutput = new List<string>();

        StringBuilder builder = new StringBuilder();
        for (int loop = 0; loop < listLog.Count; ++loop)
        {
            // 改行の度にリストに入れる
            if (listLog[loop].LOG_TYPE == 5)
            {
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

        return listStrOutput;
    }

    /// バトル結果ウインドウ表示
    public static void drawLogWindow(List<L_TEMP_PVP_LOG> listLog)
    {
        List<string> listOutput;
        Dictionary<string, string> dicWindowArg = new Dictionary<string, string>();
        
        // 行数確認用に文字列化！(先でやると、行数がバラバラでウインドウ表示部分がかけない）
        listOutput = toString_logData(listLog);

        // LOG_NUM gives the window the number of LOG_n keys, which run from LOG_0 to
        // LOG_(count-1).
        dicWindowArg.Add("LOG_NUM", listOutput.Count.ToString());

        for (int nLoop = 0; nLoop < listOutput.Count; ++nLoop)
        {
            dicWindowArg.Add("LOG_" + nLoop, listOutput[nLoop]);
        }

        // 変更で生成
        Singleton<MC_WindowMng>.getInstance.addLoadPrefab(
            MC_WindowMng.E_ADD_MODE.CHANGE,
            "Win_PvpLog", "Graphics/PvP/Prefab/",
            dicWindowArg);
    }

    /// PvPで使用するローカルデータを削除
    public static void removePvpLocalData()
    {
        // Clears the decks, logs, result items, statuses and users stored for PvP.
        Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_PVP_DECK>();
        Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_PVP_LOG>();
        Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_PVP_RESULT_ITEM>();
        Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_PVP_STATUS>();
        Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_PVP_USER>();
    }
}
