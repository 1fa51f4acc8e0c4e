/*
 * Builds and runs a quest board made of staggered tiles from comma-separated map text. Init stores
 * the quest ids and resource path and must run before each CreateMap, because CreateMap's final
 * step discards the prefab dictionary. CreateMap loads prefabs from asset bundles and creates one
 * tile per cell from the view start column onward. It decorates tiles from mapModel's quest data
 * and links jump, increase and warp tiles to their destinations. UpdateViewTiles and
 * GetAppointDirectionBoard then work on the resulting BoardComponents grid, and
 * MoveOutBoards/MoveInBoards animate it with iTween while a counter tracks the moves still
 * running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen.WebApi;

/// <summary>
/// Mapコントロールクラス
/// </summary>
public partial class MapController : ArcMonoBehaviour
{
    /// <summary>
    /// 盛りタイル移動量X
    /// </summary>
    private const float FillX = 1.5f;
    /// <summary>
    /// 盛りタイル移動量Y
    /// </summary>
    private const float FillY = -2f;
    /// <summary>
    /// 盛りタイル移動量Z
    /// </summary>
    private const float FillZ = -2f;

    /// <summary>
    /// 加算タイルZ
    /// </summary>
    private const float AddTileZ = -1f;
    /// <summary>
    /// 加算サブタイルZ
    /// </summary>
    private const float AddSubTileZ = -0.5f;

    /// <summary>
    /// 偶数ベース移動量X
    /// </summary>
    private const float EvenBaseX = 0f;
    /// <summary>
    /// 奇数ベース移動量X
    /// </summary>
    private const float OddBaseX = -1.5f;
    /// <summary>
    /// 偶数ベース移動量Y
    /// </summary>
    private const float EvenBaseY = 0f;
    /// <summary>
    /// 奇数ベース移動量Y
    /// </summary>
    private const float OddBaseY = -1f;
    /// <summary>
    /// ベース移動量Y
    /// </summary>
    private const float BaseY = 7f;
    /// <summary>
    /// ベース移動量Z
    /// </summary>
    private const float BaseZ = 0f;

    /// <summary>
    /// マップオブジェクト名
    /// </summary>
    private const string MapObjectName = "Map";

    private const string BackgroundsObjectName = "Backgrounds";

    #region Move Board

    /// <summary>
    /// ボード移動量
    /// </summary>
    private const float MoveBoardY = 20f;
    /// <summary>
    /// ボード移動境界量
    /// </summary>
    private const float MoveBoardBoundY = 3f;

    /// <summary>
    /// ボード移動上昇境界時間
    /// </summary>
    private const float MoveBoardUpBoundTime = .1f;
    /// <summary>
    /// ボード移動下降境界時間
    /// </summary>
    private const float MoveBoardDownBoundTime = .2f;
    /// <summary>
    /// ボード移動時間
    /// </summary>
    private const float MoveBoardTime = .5f;

    #endregion Move Board

    /// <summary>
    /// 通過タイル
    /// </summary>
    public const int ViewTileFrontRange = 8;

    /// <summary>
    /// 通過済みタイル
    /// </summary>
    public const int ViewTileBackRange = 2;

    /// <summary>
    /// 敵ローカルスケールX
    /// </summary>
    private const float EnemyLocalScaleX = 1f;
    /// <summary>
    /// 敵ローカルスケールY
    /// </summary>
    private const float EnemyLocalScaleY = 1f;
    /// <summary>
    /// 敵ローカルスケールZ
    /// </summary>
    private const float EnemyLocalScaleZ = 1f;

    /// <summary>
    /// 音符ローカルポジションY
    /// </summary>
    private const float NoteLocalPositionY = 0.4f;

    /// <summary>
    /// 新規オブジェクト名
    /// </summary>
    private const string NewGameObjectName = "New Game Object";

    /// <summary>
    /// マップ格納プレハブ
    /// </summary>
    private Dictionary<string, GameObject> mapPrefabDic;
    /// <summary>
    /// マップ格納テクスチャ
    /// </summary>
    private Dictionary<string, Sprite> mapSpriteDic;

    /// <summary>
    /// 見えるエリア最小値
    /// </summary>
    public int ViewMinRange;
    /// <summary>
    /// 見えるエリア最大値
    /// </summary>
    public int ViewMaxRange;
    /// <summary>
    /// マップ横最大値
    /// </summary>
    private int maxTileCount;

    /// <summary>
    /// マップ作成モデル
    /// </summary>
    private MapModel mapModel;

    /// <summary>
    /// Enemyコントローラー
    /// </summary>
    private EnemyController enemyController;

    /// <summary>
    /// Boardコントローラー
    /// </summary>
    private BoardController boardController;

    /// <summary>
    /// Boardの移動容量
    /// </summary>
    private int moveBoardsCount = 0;

    #region Property

    /// <summary>
    /// クエストステージアトリビュート
    /// </summary>
    public int[] StageAttributes { get; set; }
    /// <summary>
    /// リソースパス
    /// </summary>
    public string ResourcePath { get; set; }
    /// <summary>
    /// ステージ音楽情報
    /// </summary>
    public string StageMusicInfo { get; set; }

    /// <summary>
    /// エリアID
    /// </summary>
    public int AreaId { get; set; }
    /// <summary>
    /// ステージID
    /// </summary>
    public int StageId { get; set; }
    /// <summary>
    /// クエストID
    /// </summary>
    public int QuestId { get; set; }

    /// <summary>
    /// ボードコンポーネント
    /// </summary>
    public BoardComponent[][] BoardComponents { get; set; }

    /// <summary>
    /// スタート地点のボード
    /// </summary>
    public BoardComponent StartBoard { get; set; }

    /// <summary>
    /// ゴール地点のボード
    /// </summary>
    public BoardComponent GoalBoard { get; set; }

    /// <summary>
    /// ボードが移動中かどうか
    /// </summary>
    public bool IsBoardMove
    {
        get
        {
            // True from the moment MoveOutBoards or MoveInBoards queues a tile move until every
            // such move has reported back through MoveOutCallBack.
            return (moveBoardsCount > 0) ? true : false;
        }
    }

    #endregion Property

    #region Init

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="areaId">エリアID</param>
    /// <param name="stageId">ステージID</param>
    /// <param name="questId">クエストID</param>
    /// <param name="stageAttributes">クエストステージアトリビュート</param>
    /// <param name="resourcePath">リソースパス</param>
    /// <param name="stageMusicInfo">ステージ音楽情報</param>
    /// <param name="enemyController">Enemyコントローラー</param>
    /// <param name="boardController">Boardコントローラー</param>
    public void Init(int areaId, int stageId, int questId, int[] stageAttributes, string resourcePath, string stageMusicInfo, EnemyController enemyController, BoardController boardController)
    {
        AreaId = areaId;
        StageId = stageId;
        QuestId = questId;
        StageAttributes = stageAttributes;
        ResourcePath = resourcePath;
        StageMusicInfo = stageMusicInfo;
        // The dictionaries are made fresh here because CreateMap's last step clears mapPrefabDic
        // and sets it to null; calling CreateMap a second time without a new Init would fail when
        // loadResources writes into a null dictionary.
        mapPrefabDic = new Dictionary<string, GameObject>();
        mapSpriteDic = new Dictionary<string, Sprite>();
        // Both bounds stay 0 until CreateMap derives them from its baseIndex argument.
        ViewMinRange = ViewMaxRange = 0;
        // CreateMap reads cell parsing (ConvertMapElement) and all quest note, enemy, friend, coin
        // and treasure data from this model.
        mapModel = new MapModel();
        this.enemyController = enemyController;
        this.boardController = boardController;
    }

    #endregion Init

    #region Create Map

    /// <summary>
    /// マップデータを変換する
    /// </summary>
    /// <returns>変換したマップデータ</returns>
    /// <param name="text">マップデータ</param>
    public string[][] ConvertMapData(string text)
    {
        string[][] result = null;
        // Null or empty text returns null, and CreateMap then does nothing with it.
        if (!string.IsNullOrEmpty(text))
        {
            // Removing carriage returns lets CRLF and LF text split the same way. For example,
            // "1,2\r\n3,4" becomes [["1","2"],["3","4"]]. A trailing newline leaves a last row
            // holding one empty cell, which CreateMap logs as missing data.
            text = text.Replace("\r", string.Empty);
            string[] rows = text.Split('\n');
            result = new string[rows.Length][];
            result = new string[rows.Length][];
            for (int i = 0; i < rows.Length; i++)
            {
                if (rows[i] != null)
                {
                    // Cells are not trimmed, so any spaces around a value reach ConvertMapElement
                    // unchanged. Rows may differ in length, giving a ragged array.
                    result[i] = rows[i].Split(',');
                }
            }
        }
        return result;
    }

    /// <summary>
    /// ゲームオブジェクトがnullかどうか
    /// </summary>
    /// <param name="obj">ゲームオブジェクト</param>
    /// <returns>判定</returns>
    private bool isNullGameObject(GameObject obj)
    {
        // A GameObject still carrying Unity's default name for a bare new object counts as absent,
        // just like a null or destroyed one.
        return obj == null || obj.name == NewGameObjectName;
    }

    /// <summary>
    /// マップのリソースを読み込む: the tiles and marks from the stage's resource path, each enemy's
    /// prefab by its asset name, and the friend name plate's sprite.
    /// </summary>
    private IEnumerator loadResources(int areaId)
    {
        // CreateMap indexes mapPrefabDic directly with these names, so each one needs an entry
        // after this loop. The callback stores whatever it receives, null included. A failed load
        // therefore leaves a null value, which instantiateObject turns into no object, rather than
        // a missing key.
        string[] prefabNames = { "Tile", "Tile_Damage", "Tile_Damage_Large", "Tile_Goal", "Tile_Jump_Lower", "Tile_Jump_Lower_Large",
            "Tile_Jump_Upper", "Tile_Jump_Upper_Large", "Tile_Increase_Lower", "Tile_Increase_Upper", "Tile_Reverse", "Tile_Obstacle",
            "Tile_Warp", "Note", "Mark_Goal", "Mark_Start", "Coin_Gold", "Coin_Silver", "Treasure", "FriendNamePlate" };
        // One shared AssetBundleResources instance serves every load below.
        var resources = SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance;
        foreach (string prefabName in prefabNames)
        {
            // Each load is awaited before the next starts, so prefabs load one at a time in list
            // order. The lambda captures that iteration's prefabName.
            yield return StartCoroutine(resources.LoadPrefab(ResourcePath, prefabName, (obj) => mapPrefabDic[prefabName] = obj));
            // This check reads the entry written by the callback for this name and only logs a
            // failed load; the map is still built.
            if (mapPrefabDic[prefabName] == null) Log4u.Log("エリア" + areaId + "の" + prefabName + "の読み込みに失敗しました。", LogErrorLevel.ERROR);
        }
        // Enemy prefabs are keyed by ASSETNAME and loaded from each enemy's own ASSETPATH rather
        // than ResourcePath. Empty names are skipped. So are names already present, so two enemies
        // sharing an asset load it once.
        if (mapModel.QuestEnemyDataDic != null)
        {
            foreach (BrireFen.WebApi.L_TEMP_ENEMY enemy in mapModel.QuestEnemyDataDic.Values)
            {
                if (!string.IsNullOrEmpty(enemy.ASSETNAME) && !mapPrefabDic.ContainsKey(enemy.ASSETNAME))
                {
                    // Only a non-null result is stored. A failed enemy load therefore leaves no
                    // key, and CreateMap reports that enemy's view id as invalid instead of
                    // placing it.
                    yield return StartCoroutine(resources.LoadPrefab(enemy.ASSETPATH, enemy.ASSETNAME, (obj) => { if (obj != null) mapPrefabDic[enemy.ASSETNAME] = obj; }));
                }
            }
        }
        // This sprite feeds every friend name plate, and CreateMap reads it back under the same
        // key.
        yield return StartCoroutine(resources.LoadSprite(ResourcePath, "Bubble_PlayerName", (Sprite sprite) => mapSpriteDic["Bubble_PlayerName"] = sprite));
    }

    private void unloadResources()
    {
        // Only the prefab dictionary is released; tiles already instantiated stay in the scene,
        // and mapSpriteDic keeps its sprite.
        if (mapPrefabDic != null)
        {
            mapPrefabDic.Clear();
            mapPrefabDic = null;
        }
    }

    /// <summary>
    /// マップの作成
    /// </summary>
    /// <returns>コルーチン</returns>
    /// <param name="mapData">マップデータ</param>
    /// <param name="baseIndex">描写を始める位置</param>
    public IEnumerator CreateMap(string[][] mapData, int baseIndex)
    {
        // With null map data nothing is loaded or built, and BoardComponents keeps its previous
        // value.
        if (mapData != null)
        {
            Log4u.CheckRapTime("マップ： リソース読み込み開始");
            // リソースを非同期で読み込む.
            yield return StartCoroutine(loadResources(this.AreaId));

            //初期化
            Log4u.CheckRapTime("マップ： リソース読み込み終了");
            // Every tile is parented under the child named "Map". Without it the coroutine stops
            // after loading resources, leaving BoardComponents unassigned.
            GameObject mapObj = GameObjectExtensions.SearchChild(this.gameObject, MapObjectName);
            if (mapObj == null)
            {
                Log4u.Log("Mapオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
                yield break;
            }
            
            // These working references are shared across all cells. The per-cell ones are reset at
            // the start of each cell, so values from an earlier cell are not carried into a later
            // one.
            GameObject destObject = null, markObject = null;
            BoardComponent board = null;
            EnemyComponent enemy = null;
            QuestItemComponent item = null;
            FriendComponent friend = null;
            string tag = null;
            // Recomputed below as the longest row's length; UpdateViewTiles uses it to cap how far
            // the visible range can grow.
            this.maxTileCount = 0;
            // baseIndexが始まるところから描写
            this.ViewMinRange = baseIndex - ViewTileBackRange;
            // Negative starts are clamped. For example, baseIndex 1 gives ViewMinRange 1 - 2 = -1,
            // clamped to 0, and ViewMaxRange 1 + 8 = 9.
            if (ViewMinRange < 0)
            {
                ViewMinRange = 0;
            }
            this.ViewMaxRange = baseIndex + ViewTileFrontRange;

            // One inner array per map row, each sized to its own row, so later code must bound
            // columns per row.
            this.BoardComponents = new BoardComponent[mapData.Length][];

            // Holds the first-seen half of each warp pair by boardId until the matching half
            // appears later in the scan.
            Dictionary<int, BoardComponent> warpComponents = new Dictionary<int, BoardComponent>();
            // Keyed by EnemyGroupId, so two moving enemies with the same group id make Add throw.
            Dictionary<int, EnemyComponent> movePathEnemies = new Dictionary<int, EnemyComponent>();
            // Keyed by the cell tag. Jump and increase targets are resolved only after the whole
            // grid exists, because a destination can lie in a later column or row.
            Dictionary<string, MoveToTileSetting> moveToTiles = new Dictionary<string, MoveToTileSetting>();

            string assetName = null;

            Log4u.CheckRapTime("マップ： タイル配置開始");

            for (int i = 0; i < mapData.Length; i++)
            {
                this.BoardComponents[i] = new BoardComponent[mapData[i].Length];
                if (this.maxTileCount < mapData[i].Length)
                {
                    this.maxTileCount = mapData[i].Length;
                }
                // Columns start at ViewMinRange, not 0, so cells left of it never get a tile and
                // stay null. Cells right of ViewMaxRange are still created; only enemies there are
                // disabled below.
                for (int j = this.ViewMinRange; j < mapData[i].Length; j++)
                {
                    board = null;
                    enemy = null;
                    item = null;
                    friend = null;
                    // The tag is "row - column", for example "2 - 5" for row 2, column 5. It
                    // becomes the tile's object name and the moveToTiles key.
                    tag = i.ToString() + " - " + j.ToString();
                    // An empty cell leaves this slot null, since board was reset above.
                    if (string.IsNullOrEmpty(mapData[i][j]))
                    {
                        Log4u.Log(tag + " のデータがありません。", LogErrorLevel.ERROR);
                    }
                    else
                    {
                        // マップの位置決め Index
                        float x = MapController.FillX * j; // 盛りタイル
                        // Columns step 1.5 in x. Each row steps -2 in y and -2 in z. Odd columns
                        // drop another 1 in both y and z, which makes the grid staggered. Worked
                        // values: (row 0, col 0) gives (0, 7, 0); (row 0, col 1) gives (1.5, 6,
                        // -1); (row 1, col 0) gives (0, 5, -2).
                        float y = (MapController.BaseY + (MapController.FillY * i)) + ((j % 2) == 0 ? MapController.EvenBaseY : MapController.OddBaseY); // 偶数奇数で分岐
                        float z = MapController.BaseZ + (MapController.FillZ * i) + ((j % 2) == 1 ? MapController.OddBaseY : MapController.EvenBaseY);

                        int boardId = 0;
                        // The id returned alongside the type means different things by type: a
                        // jump distance, a key into one of mapModel's quest data dictionaries, or
                        // a warp pair number.
                        BoardType boardType = mapModel.ConvertMapElement(mapData[i][j], out boardId);

                        #region Create Tile

                        // Blank cells create no object and leave the slot null, which
                        // GetAppointDirectionBoard treats as no tile.
                        if (!boardType.Equals(BoardType.Blank))
                        {
                            destObject = null;
                            switch (boardType)
                            {
                                case BoardType.Damage:
                                    destObject = instantiateObject(mapPrefabDic["Tile_Damage"], mapObj);
                                    break;
                                case BoardType.LargeDamage:
                                    destObject = instantiateObject(mapPrefabDic["Tile_Damage_Large"], mapObj);
                                    break;
                                case BoardType.Goal:
                                    destObject = instantiateObject(mapPrefabDic["Tile_Goal"], mapObj);
                                    break;
                                case BoardType.JumpLower:
                                    // Ids up to 2 use the small jump tile and larger ids the large
                                    // one. The jump reaches boardId + 1 columns, so boardId 2
                                    // lands 3 columns down-right.
                                    if (boardId <= 2)
                                    {
                                        destObject = instantiateObject(mapPrefabDic["Tile_Jump_Lower"], mapObj);
                                    }
                                    else
                                    {
                                        destObject = instantiateObject(mapPrefabDic["Tile_Jump_Lower_Large"], mapObj);
                                    }
                                    moveToTiles.Add(tag, new MoveToTileSetting() { Direction = QuestMoveDirection.DownRight, MoveCount = boardId + 1 });
                                    break;
                                case BoardType.JumpUpper:
                                    if (boardId <= 2)
                                    {
                                        destObject = instantiateObject(mapPrefabDic["Tile_Jump_Upper"], mapObj);
                                    }
                                    else
                                    {
                                        destObject = instantiateObject(mapPrefabDic["Tile_Jump_Upper_Large"], mapObj);
                                    }
                                    moveToTiles.Add(tag, new MoveToTileSetting() { Direction = QuestMoveDirection.UpRight, MoveCount = boardId + 1 });
                                    break;
                                case BoardType.IncreaseLower:
                                    destObject = instantiateObject(mapPrefabDic["Tile_Increase_Lower"], mapObj);
                                    // Increase tiles always move exactly one column in their
                                    // direction.
                                    moveToTiles.Add(tag, new MoveToTileSetting() { Direction = QuestMoveDirection.DownRight, MoveCount = 1 });
                                    break;
                                case BoardType.IncreaseUpper:
                                    destObject = instantiateObject(mapPrefabDic["Tile_Increase_Upper"], mapObj);
                                    moveToTiles.Add(tag, new MoveToTileSetting() { Direction = QuestMoveDirection.UpRight, MoveCount = 1 });
                                    break;
                                case BoardType.Reverse:
                                    destObject = instantiateObject(mapPrefabDic["Tile_Reverse"], mapObj);
                                    break;
                                case BoardType.Obstacle:
                                    destObject = instantiateObject(mapPrefabDic["Tile_Obstacle"], mapObj);
                                    break;
                                default:
                                    // Every type not listed above, including Note, Enemy, Coin,
                                    // Start and the warps, gets the plain tile; their marks are
                                    // added on top further down.
                                    destObject = instantiateObject(mapPrefabDic["Tile"], mapObj);
                                    break;
                            }
                            // A missing specific prefab falls back to the plain tile. If the plain
                            // tile is missing too, no board exists for this cell.
                            if (destObject == null)
                            {
                                destObject = instantiateObject(mapPrefabDic["Tile"], mapObj);
                            }
                            if (destObject != null)
                            {
                                destObject.name = tag;
                                // The position is local to the Map object computed above.
                                destObject.transform.localPosition = new Vector3(x, y, z);

                                // The BoardComponent is added at runtime, with PositionX as the
                                // column j and PositionY as the row i; every grid lookup later
                                // uses this pairing.
                                board = destObject.AddComponent<BoardComponent>();
                                board.PositionX = j;
                                board.PositionY = i;
                                board.Type = boardType;
                                board.IsPassed = false;
                                // This links the pending jump setting to its tile. If no tile
                                // could be created, Board stays null and the destination pass logs
                                // it.
                                if (moveToTiles.ContainsKey(tag))
                                {
                                    moveToTiles[tag].Board = board;
                                }

                                #region Create Item

                                markObject = null;
                                // Switching on board.Type equals switching on boardType here.
                                // Branches that find the item already taken or its data missing
                                // reset Type to Board, so later movement treats the tile as plain.
                                switch (board.Type)
                                {
                                    #region Note
                                    case BoardType.Note:
                                        // 音符情報がなければ取得済みとする
                                        if (mapModel.QuestNoteDataDic == null)
                                        {
                                            board.Type = BoardType.Board;
                                        }
                                        else if (mapModel.QuestNoteDataDic.ContainsKey(boardId))
                                        {
                                            // 音符を取得しているかどうか
                                            if (mapModel.QuestNoteDataDic[boardId].ISGET == 1)
                                            {
                                                Log4u.Log("ID:" + boardId + "の音符は取得済みです。", LogErrorLevel.DEBUG);

                                                // Notes collected earlier are counted into
                                                // boardController even though no note is shown, so
                                                // its total includes them.
                                                boardController.AddAcquisitionNoteCount(1);
                                                board.Type = BoardType.Board;
                                            }
                                            else
                                            {
                                                // The note is parented to the tile, raised 0.4 and
                                                // pushed 0.5 toward negative z so it draws over the
                                                // tile.
                                                markObject = instantiateObject(mapPrefabDic["Note"], destObject);
                                                if (markObject != null)
                                                {
                                                    markObject.transform.localPosition = new Vector3(0, NoteLocalPositionY, AddSubTileZ);

                                                    // The note's data ID becomes the item's id. The item
                                                    // object is kept in item only for this cell.
                                                    item = boardController.CreateItem(markObject, mapModel.QuestNoteDataDic[boardId].ID, 0, BoardType.Note, QuestItemType.Note, 1);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            board.Type = BoardType.Board;
                                            Log4u.Log("ID:" + boardId + "の宝箱情報がありません。", LogErrorLevel.ERROR);
                                        }
                                        break;
                                    #endregion Note
                                    #region Enemy
                                    // An enemy tile is always recorded as a plain board; the enemy
                                    // itself lives in an EnemyComponent on the mark object. When
                                    // QuestEnemyDataDic is null, nothing is placed and nothing is
                                    // logged.
                                    case BoardType.Enemy:
                                        // 最初は通常のプレハブで対応する
                                        board.Type = BoardType.Board;
                                        if (mapModel.QuestEnemyDataDic != null)
                                        {
                                            if (mapModel.QuestEnemyDataDic.ContainsKey(boardId))
                                            {
                                                // 敵が倒されているかどうか
                                                if (mapModel.QuestEnemyDataDic[boardId].ISDEFEAT == 1)
                                                {
                                                    Log4u.Log("ID:" + boardId + "の敵は既に倒されています。", LogErrorLevel.DEBUG);
                                                }
                                                else
                                                {
                                                    // The asset name looks up the prefab that
                                                    // loadResources stored for this enemy.
                                                    assetName = mapModel.QuestEnemyDataDic[boardId].ASSETNAME;
                                                    if (string.IsNullOrEmpty(assetName))
                                                    {
                                                        Log4u.Log("敵グループID:" + mapModel.QuestEnemyDataDic[boardId].ENEMYGROUPID + " のASSET_NAMEがありません。", LogErrorLevel.ERROR);
                                                    }
                                                    else if (mapPrefabDic.ContainsKey(assetName))
                                                    {
                                                        markObject = instantiateObject(mapPrefabDic[assetName], destObject);
                                                        if (markObject != null)
                                                        {
                                                            // Scale is reset to 1 on each axis regardless of the
                                                            // prefab's own scale.
                                                            markObject.transform.localScale = new Vector3(EnemyLocalScaleX, EnemyLocalScaleY, EnemyLocalScaleZ);
                                                            markObject.transform.localPosition = new Vector3(0, 0, AddSubTileZ);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Log4u.Log("ID" + mapModel.QuestEnemyDataDic[boardId].ENEMYGROUPID + "の敵表示IDが不正です。 " + mapModel.QuestEnemyDataDic[boardId].VIEWENEMYID, LogErrorLevel.ERROR);
                                                        markObject = null;
                                                    }

                                                    if (markObject != null)
                                                    {
                                                        // Every enemy is first bound to the tile it was
                                                        // drawn on. Moving enemies also take POINTX/POINTY
                                                        // and are re-bound to that tile after the scan,
                                                        // because that tile may not have been created yet.
                                                        enemy = enemyController.CreateEnemy(markObject, mapModel.QuestEnemyDataDic[boardId]);
                                                        enemy.SetBoard(board);
                                                        if (enemy.MovePatternIndex != (int)QuestEnemyMovePattern.Stop)
                                                        {
                                                            enemy.PositionX = mapModel.QuestEnemyDataDic[boardId].POINTX;
                                                            enemy.PositionY = mapModel.QuestEnemyDataDic[boardId].POINTY;
                                                            movePathEnemies.Add(enemy.EnemyGroupId, enemy);
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                Log4u.Log("ID:" + boardId + "の敵情報がありません。", LogErrorLevel.ERROR);
                                            }
                                        }
                                        break;
                                    #endregion Enemy
                                    #region Friend
                                    case BoardType.Friend:
                                        // フレンド情報がなければ出会っているとする
                                        if (mapModel.QuestFriendDataDic == null)
                                        {
                                            board.Type = BoardType.Board;
                                        }
                                        else if (mapModel.QuestFriendDataDic.ContainsKey(boardId))
                                        {
                                            if (mapModel.QuestFriendDataDic[boardId].ISMEET == 1)
                                            {
                                                Log4u.Log("ID:" + boardId + "のフレンドは既に出会っています。", LogErrorLevel.DEBUG);
                                                board.Type = BoardType.Board;
                                            }
                                            else
                                            {
                                                // A friend gets an empty holder object named
                                                // "Friend" instead of a prefab, parented to the tile
                                                // and offset like other marks.
                                                markObject = new GameObject();
                                                markObject.name = "Friend";
                                                markObject.transform.parent = destObject.transform;
                                                markObject.transform.localPosition = new Vector3(0, 0, AddSubTileZ);
                                                friend = boardController.CreateFriend(markObject, mapModel.QuestFriendDataDic[boardId]);

                                                // 名前プレートを作る
                                                GameObject namePlate = Instantiate(mapPrefabDic["FriendNamePlate"], friend.gameObject);
                                                // The plate needs children named "Nameplate" and
                                                // "NameLabel" carrying the sprite and label
                                                // components used here.
                                                namePlate.SearchChild("Nameplate").GetComponent<UI2DSprite>().sprite2D = mapSpriteDic["Bubble_PlayerName"];
                                                namePlate.SearchChild("NameLabel").GetComponent<UILabel>().text = mapModel.QuestFriendDataDic[boardId].FRIENDNAME;
                                                namePlate.transform.localPosition = Vector3.zero;
                                                friend.NamePlate = namePlate;
                                            }
                                        }
                                        else
                                        {
                                            board.Type = BoardType.Board;
                                            Log4u.Log("ID:" + boardId + "のフレンド情報がありません。", LogErrorLevel.ERROR);
                                        }
                                        break;
                                    #endregion Friend
                                    #region Goal
                                    case BoardType.Goal:
                                        markObject = instantiateObject(mapPrefabDic["Mark_Goal"], destObject);
                                        if (markObject != null)
                                        {
                                            markObject.transform.localPosition = new Vector3(0, 0, AddSubTileZ);
                                        }
                                        // If the map holds several goal cells, the last one in
                                        // scan order (rows top to bottom, columns left to right)
                                        // wins. The same applies to StartBoard below.
                                        GoalBoard = board;
                                        break;
                                    #endregion Goal
                                    #region Coin
                                    case BoardType.Coin:
                                        // コイン情報がなければ取得済みとする
                                        if (mapModel.QuestCoinDataDic == null)
                                        {
                                            board.Type = BoardType.Board;
                                        }
                                        else if (mapModel.QuestCoinDataDic.ContainsKey(boardId))
                                        {
                                            // コインアイテムを取得しているかどうか
                                            if (mapModel.QuestCoinDataDic[boardId].ISGET == 1)
                                            {
                                                Log4u.Log("ID:" + boardId + "のコインは取得済みです。", LogErrorLevel.DEBUG);
                                                board.Type = BoardType.Board;
                                            }
                                            else
                                            {
                                                // Only TYPE equal to 1 (Gold) picks the gold coin;
                                                // any other value gets the silver one.
                                                if (mapModel.QuestCoinDataDic[boardId].TYPE.Equals((int)CoinType.Gold))
                                                {
                                                    markObject = instantiateObject(mapPrefabDic["Coin_Gold"], destObject);
                                                }
                                                else
                                                {
                                                    markObject = instantiateObject(mapPrefabDic["Coin_Silver"], destObject);
                                                }
                                                if (markObject != null)
                                                {
                                                    markObject.transform.localPosition = new Vector3(0, 0, AddSubTileZ);

                                                    // The coin's GP value is handed to the item along
                                                    // with its data ID.
                                                    item = boardController.CreateItem(markObject, mapModel.QuestCoinDataDic[boardId].ID, 0, BoardType.Coin, QuestItemType.GP, mapModel.QuestCoinDataDic[boardId].GP);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            board.Type = BoardType.Board;
                                            Log4u.Log("ID:" + boardId + "のコイン情報がありません。", LogErrorLevel.ERROR);
                                        }
                                        break;
                                    #endregion Coin
                                    #region Start
                                    case BoardType.Start:
                                        markObject = instantiateObject(mapPrefabDic["Mark_Start"], destObject);
                                        if (markObject != null)
                                        {
                                            markObject.transform.localPosition = new Vector3(0, 0, AddSubTileZ);
                                        }
                                        StartBoard = board;
                                        break;
                                    #endregion Start
                                    #region Treasure
                                    case BoardType.Treasure:
                                        // 宝箱情報がなければ取得済みとする
                                        if (mapModel.QuestTreasureDataDic == null)
                                        {
                                            board.Type = BoardType.Board;
                                        }
                                        else if (mapModel.QuestTreasureDataDic.ContainsKey(boardId))
                                        {
                                            // 宝箱アイテムを取得しているかどうか
                                            if (mapModel.QuestTreasureDataDic[boardId].ISGET == 1)
                                            {
                                                Log4u.Log("ID:" + boardId + "の宝箱は取得済みです。", LogErrorLevel.DEBUG);
                                                board.Type = BoardType.Board;
                                            }
                                            else
                                            {
                                                markObject = instantiateObject(mapPrefabDic["Treasure"], destObject);
                                                if (markObject != null)
                                                {
                                                    markObject.transform.localPosition = new Vector3(0, 0, AddSubTileZ);

                                                    // The treasure's TYPE is cast straight to
                                                    // QuestItemType, and its ITEMID is passed through.
                                                    item = boardController.CreateItem(markObject, mapModel.QuestTreasureDataDic[boardId].ID, mapModel.QuestTreasureDataDic[boardId].ITEMID, BoardType.Treasure, (QuestItemType)mapModel.QuestTreasureDataDic[boardId].TYPE, 1);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            board.Type = BoardType.Board;
                                            Log4u.Log("ID:" + boardId + "の宝箱情報がありません。", LogErrorLevel.ERROR);
                                        }
                                        break;
                                    #endregion Treasure
                                    #region WarpIn
                                    case BoardType.WarpIn:
                                        markObject = instantiateObject(mapPrefabDic["Tile_Warp"], destObject);
                                        if (markObject != null)
                                        {
                                            markObject.transform.localPosition = new Vector3(0, 0, AddSubTileZ);
                                        }

                                        // Pairing works in either scan order. If the matching
                                        // WarpOut came first, this WarpIn links to it at once.
                                        // Otherwise the WarpIn waits, and the later WarpOut sets
                                        // its MoveToTile. For example, WarpIn id 3 at "0 - 2"
                                        // followed by WarpOut id 3 at "1 - 6" gives "0 - 2" a
                                        // MoveToTile of "1 - 6".
                                        if (warpComponents.ContainsKey(boardId))
                                        {
                                            board.MoveToTile = warpComponents[boardId];
                                            warpComponents.Remove(boardId);
                                        }
                                        else
                                        {
                                            warpComponents.Add(boardId, board);
                                        }
                                        break;
                                    #endregion WarpIn
                                    #region WarpOut
                                    case BoardType.WarpOut:
                                        // The exit tile has no mark of its own; it only completes
                                        // the pair started by a WarpIn with the same id.
                                        if (warpComponents.ContainsKey(boardId))
                                        {
                                            warpComponents[boardId].MoveToTile = board;
                                            warpComponents.Remove(boardId);
                                        }
                                        else
                                        {
                                            warpComponents.Add(boardId, board);
                                        }
                                        break;
                                    #endregion WarpOut
                                    #region Default

                                    #endregion Default
                                    default:
                                        break;
                                }
                                if (enemy != null)
                                {
                                    // Only enemies strictly past ViewMaxRange start disabled. With
                                    // baseIndex 0 the range ends at 8, so an enemy in column 8 is
                                    // enabled and one in column 9 is not.
                                    if (j > ViewMaxRange)
                                    {
                                        enemy.IsEnable = false;
                                    }
                                    else
                                    {
                                        enemy.IsEnable = true;
                                    }
                                }
                                #endregion Create Item
                            }
                        }
                        #endregion Create Tile
                    }
                    // This runs for empty, blank and failed cells too, storing null for them.
                    this.BoardComponents[i][j] = board;
                }
            }
            Log4u.CheckRapTime("マップ： タイル配置終了");

            // Any warp whose partner never appeared is dropped here, leaving that tile without a
            // destination.
            warpComponents.Clear();
            warpComponents = null;

            Log4u.CheckRapTime("マップ： 移動先タイルの設定開始");
            board = null;
            foreach (MoveToTileSetting setting in moveToTiles.Values)
            {
                board = null;
                if (setting.Board == null)
                {
                    Log4u.Log("移動先設定のタイルが存在しません。", LogErrorLevel.ERROR);
                    continue;
                }
                // A destination off the map, on a null slot (including columns left of
                // ViewMinRange) or on an obstacle resolves to null. It is logged and stored as
                // null.
                board = GetAppointDirectionBoard(setting.Board, setting.Direction, setting.MoveCount);
                if (board == null)
                {
                    Log4u.Log(setting.Board.name + "の移動先タイルが存在しません。", LogErrorLevel.ERROR);
                }
                setting.Board.MoveToTile = board;
            }
            Log4u.CheckRapTime("マップ： 移動先タイルの設定終了");

            moveToTiles.Clear();
            moveToTiles = null;

            Log4u.CheckRapTime("マップ： 敵の配置設定開始");
            board = null;
            foreach (EnemyComponent enemyComp in movePathEnemies.Values)
            {
                board = null;
                // POINTX/POINTY are used as indexes without a range check, so out-of-range values
                // throw rather than log.
                board = this.BoardComponents[enemyComp.PositionY][enemyComp.PositionX];
                if (board == null)
                {
                    Log4u.Log("ID:" + enemyComp.EnemyGroupId + "の敵がいたタイルが存在しません。", LogErrorLevel.ERROR);
                    continue;
                }
                enemyComp.SetBoard(board);
            }
            Log4u.CheckRapTime("マップ： 敵の配置設定終了");

            movePathEnemies.Clear();
            movePathEnemies = null;

            // All tiles and marks exist by now, so the prefab dictionary can be dropped.
            this.unloadResources();
        }
    }

    /// <summary>
    /// プレハブからオブジェクトを作成する
    /// </summary>
    /// <returns>作成したゲームオブジェクト</returns>
    /// <param name="targetPrefab">プレハブ</param>
    /// <param name="parentObject">作成したゲームオブジェクトの親</param>
    private GameObject instantiateObject(GameObject targetPrefab, GameObject parentObject)
    {
        // A null prefab yields null instead of an instantiate error, letting callers choose a
        // fallback.
        if (targetPrefab == null)
        {
            return null;
        }
        return Instantiate(targetPrefab, parentObject);
    }

    #endregion Create Map

    #region Coin Type

    /// <summary>
    /// コインの種類
    /// </summary>
    private enum CoinType
    {
        /// <summary>
        /// ゴールド
        /// </summary>
        Gold = 1,
        /// <summary>
        /// シルバー
        /// </summary>
        Silver = 2,
    }

    #endregion Coin Type

    #region Resource Name

    /// <summary>
    /// The string literals used in loadResources and CreateMap match these values, so a renamed
    /// asset has to be changed in each place.
    /// </summary>
    private struct ResourceName
    {
        public const string GoldCoin = "Coin_Gold";
        public const string SilverCoin = "Coin_Silver";

        public const string StartMark = "Mark_Start";
        public const string GoalMark = "Mark_Goal";

        public const string Note = "Note";

        public const string NamePlate = "FriendNamePlate";

        public const string Tile = "Tile";
        public const string DamageTile = "Tile_Damage";
        public const string LargeDamageTile = "Tile_Damage_Large";
        public const string GoalTile = "Tile_Goal";
        public const string JumpLowerTile = "Tile_Jump_Lower";
        public const string JumpUpperTile = "Tile_Jump_Upper";
        public const string LargeJumpLowerTile = "Tile_Jump_Lower_Large";
        public const string LargeJumpUpperTile = "Tile_Jump_Upper_Large";
        public const string IncreaseLowerTile = "Tile_Increase_Lower";
        public const string IncreaseUpperTile = "Tile_Increase_Upper";
        public const string WarpTile = "Tile_Warp";
        public const string Tresure = "Treasure";
        public const string Reverse = "Tile_Reverse";
        public const string Obstacle = "Tile_Obstacle";
        public const string Tiles = "Tiles";

        /// <summary>
        /// 名前プレートのテクスチャ
        /// </summary>
        public const string NamePlateTexture = "Bubble_PlayerName";
    }

    #endregion Resource Name

    #region Update View Tiles

    /// <summary>
    /// 見えているタイルの範囲を計算する
    /// </summary>
    /// <param name="nowPlace">現在地</param>
    public void UpdateViewTiles(int nowPlace)
    {
        // This only recomputes the range, without showing or hiding tiles and without clamping at
        // 0. For example, nowPlace 5 gives 3 to 13.
        ViewMinRange = nowPlace - ViewTileBackRange;
        ViewMaxRange = nowPlace + ViewTileFrontRange;
    }

    /// <summary>
    /// 見えているタイルの範囲を計算しタイル表示を切り替える
    /// </summary>
    /// <param name="nowPlace">現在地</param>
    /// <param name="backRange">通過済みタイル</param>
    /// <param name="frontRange">通過タイル</param>
    public void UpdateViewTiles(int nowPlace, int backRange, int frontRange)
    {
        // BoardComponents must already be built by CreateMap, because both loops index it
        // directly.
        int loopStart = 0;
        int loopEnd = 0;
        // 見えるエリア最小値が現在地から通過済みタイル数より離れていたらタイルを見えなくする
        if (nowPlace - this.ViewMinRange > ViewTileBackRange)
        {
            loopStart = this.ViewMinRange;
            // Hiding starts once nowPlace is more than the constant back range past ViewMinRange,
            // but it hides up to nowPlace - backRange. For example, ViewMinRange 0, nowPlace 4 and
            // backRange 2 hide columns 0 and 1, and ViewMinRange becomes 2.
            loopEnd = nowPlace - backRange;
            for (int i = 0; i < BoardComponents.Length; i++)
            {
                for (int j = loopStart; j < loopEnd; j++)
                {
                    // Rows are ragged, so a row shorter than the column range ends its inner loop
                    // early.
                    if (j >= BoardComponents[i].Length)
                    {
                        break;
                    }
                    if (BoardComponents[i][j] != null)
                    {
                        BoardComponents[i][j].gameObject.SetActive(false);
                    }
                }
            }
            this.ViewMinRange = loopEnd;
        }
        // 見えるエリア最大値がマップの範囲内かつ現在地から通過タイル数未満ならタイルを見えるようにする
        if (this.ViewMaxRange < this.maxTileCount && (this.ViewMaxRange - nowPlace) < ViewTileFrontRange)
        {
            loopStart = this.ViewMaxRange;
            // Reveal runs while fewer than 8 columns lie ahead and the map has more columns. For
            // example, ViewMaxRange 8, nowPlace 1 and frontRange 8 show column 8 only, capped by
            // maxTileCount, and ViewMaxRange becomes 9.
            loopEnd = nowPlace + frontRange;
            if (loopEnd > this.maxTileCount)
            {
                loopEnd = this.maxTileCount;
            }
            for (int i = 0; i < BoardComponents.Length; i++)
            {
                for (int j = loopStart; j < loopEnd; j++)
                {
                    if (j >= BoardComponents[i].Length)
                    {
                        break;
                    }
                    if (BoardComponents[i][j] != null)
                    {
                        BoardComponents[i][j].gameObject.SetActive(true);
                    }
                }
            }
            // ViewMaxRange is set to loopEnd even when the loop showed nothing.
            this.ViewMaxRange = loopEnd;
        }
    }

    #endregion Update View Tiles

    #region Move On The Board

    /// <summary>
    /// 指定したボードから指定の方向にあるボードを返す
    /// </summary>
    /// <returns>指定方向にあるボード</returns>
    /// <param name="baseBoard">基準となるボード</param>
    /// <param name="direction">移動方向</param>
    public BoardComponent GetAppointDirectionBoard(BoardComponent baseBoard, QuestMoveDirection direction)
    {
        // One step in the given direction.
        return GetAppointDirectionBoard(baseBoard, direction, 1);
    }

    /// <summary>
    /// 指定したボードから指定の方向にあるボードを返す
    /// </summary>
    /// <returns>指定方向にあるボード</returns>
    /// <param name="baseBoard">基準となるボード</param>
    /// <param name="direction">移動方向</param>
    public BoardComponent GetAppointDirectionBoard(BoardComponent baseBoard, QuestMoveDirection direction, int moveCount)
    {
        if (baseBoard == null)
        {
            Log4u.Log("基準となるボードがnullです。", LogErrorLevel.ERROR);
            return null;
        }
        int positionX = baseBoard.PositionX;
        int positionY = baseBoard.PositionY;
        // Odd columns sit half a row lower, so moving n columns changes the row by n / 2 plus one
        // more when n is odd and the landing column's parity requires it. For example, DownRight
        // from (0,0) by 1 lands on (1,0), from (1,0) by 1 on (2,1), and from (0,0) by 3 on (3,1).
        switch (direction)
        {
            case QuestMoveDirection.DownLeft:
                positionX -= (moveCount);
                positionY += ((moveCount / 2) + ((moveCount % 2 == 1 && positionX % 2 == 0) ? 1 : 0));
                break;
            case QuestMoveDirection.DownRight:
                positionX += (moveCount);
                positionY += ((moveCount / 2) + ((moveCount % 2 == 1 && positionX % 2 == 0) ? 1 : 0));
                break;
            case QuestMoveDirection.UpLeft:
                positionX -= (moveCount);
                positionY -= ((moveCount / 2) + ((moveCount % 2 == 1 && positionX % 2 == 1) ? 1 : 0));
                break;
            case QuestMoveDirection.UpRight:
                positionX += (moveCount);
                positionY -= ((moveCount / 2) + ((moveCount % 2 == 1 && positionX % 2 == 1) ? 1 : 0));
                break;
            // 動かないことはないので処理を終わる
            case QuestMoveDirection.Neutral:
                // baseBoardを返すと行動→パンの処理が重複し、移動先が元の場所に変わってしまう
                return null;
        }
        // The column is bounded by the target row's own length. A null slot, or an obstacle,
        // yields null, so such tiles are never a destination.
        if (0 <= positionY && positionY < BoardComponents.Length && 0 <= positionX && positionX < BoardComponents[positionY].Length && BoardComponents[positionY][positionX] != null)
        {
            BoardComponent returnBoard = BoardComponents[positionY][positionX].GetComponent<BoardComponent>();
            if (returnBoard != null && returnBoard.Type == BoardType.Obstacle)
            {
                return null;
            }
            else
            {
                return BoardComponents[positionY][positionX];
            }
        }
        return null;
    }

    #endregion Move On The Board

    #region Move Board

    /// <summary>
    /// ボードを動かす時に使用するバインド
    /// </summary>
    private class MoveToTileSetting
    {
        /// <summary>
        /// 移動させるボード
        /// </summary>
        public BoardComponent Board;
        /// <summary>
        /// 移動方向
        /// </summary>
        public QuestMoveDirection Direction;
        /// <summary>
        /// 移動量
        /// </summary>
        public int MoveCount;
    }

    /// <summary>
    /// ボードが上がっていくアニメーションをさせる
    /// </summary>
    public void MoveOutBoards()
    {
        // Each tile gets two queued tweens. It first dips 3 below its current y over 0.1 s, then
        // rises to 20 above its starting y over 0.5 s. Rows start 0.1 s apart, so row 2 dips at
        // 0.2 s, rises at 0.3 s and ends at 0.8 s.
        if (this.BoardComponents != null)
        {
            for (int i = 0; i < this.BoardComponents.Length; i++)
            {
                float moveDelay = MoveBoardUpBoundTime * i;
                if (this.BoardComponents[i] != null)
                {
                    for (int j = 0; j < this.BoardComponents[i].Length; j++)
                    {
                        if (this.BoardComponents[i][j] != null)
                        {
                            Hashtable hashUpPhase = new Hashtable();
                            Hashtable hashDownPhase = new Hashtable();
                            hashUpPhase.Add("time", MoveBoardUpBoundTime);
                            hashUpPhase.Add("delay", moveDelay);
                            // Both targets are computed from the tile's y at call time, not from
                            // where the first tween leaves it.
                            hashUpPhase.Add("y", this.BoardComponents[i][j].transform.position.y - MoveBoardBoundY);
                            hashUpPhase.Add("easetype", iTween.EaseType.easeOutCubic);

                            hashDownPhase.Add("time", MoveBoardTime);
                            hashDownPhase.Add("delay", moveDelay + MoveBoardUpBoundTime);
                            hashDownPhase.Add("y", this.BoardComponents[i][j].transform.position.y + MoveBoardY);
                            hashDownPhase.Add("easetype", iTween.EaseType.easeInCubic);
                            // Only the second phase reports completion, so each tile decrements
                            // the counter exactly once, via the named method on this object.
                            hashDownPhase.Add("oncomplete", "MoveOutCallBack");
                            hashDownPhase.Add("oncompletetarget", this.gameObject);

                            // Incremented per tile before its tweens start, so IsBoardMove turns
                            // true immediately.
                            moveBoardsCount += 1;

                            iTween.MoveTo(this.BoardComponents[i][j].gameObject, hashUpPhase);
                            iTween.MoveTo(this.BoardComponents[i][j].gameObject, hashDownPhase);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// ボードが下がってくるアニメーションをさせる
    /// </summary>
    public void MoveInBoards()
    {
        if (this.BoardComponents != null)
        {
            for (int i = 0; i < this.BoardComponents.Length; i++)
            {
                float moveDelay = MoveBoardUpBoundTime * i;
                if (this.BoardComponents[i] != null)
                {
                    for (int j = 0; j < this.BoardComponents[i].Length; j++)
                    {
                        if (this.BoardComponents[i][j] != null)
                        {
                            // The end point is 20 below the current y, undoing MoveOutBoards. For
                            // example, a tile at 7 that was moved out to 27 drops to 4 over 0.5 s
                            // and settles back at 7 over 0.2 s.
                            float enterY = this.BoardComponents[i][j].transform.position.y - MoveBoardY;

                            Hashtable hashDownPhase = new Hashtable();
                            Hashtable hashUpPhase = new Hashtable();
                            hashDownPhase.Add("time", MoveBoardTime);
                            hashDownPhase.Add("delay", moveDelay);
                            hashDownPhase.Add("y", enterY - MoveBoardBoundY);
                            hashDownPhase.Add("easetype", iTween.EaseType.easeOutCubic);

                            hashUpPhase.Add("time", MoveBoardDownBoundTime);
                            hashUpPhase.Add("delay", moveDelay + MoveBoardTime);
                            hashUpPhase.Add("y", enterY);
                            hashUpPhase.Add("easetype", iTween.EaseType.easeInCubic);
                            // Entry completion also reports through MoveOutCallBack, sharing one
                            // counter with MoveOutBoards.
                            hashUpPhase.Add("oncomplete", "MoveOutCallBack");
                            hashUpPhase.Add("oncompletetarget", this.gameObject);

                            moveBoardsCount += 1;

                            iTween.MoveTo(this.BoardComponents[i][j].gameObject, hashDownPhase);
                            iTween.MoveTo(this.BoardComponents[i][j].gameObject, hashUpPhase);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// ボードの移動が完了したときの処理
    /// </summary>
    public void MoveOutCallBack()
    {
        // One call per finished tile; IsBoardMove becomes false when the count returns to 0.
        moveBoardsCount -= 1;
    }

    #endregion Move Board
}
