/*
 * Shows a goal tile and plays its dialogue once. At setup the tile finds its goal record by ID. If
 * the record is missing or has no asset name, it copies the stage background's "Tile" piece, when
 * that background has one, and adds the shared goal mark. Otherwise it instantiates the record's
 * own asset. On playGimmick, if IS_TALK is 0 it asks MC_UtageMng to draw the record's talk. The
 * _onSuccess callback then records the talk and sets IS_TALK to 1. nDbIdx from setup is shared by
 * all three methods, and it equals the list count when no record exists.
 */
using System;
using UnityEngine;

/// <summary>
/// ゴールタイル.
/// </summary>
public class MC_TileGoal : MC_TileBase
{
	/// <summary>
	/// Raises the success event.
	/// </summary>
	/// <param name="bError">If set to <c>true</c> b error.</param>
	private void _onSuccess(bool bError) 
	{
		if (bError)
		{
		}

		// 台詞を記録する
		this.cQuest.recordTalk(this.cQuest.cLTempGoal[this.nDbIdx].TALK_ID);

		// This runs whether or not bError is set, and it makes playGimmick skip the talk from then
		// on.
		this.cQuest.cLTempGoal[this.nDbIdx].IS_TALK = 1;
	}

	/// <summary>
	/// Setup the specified eType, nIdx, goGimmick, vecPos and bPass.
	/// </summary>
	/// <param name="eType">E type.</param>
	/// <param name="nIdx">N index.</param>
	/// <param name="goGimmick">Go gimmick.</param>
	/// <param name="vecPos">Vec position.</param>
	/// <param name="bPass">If set to <c>true</c> b pass.</param>
	public override void setup(MC_Map.E_TYPE eType, int nIdx, GameObject goGimmick, Vector3 vecPos, bool bPass, Quest cQuest)
	{
		base.setup(eType, nIdx, goGimmick, vecPos, bPass, cQuest);

		// 指定されたIDのTEMPを探してdbIdxを保持する.
		this.nDbIdx = this.cQuest.cLTempGoal.Count;

		if (this.cQuest.cLTempGoal != null)
		{
			// The first matching ID wins; with no match nDbIdx keeps the count and marks the
			// record as absent.
			for (int i = 0; i < this.cQuest.cLTempGoal.Count; i++)
			{
				if (nIdx == this.cQuest.cLTempGoal[i].ID)
				{
					nDbIdx = i;
					break;
				}
			}
		}

		// ゴールアセットが指定されているかチェック.
		if ((this.cQuest.cLTempGoal.Count <= nDbIdx) || (string.IsNullOrEmpty(this.cQuest.cLTempGoal[nDbIdx].GOAL_ASSET_NAME)))
		{
			// 見つからなかった場合はStage毎の背景の地面を表示.
			AssetBundle cBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("mc_quest_bg_" + this.cQuest.nStageId);
			// Names are built from IDs, so stage 5 reads bundle "mc_quest_bg_5", and the asset is
			// "Tiles_" followed by the stage's BG_ID.
			if (cBundle.LoadAsset("Tiles_"+this.cQuest.cLTempStage.BG_ID) != false)
			{
				// 対象の背景にタイルがあったらタイルを表示.
				cBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("mc_quest_bg_" + this.cQuest.nStageId);
				GameObject goTiles = cBundle.LoadAsset<GameObject>("Tiles_"+this.cQuest.cLTempStage.BG_ID);
				// Only the child named "Tile" is copied, not the whole Tiles object.
				GameObject goTile = GameObject.Instantiate(goTiles.transform.FindChild("Tile").gameObject) as GameObject;
				goTile.transform.SetParent(this.transform);
				// The copied ground piece is flattened to a tenth of its depth.
				goTile.transform.localScale = new Vector3(1f,1f, 0.1f);
			}

			// ゴールマークを表示.
			this.goGimmick = (GameObject)Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle("quest".ToLower()).LoadAsset("quest_mark_goal"));
			this.goGimmick.transform.SetParent(this.transform);
			// The mark sits 0.1 toward negative z from the tile's origin.
			this.goGimmick.transform.localPosition = new Vector3(0f, 0f, -0.1f);
			if (this.goGimmick.GetComponent<MC_QuestAnimEvent>() == null)
			{
				this.goGimmick.AddComponent<MC_QuestAnimEvent>();
			}
		}
		else
		{
			// ゴールアセットが指定されていた場合は表示.
			if (string.IsNullOrEmpty(this.cQuest.cLTempGoal[nDbIdx].GOAL_ASSET_PATH))
			{
				// パスが設定されていない場合はデフォルトのパスを設定する.
				this.cQuest.cLTempGoal[nDbIdx].GOAL_ASSET_PATH = this.cQuest.cLTempStage.RESOURCES_PATH;
			}
			// The record path, defaulted just above if empty, is lowercased to find the bundle.
			this.goGimmick = (GameObject)Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle(this.cQuest.cLTempGoal[nDbIdx].GOAL_ASSET_PATH.ToLower()).LoadAsset(this.cQuest.cLTempGoal[nDbIdx].GOAL_ASSET_NAME));
			this.goGimmick.transform.SetParent(this.transform);
			this.goGimmick.transform.localPosition = new Vector3(0f, 0f, -0.1f);
			if (this.goGimmick.GetComponent<MC_QuestAnimEvent>() == null)
			{
				this.goGimmick.AddComponent<MC_QuestAnimEvent>();
			}
		}
	}

	/// <summary>
	/// ゴールタイルを削除する.
	/// </summary>
	public override void remove(){}

	/// <summary>
	/// Called when playGimmick event.  Plays the gimmick.
	/// </summary>
	public override void playGimmick()
	{
		// Without a record, playing the goal does nothing.
		if (this.cQuest.cLTempGoal.Count <= this.nDbIdx)
		{
			return;
		}

		if (this.cQuest.cLTempGoal[this.nDbIdx].IS_TALK == 0)
		{
			// 台詞があったので台詞を表示.
			Singleton<MC_UtageMng>.getInstance.drawUtage(this.cQuest.cLTempGoal[this.nDbIdx].TALK_ID, new MC_UtageMng.OnSuccess(_onSuccess), false);
		}
	}
}
