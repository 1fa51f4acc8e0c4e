/*
 * Represents an enemy group on the board, backed by an L_TEMP_ENEMY record; the battle flag,
 * group, view, battle type and pattern index properties read or write through that record. Their
 * getters fall back to -1 or false when no record is set. Move animates the object along a
 * three-point arced path to a target tile with iTween, and iTween's completion then calls
 * SetBoard. SetBoard parents the enemy to that tile, records the grid position in the record and
 * clears IsMove. SetEnemyData must come before the setters and SetBoard, and SaveEnemyData writes
 * the record to local storage one frame later.
 */
using UnityEngine;
using System.Collections;
using BrireFen.WebApi;

////////////////////////////////////////////////////////////
////////////////////////////////////////////////////////////
///			
///         敵キャラクター用コンポーネント
///         
////////////////////////////////////////////////////////////
////////////////////////////////////////////////////////////
public class EnemyComponent : ArcMonoBehaviour
{
    // Z位置を前面に出すための固定値
    const float AddEnemyZ = -0.5f;
    /// <summary>
    /// Local height above the tile once SetBoard has parented the enemy to it.
    /// </summary>
    const float AddEnemyY = 0.5f;
    /// <summary>
    /// Extra height added to the path's midpoint so the move arcs upward.
    /// </summary>
    const float AddMoveY = 1.0f;

    // この敵(グループ)が存在しているかどうか
    public bool IsEnable { get; set; }

    // 現在移動中であるかどうか
    public bool IsMove { get; private set; }

    // この敵(グループ)が戦闘中かどうか
    public bool IsBattle
    {
        get
        {
            return EnemyData == null ? false : EnemyData.ISBATTLE == 1;
        }
        set
        {
            // Writes through to EnemyData, so SetEnemyData must have been called first; only the
            // getter tolerates a missing record.
            EnemyData.ISBATTLE = value ? 1 : 0;
        }
    }

    // この敵(グループ)のグループID
    public int EnemyGroupId
    {
        get
        {
            return EnemyData == null ? -1 : EnemyData.ENEMYGROUPID;
        }
    }

    // この敵(グループ)の敵表示用キャラクターID
    public int ViewEnemyId
    {
        get
        {
            return EnemyData == null ? -1 : EnemyData.VIEWENEMYID;
        }
    }

    // この敵(グループ)の戦闘タイプ
    public int BattleType
    {
        get
        {
            return EnemyData == null ? -1 : EnemyData.BATTLETYPE;
        }
    }

    // この敵(グループ)の移動パターン
    public QuestMoveDirection[] MovePattern { get; set; }

    // この敵(グループ)の移動インデックス
    public int MovePatternIndex
    {
        get
        {
            return EnemyData == null ? -1 : EnemyData.MOVEPATTERNINDEX;
        }
        set
        {
            EnemyData.MOVEPATTERNINDEX = value;
        }
    }

    // X座標(場所ID)
    public int PositionX { get; set; }

    // Y座標(場所ID)
    public int PositionY { get; set; }

    // "床"
    public BoardComponent StayBoard { get; private set; }

    // 静的なデータ
    public BrireFen.WebApi.L_TEMP_ENEMY EnemyData { get; private set; }

    void Awake()
    {
        MovePattern = null;
    }

    // 現在座標から指定した座標へ移動するメソッドを実行する。
    public void Move(BoardComponent moveToBoard)
    {
        // Returns at once; IsMove tells callers when the move has finished.
        StartCoroutine(move(moveToBoard));
    }

    // 現在座標から指定した座標へ移動する。
    IEnumerator move(BoardComponent moveToBoard)
    {
        // Waits one frame before reading positions.
        yield return null;

        // A missing destination logs an error and leaves IsMove unchanged.
        if (moveToBoard == null)
        {
            Log4u.Log("ID:"+ EnemyGroupId + "の移動パターン" + MovePatternIndex +"の移動先がありません。", LogErrorLevel.ERROR);

            yield break;
        }

        IsMove = true;

        // 移動前の座標
        float fromX = transform.position.x;
        float fromY = transform.position.y;
        float fromZ = transform.position.z;

        // 移動後の座標
        float toX = moveToBoard.transform.position.x;
        float toY = moveToBoard.transform.position.y;

        // 移動先が現在位置と同じであればそこで移動終了
        if (toX == fromX && toY == fromY)
        {
            // Equal X and Y end the move even when Z differs, and SetBoard is not called.
            IsMove = false;

            yield break;
        }
        
        // The midpoint and end sit half a unit in front of the target tile. Both midpoint branches
        // reduce to the average Y plus 1: from (0,0) to (2,4) the midpoint is (1,3), and from
        // (0,4) to (2,0) it is also (1,3).
        float toZ = moveToBoard.transform.position.z + AddEnemyZ;
        
        // 移動経路を用意
        Vector3 []movePath = new Vector3[3];
        
        // 移動前の位置
        movePath[0].Set(fromX, fromY , fromZ);
        
        // 移動経路の途中点
        if (toY - fromY > 0)
        {
            // 移動後が現在位置より上部にあるとき
            movePath[1].Set(toX - (toX - fromX) / 2 ,(toY - (toY - fromY) / 2) + AddMoveY, toZ);
        }
        else
        {
            // 移動後が現在位置より下部にあるとき
            movePath[1].Set(toX - (toX - fromX) / 2, (fromY - (fromY - toY) / 2) + AddMoveY, toZ);
        }
        
        // 移動後の位置
        movePath[2].Set(toX, toY, toZ);
        
        // ３次元経路移動
        iTween.MoveTo(gameObject, iTween.Hash(
                                "time"          , 0.3f,          // 0.3秒
                                "delay"         , 0.0f,          // 遅延なし
                                "path"          , movePath,      // 移動経路
                                "oncomplete"    , "SetBoard",    // 終了後 SetBoardメソッドを呼ぶ
                                "oncompleteparams"  ,moveToBoard,// SetBoardメソッドの引数の設定
                                "easetype"      , iTween.EaseType.linear));// アニメーション加速の種類 
    }

    public void SetEnemyData(BrireFen.WebApi.L_TEMP_ENEMY enemyData)
    {
        EnemyData = enemyData;
    }

    public void SaveEnemyData()
    {
        StartCoroutine(saveEnemyData());
    }

    IEnumerator saveEnemyData()
    {
        yield return null;

        // Stores the record as it stands one frame after SaveEnemyData is called.
        LocalDataController.SetData(EnemyData);
    }

    public void SetBoard(BoardComponent boardComponent)
    {
        // Called by iTween at the end of the move, with the destination tile as its argument.
        StayBoard = boardComponent;

        // Keeps the record's grid position in step with the tile the enemy now stands on.
        EnemyData.POINTX = boardComponent.PositionX;
        EnemyData.POINTY = boardComponent.PositionY;

        // 現在"床"と親子関係にする
        transform.parent = boardComponent.transform;
        // Replaces the world position reached by the path with a fixed offset relative to the new
        // parent tile.
        transform.localPosition = new Vector3(0, AddEnemyY, AddEnemyZ);

        // 移動終了
        IsMove = false;
    }
}
