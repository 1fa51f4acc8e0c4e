/*
 * Builds a staggered-column tile map from comma-separated text and answers grid queries about it.
 * setup splits the text into rows and cells, creates two draw-layer parents per row, then calls
 * _createTile for every cell. _createTile matches the cell against TILE_INFO, copies the matching
 * child of the tile prefab (or makes an empty object), adds a behaviour component and records
 * start and goal positions. The cTiles grid and the per-type listTile index back the lookup,
 * neighbour-search and gimmick methods, so setup must run before any of them. Odd columns sit half
 * a row lower than even ones, and the neighbour and step calculations follow that layout.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System.Collections.Generic;

public class MC_Map
{

    /// <summary>
    /// One row of the tile table: sType is the token searched for in a map cell, sName the child of
    /// the tile prefab to copy, sGmkName an asset from the "quest" bundle placed on top, bPass
    /// whether the neighbour searches treat the tile as walkable, and bAutoMove what isAutoMoveTile
    /// reports.
    /// </summary>
    private class TileInfo
    {
        public string sType;
        public string sName;
        public string sGmkName;

        public bool bPass;
        public bool bAutoMove;
        public bool bEvent;

        public TileInfo(string sType, string sName, string sGmkName, bool bPass, bool bAutoMove, bool bEvent = false)
        {
            this.sType = sType;
            this.sName = sName;
            this.sGmkName = sGmkName;
            this.bPass = bPass;
            this.bAutoMove = bAutoMove;
            this.bEvent = bEvent;
        }
    }

    /// <summary>
    /// Offset added to every tile position, so cell (0,0) sits at local y = 7.
    /// </summary>
    private static Vector3 BASE_POS = new Vector3(0f, 7f);

    /// <summary>
    /// Suffix added to a jump tile's prefab name when its cell number is 2 or more.
    /// </summary>
    private const string TILE_NAME_LARGE = "_Large";

    /// <summary>
    /// Row i describes E_TYPE value i, so this order must match the enum. A cell takes the first
    /// row whose token it contains, which is why longer tokens come before the single letters
    /// inside them (for example "DS" before "S" and "D", and "NPC" before "N", "P" and "C").
    /// Because "-" is first, any cell containing "-" becomes empty.
    /// </summary>
    private TileInfo[] TILE_INFO = new TileInfo[] {
                                                    new TileInfo("-"   ,              string.Empty,                string.Empty, false, false, false),
                                                    new TileInfo("*"   ,                    "Tile",                string.Empty,  true, false, false),
                                                    new TileInfo("SKILL",                    "Tile",     "quest_mark_start",  true, false, false),
                                                    new TileInfo("JBU" ,    "Tile_Back_Jump_Upper",                string.Empty,  true,  true, false),
                                                    new TileInfo("JBD" ,    "Tile_Back_Jump_Lower",                string.Empty,  true,  true, false),
                                                    new TileInfo("NPC" ,                    "Tile",                string.Empty,  true, false, false),
                                                    new TileInfo("ED"  ,              string.Empty,                string.Empty,  true, false, false),
                                                    new TileInfo("OB"  ,        "Tile_Obstacle",                string.Empty, false, false, false),
                                                    new TileInfo("HP"  ,        "Tile_Obstacle",                string.Empty,  true, false, false),
                                                    new TileInfo("SB"  ,      "Tile_SignBoard",                string.Empty,  true, false, false),
                                                    new TileInfo("RV"  ,                    "Tile", "Quest_Mark_Recovery",  true, false, false),
                                                    new TileInfo("IU"  ,  "Tile_Increase_Upper",                string.Empty,  true,  true, false),
                                                    new TileInfo("ID"  ,  "Tile_Increase_Lower",                string.Empty,  true,  true, false),
                                                    new TileInfo("DS"  ,          "Tile_Damage",                string.Empty,  true, false, false),
                                                    new TileInfo("DL"  ,    "Tile_Damage_Large",                string.Empty,  true, false, false),
                                                    new TileInfo("JU"  ,       "Tile_Jump_Upper",                string.Empty,  true,  true, false),
                                                    new TileInfo("JD"  ,       "Tile_Jump_Lower",                string.Empty,  true,  true, false),
                                                    new TileInfo("WI"  ,              string.Empty,                string.Empty,  true,  true, false),
                                                    new TileInfo("WO"  ,              string.Empty,                string.Empty,  true, false, false),
                                                    new TileInfo("BT"  ,              string.Empty,                string.Empty,  true, false, false),
                                                    new TileInfo("ES"  ,              string.Empty,                string.Empty,  true, false, false),
                                                    new TileInfo("SW"  ,                    "Tile",                string.Empty,  true, false, false),
                                                    new TileInfo("K"   ,                    "Tile",                string.Empty,  true, false, false),
                                                    new TileInfo("P"   ,                    "Tile",                string.Empty,  true, false, false),
                                                    new TileInfo("R"   ,            "Tile_Reverse",                string.Empty,  true, false, false),
                                                    new TileInfo("S"   ,                    "Tile",     "quest_mark_start",  true, false, false),
                                                    new TileInfo("@"   ,              string.Empty,                string.Empty,  true, false, false),
                                                    new TileInfo("C"   ,                    "Tile",                string.Empty,  true, false, false),
                                                    new TileInfo("T"   ,                    "Tile",                string.Empty,  true, false, false),
                                                    new TileInfo("N"   ,                    "Tile",                string.Empty,  true, false, false),
                                                    new TileInfo("E"   ,                    "Tile",                string.Empty,  true, false, false),
                                                    new TileInfo("F"   ,                    "Tile",                string.Empty,  true, false, false),
                                                    new TileInfo("D"   ,                    "Tile",                string.Empty,  true, false, true)
                                                  };


    /// <summary>
    /// Each value indexes TILE_INFO. MAX equals the table's 33 rows and sizes listTile.
    /// </summary>
    public enum E_TYPE
    {
        ENPTY = 0,

        GROUND,

        SKILL_FLOOR,

        BACK_JUMP_U,
        BACK_JUMP_D,

        NPC,
        DAMAGE_EFFECT,
        OBSTACLE,
        HIDDEN_PASSAGE,
        SIGNBOARD,

        RECOVERY,

        MOVE_U,
        MOVE_D,

        DAMAGE_S,
        DAMAGE_L,

        JUMP_U,
        JUMP_D,

        WARP_I,
        WARP_O,

        BREAK_TILE,
        EFFECT,

        SWITCH,
        UNLOCK_KEY,

        EVENT_POINT,

        REVARSE,

        START,
        GOAL,

        COIN,
        TREASURE,
        NOTE,

        ENEMY,
        FRIEND,

        DOOR,

        MAX
    }

    public enum E_TILE_CHARA
    {
        NONE = 0,

        ENEMY,
        FRIEND,
    }

    public enum E_TILE_ITEM
    {
        NONE = 0,
        
        COIN,
        TREASURE,
        NOTE,
    }

    /// <summary>
    /// Result of _checkMapData. A missing start is reported before a missing goal.
    /// </summary>
    public enum E_MAPDATA_ERROR
    {
        CLEAN = 0,
        NON_START,
        NON_GOAL
    }

    private Vector2 vecPos;

    /// <summary>
    /// Grid positions of START and GOAL tiles in row-major creation order, filled by _createTile.
    /// </summary>
    private List<Vector2> listStart;
    private List<Vector2> listGoal;
    /// <summary>
    /// One list per E_TYPE holding (row, column) pairs for that type. Entries stay null until a
    /// tile of the type is created.
    /// </summary>
    private List<Vector2>[] listTile;

    /// <summary>
    /// Indexed [row][column], with rows as long as the cells in their text line. Empty cells hold
    /// null.
    /// </summary>
    private MC_TileBase[][] cTiles;


    /// <summary>
    /// Supplies the recovery table read in _createTile and the draw registration in setup, and is
    /// passed to every tile's setup.
    /// </summary>
    private Quest cQuest;

    public MC_Map()
    {

    }

    /// <summary>
    /// Example: "a,b\nc" gives [["a","b"],["c"]]. Rows may differ in length. A trailing newline
    /// adds a row with one empty cell, which matches no token and so yields no tile. With "\r\n"
    /// endings the last cell keeps its '\r', which the Contains matching tolerates.
    /// </summary>
    private string[][] _splitMapData(string sMapData)
    {
        string[] sMapLine = sMapData.Split('\n');
        string[][] sMap = new string[sMapLine.Length][];

        for (int i = 0; i < sMapLine.Length; i++)
        {
            sMap[i] = sMapLine[i].Split(',');
        }

        return sMap;
    }

    /// <summary>
    /// Returns null for an empty cell. Otherwise it returns the new tile's MC_TileBase, after
    /// parenting the tile under layer goParent[2y + x % 2] and adding START or GOAL positions to
    /// listStart/listGoal, so those lists must exist before the call.
    /// </summary>
    private MC_TileBase _createTile(int x, int y, string sType, GameObject goTile, GameObject[] goParent)
    {
        E_TYPE eType = E_TYPE.ENPTY;
        int nTileIndex = 0;

        // Matching is case-sensitive and stops at the first table row contained in the cell.
        for (int i = 0; i < TILE_INFO.Length; i++)
        {
            if (sType.Contains(TILE_INFO[i].sType))
            {
                eType = (E_TYPE)i;

                // All digits in the cell form the index, for example "OB12" gives 12 and "RV3"
                // gives 3. A cell without digits keeps index 0.
                string sNumber = Regex.Replace(sType, "[^0-9]", string.Empty);
                if (!string.IsNullOrEmpty(sNumber))
                {
                    nTileIndex = int.Parse(sNumber);
                }
                break;
            }
        }

        if (eType == E_TYPE.ENPTY)
        {
            return null;
        }

        Transform tsTile = null;

        // Layer index: even columns of row y go to layer 2y and odd columns to 2y+1, for example
        // x=3, y=2 gives layer 5.
        int nTileY = (y * 2 + (x % 2));

        // Types with an empty sName (ED, WI, WO, BT, ES, @) skip this lookup and end up as an
        // empty "InvisibleTile" object.
        if (!string.IsNullOrEmpty(TILE_INFO[(int)eType].sName))
        {
            // A recovery cell's number is matched against RECOVERY_ID in the quest's recovery
            // table, and the matching entry's ASSET_NAME names the prefab child. When there is no
            // table or no match, the plain "Tile" child is used and the missing id is logged.
            if (eType == E_TYPE.RECOVERY)       //回復床
            {
                L_TEMP_RECOVERY cTempRecovery = null;
                if (this.cQuest.cLTempRecovery != null)
                {
                    for (int i = 0; i < this.cQuest.cLTempRecovery.Count; i++)
                    {
                        if (nTileIndex == this.cQuest.cLTempRecovery[i].RECOVERY_ID)
                        {
                            cTempRecovery = this.cQuest.cLTempRecovery[i];
                            break;
                        }
                    }
                }

                if (cTempRecovery != null)
                {
                    tsTile = goTile.transform.Find(cTempRecovery.ASSET_NAME);
                }
                else
                {
                    tsTile = goTile.transform.Find(TILE_INFO[(int)eType].sName);
                    Debug.Log("回復床の情報がありません : " + nTileIndex);
                }
            }
            else if (((eType == E_TYPE.JUMP_U || eType == E_TYPE.JUMP_D) ||
               (eType == E_TYPE.BACK_JUMP_U || eType == E_TYPE.BACK_JUMP_D)) && (2 <= nTileIndex))
            {
                // Example: "JU2" looks for "Tile_Jump_Upper_Large". Numbers 0 and 1 use the plain
                // name.
                tsTile = goTile.transform.Find(TILE_INFO[(int)eType].sName + TILE_NAME_LARGE);
            }
            else if ((eType == E_TYPE.GROUND) ||
                (eType == E_TYPE.OBSTACLE) ||
                (eType == E_TYPE.DAMAGE_L) ||
                (eType == E_TYPE.DAMAGE_S))
            {
                // A numbered variant is looked up by appending the number, for example "OB3" looks
                // for "Tile_Obstacle3". Index 0 falls through to the plain name below.
                if (0 < nTileIndex)
                {
                    tsTile = goTile.transform.Find(TILE_INFO[(int)eType].sName + nTileIndex);
                }
            }

            // Also covers variant or large names that the prefab lacks, falling back to the plain
            // child name.
            if (null == tsTile)
            {
                tsTile = goTile.transform.Find(TILE_INFO[(int)eType].sName);
            }
        }

        GameObject goRes;
        // Instantiate copies the found child, leaving the prefab itself unchanged.
        if (tsTile)
        {
            goRes = GameObject.Instantiate(tsTile.gameObject);
        }
        else
        {
            goRes = new GameObject("InvisibleTile");
        }

        // Example name: x=3, y=2 of an "OB" cell gives "3_2OB".
        goRes.name = x + "_" + y + TILE_INFO[(int)eType].sType;
        goRes.transform.SetParent(goParent[nTileY].transform);
        goRes.transform.localScale = new Vector3(1, 1, 0.1f);


        // Every non-empty type has a case, and several kinds share MC_TileGround. Movers and jumps
        // receive their direction: the upper variants go R_UP or L_UP, the lower variants R_DOWN
        // or L_DOWN, and the back jumps use the left-hand directions.
        switch (eType)
        {
            case E_TYPE.GROUND:
                goRes.AddComponent<MC_TileGround>();
                break;
            case E_TYPE.START:
                goRes.AddComponent<MC_TileStart>();
                break;
            case E_TYPE.GOAL:
                goRes.AddComponent<MC_TileGoal>();
                break;
            case E_TYPE.COIN:
                goRes.AddComponent<MC_TileGround>();
                break;
            case E_TYPE.TREASURE:
                goRes.AddComponent<MC_TileGround>();
                break;
            case E_TYPE.NOTE:
                goRes.AddComponent<MC_TileGround>();
                break;
            case E_TYPE.ENEMY:
                goRes.AddComponent<MC_TileGround>();
                break;
            case E_TYPE.FRIEND:
                goRes.AddComponent<MC_TileGround>();
                break;
            case E_TYPE.OBSTACLE:
            case E_TYPE.HIDDEN_PASSAGE:
                goRes.AddComponent<MC_TileGround>();
                break;
            case E_TYPE.SIGNBOARD:
                goRes.AddComponent<MC_TileSignBoard>();
                break;
            case E_TYPE.SKILL_FLOOR:
                goRes.AddComponent<MC_TileSkill>();
                break;
            case E_TYPE.EVENT_POINT:
                goRes.AddComponent<MC_TileGround>();
                break;
            case E_TYPE.REVARSE:
                goRes.AddComponent<MC_TileGround>();
                break;
            case E_TYPE.MOVE_U:
                goRes.AddComponent<MC_TileMove>().init(MC_QuestDef.E_MOVE_DIR.R_UP);
                break;
            case E_TYPE.MOVE_D:
                goRes.AddComponent<MC_TileMove>().init(MC_QuestDef.E_MOVE_DIR.R_DOWN);
                break;
            case E_TYPE.DAMAGE_S:
                goRes.AddComponent<MC_TileDamage>();
                break;

            case E_TYPE.DAMAGE_L:
                goRes.AddComponent<MC_TileDamage>();
                break;
            case E_TYPE.JUMP_U:
                goRes.AddComponent<MC_TileJump>().init(MC_QuestDef.E_MOVE_DIR.R_UP);
                break;
            case E_TYPE.JUMP_D:
                goRes.AddComponent<MC_TileJump>().init(MC_QuestDef.E_MOVE_DIR.R_DOWN);
                break;
            case E_TYPE.BACK_JUMP_U:
                goRes.AddComponent<MC_TileJump>().init(MC_QuestDef.E_MOVE_DIR.L_UP);
                break;
            case E_TYPE.BACK_JUMP_D:
                goRes.AddComponent<MC_TileJump>().init(MC_QuestDef.E_MOVE_DIR.L_DOWN);
                break;
            case E_TYPE.WARP_I:
                goRes.AddComponent<MC_TileWarpIn>();
                break;
            case E_TYPE.WARP_O:
                goRes.AddComponent<MC_TileWarpOut>();
                break;
            case E_TYPE.RECOVERY:
                goRes.AddComponent<MC_TileRecovery>();
                break;
            case E_TYPE.UNLOCK_KEY:
                goRes.AddComponent<MC_TileGround>();
                break;
            case E_TYPE.EFFECT:
                goRes.AddComponent<MC_TileEffect>();
                break;
            case E_TYPE.DAMAGE_EFFECT:
                goRes.AddComponent<MC_TileDamageEffect>();
                break;
            case E_TYPE.BREAK_TILE:
                goRes.AddComponent<MC_TileBreakTile>();
                break;
            case E_TYPE.SWITCH:
                goRes.AddComponent<MC_TileSwitch>();
                break;
            case E_TYPE.DOOR:
                goRes.AddComponent<MC_TileDoor>();
                break;
            case E_TYPE.NPC:
                goRes.AddComponent<MC_TileNpc>();
                break;
        };

        GameObject goGmk = null;
        // Only the SKILL, RV and S rows name a gimmick asset. It is loaded from the "quest" asset
        // bundle and parented to the tile.
        if (string.Empty != TILE_INFO[(int)eType].sGmkName)
        {
            var sGmkName = TILE_INFO[(int)eType].sGmkName;

            goGmk = (GameObject)GameObject.Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle("quest").LoadAsset(sGmkName));

            goGmk.transform.SetParent(goRes.transform);

            if (eType == E_TYPE.RECOVERY)
            {
                goGmk.transform.localPosition = new Vector3(0f, 1f, -10f);
                goGmk.transform.localScale = Vector3.one;
            }
            else
            {
                goGmk.transform.localPosition = new Vector3(0f, 0f, -0.1f);
            }
        }

        MC_TileBase cTile;
        cTile = goRes.GetComponent<MC_TileBase>();
        // The tile receives its type, the cell number, the gimmick (null when none), its (column,
        // row) grid position, the table's passability and the quest.
        cTile.setup(eType, nTileIndex, goGmk, new Vector3(x, y), TILE_INFO[(int)eType].bPass, cQuest);

        // Columns are 1.4 apart and rows 1.9 apart, with odd columns shifted down by half a row.
        // Example: x=1, y=0 gives (1.4, 6.05) and x=2, y=1 gives (2.8, 5.1). Depth comes from the
        // layer parent.
        if (1 != x % 2)
        {
            goRes.transform.localPosition = new Vector3((float)x * 1.4f, -(float)y * 1.9f) + BASE_POS;
        }
        else
        {
            goRes.transform.localPosition = new Vector3((float)x * 1.4f, -(float)y * 1.9f - 0.95f) + BASE_POS;
        }
        

        if (cTile.eTile == E_TYPE.START)
        {
            listStart.Add(cTile.vecPos);
        }
        else if (cTile.eTile == E_TYPE.GOAL)
        {
            listGoal.Add(cTile.vecPos);
        }

        return cTile;
    }

    /// <summary>
    /// Counts cells per type using the same first-match rule as _createTile, then reports NON_START
    /// if no S cell exists, otherwise NON_GOAL if no @ cell exists, otherwise CLEAN.
    /// </summary>
    private E_MAPDATA_ERROR _checkMapData(string[][] sMapData)
    {
        var Count = new int[TILE_INFO.Length];

        // 要素数の数え上げ
        for (int y = 0; y < sMapData.Length; y++)
        {
            for (int x = 0; x < sMapData[y].Length; x++)
            {
                var eType = E_TYPE.ENPTY;

                for (int i = 0; i < TILE_INFO.Length; i++)
                {
                    if (sMapData[y][x].Contains(TILE_INFO[i].sType))
                    {
                        eType = (E_TYPE)i;
                        break;
                    }
                }
                Count[(int)eType]++;
            }    
        }

        E_MAPDATA_ERROR eError = E_MAPDATA_ERROR.CLEAN;

        if (Count[(int)E_TYPE.START] == 0)    // スタートが１つもないとき
        {
            eError = E_MAPDATA_ERROR.NON_START;
        }
        else if (Count[(int)E_TYPE.GOAL] == 0)    // ゴールが１つもないとき
        {
            eError = E_MAPDATA_ERROR.NON_GOAL;
        }

        return eError;
    }

    /// <summary>
    /// Order matters: cQuest is stored before tiles read it, and listTile, listStart and listGoal
    /// are created before the grid loop fills them. goTile must be a GameObject whose children are
    /// named after the table's sName values.
    /// </summary>
    public void setup(Quest cQuest, string sMapData, Object goTile, GameObject goParent)
    {
        this.cQuest = cQuest;

        listTile = new List<Vector2>[(int)E_TYPE.MAX];

        string[][] sMap = _splitMapData(sMapData);

        // マップデータの要素数チェック
        _checkMapData(sMap);

        // Two layer parents per map row. Layer i sits at local z = -1 - i, so later rows and odd
        // columns are drawn nearer the camera, for example layer 5 at z = -6.
        GameObject[] goTileParent = new GameObject[sMap.Length * 2];
        for (int i = 0; i < (sMap.Length * 2); i++)
        {
            goTileParent[i] = GX_ugUtility.createGo("Tile" + i, goParent);
            goTileParent[i].transform.localPosition = new Vector3(0, 0, -1f - (1f * i));

            goTileParent[i].AddComponent<MC_DrawStyle>();
            // The two parameter groups are staggered in opposite orders: with 3 rows (6 layers),
            // layer 0 gets delays 0.3 and 0, and layer 5 gets 0.05 and 0.25.
            goTileParent[i].GetComponent<MC_DrawStyle>().setup
                                                    (
                                                        0.4f,

                                                        MC_DrawStyle.E_ANIM_TYPE.MOVE,
                                                        MC_DrawStyle.E_ANIM_MOVE_DIR.UP,
                                                        MC_DrawStyle.E_INTER_TYPE.BEZIERS,
                                                        (0.05f * (sMap.Length * 2)) - (0.05f * i),
                                                        -0.8f,

                                                        MC_DrawStyle.E_ANIM_TYPE.MOVE,
                                                        MC_DrawStyle.E_ANIM_MOVE_DIR.UP,
                                                        MC_DrawStyle.E_INTER_TYPE.BEZIERS,
                                                        (0.05f * i),
                                                        -0.8f
                                                    );

            this.cQuest.addDrawParts_quest(goTileParent[i]);
        }

        listStart = new List<Vector2>();
        listGoal = new List<Vector2>();

        Vector2 vecListPos = new Vector2();

        cTiles = new MC_TileBase[sMap.Length][];

        for (int y = 0; y < cTiles.Length; y++)
        {
            cTiles[y] = new MC_TileBase[sMap[y].Length];

            for (int x = 0; x < cTiles[y].Length; x++)
            {
                cTiles[y][x] = _createTile(x, y, sMap[y][x], (GameObject)goTile, goTileParent);
                if (null != cTiles[y][x])
                {
                    if (listTile[(int)cTiles[y][x].eTile] == null)
                    {
                        listTile[(int)cTiles[y][x].eTile] = new List<Vector2>();
                    }

                    // Stored as (row, column) to match cTiles[row][column] in getItemTilePos.
                    // Vector2 is a struct, so each Add stores a copy and reusing vecListPos is
                    // harmless.
                    vecListPos.x = y;
                    vecListPos.y = x;

                    listTile[(int)cTiles[y][x].eTile].Add(vecListPos);
                }
            }
        }
    }

    /// <summary>
    /// Here x indexes the row and y the column, the reverse of getTileType. The result is the
    /// tile's position under its layer, with z taken from that layer's depth.
    /// </summary>
    public Vector3 getTileWorldPos(int x, int y)
    {
        var vecPos = cTiles[x][y].transform.localPosition;
        vecPos.z = cTiles[x][y].transform.parent.transform.localPosition.z;

        return vecPos;
    }

    /// <summary>
    /// Scans the whole grid in row-major order and returns every tile of the given type. Empty
    /// cells are skipped.
    /// </summary>
    public List<MC_TileBase> getStartTilePos(E_TYPE eType)
    {
        var listPos = new List<MC_TileBase>();
        for (int y = 0; y < cTiles.Length; y++)
        {
            for (int x = 0; x < cTiles[y].Length; x++)
            {
                if ((null != cTiles[y][x]) && (eType == cTiles[y][x].eTile))
                {
                    listPos.Add(cTiles[y][x]);
                }
            }
        }

        return listPos;
    }

    /// <summary>
    /// Returns the same tiles as the scan above, in the same row-major order, but reads them from
    /// the listTile index. A type that never appeared gives an empty list.
    /// </summary>
    public List<MC_TileBase> getItemTilePos(E_TYPE eType)
    {
        var listPos = new List<MC_TileBase>();

        if (listTile[(int)eType] != null)
        {
            var listTemp = listTile[(int)eType];
            for (int i = 0; i < listTemp.Count; i++)
            {
                listPos.Add(cTiles[(int)listTemp[i].x][(int)listTemp[i].y]);
            }
        }

        return listPos;
    }

    /// <summary>
    /// Returns null when nIdx is past the recorded starts. Components are truncated to whole
    /// numbers.
    /// </summary>
    public Vector3? getStartTilePos(int nIdx = 0)
    {
        if (listStart.Count <= nIdx)
        {
            return null;
        }

        return new Vector3((int)listStart[nIdx].x, (int)listStart[nIdx].y);
    }

    public Vector3? getGoalTilePos(int nIdx = 0)
    {
        if (listGoal.Count <= nIdx)
        {
            return null;
        }

        return new Vector3((int)listGoal[nIdx].x, (int)listGoal[nIdx].y);
    }

    /// <summary>
    /// The cell at row y, column x must hold a tile, since empty cells are null.
    /// </summary>
    public E_TYPE getTileType(int x, int y)
    {
        return cTiles[y][x].eTile;
    }
    public int getTileTypeId(int x, int y)
    {
        return (int)cTiles[y][x].nTileIdx;
    }

    /// <summary>
    /// Checks only column x+1 and returns a mask: 0x01 if the upper-right neighbour can be walked
    /// on, 0x02 for the lower-right one. The mask is cast straight to E_MOVE_DIR. It is 0 when x+1
    /// is past the row's end.
    /// </summary>
    public MC_QuestDef.E_MOVE_DIR searchPlayerMoveDir(int x, int y)
    {
        var pos_X = x + 1;
        var pos_Y = y;
        var nDir = 0;

        if (cTiles[pos_Y].Length <= pos_X)
        {
            return (MC_QuestDef.E_MOVE_DIR)nDir;
        }

        // An odd column sits half a row low, so its upper-right neighbour is in the same row and
        // its lower-right one in row y+1. From an even column, the upper-right neighbour is in row
        // y-1 and the lower-right one in row y. Example: x=2, y=3 checks (row 2, col 3) and (row
        // 3, col 3).
        if (1 == (x % 2))
        {
            if (null != cTiles[pos_Y][pos_X] && false != cTiles[pos_Y][pos_X].bPass)
            {
                nDir |= 0x01;     // 右上
            }

            if (pos_Y < cTiles.Length - 1)
            {
                if (null != cTiles[pos_Y + 1][pos_X] && false != cTiles[pos_Y + 1][pos_X].bPass)
                {
                    nDir |= 0x02;     // 右下
                }
            }

        }
        else
        {
            if (0 <= pos_Y - 1)
            {
                if (null != cTiles[pos_Y - 1][pos_X] && false != cTiles[pos_Y - 1][pos_X].bPass)
                {
                    nDir |= 0x01;     // 右上
                }
            }

            if (null != cTiles[pos_Y][pos_X] && false != cTiles[pos_Y][pos_X].bPass)
            {
                nDir |= 0x02;     // 右下
            }
        }

        return (MC_QuestDef.E_MOVE_DIR)nDir;
    }

    /// <summary>
    /// Same right-hand search as searchPlayerMoveDir, then the same geometry toward column x-1,
    /// adding 0x04 for upper-left and 0x08 for lower-left. It returns the raw int mask.
    /// </summary>
    public int searchEnemyMoveDir(int x, int y)
    {
        var pos_X = x + 1;
        var pos_Y = y;
        var nDir = 0;

        // This return comes before the left-side checks, so when column x+1 is past the row's end,
        // no left bits are set either.
        if (cTiles[pos_Y].Length <= pos_X)
        {
            return nDir;
        }

        if (1 == (x % 2))
        {
            if (null != cTiles[pos_Y][pos_X] && false != cTiles[pos_Y][pos_X].bPass)
            {
                nDir |= 0x01;     // 右上
            }

            if (pos_Y + 1 < cTiles.Length)
            {
                if (null != cTiles[pos_Y + 1][pos_X] && false != cTiles[pos_Y + 1][pos_X].bPass)
                {
                    nDir |= 0x02;     // 右下
                }
            }

        }
        else
        {
            if (0 <= pos_Y - 1)
            {
                if (null != cTiles[pos_Y - 1][pos_X] && false != cTiles[pos_Y - 1][pos_X].bPass)
                {
                    nDir |= 0x01;     // 右上
                }
            }

            if (null != cTiles[pos_Y][pos_X] && false != cTiles[pos_Y][pos_X].bPass)
            {
                nDir |= 0x02;     // 右下
            }
        }

        // 左側
        pos_X = x - 1;
        // In the first column only the right-hand bits can be set.
        if (pos_X < 0)
        {
            return nDir;
        }

        if (1 == (x % 2))
        {
            if (null != cTiles[pos_Y][pos_X] && false != cTiles[pos_Y][pos_X].bPass)
            {
                nDir |= 0x04;     // 左上
            }

            if (pos_Y + 1 < cTiles.Length)
            {
                if (null != cTiles[pos_Y + 1][pos_X] && false != cTiles[pos_Y + 1][pos_X].bPass)
                {
                    nDir |= 0x08;     // 左下
                }
            }

        }
        else
        {
            if (0 <= pos_Y - 1)
            {
                if (null != cTiles[pos_Y - 1][pos_X] && false != cTiles[pos_Y - 1][pos_X].bPass)
                {
                    nDir |= 0x04;     // 左上
                }
            }

            if (null != cTiles[pos_Y][pos_X] && false != cTiles[pos_Y][pos_X].bPass)
            {
                nDir |= 0x08;     // 左下
            }
        }

        return nDir;
    }

    public void playGimmickAction(int x, int y)
    {
        cTiles[y][x].playGimmick();
    }

    public void playGimmickAction_before(int x, int y)
    {
        cTiles[y][x].playGimmick_before();
    }

    /// <summary>
    /// The cell must hold an MC_TileDoor, because `as` yields null for any other tile. Opening
    /// passes 1 to actGimmick and closing passes -1.
    /// </summary>
    public void actDoor(int x, int y, bool bOpen)
    {
        var tile = cTiles[y][x] as MC_TileDoor;
        tile.actGimmick(bOpen == true ? 1 : -1);
    }

    public void actSwitch(int x, int y, int nCount)
    {
        // The cell must hold an MC_TileSwitch. nCount is passed through unchanged.
        var tile = cTiles[y][x] as MC_TileSwitch;
        tile.actGimmick(nCount);
    }

    public void playDamageEffect(int x, int y)
    {
        var tile = cTiles[y][x] as MC_TileDamageEffect;

        tile.playDamage();
    }

    /// <summary>
    /// True only for the rows JBU, JBD, IU, ID, JU, JD and WI.
    /// </summary>
    public bool isAutoMoveTile(E_TYPE eType)
    {
        return TILE_INFO[(int)eType].bAutoMove;
    }

    // tile座標をワールド座標に変換(プレイヤー初期配置時の計算に使用)
    public static Vector3 getWorldPos_fromTilePos(int x, int y)
    {
        // Same layer formula as _createTile, plus 1, so the returned z equals the layer parent's
        // depth -1 - layer. Example: x=1, y=2 is layer 5 and gives (1.4, 2.25, -6).
        var pos_Y = 1 + (y * 2 + (x % 2));
        Vector3 worldPos;

        if (1 != (x % 2))
        {
            worldPos = new Vector3((float)x * 1.4f, -(float)y * 1.9f, (float)-pos_Y) + BASE_POS;
        }
        else
        {
            worldPos = new Vector3((float)x * 1.4f, -(float)y * 1.9f - 0.95f, (float)-pos_Y) + BASE_POS;
        }

        return worldPos;
    }

    /// <summary>
    /// Returns the (column, row) reached after nDis diagonal steps, using C# integer division. Each
    /// step changes the column by one, and the row changes only when leaving a column of the right
    /// parity. Example: R_UP from even (2,3) with nDis=2 goes to (4,2), matching (2,3), then (3,2),
    /// then (4,2) step by step. An unknown direction returns the start cell.
    /// </summary>
    public static Vector3 getNextTilePos(int x, int y, MC_QuestDef.E_MOVE_DIR eDir, int nDis)
    {
        Vector3 setPos;
        if (MC_QuestDef.E_MOVE_DIR.R_UP == eDir)
        {
            setPos = (1 == (x % 2))
                                            ? MC_Master.setVector(x + nDis, y - (nDis / 2), 0f)
                                            : MC_Master.setVector(x + nDis, y - ((nDis - 1) / 2) - 1, 0f);
        }
        else if (MC_QuestDef.E_MOVE_DIR.R_DOWN == eDir)
        {
            // Down from an odd column drops a row on the first step: odd (3,2) with nDis=1 gives
            // (4,3), while even (2,2) with nDis=1 stays on row 2 at (3,2).
            setPos = (1 == (x % 2))
                                            ? MC_Master.setVector(x + nDis, y + ((nDis - 1) / 2) + 1, 0f)
                                            : MC_Master.setVector(x + nDis, y + (nDis / 2), 0f);
        }
        else if (MC_QuestDef.E_MOVE_DIR.L_UP == eDir)
        {
            setPos = (1 == (x % 2))
                                            ? MC_Master.setVector(x - nDis, y - (nDis / 2), 0f)
                                            : MC_Master.setVector(x - nDis, y - ((nDis - 1) / 2) - 1, 0f);
        }
        else if (MC_QuestDef.E_MOVE_DIR.L_DOWN == eDir)
        {
            setPos = (1 == (x % 2))
                                            ? MC_Master.setVector(x - nDis, y + ((nDis - 1) / 2) + 1, 0f)
                                            : MC_Master.setVector(x - nDis, y + (nDis / 2), 0f);
        }
        else
        {
            setPos = MC_Master.setVector(x, y, 0f);
        }

        return (setPos);
    }

}
