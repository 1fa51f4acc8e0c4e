/*
 * Builds a random dungeon and returns it as comma-separated text. createMap places ten odd-sized
 * rooms that drift apart until none overlap, triangulates their centres inside one large enclosing
 * triangle with circumcircle flips, and turns the triangle edges into room pairs sorted by length.
 * Each pair gets a team id, and only pairs with a non-zero team are drawn as corridors. Start and
 * goal marks go into two rooms, room interiors and L-shaped corridors are painted into a grid
 * shifted by the rooms' minimum corner, and that grid is sheared into a diagonal layout whose CSV
 * is returned.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

//============================================
/// <summary>
/// マップデータを生成するクラス
/// </summary>
//============================================
public class MC_MapCreate
{

    public enum E_TILE_CHARA
    {
        NONE,		//棒立ち
        ENEMY,	//敵立ち
        FRIEND	//仲間
    }
    public enum E_TILE_ITEM
    {
        NONE,		//なし
        COIN,		//コイン
        TREASURE,	//宝箱
        NOTE,		//伝言
    }
    public enum E_TYPE
    {
        ENPTY = 0,            //空マス
        GROUND = 1,            //通常床
        OBSTACLE = 2,        //障害物
        HIDDEN_PASSAGE = 3,    //隠し通路
        SIGNBOARD = 4,        //看板
        RECOVERY = 5,        //回復
        MOVE_U = 6,            //移動台(上)
        MOVE_D = 7,            //移動台(下)
        DAMAGE_S = 8,        //ダメージ床(弱)
        DAMAGE_L = 9,        //ダメージ床(強)
        JUMP_U = 10,        //移動台(上)
        JUMP_D = 11,        //移動台(下)
        WARP_I = 12,        //ワープ入口
        WARP_O = 13,        //ワープ出口
        REVARSE = 14,        //裏面トラップ
        START = 15,            //出現地点
        GORL = 16,            //ゴール(階段)
        COIN = 17,            //コイン
        TREASURE = 18,        //宝箱
        NOTE = 19,            //伝言
        ENEMY = 20,            //敵キャラ
        FRIEND = 21,        //仲間キャラ
    };
    public enum E_MAPDATA_ERROR
    {
        CLEAN,
        NON_START,
        NON_GOAL,
    };
    //--------------------------------------------
    //ライクGDD(部屋情報)
    //--------------------------------------------
    private class RoomInfo
    {
        /// <summary>
        /// Key of this room in the dictionary built by _createRoom, counting up from 1; triangles
        /// and sides refer to rooms by this number.
        /// </summary>
        public int nId;
        /// <summary>
        /// Lower corner in grid units; it starts at zero and moves only by whole steps while the
        /// room is placed, so it holds integer values.
        /// </summary>
        public Vector2 vecPos;
        /// <summary>
        /// Centre, equal to vecPos plus vecSizeHalf; it is the point that gets triangulated and the
        /// anchor for corridors.
        /// </summary>
        public Vector2 vecPivot;
        /// <summary>
        /// Width and height, each 5 or 7 after _createRoom rounds even sizes up.
        /// </summary>
        public Vector2 vecSize;
        /// <summary>
        /// Half of vecSize, so 2.5 or 3.5, which puts every centre on a half cell.
        /// </summary>
        public Vector2 vecSizeHalf;
        /// <summary>
        /// Cell contents indexed [x][y]: the first dimension has vecSize.x entries and the second
        /// vecSize.y.
        /// </summary>
        public string[][] sMap;
        public RoomInfo()
        {
        }
    }

    //--------------------------------------------
    //ドロネー三角形(ドロネー図)の構成要素
    //--------------------------------------------
    private class Triangle
    {
        /// <summary>
        /// Lets the flip pass skip comparing a triangle with itself; triangles made by a flip reuse
        /// the id of the triangle they replace.
        /// </summary>
        public int nId;
        /// <summary>
        /// Corners are kept in counterclockwise order: the enclosing triangle is built that way and
        /// splits and flips preserve it, so two neighbours traverse their shared edge in opposite
        /// directions, which _fFripTriangle relies on.
        /// </summary>
        public Vector2 vecPoint1;
        public Vector2 vecPoint2;
        public Vector2 vecPoint3;
        /// <summary>
        /// Circumcircle centre and radius, computed once in the constructor from the three corners;
        /// the flip test measures against them.
        /// </summary>
        public Vector2 vecPivot;
        public float fRadius;
        /// <summary>
        /// Set once this triangle has been compared with every other one without causing a flip;
        /// triangles built later start false.
        /// </summary>
        public bool bFlip;
        /// <summary>
        /// Room ids at vecPoint1, vecPoint2 and vecPoint3 in the same order; 0 marks a corner of
        /// the enclosing triangle.
        /// </summary>
        public int nRoom1;
        public int nRoom2;
        public int nRoom3;
        public Triangle(int nId, Vector2 vec1, Vector2 vec2, Vector2 vec3)
        {
            this.nId = nId;
            this.vecPoint1 = vec1;
            this.vecPoint2 = vec2;
            this.vecPoint3 = vec3;
            this.bFlip = false;
            this.vecPivot = _getCircumscribedCircle_Pivot(this.vecPoint1, this.vecPoint2, this.vecPoint3);
            this.fRadius = Vector2.Distance(this.vecPivot, this.vecPoint1);
        }
        public void setRoomId(int nRoom1, int nRoom2, int nRoom3)
        {
            this.nRoom1 = nRoom1;
            this.nRoom2 = nRoom2;
            this.nRoom3 = nRoom3;
        }
        /// <summary>
        /// Returns true only when the point is strictly inside: the cross products of each edge
        /// with the point must all share a sign, so either winding works, while a point on an edge
        /// or corner gives a zero product and false.
        /// </summary>
        public bool isInTriangle(Vector2 vecPoint)
        {
            Vector2 e1, e2, e3;
            Vector2 p1, p2, p3;

            e1 = this.vecPoint2 - this.vecPoint1;
            e2 = this.vecPoint3 - this.vecPoint2;
            e3 = this.vecPoint1 - this.vecPoint3;

            p1 = vecPoint - this.vecPoint1;
            p2 = vecPoint - this.vecPoint2;
            p3 = vecPoint - this.vecPoint3;

            float v1, v2, v3;

            v1 = e1.x * p2.y - e1.y * p2.x;
            v2 = e2.x * p3.y - e2.y * p3.x;
            v3 = e3.x * p1.y - e3.y * p1.x;

            if ((v1 < 0 && v2 < 0 && v3 < 0) ||
                (0 < v1 && 0 < v2 && 0 < v3))
            {
                return true;
            }
            return false;
        }
    }
    //--------------------------------------------
    //部屋辺情報
    //--------------------------------------------
    private class Side
    {
        /// <summary>
        /// Room pair joined by a triangle edge, with nIdA and nIdB in the order the edge was met.
        /// </summary>
        public int nIdA;
        public int nIdB;
        /// <summary>
        /// Distance between the two room centres; sides are processed shortest first.
        /// </summary>
        public float fDis;
        /// <summary>
        /// 0 means no team; _createMapData draws a corridor only for a positive team.
        /// </summary>
        public int nTeamId;
        /// <summary>
        /// Keys of sides touching room nIdB (listNext) or room nIdA (listPrev); each side appears
        /// in its own two lists because the linking loop also compares it with itself.
        /// </summary>
        public List<int> listNext;
        public List<int> listPrev;
        public Side(int nIdA, int nIdB, float fDis)
        {
            this.nIdA = nIdA;
            this.nIdB = nIdB;
            this.fDis = fDis;
            this.nTeamId = 0;
            this.listNext = new List<int>();
            this.listPrev = new List<int>();
        }
    }
    //--------------------------------------------
    //ダンジョン部屋情報作成
    //--------------------------------------------
    static Dictionary<int, RoomInfo> _createRoom(int nRoomCnt)
    {
        // Creates nRoomCnt rooms keyed 1 to nRoomCnt. The first room sits at the origin; every
        // later room starts there too and steps along one random direction, fixed per room, until
        // its rectangle overlaps no earlier room, so rooms spread out from the first.
        bool bIsInRange;
        RoomInfo cInfo;
        Dictionary<int, RoomInfo> dicRoom = new Dictionary<int, RoomInfo>();

        for (int ii = 0; ii < nRoomCnt; ii++)
        {
            cInfo = new RoomInfo();
            cInfo.nId = ii + 1;
            cInfo.vecPos = Vector2.zero;

            //部屋サイズはランダムで
            cInfo.vecSize = new Vector2(
                    UnityEngine.Random.Range(4, 8),
                    UnityEngine.Random.Range(4, 8));
            // Random.Range(4, 8) with ints yields 4 to 7; even values are raised by one, so 4
            // becomes 5, 6 becomes 7 and every size is odd.
            cInfo.vecSize.x += (cInfo.vecSize.x) % 2 == 0 ? 1 : 0;
            cInfo.vecSize.y += (cInfo.vecSize.y) % 2 == 0 ? 1 : 0;
            cInfo.vecSizeHalf = cInfo.vecSize / 2;

            cInfo.vecPivot = cInfo.vecPos + cInfo.vecSizeHalf;

            //初期マップはすべて障害物
            cInfo.sMap = new string[(int)cInfo.vecSize.x][];
            // The first index runs over vecSize.x despite the loop name, giving the [x][y] layout
            // _createMapData reads.
            for (int y = 0; y < cInfo.sMap.Length; y++)
            {
                cInfo.sMap[y] = new string[(int)cInfo.vecSize.y];
                for (int x = 0; x < cInfo.sMap[y].Length; x++)
                {
                    cInfo.sMap[y][x] = "*";
                }
            }

            //ランダムな位置に作る。すでに部屋がある場合は重ならなくなるまでずらす。
            bIsInRange = false;
            // insideUnitSphere is a 3D vector; only x and y are kept and scaled to a length of 1,
            // and the drift direction is fixed for this room's whole placement loop.
            Vector2 vecMove = ((Vector2)UnityEngine.Random.insideUnitSphere).normalized;
            // The first room skips the loop because the dictionary is empty; every later room
            // overlaps the first at the start, and the loop moves before it tests, so it moves at
            // least once.
            while (bIsInRange == false && 0 < dicRoom.Count)
            {
                // Random.Range gets float bounds here, so the step factor is a float from 1 to the
                // size, and flooring keeps positions integral. Example: vecMove.x 0.6, size 7 and
                // factor 4.2 give 2.52, a step of 2; vecMove.x -0.6 gives -2.52, a step of -3. A
                // small positive product floors to 0, so an axis may not move on a pass.
                cInfo.vecPos.x += Mathf.FloorToInt(vecMove.x * UnityEngine.Random.Range(1, cInfo.vecSize.x));
                cInfo.vecPos.y += Mathf.FloorToInt(vecMove.y * UnityEngine.Random.Range(1, cInfo.vecSize.y));
                cInfo.vecPivot = cInfo.vecPos + cInfo.vecSizeHalf;

                //--------------------------
                //以前の部屋と重なっていないか判定。
                //--------------------------
                bIsInRange = true;
                foreach (RoomInfo before in dicRoom.Values)
                {
                    // Rectangles overlap when their centres are closer than the summed half sizes
                    // on both axes; equality counts as clear, so rooms may touch. Example: two
                    // 5-wide rooms with centres 5 apart give 5 < 5, false.
                    if (Mathf.Abs(before.vecPivot.x - cInfo.vecPivot.x) < (cInfo.vecSizeHalf.x + before.vecSizeHalf.x) &&
                        Mathf.Abs(before.vecPivot.y - cInfo.vecPivot.y) < (cInfo.vecSizeHalf.y + before.vecSizeHalf.y)
                        )
                    {
                        bIsInRange = false;
                        break;
                    }
                }
            }

            dicRoom.Add(cInfo.nId, cInfo);
        }
        Debug.Log("部屋作成数 : " + dicRoom.Count);

        return dicRoom;
    }
    //--------------------------------------------
    //三角形の外接円の中心点を求める。(ドロネー図作成で使用)
    //--------------------------------------------
    static Vector2 _getCircumscribedCircle_Pivot(Vector2 vec1, Vector2 vec2, Vector2 vec3)
    {
        // Solves the perpendicular-bisector equations for the point equally far from all three
        // corners. Example: (0,0), (2,0), (0,2) give 8 over 8 for x and -8 over -8 for y, so the
        // centre is (1,1) and the radius √2. Collinear points make both denominators zero, and
        // float division then gives infinity or NaN.
        Vector2 vecPivot;
        Vector2 power1;
        Vector2 power2;
        Vector2 power3;

        power1.x = (float)vec1.x * (float)vec1.x;
        power1.y = (float)vec1.y * (float)vec1.y;
        power2.x = (float)vec2.x * (float)vec2.x;
        power2.y = (float)vec2.y * (float)vec2.y;
        power3.x = (float)vec3.x * (float)vec3.x;
        power3.y = (float)vec3.y * (float)vec3.y;

        vecPivot.x =
                ((float)(vec1.y - vec3.y) * (power1.y - power2.y + power1.x - power2.x) -
                ((float)(vec1.y - vec2.y) * (power1.y - power3.y + power1.x - power3.x)))
                /
                ((float)(2 * ((vec1.y - vec3.y) * (vec1.x - vec2.x)) - (2 * ((vec1.y - vec2.y) * (vec1.x - vec3.x)))));

        vecPivot.y =
                ((float)(vec1.x - vec3.x) * (power1.x - power2.x + power1.y - power2.y) -
                ((float)(vec1.x - vec2.x) * (power1.x - power3.x + power1.y - power3.y)))
                /
                ((float)(2 * ((vec1.x - vec3.x) * (vec1.y - vec2.y)) - (2 * ((vec1.x - vec2.x) * (vec1.y - vec3.y)))));

        return vecPivot;
    }

    /// <summary>
    /// 2D cross product of edge A to B with B to the point: zero when the point is on the line
    /// through A and B, otherwise its sign tells which side.
    /// </summary>
    private static float _getEdgeSide(Vector2 vecA, Vector2 vecB, Vector2 vecPoint)
    {
        Vector2 e = vecB - vecA;
        Vector2 p = vecPoint - vecB;
        return e.x * p.y - e.y * p.x;
    }

    /// <summary>
    /// True when the point lies on one edge's line strictly between its ends: the other two
    /// products must share a nonzero sign, which fails at a corner (two zeros) and past an edge's
    /// end (opposite signs). Example: corners (0,0), (1,0), (0,1) with point (0.5,0) give 0, 0.5,
    /// 0.5, true; point (2,0) gives 0, -1, 2, false.
    /// </summary>
    private static bool _isOnTriangleEdge(Triangle cTri, Vector2 vecPoint)
    {
        float v1 = _getEdgeSide(cTri.vecPoint1, cTri.vecPoint2, vecPoint);
        float v2 = _getEdgeSide(cTri.vecPoint2, cTri.vecPoint3, vecPoint);
        float v3 = _getEdgeSide(cTri.vecPoint3, cTri.vecPoint1, vecPoint);
        return (v1 == 0 && 0 < v2 * v3) || (v2 == 0 && 0 < v3 * v1) || (v3 == 0 && 0 < v1 * v2);
    }

    //--------------------------------------------
    //ドロネー図のルートを生成
    //--------------------------------------------
    static List<Triangle> _createRoot(float fX, float fY, float fW, float fH, Dictionary<int, RoomInfo> dicRoom)
    {
        // Builds a Delaunay triangulation of the room centres: every centre is inserted into an
        // enclosing triangle, edges are flipped while a neighbour's opposite corner lies inside a
        // circumcircle, and then all triangles still using an enclosing corner are dropped.
        // Triangle ids start at 1 and grow with each split.
        int nId = 1;
        bool bIsFinish;
        float fRadius;
        Vector2 vec1, vec2, vec3;
        Triangle cInfo;

        Triangle cRoot;
        List<Triangle> listTriangle = new List<Triangle>();

        //作成点集合を生成できる特大三角形作成
        fRadius = (fW * fW + fH * fH) / 2 / 2;
        cRoot = new Triangle(
                nId++,
                new Vector2(fX - 2 * fRadius, fY - Mathf.Sqrt(fRadius * 3)),
                new Vector2(fX + 2 * fRadius, fY - Mathf.Sqrt(fRadius * 3)),
                new Vector2(fX, fY + 2 * fRadius)
        );
        // Zero ids mark the enclosing corners.
        cRoot.setRoomId(0, 0, 0);
        listTriangle.Add(cRoot);

        //--------------------------
        //点がある場合は三角をその点を利用して細分化する
        //--------------------------
        bIsFinish = false;
        // Each pass splits the first triangle found to contain a room centre, inside or on an
        // edge, into triangles meeting at that centre, then restarts the scan; the loop ends when
        // no triangle contains any centre other than its own corners.
        while (!bIsFinish)
        {
            bIsFinish = true;
            for (int j = 0; j < listTriangle.Count; j++)
            {
                foreach (RoomInfo room in dicRoom.Values)
                {
                    // isInTriangle is strict and _isOnTriangleEdge skips corners, so a centre
                    // already used as a corner is not found again; this is what lets the loop
                    // terminate.
                    if (listTriangle[j].isInTriangle(room.vecPivot) || _isOnTriangleEdge(listTriangle[j], room.vecPivot))
                    {
                        // The parent becomes three triangles that share the room centre as third
                        // corner and keep the parent's corner order; each inherits the room ids of
                        // its two parent corners. A piece whose edge passes through the centre
                        // would be flat and is not added, so a centre on an edge yields two
                        // triangles, and the neighbour across that edge is split in a later pass.
                        vec1 = listTriangle[j].vecPoint1;
                        vec2 = listTriangle[j].vecPoint2;
                        vec3 = listTriangle[j].vecPoint3;
                        cInfo = new Triangle(
                                nId++,
                                vec1,
                                vec2,
                                room.vecPivot
                        );
                        cInfo.setRoomId(listTriangle[j].nRoom1, listTriangle[j].nRoom2, room.nId);
                        if (_getEdgeSide(vec1, vec2, room.vecPivot) != 0)
                            listTriangle.Add(cInfo);
                        cInfo = new Triangle(
                                nId++,
                                vec2,
                                vec3,
                                room.vecPivot
                        );
                        cInfo.setRoomId(listTriangle[j].nRoom2, listTriangle[j].nRoom3, room.nId);
                        if (_getEdgeSide(vec2, vec3, room.vecPivot) != 0)
                            listTriangle.Add(cInfo);
                        cInfo = new Triangle(
                                nId++,
                                vec3,
                                vec1,
                                room.vecPivot
                        );
                        cInfo.setRoomId(listTriangle[j].nRoom3, listTriangle[j].nRoom1, room.nId);
                        if (_getEdgeSide(vec3, vec1, room.vecPivot) != 0)
                            listTriangle.Add(cInfo);
                        // The new triangles were appended at the end, so index j still points at
                        // the parent when it is removed.
                        listTriangle.RemoveAt(j);

                        // After a split the list has changed, so both loops stop and the scan
                        // restarts from the first triangle.
                        bIsFinish = false;
                        break;
                    }
                }
                if (!bIsFinish)
                {
                    break;
                }
            }

        }

        //--------------------------
        //全三角形をフリップ
        //--------------------------
        bIsFinish = false;
        // A flip adds and removes list items, which would make the running foreach loops throw, so
        // each flip ends both loops and the while restarts the scan; a triangle is marked only
        // after every other one was tested against it without a flip.
        while (!bIsFinish)
        {
            bIsFinish = true;
            foreach (Triangle sTri1 in listTriangle)
            {
                if (sTri1.bFlip)
                    continue;
                foreach (Triangle sTri2 in listTriangle)
                {
                    // Both triangles made by a flip carry the replaced triangle's id, so this
                    // check also skips comparing such a pair with each other.
                    if (sTri1.nId == sTri2.nId)
                        continue;

                    bIsFinish = _fFripTriangle(listTriangle, sTri1, sTri2);
                    if (bIsFinish == false)
                        break;
                }
                if (!bIsFinish)
                    break;

                sTri1.bFlip = true;
            }
        }


        //--------------------------
        //最初の三角形は不要なので消す
        //--------------------------
        bIsFinish = false;
        // Removes, one per pass, each triangle with any corner equal to an enclosing-triangle
        // corner, restarting after every RemoveAt so no index is skipped.
        while (!bIsFinish)
        {
            bIsFinish = true;
            for (int a = 0; a < listTriangle.Count; a++)
            {
                if (cRoot.vecPoint1 == listTriangle[a].vecPoint1 || cRoot.vecPoint1 == listTriangle[a].vecPoint2 || cRoot.vecPoint1 == listTriangle[a].vecPoint3 ||
                    cRoot.vecPoint2 == listTriangle[a].vecPoint1 || cRoot.vecPoint2 == listTriangle[a].vecPoint2 || cRoot.vecPoint2 == listTriangle[a].vecPoint3 ||
                    cRoot.vecPoint3 == listTriangle[a].vecPoint1 || cRoot.vecPoint3 == listTriangle[a].vecPoint2 || cRoot.vecPoint3 == listTriangle[a].vecPoint3)
                {
                    listTriangle.RemoveAt(a);
                    bIsFinish = false;
                    break;
                }
            }
        }

        Debug.Log("三角数 : " + listTriangle.Count);
        return listTriangle;
    }
    //--------------------------------------------
    //ドロネーのフリップ判定
    //--------------------------------------------
    static bool _fFripTriangle(List<Triangle> listTriangle, Triangle cSrc, Triangle cRef)
    {
        // Tests cSrc against cRef across cSrc's edges in turn: 1→2, then 2→3, then 3→1. A shared
        // edge appears in cRef reversed, and fDis becomes the distance from cSrc's circumcentre to
        // cRef's corner opposite it. If that corner is strictly inside the circumcircle, both
        // triangles are replaced by two that keep cSrc's other two edges and meet the far corner,
        // and false is returned; true means no flip. fDis stays 0 when no edge is shared, which
        // the 0 < fDis test rejects.
        bool bRet;
        float fDis = 0;
        Vector2 vec1, vec2, vec3;
        Vector2 vecSub = Vector2.zero;
        int nRemoveRoomId = 0;
        //--------------------------
        //同一かつ、逆向きの辺を持つ三角であれば依存
        //--------------------------
        if (cSrc.vecPoint2 == cRef.vecPoint1 && cSrc.vecPoint1 == cRef.vecPoint2)
        {
            fDis = Vector2.Distance(cSrc.vecPivot, cRef.vecPoint3);
            vecSub = cRef.vecPoint3;
            nRemoveRoomId = cRef.nRoom3;
        }
        else if (cSrc.vecPoint2 == cRef.vecPoint2 && cSrc.vecPoint1 == cRef.vecPoint3)
        {
            fDis = Vector2.Distance(cSrc.vecPivot, cRef.vecPoint1);
            vecSub = cRef.vecPoint1;
            nRemoveRoomId = cRef.nRoom1;
        }
        else if (cSrc.vecPoint2 == cRef.vecPoint3 && cSrc.vecPoint1 == cRef.vecPoint1)
        {
            fDis = Vector2.Distance(cSrc.vecPivot, cRef.vecPoint2);
            vecSub = cRef.vecPoint2;
            nRemoveRoomId = cRef.nRoom2;
        }

        // Example: cSrc (P1,P2,P3) and cRef (P2,P1,Q) share P1-P2; if Q is inside the circle they
        // become (P3,P1,Q) and (P2,P3,Q), replacing edge P1-P2 with P3-Q. Room ids follow their
        // corners, and Q takes cRef's id at that corner.
        if (0 < fDis && fDis < cSrc.fRadius)
        {
            vec1 = cSrc.vecPoint1;
            vec2 = cSrc.vecPoint2;
            vec3 = cSrc.vecPoint3;

            Triangle cInfo;
            cInfo = new Triangle(cSrc.nId, vec3, vec1, vecSub);
            cInfo.setRoomId(cSrc.nRoom3, cSrc.nRoom1, nRemoveRoomId);
            listTriangle.Add(cInfo);
            cInfo = new Triangle(cSrc.nId, vec2, vec3, vecSub);
            cInfo.setRoomId(cSrc.nRoom2, cSrc.nRoom3, nRemoveRoomId);
            listTriangle.Add(cInfo);
            listTriangle.Remove(cSrc);
            listTriangle.Remove(cRef);

            bRet = false;
            return bRet;
        }
        
        //--------------------------
        //同一かつ、逆向きの辺を持つ三角であれば依存
        //--------------------------
        if (cSrc.vecPoint3 == cRef.vecPoint1 && cSrc.vecPoint2 == cRef.vecPoint2)
        {
            fDis = Vector2.Distance(cSrc.vecPivot, cRef.vecPoint3);
            vecSub = cRef.vecPoint3;
            nRemoveRoomId = cRef.nRoom3;
        }
        else if (cSrc.vecPoint3 == cRef.vecPoint2 && cSrc.vecPoint2 == cRef.vecPoint3)
        {
            fDis = Vector2.Distance(cSrc.vecPivot, cRef.vecPoint1);
            vecSub = cRef.vecPoint1;
            nRemoveRoomId = cRef.nRoom1;
        }
        else if (cSrc.vecPoint3 == cRef.vecPoint3 && cSrc.vecPoint2 == cRef.vecPoint1)
        {
            fDis = Vector2.Distance(cSrc.vecPivot, cRef.vecPoint2);
            vecSub = cRef.vecPoint2;
            nRemoveRoomId = cRef.nRoom2;
        }

        // Same test for edge 2→3; the new triangles keep edges 1→2 and 3→1 of cSrc.
        if (0 < fDis && fDis < cSrc.fRadius)
        {
            vec1 = cSrc.vecPoint1;
            vec2 = cSrc.vecPoint2;
            vec3 = cSrc.vecPoint3;

            Triangle cInfo;
            cInfo = new Triangle(cSrc.nId, vec1, vec2, vecSub);
            cInfo.setRoomId(cSrc.nRoom1, cSrc.nRoom2, nRemoveRoomId);
            listTriangle.Add(cInfo);
            cInfo = new Triangle(cSrc.nId, vec3, vec1, vecSub);
            cInfo.setRoomId(cSrc.nRoom3, cSrc.nRoom1, nRemoveRoomId);
            listTriangle.Add(cInfo);
            listTriangle.Remove(cSrc);
            listTriangle.Remove(cRef);

            bRet = false;
            return bRet;
        }
        
        //--------------------------
        //同一かつ、逆向きの辺を持つ三角であれば依存
        //--------------------------
        if (cSrc.vecPoint1 == cRef.vecPoint1 && cSrc.vecPoint3 == cRef.vecPoint2)
        {
            fDis = Vector2.Distance(cSrc.vecPivot, cRef.vecPoint3);
            vecSub = cRef.vecPoint3;
            nRemoveRoomId = cRef.nRoom3;
        }
        else if (cSrc.vecPoint1 == cRef.vecPoint2 && cSrc.vecPoint3 == cRef.vecPoint3)
        {
            fDis = Vector2.Distance(cSrc.vecPivot, cRef.vecPoint1);
            vecSub = cRef.vecPoint1;
            nRemoveRoomId = cRef.nRoom1;
        }
        else if (cSrc.vecPoint1 == cRef.vecPoint3 && cSrc.vecPoint3 == cRef.vecPoint1)
        {
            fDis = Vector2.Distance(cSrc.vecPivot, cRef.vecPoint2);
            vecSub = cRef.vecPoint2;
            nRemoveRoomId = cRef.nRoom2;
        }

        // Same test for edge 3→1; the new triangles keep edges 2→3 and 1→2 of cSrc.
        if (0 < fDis && fDis < cSrc.fRadius)
        {
            vec1 = cSrc.vecPoint1;
            vec2 = cSrc.vecPoint2;
            vec3 = cSrc.vecPoint3;

            Triangle cInfo;
            cInfo = new Triangle(cSrc.nId, vec2, vec3, vecSub);
            cInfo.setRoomId(cSrc.nRoom2, cSrc.nRoom3, nRemoveRoomId);
            listTriangle.Add(cInfo);
            cInfo = new Triangle(cSrc.nId, vec1, vec2, vecSub);
            cInfo.setRoomId(cSrc.nRoom1, cSrc.nRoom2, nRemoveRoomId);
            listTriangle.Add(cInfo);
            listTriangle.Remove(cSrc);
            listTriangle.Remove(cRef);

            bRet = false;
            return bRet;

        }
        bRet = true;
        return bRet;
    }

    //--------------------------------------------
    //チーム情報をreset
    //--------------------------------------------
    static void _changeTeamId(Dictionary<int, Side> listSide, int nId, int nTeamId)
    {
        // Gives side nId the team nTeamId, then looks only at the first neighbour with a non-zero
        // team in listNext, and afterwards the same in listPrev: if it already has nTeamId the
        // walk stops, otherwise it is relabelled by a recursive call. A side is in its own lists
        // and has just been set, so reaching itself first also ends that list's walk; neighbours
        // beyond the first teamed one are not visited.
        listSide[nId].nTeamId = nTeamId;
        foreach (int nNext in listSide[nId].listNext)
        {
            //チーム未所属
            if (listSide[nNext].nTeamId == 0)
            {
                continue;
            }
            //同チーム
            if (nTeamId == listSide[nNext].nTeamId)
            {
                break;
            }
            _changeTeamId(listSide, nNext, nTeamId);
            break;
        }
        foreach (int nPrev in listSide[nId].listPrev)
        {
            //チーム未所属
            if (listSide[nPrev].nTeamId == 0)
            {
                continue;
            }
            //同チーム
            if (nTeamId == listSide[nPrev].nTeamId)
            {
                break;
            }
            _changeTeamId(listSide, nPrev, nTeamId);
            break;
        }
    }
    //--------------------------------------------
    //部屋の辺を作成(孤正点の金魚の糞状態、直進するだけだと先端しか行けない感じになるのを対策するためのもの。
    //--------------------------------------------
    static Dictionary<int, Side> _createSide(Dictionary<int, RoomInfo> dicRoom, List<Triangle> listTriangle)
    {
        // Turns triangle edges into unique room pairs, orders their keys by centre distance, links
        // sides that share a room, and then assigns teams shortest side first; sides left at team
        // 0 get no corridor.
        int nFlag;
        int nRoomA, nRoomB, nRoomC;
        bool bCheck;
        List<int> list;
        Dictionary<int, Side> dicSide = new Dictionary<int, Side>();
        
        //------------------------
        // ドロネー図は三角形データであり、
        // 1つの三角形は辺(隣接する部屋)を三つ持っている
        //------------------------

        // nFlagをインクリメントしつつ三角形の要素となっている部屋IDを使ってdicSideに部屋間の関連を登録していく

        nFlag = 1;
        // Each triangle contributes edges A-B, B-C and C-A; a pair already stored in either
        // direction is not added again, and new keys count up from 1. Example: a first triangle
        // with rooms (3,5,7) stores 1:(3,5), 2:(5,7) and 3:(7,3).
        foreach (Triangle cInfo in listTriangle)
        {
            nRoomA = cInfo.nRoom1;
            nRoomB = cInfo.nRoom2;
            nRoomC = cInfo.nRoom3;

            //--------------------------
            //部屋のつながりを示すテーブルを作成
            //--------------------------
            bCheck = false;
            foreach (Side cSide in dicSide.Values)
            {
                if ((cSide.nIdA == nRoomA && cSide.nIdB == nRoomB) ||
                    (cSide.nIdA == nRoomB && cSide.nIdB == nRoomA))
                {
                    bCheck = true;
                    break;
                }
            }
            if (bCheck == false)
            {
                dicSide.Add(nFlag++, new Side(nRoomA, nRoomB, Vector2.Distance(dicRoom[nRoomA].vecPivot, dicRoom[nRoomB].vecPivot)));
            }

            //--------------------------
            //部屋のつながりを示すテーブルを作成
            //--------------------------
            bCheck = false;
            foreach (Side cSide in dicSide.Values)
            {
                if ((cSide.nIdA == nRoomB && cSide.nIdB == nRoomC) ||
                    (cSide.nIdA == nRoomC && cSide.nIdB == nRoomB))
                {
                    bCheck = true;
                    break;
                }
            }
            if (bCheck == false)
            {
                dicSide.Add(nFlag++, new Side(nRoomB, nRoomC, Vector2.Distance(dicRoom[nRoomB].vecPivot, dicRoom[nRoomC].vecPivot)));
            }

            //--------------------------
            //部屋のつながりを示すテーブルを作成
            //--------------------------
            bCheck = false;
            foreach (Side cSide in dicSide.Values)
            {
                if ((cSide.nIdA == nRoomC && cSide.nIdB == nRoomA) ||
                    (cSide.nIdA == nRoomA && cSide.nIdB == nRoomC))
                {
                    bCheck = true;
                    break;
                }
            }
            if (bCheck == false)
            {
                dicSide.Add(nFlag++, new Side(nRoomC, nRoomA, Vector2.Distance(dicRoom[nRoomC].vecPivot, dicRoom[nRoomA].vecPivot)));
            }

        }

        //--------------------------
        //生成された辺情報を先頭から処理するので距離順にソート
        //--------------------------
        list = new List<int>();
        // Key 1 is seeded so the insertion sort has a first entry, and is skipped when the loop
        // reaches it so it is not inserted a second time.
        list.Add(1);
        int j;
        foreach (KeyValuePair<int, Side> pair in dicSide)
        {
            if (pair.Key == 1)
                continue;
            // Insertion sort by fDis: a key goes before the first listed side that is strictly
            // longer, so equal lengths keep arrival order, and j equal to the count means none was
            // longer and the key is appended. Example: key 1 at 6, key 2 at 4 and key 3 at 9 give
            // [1], then [2,1], then [2,1,3].
            for (j = 0; j < list.Count; j++)
            {
                if (pair.Key != list[j] && pair.Value.fDis < dicSide[list[j]].fDis)
                {
                    list.Insert(j, pair.Key);
                    break;
                }
            }
            if (j == list.Count)
            {
                list.Add(pair.Key);
            }
        }

        //--------------------------
        //作成された辺とリンクしている辺を整理
        //--------------------------
        foreach (KeyValuePair<int, Side> pair1 in dicSide)
        {
            // pair2 goes into listNext when it touches pair1's room nIdB and into listPrev when it
            // touches nIdA; both lists follow dictionary order, which is the order the sides were
            // created.
            foreach (KeyValuePair<int, Side> pair2 in dicSide)
            {
                if (pair1.Value.nIdB == pair2.Value.nIdA || pair1.Value.nIdB == pair2.Value.nIdB)
                {
                    pair1.Value.listNext.Add(pair2.Key);
                }
                if (pair1.Value.nIdA == pair2.Value.nIdA || pair1.Value.nIdA == pair2.Value.nIdB)
                {
                    pair1.Value.listPrev.Add(pair2.Key);
                }
            }
        }

        // Sides are visited shortest first. Only the first teamed neighbour in each list is read;
        // the side itself is still 0 here and is passed over.
        foreach (int nId in list)
        {
            int nTeamId = 0;
            int nTeamIdPrev = 0;

            //--------------------------
            //ネクストテーブル(辺)に登録されているチーム設定
            //--------------------------
            foreach (int nNext in dicSide[nId].listNext)
            {
                if (dicSide[nNext].nTeamId == 0)
                    continue;
                nTeamId = dicSide[nNext].nTeamId;
                break;
            }

            //--------------------------
            //プレビテーブル(辺)に登録されているチーム設定
            //--------------------------
            nTeamIdPrev = 0;
            foreach (int nPrev in dicSide[nId].listPrev)
            {
                if (dicSide[nPrev].nTeamId == 0)
                    continue;
                nTeamIdPrev = dicSide[nPrev].nTeamId;
                break;
            }

            //--------------------------
            //同じチームは同じIDを付ける
            //--------------------------
            if (nTeamId == 0 && nTeamIdPrev == 0)
            {
                dicSide[nId].nTeamId = nId;
            }
            else if (nTeamId == nTeamIdPrev)
            {
                dicSide[nId].nTeamId = 0;
            }
            else if (nTeamId == 0 || nTeamIdPrev == 0)
            {
                dicSide[nId].nTeamId = Mathf.Max(nTeamId, nTeamIdPrev);
            }
            else if (nTeamId < nTeamIdPrev)
            {
                _changeTeamId(dicSide, nId, nTeamId);
            }
            else
            {
                _changeTeamId(dicSide, nId, nTeamIdPrev);
            }
        }

        return dicSide;
    }

    //--------------------------------------------
    //スタート位置とゴール位置を決定する
    //--------------------------------------------
    static void _setStartGoal(Dictionary<int, RoomInfo> dicRoom)
    {
        // Marks "S" in room key 1 and "@" in the room keyed Count - 1, which for ten rooms is room
        // 9. Int Random.Range excludes its upper bound, so the start index runs from 2 to size - 3
        // (only 2 for size 5) and the goal index from 1 to size - 2; both lie inside the interior
        // that _createMapData copies.
        int nId = 1;
        int nIdX, nIdY;
        nIdX = UnityEngine.Random.Range(2, (int)dicRoom[nId].vecSize.x - 2);
        nIdY = UnityEngine.Random.Range(2, (int)dicRoom[nId].vecSize.y - 2);
        dicRoom[nId].sMap[nIdX][nIdY] = "S";
        nId = dicRoom.Count - 1;
        nIdX = UnityEngine.Random.Range(1, (int)dicRoom[nId].vecSize.x - 1);
        nIdY = UnityEngine.Random.Range(1, (int)dicRoom[nId].vecSize.y - 1);
        Debug.Log("Goal : " + dicRoom[nId].vecPos + " : " + dicRoom[nId].vecSize);
        dicRoom[nId].sMap[nIdX][nIdY] = "@";
    }

    //--------------------------------------------
    //辺と部屋からダンジョンマップを作成する。
    //--------------------------------------------
    static string[][] _createMapData(int nMinX, int nMinY, int nWidth, int nHeight, Dictionary<int, RoomInfo> dicRoom, Dictionary<int, Side> dicSide)
    {
        // Returns a grid indexed [x][y], nWidth by nHeight, filled with "-". Room interiors are
        // copied over it, skipping each room's outer ring, at the room position minus the minimum
        // corner. Example: a room at (-3,4) with minimums (-3,0) puts its cell [1][1] at [1][5].
        int nX;
        int nY;

        string[][] sMapData = new string[nWidth][];

       
        //--------------------------
        //マップを初期化(すべて未開通部屋)
        //--------------------------
        for (int y = 0; y < sMapData.Length; y++)
        {
            sMapData[y] = new string[nHeight];
            for (int x = 0; x < sMapData[y].Length; x++)
            {
                sMapData[y][x] = "-";
            }
        }
        
        //--------------------------
        //部屋割を適用
        //--------------------------
        foreach (RoomInfo cInfo in dicRoom.Values)
        {
            for (int y = 1; y < cInfo.vecSize.x - 1; y++)
            {
                for (int x = 1; x < cInfo.vecSize.y - 1; x++)
                {
                    nX = (int)(cInfo.vecPos.x) + y - nMinX;
                    nY = (int)(cInfo.vecPos.y) + x - nMinY;
                    sMapData[nX][nY] = cInfo.sMap[y][x];
                }
            }
        }
        //--------------------------
        //廊下割を適用
        //--------------------------
        foreach (Side cInfo in dicSide.Values)
        {
            // Sides with team 0 are skipped and get no corridor.
            if (cInfo.nTeamId <= 0)
                continue;
            // The two passes use nDir and nDir + 1, so one line is horizontal and one vertical:
            // the first runs through room B's centre and the second through room A's, meeting in
            // an L. Example: an even nDir draws a row at B's y between the two x centres, then a
            // column at A's x, meeting at (A.x, B.y).
            int nDir = UnityEngine.Random.Range(0, 10);
            for (int i = 0; i < 2; i++)
            {
                //横方向に接続する道を作る
                if (nDir % 2 == 0)
                {
                    // Centres sit on half cells, so the span runs from the floor of the smaller to
                    // one below the ceiling of the larger. Example: centres 2.5 and 9.5 cover
                    // cells 2 to 9.
                    int nStartX = Mathf.FloorToInt(Mathf.Min(dicRoom[cInfo.nIdA].vecPivot.x, dicRoom[cInfo.nIdB].vecPivot.x));
                    int nEndX = Mathf.CeilToInt(Mathf.Max(dicRoom[cInfo.nIdA].vecPivot.x, dicRoom[cInfo.nIdB].vecPivot.x));
                    nY = Mathf.FloorToInt((i == 0 ? dicRoom[cInfo.nIdB].vecPivot.y : dicRoom[cInfo.nIdA].vecPivot.y) - nMinY);

                    //繋げるのはあくまで直線
                    for (int nLp = nStartX; nLp < nEndX; nLp++)
                    {
                        nX = nLp - nMinX;
                        // Only "-" cells are overwritten, so room contents, including the start
                        // and goal marks, stay intact.
                        if (sMapData[nX][nY] == "-")
                            sMapData[nX][nY] = "*";
                    }
                }
                //縦方向に接続する道を作る
                else
                {
                    int nStartY = Mathf.FloorToInt(Mathf.Min(dicRoom[cInfo.nIdA].vecPivot.y, dicRoom[cInfo.nIdB].vecPivot.y));
                    int nEndY = Mathf.CeilToInt(Mathf.Max(dicRoom[cInfo.nIdA].vecPivot.y, dicRoom[cInfo.nIdB].vecPivot.y));
                    nX = Mathf.FloorToInt((i == 0 ? dicRoom[cInfo.nIdB].vecPivot.x : dicRoom[cInfo.nIdA].vecPivot.x) - nMinX);

                    //繋げるのはあくまで直線
                    for (int nLp = nStartY; nLp < nEndY; nLp++)
                    {
                        nY = nLp - nMinY;
                        if (sMapData[nX][nY] == "-")
                            sMapData[nX][nY] = "*";
                    }
                }
                nDir++;
            }
        }
        return sMapData;
    }
    //--------------------------------------------
    //配列処理で作ったデータは迷路を45度回転させたようなダンジョンマップになる。
    //--------------------------------------------
    static string[][] _convertRectangle_toSlant(string[][] sMapData)
    {
        // Shears a W by H grid (W = sMapData.Length, H = sMapData[0].Length) onto (W+H)/2+1 rows
        // of W+H-1 cells preset to "-". Cell [y][x] goes to column W-1-y+x and row ceil((y+x)/2),
        // with the row index one less when W-1 is even and the column odd. Example: W = H = 3
        // gives 4 rows of 5; [0][0] lands at [0][2], [0][1] at [0][3] and [1][0] at [0][1]. Cells
        // that receive nothing keep "-".
        string[][] sRetData = new string[(sMapData.Length + sMapData[0].Length) / 2 + 1][];
        int nBaseY = 0;
        int nX, nY;

        for (int y = 0; y < sRetData.Length; y++)
        {
            sRetData[y] = new string[sMapData.Length + sMapData[0].Length - 1];
            for (int x = 0; x < sRetData[y].Length; x++)
            {
                sRetData[y][x] = "-";
            }
        }

        nBaseY = sMapData.Length - 1;
        for (int y = 0; y < sMapData.Length; y++)
        {
            for (int x = 0; x < sMapData[0].Length; x++)
            {
                nX = Mathf.CeilToInt((y + x) / 2.0f);
                nY = nBaseY - y + x;

                if (nBaseY % 2 == 0 && nY % 2 == 1)
                {
                    nX --;
                }

                sRetData[nX][nY] = sMapData[y][x];

            }
        }
        return sRetData;
    }

    //--------------------------------------------
    //ダンジョンマップを作成してCSV文字列で返す
    //--------------------------------------------
    public static string createMap()
    {
        Dictionary<int, RoomInfo> dicRoom;
        //ドロネー図のルート生成
        List<Triangle> listTriangle;
        //辺情報
        Dictionary<int, Side> dicSide;
        //上記で作られた情報をもとに完成したダンジョン情報
        string[][] sMapData;
        string sCsv = string.Empty;


        //部屋割を作る
        dicRoom = _createRoom(10);

        //--------------------------
        //部屋情報からマップサイズ計測
        //--------------------------
        int nMinX = 0;
        int nMinY = 0;
        int nMaxX = 0;
        int nMaxY = 0;
        // The bounds start at 0, so they always include the origin; the maxima are exclusive ends
        // (position plus size), so the difference is the number of cells covered. Example: rooms
        // spanning x from -6 up to 13 give a width of 19.
        foreach (RoomInfo info in dicRoom.Values)
        {
            if (info.vecPos.x < nMinX)
                nMinX = (int)info.vecPos.x;
            if (info.vecPos.y < nMinY)
                nMinY = (int)info.vecPos.y;
            if (nMaxX < info.vecPos.x + info.vecSize.x)
                nMaxX = (int)(info.vecPos.x + info.vecSize.x);
            if (nMaxY < info.vecPos.y + info.vecSize.y)
                nMaxY = (int)(info.vecPos.y + info.vecSize.y);
        }
        int nWidth = (nMaxX - nMinX);
        // These sizes also give the centre passed to _createRoot: the minimum plus half the size,
        // with integer division.
        int nHeight = (nMaxY - nMinY);

        //--------------------------
        //ドロネー図のルートを生成
        //--------------------------
        listTriangle = _createRoot(
                (nMinX + nWidth / 2),
                (nMinY + nHeight / 2),
                nWidth,
                nHeight,
                dicRoom
        );

        //--------------------------
        //部屋の辺を作成(孤正点の金魚の糞状態、直進するだけだと先端しか行けない感じになるのを対策するためのもの。
        //--------------------------
        dicSide = _createSide(dicRoom, listTriangle);

        //--------------------------
        //スタート位置とゴール位置を決定する
        //--------------------------
        _setStartGoal(dicRoom);

        //--------------------------
        //辺と部屋からダンジョンマップを作成する。
        //--------------------------
        sMapData = _createMapData(nMinX, nMinY, nWidth, nHeight, dicRoom, dicSide);
        // Rows are the grid's outer index, cells joined by commas and rows by newlines with no
        // trailing newline. This CSV of the rectangular grid is only logged; the returned string
        // is rebuilt from the diagonal grid.
        sCsv = string.Empty;
        for (int y = 0; y < sMapData.Length; y++)
        {
            for (int x = 0; x < sMapData[y].Length; x++)
            {
                if(x == 0)
                {
                    sCsv += sMapData[y][x];
                }
                else
                {
                    sCsv += ',' + sMapData[y][x];
                }
            }
            if (y < sMapData.Length - 1)
                sCsv += '\n';
        }
        Debug.Log(sCsv);
        //--------------------------
        //配列処理で作ったデータは迷路を45度回転させたようなダンジョンマップになる。
        //--------------------------
        sMapData = _convertRectangle_toSlant(sMapData);
        // Same format for the diagonal grid; this is the string returned.
        sCsv = string.Empty;
        for (int y = 0; y < sMapData.Length; y++)
        {
            for (int x = 0; x < sMapData[y].Length; x++)
            {
                if (x == 0)
                {
                    sCsv += sMapData[y][x];
                }
                else
                {
                    sCsv += ',' + sMapData[y][x];
                }
            }
            if (y < sMapData.Length - 1)
                sCsv += '\n';
        }
        Debug.Log(sCsv);
        

        return sCsv;
    }
}
