/*
 * Tracks the collectible items and friends placed on quest board tiles, and reacts when the player
 * stands on a tile. CheckGimmick dispatches on the tile type to collect items, apply damage,
 * change the player's move pattern, flag the goal or run a navigation step. Init must run before
 * CheckGimmick, because the sound, camera, view and quest model it uses come only from there.
 * Pickups and friend meetings are queued in in-memory save lists, which SaveItemDatas and
 * SaveFriendDatas later write to LocalDataController and clear. Several tile events pause the
 * quest by clearing QuestSceneController.IsUpdate, and a navigation callback or the friend
 * animation sets it again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using BrireFen.Sound;
using BrireFen.WebApi;

public class BoardController : ArcMonoBehaviour
{
    /// <summary>
    /// Grows only through AddAcquisitionNoteCount; CheckGimmick never changes it, so collected
    /// notes count only when a caller invokes that method.
    /// </summary>
    public int AcquisitionNoteCount { get; private set;}

    /// <summary>
    /// Sum of Count over every Note item registered through CreateItem; for example, note items of
    /// count 3 and 1 give 4. After Awake zeroes it, it only grows.
    /// </summary>
    public int NonAcquisitionNoteCount { get; private set; }

    /// <summary>
    /// Optional; when set, each note pickup activates it, and this class never deactivates it.
    /// </summary>
    public GameObject QuestMusicLevelUpEffectObj { get; set; }

    /// <summary>
    /// Optional; meetFriendEffect shows it for two seconds when a friend is met.
    /// </summary>
    public GameObject QuestMeetFriendEffectObj { get; set; }

    /// <summary>
    /// Name of the Animator bool parameter set on the friend's avatar when the meeting animation
    /// starts.
    /// </summary>
    const string MeetFriendAnimationName = "FriendEncounter";

    BoardModel boardModel;
    /// <summary>
    /// These collaborators are null or unset until Init, and CheckGimmick dereferences them on most
    /// tile types.
    /// </summary>
    QuestSoundController questSoundController;
    QuestCameraController questCameraController;
    QuestView questView;
    QuestModel questModel;

    /// <summary>
    /// Registries of every component created by CreateItem and CreateFriend; this class only
    /// appends to them.
    /// </summary>
    List<QuestItemComponent> questItemComponentList;
    List<FriendComponent> friendComponentList;

    /// <summary>
    /// Pending save records filled by CheckGimmick, then written out and emptied by SaveItemDatas
    /// or SaveFriendDatas.
    /// </summary>
    List<BrireFen.WebApi.L_TEMP_NOTE> noteSaveDataList;
    List<BrireFen.WebApi.L_TEMP_COIN> coinSaveDataList;
    List<BrireFen.WebApi.L_TEMP_TREASURE> treasureSaveDataList;
    List<BrireFen.WebApi.L_TEMP_GET_ITEM> getItemSaveDataList;
    List<BrireFen.WebApi.L_TEMP_FRIEND> friendSaveDataList;

    void Awake()
    {
        // Fresh lists and zeroed counts let CreateItem and CheckGimmick append as soon as the
        // object wakes.
        boardModel = new BoardModel();
        questView = null;
        questSoundController = null;

        questItemComponentList = new List<QuestItemComponent>();
        friendComponentList = new List<FriendComponent>();

        AcquisitionNoteCount = NonAcquisitionNoteCount = 0;

        noteSaveDataList = new List<BrireFen.WebApi.L_TEMP_NOTE>();
        coinSaveDataList = new List<BrireFen.WebApi.L_TEMP_COIN>();
        treasureSaveDataList = new List<BrireFen.WebApi.L_TEMP_TREASURE>();
        getItemSaveDataList = new List<BrireFen.WebApi.L_TEMP_GET_ITEM>();
        friendSaveDataList = new List<BrireFen.WebApi.L_TEMP_FRIEND>();
    }

    void OnDestory()
    {
        boardModel = null;
        questView = null;
        questSoundController = null;

        questItemComponentList = null;
        friendComponentList = null;

        noteSaveDataList = null;
        coinSaveDataList = null;
        treasureSaveDataList = null;
        getItemSaveDataList = null;
        friendSaveDataList = null;
    }

    /// <summary>
    /// Stores the scene's sound, camera, view and quest model used by the tile handlers, so it must
    /// be called before CheckGimmick.
    /// </summary>
    public void Init(QuestSoundController questSoundController, QuestCameraController questCameraController, QuestView questView, QuestModel questModel)
    {
        this.questSoundController = questSoundController;
        this.questCameraController = questCameraController;
        this.questView = questView;
        this.questModel = questModel;
    }

    public QuestItemComponent CreateItem(GameObject target, int id, int itemId, BoardType type, QuestItemType itemType, int itemCount)
    {
        // CheckGimmick later finds this component with GetComponentInChildren on the player's
        // tile, so target needs to be that tile or one of its descendants.
        QuestItemComponent questItemComponent = target.AddComponent<QuestItemComponent>();
        questItemComponent.Id = id;
        questItemComponent.ItemId = itemId;
        questItemComponent.ItemType = itemType;
        questItemComponent.Count = itemCount;
        questItemComponent.Type = type;

        questItemComponentList.Add(questItemComponent);

        // Only notes add to this total; coins and treasures are not counted.
        if (itemType == QuestItemType.Note)
        {
            NonAcquisitionNoteCount += itemCount;
        }

        return questItemComponent;
    }

    public FriendComponent CreateFriend(GameObject target, BrireFen.WebApi.L_TEMP_FRIEND friendData)
    {
        // Same lookup rule as CreateItem: CheckGimmick finds this component under the tile the
        // player stands on.
        FriendComponent friendComponent = target.AddComponent<FriendComponent>();
        friendComponent.Id = friendData.ID;
        // The avatar ID is cast straight to FriendType, so its numeric values have to line up with
        // that enum.
        friendComponent.Type = (FriendType)friendData.AVATARID;

        // Copies the flat friend record into the nested AvatarParts and L_FRIEND shape; FRIENDID
        // becomes the L_FRIEND USERID.
        friendComponent.FriendAvatarParts = new AvatarParts(){
            HairId = friendData.HAIRID,
            ClotheId = friendData.CLOTHEID,
            LeftId = friendData.LEFTID,
            RightId = friendData.RIGHTID,
            LFRIEND = new BrireFen.WebApi.L_FRIEND(){
                USERID = friendData.FRIENDID,
                FRIENDNAME = friendData.FRIENDNAME,
                LV = friendData.LV,
                LEADERCARDID = friendData.LEADERCARDID,
                HP = friendData.HP,
                ATT = friendData.ATT,
                DEF = friendData.DEF,
                AVATARASSETNAME = friendData.AVATARASSETNAME,
                AVATARASSETPATH = friendData.AVATARASSETPATH,
                HAIRASSETNAME = friendData.HAIRASSETNAME,
                HAIRASSETPATH = friendData.HAIRASSETPATH,
                CLOTHEASSETNAME = friendData.CLOTHEASSETNAME,
                CLOTHEASSETPATH = friendData.CLOTHEASSETPATH,
                LEFTASSETNAME = friendData.LEFTASSETNAME,
                LEFTASSETPATH = friendData.LEFTASSETPATH,
                RIGHTASSETNAME = friendData.RIGHTASSETNAME,
                RIGHTASSETPATH = friendData.RIGHTASSETPATH
            }
        };

        friendComponentList.Add(friendComponent);

        return friendComponent;
    }

    public void AddAcquisitionNoteCount(int count)
    {
        // CheckGimmick never calls this; callers supply the amount to add.
        AcquisitionNoteCount += count;
    }

    /// <summary>
    /// ギミックを起動する
    /// </summary>
    /// <param name="player">プレイヤー</param>
    /// プレイヤーが踏んだ床のギミックを起動する。
    public void CheckGimmick(PlayerController player)
    {
        // When the player is not on a tile, nothing happens and no IsPassed flag is touched.
        if (player.StayBoard != null)
        {
            // Reset on every call, so only the jump, increase and warp cases leave a special move
            // pattern for the next move.
            player.AvatarMovePattern = PlayerController.MovePattern.Normal;

            QuestItemComponent questItemComponent = null;
            FriendComponent friendComponent = null;

            switch(player.StayBoard.Type)
            {
                case BoardType.Note:
                    // Notes, friends, coins and treasures fire once: a tile already passed returns
                    // here, before any collection and before IsPassed is reassigned.
                    if (player.StayBoard.IsPassed)
                    {
                        return;
                    }

                    // A Note tile with no QuestItemComponent below it does nothing, but is still
                    // marked passed at the end.
                    questItemComponent = player.StayBoard.GetComponentInChildren<QuestItemComponent>();

                    if (questItemComponent != null)
                    {
                        // Pauses quest updates until the navigation callback below sets the flag
                        // again.
                        QuestSceneController.IsUpdate = false;
                        questSoundController.PlaySound(QuestSoundController.SoundResource.GetNoteSound);
                        SingletonMonoBehaviour<SoundPlayer>.Instance.SePlay("miku_voice_008");

                        if (QuestMusicLevelUpEffectObj != null)
                        {
                            QuestMusicLevelUpEffectObj.SetActive(true);
                        }

                        // The coin case passes its count as the last argument; notes and treasures
                        // pass null.
                        questItemComponent.MoveItem(player, "AddNoteIcon", gameObject, null);

                        questSoundController.LevelUpQuestMusic();

                        // ISGET 1 marks this note ID as collected in the record that SaveItemDatas
                        // later writes.
                        noteSaveDataList.Add(
                            new BrireFen.WebApi.L_TEMP_NOTE()
                            {
                                ID = questItemComponent.Id,
                                ISGET = 1
                            });

                        // Each pickup also gets a generic item record, whose ID is assigned only
                        // at save time.
                        addGetItemData(questItemComponent.ItemId, questItemComponent.ItemType, questItemComponent.Count);

                        // シーンになりきってやつを呼び出す。
                        SingletonMonoBehaviour<NavigationController>.Instance.NavigateSceneForFirst("Quest", "N", () =>
                        { 
                            // Runs when the navigation step finishes and resumes the quest updates
                            // paused above.
                            QuestSceneController.IsUpdate = true;
                        });
                    }

                    break;
                case BoardType.Damage:
                    // Damage tiles skip the IsPassed check, so they hurt the player every time
                    // CheckGimmick runs on them.
                    questSoundController.PlaySound(QuestSoundController.SoundResource.SmallDamageSound);

                    // The stage's small damage rate goes to DiffPlayerHp, and the gauge is then
                    // set from the model's current HP.
                    questModel.DiffPlayerHp((float)questModel.QuestStageInfo.SMALLDAMAGERATE);

                    questView.SetHpGaugeValue(questModel.QuestStatus.HP);
                    
                    // アニメーション
                    player.PlayAnimation("Damage");
                    questCameraController.ShakeCamera();

                    break;
                case BoardType.LargeDamage:
                    // Same flow as Damage, but with the large damage sound and the stage's big
                    // damage rate.
                    questSoundController.PlaySound(QuestSoundController.SoundResource.LargeDamageSound);

                    questModel.DiffPlayerHp((float)questModel.QuestStageInfo.BIGDAMAGERATE);

                    questView.SetHpGaugeValue(questModel.QuestStatus.HP);
                    
                    // アニメーション
                    player.PlayAnimation("Damage");
                    questCameraController.ShakeCamera();

                    break;
                case BoardType.Friend:
                    // A friend already met on this tile does nothing more.
                    if (player.StayBoard.IsPassed)
                    {
                        return;
                    }

                    friendComponent = player.StayBoard.GetComponentInChildren<FriendComponent>();

                    if (friendComponent != null)
                    {
                        // Stays paused through the navigation and the meeting animation;
                        // meetFriendAnimation is what sets the flag back.
                        QuestSceneController.IsUpdate = false;

                        // Queued right away, ahead of the navigation and the animation.
                        friendSaveDataList.Add(
                            new BrireFen.WebApi.L_TEMP_FRIEND(){
                                ID = friendComponent.Id,
                                ISMEET = 1
                            });

                        SingletonMonoBehaviour<NavigationController>.Instance.NavigateSceneForFirst("Quest", "F", () => {
                            questSoundController.PlaySound(QuestSoundController.SoundResource.MeetFriendSound);

                            
                            // Shrinks the friend's name plate to zero scale over 0.35 seconds.
                            iTween.ScaleTo(friendComponent.NamePlate,
                                           iTween.Hash(
                                               "x", 0.0f,
                                               "y", 0.0f,
                                               "time", 0.35f
                                           ));

                            // Both coroutines run side by side: the effect object hides after two
                            // seconds, and the avatar animation lasts 3.5 seconds before it
                            // resumes the quest.
                            StartCoroutine(meetFriendEffect());

                            StartCoroutine(meetFriendAnimation(friendComponent.gameObject));
                        });   
                    }
                    
                    break;
                case BoardType.Goal:
                    // Goal only flags the quest status as cleared; it does not pause updates or
                    // queue a save here.
                    questModel.QuestStatus.ISCLEAR = 1;
                    break;
                case BoardType.Coin:
                    if (player.StayBoard.IsPassed)
                    {
                        return;
                    }

                    questItemComponent = player.StayBoard.GetComponentInChildren<QuestItemComponent>();

                    if (questItemComponent != null)
                    {
                        // Unlike notes and treasures, coins neither pause quest updates nor
                        // trigger a navigation step.
                        questSoundController.PlaySound(QuestSoundController.SoundResource.GetCoinSound);

                        questItemComponent.MoveItem(player, "AddCoinValueLabel", gameObject, questItemComponent.Count);

                        coinSaveDataList.Add(
                            new BrireFen.WebApi.L_TEMP_COIN()
                            { 
                                ID = questItemComponent.Id,
                                ISGET = 1
                            });

                        addGetItemData(questItemComponent.ItemId, questItemComponent.ItemType, questItemComponent.Count);
                    }

                    break;
                case BoardType.JumpUpper:
                case BoardType.JumpLower:
                    // Upper and lower jump tiles share one pattern; this method does not tell
                    // their direction apart.
                    player.AvatarMovePattern = PlayerController.MovePattern.Jump;
                    break;
                case BoardType.IncreaseUpper:
                case BoardType.IncreaseLower:
                    player.AvatarMovePattern = PlayerController.MovePattern.Increase;
                    break;
                case BoardType.Reverse:
                    // Reverse tiles have no IsPassed check, so the player is reversed each time
                    // CheckGimmick runs on one.
                    QuestSceneController.IsUpdate = false;
                    player.IsReverse = true;

                    // アニメーション
                    player.PlayAnimation("Reverse");

                    // シーンになりきってやつを呼び出す。
                    SingletonMonoBehaviour<NavigationController>.Instance.NavigateSceneForFirst("Quest", "R", () =>
                    { 
                        QuestSceneController.IsUpdate = true;
                    });
                    break;
                case BoardType.Start:
                    break;
                case BoardType.Treasure:
                    if (player.StayBoard.IsPassed)
                    {
                        return;
                    }

                    questItemComponent = player.StayBoard.GetComponentInChildren<QuestItemComponent>();

                    if (questItemComponent != null)
                    {
                        QuestSceneController.IsUpdate = false;
                        // Pauses until the navigation callback, like a note pickup, but with no
                        // effect object and no music level-up.
                        questSoundController.PlaySound(QuestSoundController.SoundResource.GetTresureSound);

                        questItemComponent.MoveItem(player, "AddTreasureIcon", gameObject, null);

                        treasureSaveDataList.Add(
                            new BrireFen.WebApi.L_TEMP_TREASURE()
                            { 
                                ID = questItemComponent.Id,
                                ISGET = 1
                            });

                        addGetItemData(questItemComponent.ItemId, questItemComponent.ItemType, questItemComponent.Count);

                        // シーンになりきってやつを呼び出す。
                        SingletonMonoBehaviour<NavigationController>.Instance.NavigateSceneForFirst("Quest", "T", () =>
                        { 
                            QuestSceneController.IsUpdate = true;
                        });
                    }

                    break;
                case BoardType.WarpIn:
                    // Only the move pattern is set here; this method chooses no destination.
                    player.AvatarMovePattern = PlayerController.MovePattern.Warp;
                    break;
                default:
                    break;
            }

            // Reached by every case that did not return early, including damage, goal and movement
            // tiles.
            player.StayBoard.IsPassed = true;
        }
    }

    #region セーブデータ取得メソッド郡

    // 未使用
    IEnumerator saveQuestStatusData()
    {
        yield return null;

        questModel.SaveQuestStatusData();
    }

    // 未使用
    IEnumerator saveQuestStageInfoData()
    {
        yield return null;

        questModel.SaveQuestStageInfoData();
    }

    // 未使用
    IEnumerator saveGotCoin(QuestItemComponent questItemComponent)
    {
        yield return null;

        boardModel.SaveGotCoin(questItemComponent);
    }

    // 未使用
    IEnumerator saveGotTreasure(QuestItemComponent questItemComponent)
    {
        yield return null;
        
        boardModel.SaveGotTreasure(questItemComponent);
    }

    // 未使用
    IEnumerator saveGotNote(QuestItemComponent questItemComponent)
    {
        yield return null;
        
        boardModel.SaveGotNote(questItemComponent);
    }

    // 未使用
    IEnumerator saveMeetFriend(FriendComponent friendComponent)
    {
        yield return null;

        boardModel.SaveMeetFriend(friendComponent);
    }

    void addGetItemData(int itemId, QuestItemType itemType, int count)
    {
        // The item type is stored as its int value, and ID stays unset until SaveItemDatas numbers
        // the records.
        getItemSaveDataList.Add(
            new BrireFen.WebApi.L_TEMP_GET_ITEM()
            { 
                ITEMID = itemId,
                TYPE = (int)itemType,
                COUNT = count
            });
    }

    #endregion

    public void SaveItemDatas()
    {
        // Each list is written only when non-empty and is cleared afterwards, so a second call in
        // a row writes nothing.
        if (noteSaveDataList != null && noteSaveDataList.Count > 0)
        {
            LocalDataController.SetData<BrireFen.WebApi.L_TEMP_NOTE>(noteSaveDataList);

            noteSaveDataList.Clear();
        }

        if (coinSaveDataList != null && coinSaveDataList.Count > 0)
        {
            LocalDataController.SetData<BrireFen.WebApi.L_TEMP_COIN>(coinSaveDataList);

            coinSaveDataList.Clear();
        }

        if (treasureSaveDataList != null && treasureSaveDataList.Count > 0)
        {
            LocalDataController.SetData<BrireFen.WebApi.L_TEMP_TREASURE>(treasureSaveDataList);

            treasureSaveDataList.Clear();
        }

        if (getItemSaveDataList != null && getItemSaveDataList.Count > 0)
        {
            // New item records are numbered after the ones already stored: with 3 stored and 2
            // pending, they get IDs 4 and 5.
            int dp_id = 1;
            var stockList = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_GET_ITEM>();
            
            if (stockList != null && stockList.Count > 0)
            {
                dp_id = stockList.Count + 1;
            }

            for (int i = 0; i < getItemSaveDataList.Count; i++)
            {
                // Null entries are skipped and do not consume an ID.
                if (getItemSaveDataList[i] != null)
                {
                    getItemSaveDataList[i].ID = dp_id++;
                }
            }

            // Written only after every pending record has its ID.
            LocalDataController.SetData<BrireFen.WebApi.L_TEMP_GET_ITEM>(getItemSaveDataList);

            getItemSaveDataList.Clear();
        }
    }

    public void SaveFriendDatas()
    {
        // Writes the queued meetings and clears them, so each meeting is saved once.
        if (friendSaveDataList != null && friendSaveDataList.Count > 0)
        {
            LocalDataController.SetData<BrireFen.WebApi.L_TEMP_FRIEND>(friendSaveDataList);

            friendSaveDataList.Clear();
        }
    }

    #region 各演出

    // フレンド遭遇演出用コルーチン
    IEnumerator meetFriendAnimation(GameObject friendAvatarObject)
    {
        // A null avatar skips straight to resuming updates.
        if (friendAvatarObject != null)
        {
            Animator friendAnimator = friendAvatarObject.GetComponentInChildren<Animator>();

            if (friendAnimator != null)
            {
                // Starts the meeting animation and gives it 3.5 seconds before the avatar is
                // removed.
                friendAnimator.SetBool(MeetFriendAnimationName, true);

                yield return new WaitForSeconds(3.5f);
            }

            // Also runs when there is no Animator, removing the avatar in the same frame.
            Destroy(friendAvatarObject);
        }

        // Reached on every path through this coroutine, so the pause from CheckGimmick's friend
        // case always ends here.
        QuestSceneController.IsUpdate = true;
    }

    IEnumerator meetFriendEffect()
    {
        // With no effect object set, this coroutine ends at once.
        if (QuestMeetFriendEffectObj != null)
        {
            QuestMeetFriendEffectObj.SetActive(true);

            yield return new WaitForSeconds(2.0f);

            QuestMeetFriendEffectObj.SetActive(false);
        }
    }

    #endregion
}
