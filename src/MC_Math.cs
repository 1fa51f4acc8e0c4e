/*
 * Static math helpers: a shuffled permutation of 0..n-1, a one-axis quadratic Bezier value, and
 * conversions between direction and x/y offset, with angles measured from +y toward +x.
 */
using UnityEngine;
using System.Collections.Generic;

public class MC_Math
{
    /// <summary>
    /// 0～n-1をランダムに並び替えて配列を取得
    /// </summary>
    public static List<int> getNotConflictRandom(int nCount)
    {
        // Zero or negative counts give null, not an empty list.
        if (nCount <= 0)
        {
            return null;
        }

        int nTmp;
        List<int> lstOld = new List<int>();
        List<int> lstNew = new List<int>();
        for (int i = 0; i < nCount; ++i)
        {
            lstOld.Add(i);
        }
        for (int i = 0; i < nCount; ++i)
        {
            // Random.Range with int bounds excludes the upper bound, so any remaining value can be
            // drawn; each pick is removed, so n=3 yields an order such as 2,0,1.
            nTmp = lstOld[Random.Range(0, lstOld.Count)];
            lstNew.Add(nTmp);
            lstOld.Remove(nTmp);
        }

        return lstNew;
    }
    /// <summary>
    /// ベジエ曲線
    /// </summary>
    public static float getBezPoint(float fStart, float fP1, float fEnd, float fInter)
    {
        float bezOut;
        // With start 0, control 10, end 0 and t 0.5, the terms are 0 + 5 + 0 = 5.
        bezOut = (1F - fInter) * (1F - fInter) * fStart;
        bezOut += 2F * fInter * (1F - fInter) * fP1;
        bezOut += fInter * fInter * fEnd;
        return bezOut;
    }
    public static Vector3 getPos_fromDirAndDis(float fDir, float fDis)
    {
        Vector3 vecOut;

        vecOut = Vector3.zero;
        vecOut.x = Mathf.Sin(fDir) * fDis;
        vecOut.y = Mathf.Cos(fDir) * fDis;

        return vecOut;
    }
    // ２点間の距離を返す
    public static float getDistance(Vector2 vec0, Vector2 vec1)
    {
        return Vector2.Distance(vec0, vec1);
    }
    public static int getDirection(float x, float y)
    {
        // (x,y)の偏角を求める
        float arg = Mathf.Acos(x / Mathf.Sqrt((x * x) + (y * y)));
        // 単位を「度」に変更
        arg = arg / Mathf.PI * 180;
        // 偏角が負なら偏角を360度から引く
        if (y < 0)
        {
            arg = 360 - arg;
        }
        // 整数化
        int argi = Mathf.FloorToInt(arg);
        // 90度左回転
        argi = argi - 90;
        // 負の値なら360度から引く
        if (argi < 0)
        {
            argi = argi + 360;
        }
        // 0、180度以外なら左回転から右回転へ変更
        if ((argi != 0) && (argi != 180))
        {
            // Traced: (1,0) gives 0°, minus 90 is -90, wrapped to 270, then 360-270 = 90, so
            // results count clockwise from +y in whole degrees; (0,1) ends at 0.
            argi = 360 - argi;
        }
        return argi;
    }
}
