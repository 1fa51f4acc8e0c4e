/*
 * Registers enemy components on game objects, keeps an active subset picked by the X position of
 * each enemy's board, and answers movement and board queries from that subset. CreateEnemy fills
 * the full list. UpdateActiveEnemies must run before the query methods, which return false or null
 * while ActiveEnemies is unset. SaveEnemyDatas writes the data of every registered enemy to local
 * storage.
 */
using UnityEngine;
using System.Collections.Generic;
using BrireFen.WebApi;

public class EnemyController : ArcMonoBehaviour {

	private const float AddAvatarY = 1f;
	private const float AddMoveY = 1f;
	private const float AddJumpY = 2.5f;
	private const float AddAvatarZ = -1.1f;

	private EnemyModel enemyModel;
	private List<EnemyComponent> enemyComponentList;

	/// <summary>
	/// Replaced by a new array on each UpdateActiveEnemies call; null until the first call.
	/// </summary>
	public EnemyComponent[] ActiveEnemies {get; private set;}


	private void Awake() {
		enemyModel = new EnemyModel();
		enemyComponentList = new List<EnemyComponent>();
	}

	// Enemy 생성
	public EnemyComponent CreateEnemy (GameObject target, BrireFen.WebApi.L_TEMP_ENEMY enemyData) {
		var enemy = target.AddComponent<EnemyComponent>();
		enemy.SetEnemyData(enemyData);

		// Registered enemies stay in this list across range updates, so later updates and saves
		// include them.
		enemyComponentList.Add(enemy);
		return enemy;
	}

	// Enemy 이동중 체크
	public bool CheckIsMoveActiveEnemies () {
		if (ActiveEnemies == null) return false;

		for (int i = 0; i < ActiveEnemies.Length; i++) {
			if (ActiveEnemies[i] != null && ActiveEnemies[i].IsMove) {
				return true;
			}
		}
		return false;
	}

	// 해당 Board 위의 몹 검색
	public EnemyComponent CheckBoardOnEnemy (BoardComponent board) {
		if (ActiveEnemies == null || board == null) return null;
		for (int i = 0; i < ActiveEnemies.Length; i++) {
			// Returns the first match in array order.
			if (ActiveEnemies[i] != null && ActiveEnemies[i].StayBoard.Equals(board)) {
				return ActiveEnemies[i];
			}
		}
		return null;
	}

	/// <summary>
	/// X 범위 안의 Enemy만 활성화해 Update
	/// </summary>
	public void UpdateActiveEnemies (int minRangeX, int maxRangeX) {
		List<EnemyComponent> list = new List<EnemyComponent>();
		for (int i = 0; i < enemyComponentList.Count; i++) {
			if (enemyComponentList[i] != null) {
				// Bounds are inclusive: with range 3 to 7, an enemy on X 7 stays enabled and one
				// on X 8 is disabled.
				if (enemyComponentList[i].StayBoard.PositionX < minRangeX || 
				    enemyComponentList[i].StayBoard.PositionX > maxRangeX) {
					enemyComponentList[i].IsEnable = false;
				} else {
					enemyComponentList[i].IsEnable = true;
					list.Add(enemyComponentList[i]);
				}
			}
		}
		this.ActiveEnemies = list.ToArray();
	}

	// 저장
	public void SaveEnemyDatas () {
		// With nothing registered, SetData is not called, so stored data is left unchanged.
		if (enemyComponentList != null && enemyComponentList.Count > 0) {
			List<BrireFen.WebApi.L_TEMP_ENEMY> list = new List<BrireFen.WebApi.L_TEMP_ENEMY>();
			for (int i = 0; i < enemyComponentList.Count; i++) {
				if (enemyComponentList[i] != null) {
					list.Add(enemyComponentList[i].EnemyData);
				}
			}
			LocalDataController.SetData<BrireFen.WebApi.L_TEMP_ENEMY>(list);
		}
	}
}
