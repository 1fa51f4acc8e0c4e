/*
 * Turns enemy move pattern numbers into direction arrays and records enemy state in the local
 * L_TEMP_ENEMY table. Each save method writes a row keyed by the enemy's group id, carrying only
 * the fields for its event: board position, start of battle, or defeat.
 */
using UnityEngine;
using BrireFen.WebApi;

/// <summary>
/// 敵に関するモデル.
/// </summary>
public class EnemyModel
{
    /// <summary>
    /// コンストラクタ.
    /// </summary>
    public EnemyModel()
    {
    }

    /// <summary>
    /// 敵の移動パターンを変更する.
    /// </summary>
    /// <param name="nums">Numbers.</param>
    public QuestMoveDirection[] ConvertEnemyMovePattern(int nums)
    {
		QuestMoveDirection[] moveDirections = null;
        // Each decimal digit becomes one direction, left to right, so 1234 gives directions 1, 2,
        // 3 and 4 cast to QuestMoveDirection. nums must not be negative, because the '-' sign
        // makes int.Parse throw FormatException; 0 gives a single element.
        string numString = nums.ToString();
		moveDirections = new QuestMoveDirection[numString.Length];
		for (int i = 0; i < numString.Length; ++i) {
			moveDirections [i] = (QuestMoveDirection)(int.Parse (numString.Substring (i, 1)));
		}
		return moveDirections;
    }

    /// <summary>
    /// エネミーの位置情報をローカルデータに保存.
    /// </summary>
    public void SaveEnemyPosition(EnemyComponent enemy, BoardComponent board){
        // board is not checked, so it must be non-null whenever enemy is.
        if(enemy != null){
            // ローカルデータ書き換え
            LocalDataController.SetData<BrireFen.WebApi.L_TEMP_ENEMY>(new BrireFen.WebApi.L_TEMP_ENEMY(){ENEMYGROUPID = enemy.EnemyGroupId, MOVEPATTERNINDEX = enemy.MovePatternIndex, POINTX = board.PositionX, POINTY = board.PositionY});
        }
    }

	/// <summary>
	/// エネミーの戦闘状況をローカルデータに保存.
	/// </summary>
	public void SaveEnemyBattling(EnemyComponent enemy){
		if(enemy != null){
			// ローカルデータ書き換え
			LocalDataController.SetData<BrireFen.WebApi.L_TEMP_ENEMY>(new BrireFen.WebApi.L_TEMP_ENEMY(){ENEMYGROUPID = enemy.EnemyGroupId, ISBATTLE = 1});
		}
	}

	/// <summary>
	/// エネミーの戦闘状況をローカルデータに保存.
	/// </summary>
	public void SaveEnemyDefeat(EnemyComponent enemy){
		if(enemy != null){
			// ローカルデータ書き換え
			LocalDataController.SetData<BrireFen.WebApi.L_TEMP_ENEMY>(new BrireFen.WebApi.L_TEMP_ENEMY(){ENEMYGROUPID = enemy.EnemyGroupId, ISBATTLE = 0, ISDEFEAT = 1});
		}
	}
}
