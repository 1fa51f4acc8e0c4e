/*
 * Runs the avatars shown on the home screen and the separate tap button with its count badge.
 * setup must run first: it builds the target-set lookup and the empty character table that every
 * other method reads. Each avatar gets a CharaInfo in dicChara, keyed by its ASSET_NAME, and its
 * position and facing are mirrored into the shared listL_UserAvatarHome list; setDir, onLongTap
 * and changeChara also write that list to local storage through MC_LocalData. Each CharaInfo
 * stores its entry's list index in nHomeId, so code that removes or inserts entries has to keep
 * those indexes in step. Each frame, update moves waiting avatars into weighted-random animations
 * and moves dragged avatars within the map bounds.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MC_HomeAvatar
{
    private Vector3   INIT_POS   = Vector3.zero;
    private Vector3   INIT_SCALE = new Vector3( 1.0f, 1.0f, 1.0f );
    /// <summary>
    /// Facing is expressed as a localScale whose negative x mirrors the model; setPos_All
    /// multiplies these by a layout size, while setDir assigns them unscaled.
    /// </summary>
    private Vector3   DIR_RIGHT  = new Vector3( 1.0f, 1.0f, 1.0f );
    private Vector3   DIR_LEFT   = new Vector3(-1.0f, 1.0f, 1.0f );

    /// <summary>
    /// Drag bounds: START is the top-left corner (x -2.5, y 1.0) and END the bottom-right (x 2.5, y
    /// -1.0); update clamps each axis between the matching components.
    /// </summary>
    private Vector3   POS_MAP_START = new Vector3(-2.5f,  1.0f, 0.0f );
    private Vector3   POS_MAP_END   = new Vector3( 2.5f, -1.0f, 0.0f );

    /// <summary>
    /// Minimum spacing for isFreePos: two avatars collide only when they are closer than 0.95 in x
    /// and also closer than 0.25 in y.
    /// </summary>
    private Vector3   SIZE_MASS = new Vector3(0.95f, 0.25f, 0.0f );

    private Vector3   POS_MELOPY = new Vector3( 200.0f, 210.0f, 0.0f );

    /// <summary>
    /// Animations stepped through in order by an upward swipe in setDir; the index wraps to 0 after
    /// the last of the nine.
    /// </summary>
    private MC_Avatar.E_ANIM[] ANIM_NAME_LIST = new MC_Avatar.E_ANIM[]
    {
        MC_Avatar.E_ANIM.CONFUSION,
        MC_Avatar.E_ANIM.WAVEHAND,
        MC_Avatar.E_ANIM.SKIP,
        MC_Avatar.E_ANIM.SNOOZE,
        MC_Avatar.E_ANIM.GOODHUMOR,
        MC_Avatar.E_ANIM.ONEDARI,
        MC_Avatar.E_ANIM.SING,
        MC_Avatar.E_ANIM.APPLAUSE,
        MC_Avatar.E_ANIM.THINKING
    };

    /// <summary>
    /// One layout preset for setPos_All: fSize scales the avatars, vecRect gives the x and y reach
    /// of the random jitter, and listPos holds one slot for each avatar.
    /// </summary>
    private class PosInfo
    {
        public float     fSize;
        public Vector2   vecRect;
        public Vector2[] listPos;

        public PosInfo( float fSize, Vector2 vecRect, Vector2[] listPos )
        {
            this.fSize   = fSize;
            this.vecRect = vecRect;
            this.listPos = listPos;
        }
    }

    /// <summary>
    /// Indexed by the number of home entries minus one, so presets exist for one to six avatars;
    /// for example, three entries use the fourth-line preset with size 0.30 and slots (0,-0.6),
    /// (1.8,-0.3), (-1.4,-0.2).
    /// </summary>
    private PosInfo[] POS_INFO = new PosInfo[]
    {
        new PosInfo( 0.50f, Vector2.zero, new Vector2[]
        {
            new Vector2( 0.0f,  0.0f )
        } ),
        new PosInfo( 0.50f, Vector2.zero, new Vector2[]
        {
            new Vector2(-1.1f,  0.0f ), new Vector2( 1.1f,  0.0f )
        } ),
        new PosInfo( 0.30f, new Vector2( 0.6f, 0.4f ), new Vector2[]
        {
            new Vector2( 0.0f, -0.6f ), new Vector2( 1.8f, -0.3f ), new Vector2(-1.4f, -0.2f )
        } ),
        new PosInfo( 0.30f, new Vector2( 0.6f, 0.4f ), new Vector2[]
        {
            new Vector2( 0.0f, -0.6f ), new Vector2( 1.8f, -0.3f ), new Vector2(-1.4f, -0.2f ), new Vector2(-0.6f,  1.0f )
        } ),
        new PosInfo( 0.30f, new Vector2( 0.6f, 0.4f ), new Vector2[]
        {
            new Vector2( 0.0f, -0.6f ), new Vector2( 1.8f, -0.3f ), new Vector2(-1.4f, -0.2f ), new Vector2(-0.6f,  1.0f ), new Vector2( 1.0f,  0.7f )
        } ),
        new PosInfo( 0.30f, new Vector2( 0.6f, 0.4f ), new Vector2[]
        {
            new Vector2( 0.0f, -0.6f ), new Vector2( 1.8f, -0.3f ), new Vector2(-1.4f, -0.2f ), new Vector2(-0.6f,  1.0f ), new Vector2( 1.0f,  0.7f ), new Vector2(-2.0f,  0.6f )
        } )
    };

    private const int   MAP_WIDTH  = 3;
    private const int   MAP_HEIGHT = 3;

    /// <summary>
    /// Timer ranges in seconds: after placement the first idle animation starts 1 to 5 seconds
    /// later, and later ones start 3 to 15 seconds after the previous animation ends.
    /// </summary>
    private const float ANIM_START_WAIT_TIME = 1.0f;
    private const float ANIM_START_RANDOM_TIME = 4.0f;
    private const float ANIM_WAIT_TIME = 3.0f;
    private const float ANIM_RANDOM_TIME = 12.0f;

    private enum E_MODE
    {
        FREE,
        FIXED,
    };

    /// <summary>
    /// WAIT counts down fAnimTimer, ANIM waits for the current animation to report through isStand,
    /// DRAG follows the touch, HIDE leaves the avatar out of collision checks, and RETURN_WAIT
    /// marks an avatar that drawReturn may show again.
    /// </summary>
    private enum E_STATE
    {
        WAIT,
        HIDE,
        DRAG,
        RETURN_WAIT,
        ANIM,
    };

    private class CharaInfo
    {
        /// <summary>
        /// Character id; _setLocalAvatarData and _deleteLocalAvatarData use it to match entries in
        /// listL_UserAvatarHome.
        /// </summary>
        public int                        nId;
        public GameObject                 goChara;
        public MC_MouseEvent_Avatar       cMouseEvent;
        /// <summary>
        /// Position captured when a long tap starts; drag offsets are added to it, and hide_all
        /// restores vecPos from it.
        /// </summary>
        public Vector3                    vecDragPos;
        public Vector3                    vecPos;
        public MC_MouseEvent_Avatar.E_DIR eDir;
        public E_STATE                    eState;
        public int                        nAnimCount;
        public bool                       bPlay;

        /// <summary>
        /// Index of this avatar's entry in listL_UserAvatarHome, or -1 when it has none; isEnable,
        /// setPos_All and drawReturn treat negative values as not placed.
        /// </summary>
        public int                        nHomeId;
        /// <summary>
        /// Absolute Time.time at which a WAIT avatar starts its next idle animation.
        /// </summary>
        public float                      fAnimTimer;
        public List<M_AVATAR_ANIMATION>   listAnim;
        /// <summary>
        /// Sum of RATE over listAnim; _changeAnim draws a random number below it.
        /// </summary>
        public int                        nAnimRateMax;
        /// <summary>
        /// RELEASE for the older Character prefab and RENEWAL_V2 for CharacterV2; this decides
        /// special-animation support, the tap-area rotation and the layout scale.
        /// </summary>
        public MC_Def.E_AVATAR_VERTION    eVertion;
    }

    //キャラのデータ
    private Dictionary<string, CharaInfo> dicChara;

    //メロピー
    private GameObject goMelopy;
    //バッチ
    private GameObject goBatch;

    private const string NAME_MELOPY = "MelopyButton";

    //タッチ移動の倍率変数
    private float fWindowRatio;
    private string sBatchNum;

    private Home cHome;

    private Shader  sdOutline;

    private GameObject                              go3DWorld;
    /// <summary>
    /// TARGET_SET_ID mapped to the list of TARGET_IDs in that set; _isTargetSetId compares
    /// character ids against these lists.
    /// </summary>
    private Dictionary<int, List<int>>              dicTargetSetid;
    /// <summary>
    /// Special-animation clips shared by all avatars, keyed by MOTION_NAME plus "_Base" or "_Face";
    /// each pair is loaded only once.
    /// </summary>
    private Dictionary<string, AnimationClip>       dicAnimClip;

    private Material matBody;
    private Material matItem;
    private Material matBodyOutline;
    private Material matItemOutline;

    private const string LABEL_SP_ANIM = "SP_";
    private const string LABEL_SP_ANIM_BASE = "_Base";
    private const string LABEL_SP_ANIM_FACE = "_Face";

    //初期化
    public void setup()
    {
        sBatchNum      = string.Empty;
        // sBatchNum is cleared before any button exists, so _updateBatch hides the badge until
        // setBatchNum supplies a value.
        dicChara      = new Dictionary<string, CharaInfo>();

        // cHome is left unset when no "Home" object exists; addMelopy, onLongTap and onMelopyTap
        // then have no Home to read from.
        if( GameObject.Find( "Home" ) ) cHome = GameObject.Find( "Home" ).GetComponent<Home>();

        go3DWorld = GameObject.Find( "3D_Canvas/3DWorld" );
        sdOutline = Shader.Find( "Unlit/Custom/Transparent Cutout OutLine" );

        dicAnimClip = new Dictionary<string, AnimationClip>();

        List<M_TARGET_SET>   listTargetSet = Singleton<MC_LocalData>.getInstance.loadData<M_TARGET_SET>();
        dicTargetSetid = new Dictionary<int, List<int>>();
        // Groups master rows by set; for example, rows (set 5, target 1), (5, 2) and (7, 1) give
        // {5: [1, 2], 7: [1]}.
        for( int i = 0; i < listTargetSet.Count; i ++ )
        {
            if( !dicTargetSetid.ContainsKey( listTargetSet[i].TARGET_SET_ID ) ) dicTargetSetid.Add( listTargetSet[i].TARGET_SET_ID, new List<int>() );
            dicTargetSetid[ listTargetSet[i].TARGET_SET_ID ].Add( listTargetSet[i].TARGET_ID );
        }
    }

    /// <summary>
    /// Writes the avatar's current position and facing into its listL_UserAvatarHome entry, matched
    /// by CHARACTER_ID. When no entry matches, it appends one and sets nHomeId to the new index; an
    /// existing match leaves nHomeId unchanged. The list is changed in memory only, and callers
    /// save it.
    /// </summary>
    private void _setLocalAvatarData( string sKey )
    {
        CharaInfo   dataChara = dicChara[sKey];
        int   nCount;
        for( nCount = 0; nCount < Singleton<MC_GameData>.getInstance.listL_UserAvatarHome.Count; nCount ++ )
        {
            if( dataChara.nId != Singleton<MC_GameData>.getInstance.listL_UserAvatarHome[nCount].CHARACTER_ID ) continue;
            Singleton<MC_GameData>.getInstance.listL_UserAvatarHome[nCount].POS_X = dataChara.vecPos.x;
            Singleton<MC_GameData>.getInstance.listL_UserAvatarHome[nCount].POS_Y = dataChara.vecPos.y;
            Singleton<MC_GameData>.getInstance.listL_UserAvatarHome[nCount].DIR   = (int)dataChara.eDir;
            break;
        }
        // The loop leaves nCount equal to Count only when no entry matched, which is how the
        // append case is detected.
        if( Singleton<MC_GameData>.getInstance.listL_UserAvatarHome.Count <= nCount )
        {
            L_USER_AVATAR_HOME  cL_UserAvatarHome = new L_USER_AVATAR_HOME();
            cL_UserAvatarHome.CHARACTER_ID = dataChara.nId;
            cL_UserAvatarHome.CHARACTER_NAME = dataChara.goChara.name;
            cL_UserAvatarHome.POS_X = dataChara.vecPos.x;
            cL_UserAvatarHome.POS_Y = dataChara.vecPos.y;
            cL_UserAvatarHome.DIR   = (int)dataChara.eDir;
            dataChara.nHomeId = Singleton<MC_GameData>.getInstance.listL_UserAvatarHome.Count;
            Singleton<MC_GameData>.getInstance.listL_UserAvatarHome.Add( cL_UserAvatarHome );
        }
    }

    /// <summary>
    /// Removes one entry from listL_UserAvatarHome. A known avatar key matches by CHARACTER_ID; any
    /// other string is treated as a CHARACTER_NAME. The removed avatar's nHomeId becomes -1, and
    /// every nHomeId above the removed position drops by one so the indexes stay aligned. For
    /// example, removing position 1 turns indexes 2 and 3 into 1 and 2, leaves 0 alone, and leaves
    /// -1 at -1.
    /// </summary>
    private void _deleteLocalAvatarData( string sKey )
    {
        int   nCount;
        List<L_USER_AVATAR_HOME>    listL_UserAvatarHome;
        int   nRemovePos = -1;
        if( dicChara.ContainsKey( sKey ) )
        {
            for( nCount = 0; nCount < Singleton<MC_GameData>.getInstance.listL_UserAvatarHome.Count; nCount ++ )
            {
                if( dicChara[sKey].nId != Singleton<MC_GameData>.getInstance.listL_UserAvatarHome[nCount].CHARACTER_ID ) continue;
                nRemovePos = dicChara[sKey].nHomeId;
                dicChara[sKey].nHomeId = -1;
                Singleton<MC_GameData>.getInstance.listL_UserAvatarHome.RemoveAt( nCount );
                break;
            }
        }
        else
        {
            for( nCount = 0; nCount < Singleton<MC_GameData>.getInstance.listL_UserAvatarHome.Count; nCount ++ )
            {
                if( sKey != Singleton<MC_GameData>.getInstance.listL_UserAvatarHome[nCount].CHARACTER_NAME ) continue;
                nRemovePos = nCount;
                Singleton<MC_GameData>.getInstance.listL_UserAvatarHome.RemoveAt( nCount );
                break;
            }
        }
        // nRemovePos stays -1 when nothing matched, and then no index is shifted.
        if( 0 <= nRemovePos )
        {
            foreach( CharaInfo dataChara in dicChara.Values )
            {
                dataChara.nHomeId = dataChara.nHomeId - ( ( nRemovePos < dataChara.nHomeId ) ? 1 : 0 );
            }
        }

    }

    //更新
    public void update()
    {
        foreach( string sKey in dicChara.Keys )
        {
            CharaInfo dataChara = dicChara[sKey];
            switch( dataChara.eState )
            {
            // fAnimTimer is an absolute time, so a negative difference means the deadline has
            // passed.
            case E_STATE.WAIT:
                float fTime = dataChara.fAnimTimer - Time.time;
                if( fTime < 0 )
                {
                    _changeAnim( dataChara );
                    dataChara.eState = E_STATE.ANIM;
                }
                break;
            case E_STATE.ANIM:
                // An avatar returns to WAIT as soon as isStand reports false, and then gets a new
                // delay of 3 to 15 seconds.
                if( !dataChara.goChara.GetComponent<MC_Avatar>().isStand() )
                {
                    dataChara.eState = E_STATE.WAIT;
                    dataChara.fAnimTimer = Time.time + ANIM_WAIT_TIME + Random.value * ANIM_RANDOM_TIME;
                }
                break;
            case E_STATE.DRAG:
                // fWindowRatio converts the drag offset into world units; with a ratio of 100, an
                // offset of 250 moves the avatar by 2.5.
                Vector3   vecDragPos = dataChara.vecDragPos + dataChara.cMouseEvent.getDragPos() / fWindowRatio;
                if( vecDragPos.x < POS_MAP_START.x ) vecDragPos.x = POS_MAP_START.x;
                if( POS_MAP_END.x < vecDragPos.x ) vecDragPos.x = POS_MAP_END.x;
                if( vecDragPos.y < POS_MAP_END.y ) vecDragPos.y = POS_MAP_END.y;
                if( POS_MAP_START.y < vecDragPos.y ) vecDragPos.y = POS_MAP_START.y;
                // A position that overlaps another visible avatar is rejected, so the avatar keeps
                // its last free position.
                if( !isFreePos( sKey, vecDragPos ) ) return;
                dataChara.vecPos = vecDragPos;
                // setPos also copies the new position into listL_UserAvatarHome on every accepted
                // frame; the list is saved only when the long tap ends.
                setPos( sKey );
                break;
            }
        }
    }

    private void _updateBatch()
    {
        if( !goBatch ) return;

        // An empty or null count hides the badge; any other string is shown as given.
        if( string.IsNullOrEmpty( sBatchNum ) ) goBatch.SetActive( false );
        else
        {
            goBatch.SetActive( true );
            goBatch.GetComponent<MC_Batch>().setNum( sBatchNum );
        }
    }

    //日付判定
    private bool _isTime( int nNowDate, string sStartDate, string sEndDate )
    {
        int   nStartDate = MC_Master.convertDateTime( sStartDate );
        int   nEndDate   = MC_Master.convertDateTime( sEndDate );
        if( ( nStartDate == 0 ) && ( nEndDate == 0 ) ) return true;
        if( ( nNowDate < nStartDate ) || ( nEndDate <= nNowDate ) ) return false;
        return true;
    }

    /// <summary>
    /// True only when the set exists, is not empty, and contains the given id; callers pass a
    /// CHARACTER_ID as eType.
    /// </summary>
    private bool _isTargetSetId( int nTargetSetId, int eType )
    {
        if( !dicTargetSetid.ContainsKey( nTargetSetId ) || ( dicTargetSetid[nTargetSetId].Count == 0 ) ) return false;

        for( int i = 0; i < dicTargetSetid[nTargetSetId].Count; i ++ )
        {
            if( eType == dicTargetSetid[nTargetSetId][i] ) return true;
        }
        return false;
    }

    //衣装着用判定
    private bool _isWearCostume( L_USER_AVATAR cL_Avatar, MC_Avatar.E_ASSET_TYPE eType, string sItemIds, string sItemRanks )
    {
        if( "0" == sItemIds ) return true;
        string[] arrItemId   = sItemIds.Split(   new char[] { ',' } );
        string[] arrItemRank = sItemRanks.Split( new char[] { ',' } );

        int   nWearItemId   = 0;
        int   nWearItemRank = 0;

        switch( eType )
        {
        case MC_Avatar.E_ASSET_TYPE.HEAD:
            // The worn slot id is looked up in dicL_UserAvatarItem; the indexer throws when the
            // key is missing.
            nWearItemId   = Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[cL_Avatar.HAIR_ID.ToString()].AVATAR_ITEM_ID;
            nWearItemRank = Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[cL_Avatar.HAIR_ID.ToString()].RANK;
            break;
        case MC_Avatar.E_ASSET_TYPE.BODY:
            nWearItemId   = Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[cL_Avatar.CLOTHE_ID.ToString()].AVATAR_ITEM_ID;
            nWearItemRank = Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[cL_Avatar.CLOTHE_ID.ToString()].RANK;
            break;
        case MC_Avatar.E_ASSET_TYPE.ITEM_L:
            nWearItemId   = Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[cL_Avatar.LEFT_ID.ToString()].AVATAR_ITEM_ID;
            nWearItemRank = Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[cL_Avatar.LEFT_ID.ToString()].RANK;
            break;
        case MC_Avatar.E_ASSET_TYPE.ITEM_R:
            nWearItemId   = Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[cL_Avatar.RIGHT_ID.ToString()].AVATAR_ITEM_ID;
            nWearItemRank = Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[cL_Avatar.RIGHT_ID.ToString()].RANK;
            break;
        }
        
        for( int i = 0; i < arrItemId.Length; i ++ )
        {
            // The rank check is nested inside the id match, so a rank only counts for a listed
            // item.
            if( System.Int32.Parse( arrItemId[i] ) == nWearItemId )
            {
                if( "0" == arrItemRank[0] )
                {
                    return true;
                }
                else
                {
                    for( int j = 0; j < arrItemRank.Length; j ++ )
                    {
                        int   nItemRank = System.Int32.Parse( arrItemRank[j] );
                        if( nItemRank == nWearItemRank ) return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Rebuilds chara.listAnim from the master animation table, keeping HOME-scene rows whose
    /// target set contains this character, whose date window covers the current server time, whose
    /// four costume conditions all hold and whose RATE is positive. nAnimRateMax is rebuilt as the
    /// sum of the kept rates. chara.eVertion must already be set, which addChara does before
    /// calling this.
    /// </summary>
    private void _listupAnim( L_USER_AVATAR cL_Avatar, CharaInfo chara )
    {
        List<M_AVATAR_ANIMATION> listAvatarAnim = Singleton<MC_LocalData>.getInstance.loadData<M_AVATAR_ANIMATION>();
        chara.listAnim = new List<M_AVATAR_ANIMATION>();
        chara.nAnimRateMax = 0;

        // The server clock is formatted as text and then converted with the same
        // MC_Master.convertDateTime used on the table dates, so both sides of _isTime share one
        // scale.
        int   nNowDate = MC_Master.convertDateTime( MC_Clock.getServerTime().ToString( "yyyy-MM-dd HH:mm:ss" ) );
        if( listAvatarAnim != null )
        {
            foreach( M_AVATAR_ANIMATION cM_AvatarAnim in listAvatarAnim )
            {
                if( ( "HOME" == cM_AvatarAnim.SCENE ) &&
                    ( _isTargetSetId( cM_AvatarAnim.TARGET_SET_ID, cL_Avatar.CHARACTER_ID ) ) &&
                    ( _isTime( nNowDate, cM_AvatarAnim.START_DATE, cM_AvatarAnim.END_DATE ) ) &&
                    ( _isWearCostume( cL_Avatar, MC_Avatar.E_ASSET_TYPE.HEAD,   cM_AvatarAnim.HEAD_ID,   cM_AvatarAnim.HEAD_RANK   ) ) &&
                    ( _isWearCostume( cL_Avatar, MC_Avatar.E_ASSET_TYPE.BODY,   cM_AvatarAnim.BODY_ID,   cM_AvatarAnim.BODY_RANK   ) ) &&
                    ( _isWearCostume( cL_Avatar, MC_Avatar.E_ASSET_TYPE.ITEM_L, cM_AvatarAnim.ITEM_L_ID, cM_AvatarAnim.ITEM_L_RANK ) ) &&
                    ( _isWearCostume( cL_Avatar, MC_Avatar.E_ASSET_TYPE.ITEM_R, cM_AvatarAnim.ITEM_R_ID, cM_AvatarAnim.ITEM_R_RANK ) ) &&
                    ( 0 < cM_AvatarAnim.RATE ) )
                {
                    // Motion names containing "SP_" are special animations that need their own
                    // clips.
                    if( !cM_AvatarAnim.MOTION_NAME.Contains( LABEL_SP_ANIM ) )
                    {
                        chara.listAnim.Add( cM_AvatarAnim );
                        chara.nAnimRateMax += cM_AvatarAnim.RATE;
                    }
                    else
                    {
                        // RELEASE avatars never receive special animations, so those rows add
                        // nothing to their rate total.
                        if( chara.eVertion == MC_Def.E_AVATAR_VERTION.RELEASE ) continue;
                        if( chara.eVertion == MC_Def.E_AVATAR_VERTION.RENEWAL_V2 )
                        {
                            // Checking only the Base key assumes Base and Face are always added
                            // together, which the two lines below do.
                            if( !dicAnimClip.ContainsKey( cM_AvatarAnim.MOTION_NAME + LABEL_SP_ANIM_BASE ) )
                            {
                                dicAnimClip.Add( cM_AvatarAnim.MOTION_NAME + LABEL_SP_ANIM_BASE, Singleton<AssetBundleMng>.getInstance.getAssetBundle( cM_AvatarAnim.SP_ASSET_PATH ).LoadAsset<AnimationClip>( cM_AvatarAnim.SP_ASSET_NAME + LABEL_SP_ANIM_BASE ) );
                                dicAnimClip.Add( cM_AvatarAnim.MOTION_NAME + LABEL_SP_ANIM_FACE, Singleton<AssetBundleMng>.getInstance.getAssetBundle( cM_AvatarAnim.SP_ASSET_PATH ).LoadAsset<AnimationClip>( cM_AvatarAnim.SP_ASSET_NAME + LABEL_SP_ANIM_FACE ) );
                                Debug.Log( cM_AvatarAnim.MOTION_NAME );
                            }
                            chara.listAnim.Add( cM_AvatarAnim );
                            chara.nAnimRateMax += cM_AvatarAnim.RATE;
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Weighted random choice: each entry owns a band of rates in list order. For example, rates 3,
    /// 5 and 2 give a maximum of 10, and a draw of 4 falls in the band 3 to 7, so the second entry
    /// plays. An empty list leaves the state unchanged.
    /// </summary>
    private void _changeAnim( CharaInfo chara )
    {
        if( chara.listAnim.Count == 0 ) return;
        int   nAnimSelectRate = 0;
        // The integer overload of Random.Range excludes its upper bound, so the draw lies between
        // 0 and nAnimRateMax minus 1 and always falls in some band.
        int   nRate = UnityEngine.Random.Range( 0, chara.nAnimRateMax );
        int   nCntArea = 0;
        for( nCntArea = 0; nCntArea < chara.listAnim.Count; nCntArea ++ )
        {
            if( ( nAnimSelectRate <= nRate ) && ( nRate < nAnimSelectRate + chara.listAnim[nCntArea].RATE ) ) break;
            nAnimSelectRate += chara.listAnim[nCntArea].RATE;
        }

        if( !chara.listAnim[nCntArea].MOTION_NAME.Contains( LABEL_SP_ANIM ) ) chara.goChara.GetComponent<MC_Avatar>().playAnim_fixed( chara.listAnim[nCntArea].MOTION_NAME, true );
        else
        {
            // Special animations play from the shared Base and Face clips loaded by _listupAnim
            // under this motion's name.
            chara.goChara.GetComponent<MC_Avatar>().playSpAnim( chara.listAnim[nCntArea].SP_ASSET_NAME, dicAnimClip[chara.listAnim[nCntArea].MOTION_NAME + LABEL_SP_ANIM_BASE], dicAnimClip[chara.listAnim[nCntArea].MOTION_NAME + LABEL_SP_ANIM_FACE] );
        }
        // Setting ANIM here also covers calls from onShortTap, so the WAIT timer does not fire
        // again while this animation plays.
        chara.eState = E_STATE.ANIM;
    }

    //キャラクターを追加
    public string addChara( L_USER_AVATAR cL_Avatar, bool bMain = false )
    {
        if( cL_Avatar == null ) return string.Empty;

        if( dicChara.ContainsKey( cL_Avatar.ASSET_NAME ) )
        {
            dicChara[cL_Avatar.ASSET_NAME].vecPos = INIT_POS;
            // The y offset is CHARACTER_ID divided by 20, so character 3 starts at y 0.15, which
            // keeps avatars with different ids apart.
            dicChara[cL_Avatar.ASSET_NAME].vecPos.y += (float)cL_Avatar.CHARACTER_ID / 20.0f;
            if( bMain == false )
                _setLocalAvatarData( cL_Avatar.ASSET_NAME );
            return cL_Avatar.ASSET_NAME;
        }

        CharaInfo   chara = new CharaInfo();
        // The older Character prefab is used when the worn hair or clothing item has master
        // VERSION 0; every other case uses CharacterV2. The && operators bind tighter than ||, so
        // each id is checked only when it is positive.
        if( ( 0 < cL_Avatar.HAIR_ID ) && ( 0 == Singleton<MC_GameData>.getInstance.dicM_AvatarItem[ Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[ cL_Avatar.HAIR_ID.ToString() ].AVATAR_ITEM_ID.ToString() ].VERSION ) ||
            ( ( 0 < cL_Avatar.CLOTHE_ID ) && ( 0 == Singleton<MC_GameData>.getInstance.dicM_AvatarItem[ Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[ cL_Avatar.CLOTHE_ID.ToString() ].AVATAR_ITEM_ID.ToString() ].VERSION ) ) )
        {
            chara.goChara = GameObject.Instantiate<GameObject>( (GameObject)Resources.Load( "Graphics/Common/Prefab/Character" ) );
            chara.goChara.name = cL_Avatar.ASSET_NAME;
            chara.goChara.transform.SetParent( go3DWorld.transform );
            chara.goChara.transform.localScale = INIT_SCALE;
            chara.goChara.GetComponent<MC_Avatar>().setup( cL_Avatar );
            chara.eVertion = MC_Def.E_AVATAR_VERTION.RELEASE;
        }
        else
        {
            chara.goChara = GameObject.Instantiate<GameObject>( Singleton<AssetBundleMng>.getInstance.getAssetBundle( "common" ).LoadAsset<GameObject>( "CharacterV2" ) );
            chara.goChara.name = cL_Avatar.ASSET_NAME;
            chara.goChara.transform.SetParent( go3DWorld.transform );
            // MC_AvatarV2 is added when the prefab lacks it before the MC_Avatar lookups below,
            // and the animator controller is chosen by indexing CHARA_NAME with the character id.
            if( !chara.goChara.GetComponent<MC_AvatarV2>() ) chara.goChara.AddComponent<MC_AvatarV2>();
            chara.goChara.GetComponent<MC_Avatar>().setup( cL_Avatar );
            chara.goChara.GetComponent<MC_Avatar>().setAnimator( Singleton<AssetBundleMng>.getInstance.getAssetBundle( "common" ).LoadAsset<RuntimeAnimatorController>( MC_Def.CHARA_NAME[cL_Avatar.CHARACTER_ID] + "Anim_Ctrl" ) );
            chara.eVertion = MC_Def.E_AVATAR_VERTION.RENEWAL_V2;
        }

        // The tap area is a fully transparent 2 by 4 image anchored at the avatar's feet; it
        // receives touches without being visible.
        GameObject  goMouseEvent = GX_ugUtility.createImage( cL_Avatar.ASSET_NAME, chara.goChara );
        goMouseEvent.GetComponent<Image>().color = new Color( 1.0f, 1.0f, 1.0f, 0.0f );
        goMouseEvent.GetComponent<RectTransform>().sizeDelta = new Vector2( 2.0f, 4.0f );
        goMouseEvent.GetComponent<RectTransform>().pivot = new Vector2( 0.5f, 0.0f );
        goMouseEvent.GetComponent<RectTransform>().localPosition = Vector3.zero;
        // Only RELEASE avatars turn the tap image 180 degrees around Y.
        if( chara.eVertion == MC_Def.E_AVATAR_VERTION.RELEASE ) goMouseEvent.GetComponent<RectTransform>().localRotation = Quaternion.Euler( 0.0f, 180.0f, 0.0f );
        chara.cMouseEvent = goMouseEvent.AddComponent<MC_MouseEvent_Avatar>();
        chara.cMouseEvent.onShortTap = this.onShortTap;
        chara.cMouseEvent.setup( 0.3f );

        // _listupAnim reads chara.eVertion, so it has to run after the prefab choice above.
        _listupAnim( cL_Avatar, chara );

        chara.nId      = cL_Avatar.CHARACTER_ID;
        chara.vecPos   = chara.vecDragPos = INIT_POS;
        chara.vecPos.y += (float)cL_Avatar.CHARACTER_ID / 20.0f;
        chara.eDir     = MC_MouseEvent_Avatar.E_DIR.RIGHT;
        chara.eState   = E_STATE.WAIT;
        chara.bPlay    = true;
        chara.nHomeId  = -1;

        // z is kept equal to y wherever a position is applied, so depth follows the vertical
        // position.
        chara.vecPos.z = chara.vecPos.y;
        chara.goChara.transform.localPosition = chara.vecPos;
        chara.goChara.SetActive( false );
        chara.fAnimTimer = Time.time + ANIM_WAIT_TIME + Random.value * ANIM_RANDOM_TIME;

        dicChara.Add( cL_Avatar.ASSET_NAME, chara );

        if( bMain == false ) _setLocalAvatarData( cL_Avatar.ASSET_NAME ); //ローカルデータ保存

        return chara.goChara.name;
    }

    //キャラクター（メインプレイグラウンド）を追加
    public void addChara( L_USER_AVATAR cL_Avatar, int nHomeId )
    {
        addChara( cL_Avatar, true );
        CharaInfo   chara = dicChara[cL_Avatar.ASSET_NAME];

        chara.vecPos.x = Singleton<MC_GameData>.getInstance.listL_UserAvatarHome[nHomeId].POS_X;
        chara.vecPos.y = Singleton<MC_GameData>.getInstance.listL_UserAvatarHome[nHomeId].POS_Y;
        chara.eDir     = (MC_MouseEvent_Avatar.E_DIR)Singleton<MC_GameData>.getInstance.listL_UserAvatarHome[nHomeId].DIR;
        chara.nHomeId  = nHomeId;

        chara.vecPos.z = chara.vecPos.y;
        chara.goChara.transform.localPosition = chara.vecPos;
        if( chara.eDir == MC_MouseEvent_Avatar.E_DIR.RIGHT ) chara.goChara.transform.localScale = DIR_RIGHT;
        else if( chara.eDir == MC_MouseEvent_Avatar.E_DIR.LEFT ) chara.goChara.transform.localScale = DIR_LEFT;
    }

    //メロピーを追加
    public void addMelopy( AssetBundle assetBundle )
    {
        if( goMelopy ) Object.Destroy( goMelopy );
        goMelopy = (GameObject)Object.Instantiate( assetBundle.LoadAsset( NAME_MELOPY ) );
        goMelopy.transform.SetParent( cHome.goLayout.transform );
        goMelopy.GetComponent<RectTransform>().localPosition  = POS_MELOPY;
        goMelopy.GetComponent<RectTransform>().localRotation = Quaternion.Euler( 0.0f, 0.0f, 0.0f );
        goMelopy.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        goMelopy.GetComponent<RectTransform>().anchorMin = new Vector2( 0.5f, 0.0f );
        goMelopy.GetComponent<RectTransform>().anchorMax = new Vector2( 0.5f, 0.0f );
        goMelopy.GetComponent<RectTransform>().localScale = new Vector3( 80.0f, 80.0f, 1.0f );
        // The callback gives each Anima2D sprite mesh the shared default sprite material and moves
        // it to the BG sorting layer.
        MC_Master.setMaterial_Shader( goMelopy, 0, ( GameObject go ) => {
            if( go.GetComponent<Anima2D.SpriteMeshInstance>() )
            {
                go.GetComponent<Anima2D.SpriteMeshInstance>().sharedMaterial = (Material)SingletonMono<ResourceMng>.getInstance.getResource( "SpriteDefault" );
                go.GetComponent<Anima2D.SpriteMeshInstance>().sortingLayerName = "BG";
            }
            return true; } );

        GameObject  goMouseEvent = GX_ugUtility.createImage( NAME_MELOPY, goMelopy );
        goMouseEvent.GetComponent<Image>().color = new Color( 1.0f, 1.0f, 1.0f, 0.0f );
        goMouseEvent.GetComponent<RectTransform>().sizeDelta = new Vector2( 1.3f, 1.3f );
        goMouseEvent.GetComponent<RectTransform>().localPosition = new Vector3( 0.2f, 0.1f, 1.0f );
        MC_MouseEvent_Avatar cMouseEvent = goMouseEvent.AddComponent<MC_MouseEvent_Avatar>();
        cMouseEvent.onShortTap = this.onMelopyTap;
        cMouseEvent.setup( 0.3f );

        goBatch = MC_Batch.create( "Batch", goMelopy, "0" );
        goBatch.transform.localScale = new Vector3( 0.011f, 0.011f, 1.0f );
        goBatch.transform.localPosition = new Vector3( -0.53f, 0.0f, 0.0f );
        // Parts without a Canvas get one with override sorting at order 2 on the BG layer, which
        // draws the badge above the sprites on that layer.
        MC_Master.setMaterial_Shader( goBatch, 0, ( GameObject go ) => {
            if( !go.GetComponent<Canvas>() )
            {
                go.AddComponent<Canvas>();
                go.GetComponent<Canvas>().overrideSorting = true;
                go.GetComponent<Canvas>().sortingLayerName = "BG";
                go.GetComponent<Canvas>().sortingOrder = 2;
            }
            return true; } );
        // The stored count is applied right away, so a value set before the button existed still
        // appears.
        _updateBatch();
        goMelopy.SetActive( false );
    }

    //すべて削除
    public void removeAll( bool bResetData )
    {
        if( bResetData )
        {
            Singleton<MC_GameData>.getInstance.listL_UserAvatarHome.Clear();
            Singleton<MC_LocalData>.getInstance.removeData<L_USER_AVATAR_HOME>();
        }

        foreach( CharaInfo chara in dicChara.Values )
        {
            if( chara.goChara ) Object.Destroy( chara.goChara );
        }
        dicChara.Clear();
    }

    //削除
    public void hide( string sKey )
    {
        if( !dicChara.ContainsKey( sKey ) ) return;
        dicChara[sKey].goChara.SetActive( false );
        dicChara[sKey].eState = E_STATE.HIDE;
        _deleteLocalAvatarData( sKey );
    }

    //削除
    public void hide_all()
    {
        foreach( CharaInfo chara in dicChara.Values )
        {
            chara.goChara.SetActive( false );
            if( ( chara.eState == E_STATE.WAIT ) || ( chara.eState == E_STATE.ANIM ) ) chara.eState = E_STATE.RETURN_WAIT;
            else
            {
                chara.eState = E_STATE.WAIT;
                chara.vecPos = chara.vecDragPos;
            }
        }
        goMelopy.SetActive( false ); 
    }

    //キャラクターを元に戻す
    public void drawReturn()
    {
        foreach( CharaInfo dataChara in dicChara.Values )
        {
            if( dataChara.eState != E_STATE.RETURN_WAIT ) continue;
            // An avatar reappears when it has no home entry, or when its entry is flagged
            // IS_ACTIVE 1.
            if( ( dataChara.nHomeId == -1 ) || ( ( 0 <= dataChara.nHomeId ) && ( Singleton<MC_GameData>.getInstance.listL_UserAvatarHome[dataChara.nHomeId].IS_ACTIVE == 1 ) ) )
            {
                dataChara.goChara.SetActive( true );
                dataChara.eState = E_STATE.WAIT;
            }
        }
    }
    
    //メロピー描写
    public void drawMelopy()
    {
        goMelopy.SetActive( true );
        // Re-enables the tap handler that onMelopyTap turns off.
        goMelopy.transform.Find( NAME_MELOPY ).GetComponent<MC_MouseEvent_Avatar>().enabled = true;
    }

    //メロピー描写隠し
    public void hideMelopy()
    {
        goMelopy.SetActive( false );
    }

    /// <summary>
    /// Throws for an unknown key, whereas getHomeId returns -1.
    /// </summary>
    public bool isEnable( string sKey )
    {
        if( dicChara[sKey].nHomeId < 0 ) return false;
        return true;
    }

    public int getHomeId( string sKey )
    {
        if( !dicChara.ContainsKey( sKey ) ) return -1;
        return dicChara[sKey].nHomeId;
    }

    //キャラクターを配置する
    public void setPos_All()
    {
        Vector3   vecDir;
        int   nTotal = Singleton<MC_GameData>.getInstance.listL_UserAvatarHome.Count;
        List<int>   listRandom = MC_Math.getNotConflictRandom( nTotal - 1 );
        for( int i = 0; i < nTotal; i ++ )
        {
            L_USER_AVATAR_HOME  L_AvatarHome = Singleton<MC_GameData>.getInstance.listL_UserAvatarHome[i];
            string         sKey = L_AvatarHome.CHARACTER_NAME;
            if( dicChara[sKey].nHomeId < 0 ) continue;

            if( i == 0 )
            {
                dicChara[sKey].vecPos = POS_INFO[nTotal-1].listPos[i];
                dicChara[sKey].vecPos.z = dicChara[sKey].vecPos.y;
                dicChara[sKey].goChara.transform.localPosition = dicChara[sKey].vecPos;
                vecDir = DIR_RIGHT;
                // RELEASE avatars are drawn at 92 percent with a z scale of 0.01; with three
                // entries their x and y scale is 0.30 times 0.92, or 0.276.
                vecDir.x *= POS_INFO[nTotal-1].fSize * ( ( dicChara[sKey].eVertion == MC_Def.E_AVATAR_VERTION.RELEASE ) ? 0.92f : 1.0f );
                vecDir.y *= POS_INFO[nTotal-1].fSize * ( ( dicChara[sKey].eVertion == MC_Def.E_AVATAR_VERTION.RELEASE ) ? 0.92f : 1.0f );
                vecDir.z = ( dicChara[sKey].eVertion == MC_Def.E_AVATAR_VERTION.RELEASE ) ? 0.01f : 1.0f;
                dicChara[sKey].goChara.transform.localScale = vecDir;
            }
            else
            {
                // Only x and y of the unit-sphere sample are kept, and they are stretched by
                // vecRect; for the slot (1.8, -0.3) with reach (0.6, 0.4), x stays between 1.2 and
                // 2.4 and y between -0.7 and 0.1.
                Vector2    vecRandom = Random.insideUnitSphere;
                vecRandom.x *= POS_INFO[nTotal-1].vecRect.x;
                vecRandom.y *= POS_INFO[nTotal-1].vecRect.y;
                dicChara[sKey].vecPos = POS_INFO[nTotal-1].listPos[i] + vecRandom;
                dicChara[sKey].vecPos.z = dicChara[sKey].vecPos.y;
                dicChara[sKey].goChara.transform.localPosition = dicChara[sKey].vecPos;
                // Facing for the later avatars comes from the parity of listRandom: an odd value
                // plus one is even and faces right.
                if( ( listRandom[i-1] + 1 ) % 2 == 0 ) vecDir = DIR_RIGHT;
                else vecDir = DIR_LEFT;
                vecDir.x *= POS_INFO[nTotal-1].fSize * ( ( dicChara[sKey].eVertion == MC_Def.E_AVATAR_VERTION.RELEASE ) ? 0.92f : 1.0f );
                vecDir.y *= POS_INFO[nTotal-1].fSize * ( ( dicChara[sKey].eVertion == MC_Def.E_AVATAR_VERTION.RELEASE ) ? 0.92f : 1.0f );
                vecDir.z = ( dicChara[sKey].eVertion == MC_Def.E_AVATAR_VERTION.RELEASE ) ? 0.01f : 1.0f;
                dicChara[sKey].goChara.transform.localScale = vecDir;
            }
            dicChara[sKey].fAnimTimer = Time.time + ANIM_START_WAIT_TIME + Random.value * ANIM_START_RANDOM_TIME;
            dicChara[sKey].eState = E_STATE.WAIT;
            dicChara[sKey].goChara.SetActive( true );
            // A zero-time Animator update applies the current pose right after activation.
            dicChara[sKey].goChara.transform.Find( "Avatar" ).GetComponent<Animator>().Update( 0.0f );
            _setLocalAvatarData( sKey );
        }
    }

    //キャラクター配置
    public void setPos( string sKey )
    {
        dicChara[sKey].vecPos.z = dicChara[sKey].vecPos.y;
        dicChara[sKey].goChara.transform.localPosition = dicChara[sKey].vecPos;
        _setLocalAvatarData( sKey );
    }

    /// <summary>
    /// True when no other avatar outside the HIDE state lies within SIZE_MASS on both axes; for
    /// example, one 0.5 to the side and 0.1 higher blocks the spot, while one 1.0 to the side does
    /// not.
    /// </summary>
    public bool isFreePos( string sKey, Vector3 vecPos )
    {
        foreach( string sCheckKey in dicChara.Keys )
        {
            CharaInfo   dataChara = dicChara[sCheckKey];

            //チェック不要なキャラクター
            if( ( sKey == sCheckKey ) || ( dataChara.eState == E_STATE.HIDE ) ) continue;

            if( ( Mathf.Abs( dataChara.vecPos.x - vecPos.x ) < SIZE_MASS.x ) &&
                ( Mathf.Abs( dataChara.vecPos.y - vecPos.y ) < SIZE_MASS.y ) )
            {
                return false;
            }
        }
        return true;
    }

    //キャラクター向き
    public void setDir( string sKey )
    {
        if( dicChara[sKey].eDir == MC_MouseEvent_Avatar.E_DIR.RIGHT )
        {
            dicChara[sKey].goChara.transform.localScale = DIR_RIGHT;
            _setLocalAvatarData( sKey );
            Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_HOME>( Singleton<MC_GameData>.getInstance.listL_UserAvatarHome );
        }
        else if( dicChara[sKey].eDir == MC_MouseEvent_Avatar.E_DIR.LEFT )
        {
            dicChara[sKey].goChara.transform.localScale = DIR_LEFT;
            _setLocalAvatarData( sKey );
            Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_HOME>( Singleton<MC_GameData>.getInstance.listL_UserAvatarHome );
        }
        else if( dicChara[sKey].eDir == MC_MouseEvent_Avatar.E_DIR.UP )
        {
            // The index wraps before use, so after the ninth animation the next up swipe plays the
            // first again.
            if( ANIM_NAME_LIST.Length <= dicChara[sKey].nAnimCount ) dicChara[sKey].nAnimCount = 0;
            dicChara[sKey].goChara.GetComponent<MC_Avatar>().playAnim_fixed( ANIM_NAME_LIST[dicChara[sKey].nAnimCount], true );
            dicChara[sKey].nAnimCount ++;
        }
        else if( dicChara[sKey].eDir == MC_MouseEvent_Avatar.E_DIR.DOWN )
        {
            dicChara[sKey].nAnimCount = 0;
            dicChara[sKey].goChara.GetComponent<MC_Avatar>().playAnim_fixed( MC_Avatar.ANIM_NAME[dicChara[sKey].nAnimCount], true );
        }
    }

    /// <summary>
    /// Makes the given character the first home entry. The old first entry is removed, the
    /// character is found or created, and a fresh entry with zero position, direction code 3 and
    /// IS_ACTIVE 1 is inserted at index 0. Any later entry with the same name is removed, and the
    /// list is saved. With an empty list it only saves.
    /// </summary>
    public void changeChara( int nCharaId )
    {
        if( Singleton<MC_GameData>.getInstance.listL_UserAvatarHome.Count == 0 )
        {
            Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_HOME>( Singleton<MC_GameData>.getInstance.listL_UserAvatarHome );
            return;
        }
        _deleteLocalAvatarData( Singleton<MC_GameData>.getInstance.listL_UserAvatarHome[0].CHARACTER_NAME );
        string   sKey = string.Empty;
        foreach( CharaInfo dataChara in dicChara.Values )
        {
            if( dataChara.nId != nCharaId ) continue;
                { sKey = dataChara.goChara.name; break; }
        }
        if( string.IsNullOrEmpty( sKey ) )
        {
            for( int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatar.Count; i ++ )
            {
                if( nCharaId != Singleton<MC_GameData>.getInstance.listL_UserAvatar[i].CHARACTER_ID ) continue;
                // A newly created avatar is also appended to the list by addChara, and the
                // duplicate removal below deletes that copy.
                sKey = addChara( Singleton<MC_GameData>.getInstance.listL_UserAvatar[i] );
                break;
            }
        }
        if( string.IsNullOrEmpty( sKey ) ) return;

        L_USER_AVATAR_HOME  L_AvatarHome = new L_USER_AVATAR_HOME();
        L_AvatarHome.CHARACTER_ID   = dicChara[sKey].nId;
        L_AvatarHome.CHARACTER_NAME = dicChara[sKey].goChara.name;
        L_AvatarHome.POS_X          = 0.0f;
        L_AvatarHome.POS_Y          = 0.0f;
        L_AvatarHome.DIR            = 3;
        L_AvatarHome.IS_ACTIVE      = 1;
        dicChara[sKey].nHomeId      = 0;
        Singleton<MC_GameData>.getInstance.listL_UserAvatarHome.Insert( 0, L_AvatarHome );
        // The search starts at 1 so it skips the entry just inserted.
        for( int i = 1; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarHome.Count; i ++ )
        {
            if( L_AvatarHome.CHARACTER_NAME != Singleton<MC_GameData>.getInstance.listL_UserAvatarHome[i].CHARACTER_NAME ) continue;
            Singleton<MC_GameData>.getInstance.listL_UserAvatarHome.RemoveAt( i );
            break;
        }
        Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_HOME>( Singleton<MC_GameData>.getInstance.listL_UserAvatarHome );
    }

    /// <summary>
    /// Stores the badge text and updates the badge right away when the button exists.
    /// </summary>
    public void setBatchNum( string sNum )
    {
        sBatchNum = sNum;
        _updateBatch();
    }
    
    //フリックのShortTap時
    public void onShortTap( GameObject go )
    {
        Debug.Log( "onShortTap : " + go.name );
        // Throws when the tapped object's name is not a key in dicChara.
        CharaInfo   chara = dicChara[go.name];

        _changeAnim( chara );
    }

    //フリックのLongTap時
    public void onLongTap( GameObject go, bool bTap )
    {
        Debug.Log( "onLongTap : " + go.name + " : " + bTap );
        CharaInfo   chara = dicChara[go.name];

        if( bTap )
        {
            chara.eState = E_STATE.DRAG;
            chara.vecDragPos = chara.vecPos;
            // The ratio is the 3D world's x scale times screen height over the UI canvas height,
            // which is the factor update divides drag offsets by.
            fWindowRatio = go3DWorld.transform.localScale.x * ( Screen.height / cHome.goCanvasUI.GetComponent<RectTransform>().sizeDelta.y );
        }
        else
        {
            chara.eState = E_STATE.WAIT;

            // Releasing the long tap saves the positions that update copied into the list during
            // the drag.
            Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_HOME>( Singleton<MC_GameData>.getInstance.listL_UserAvatarHome );
        }
    } 

    //フリックのSwipe時
    public void onSwipe( GameObject go, MC_MouseEvent_Avatar.E_DIR eDir )
    {
        Debug.Log( "onSwipe : " + go.name + " : " + eDir );
        CharaInfo   chara = dicChara[go.name];

        // The swipe direction is stored as the facing before setDir acts on it, so up and down
        // swipes also end up in eDir.
        chara.eDir = eDir;
        setDir( go.name );
    }

    public void onMelopyTap( GameObject go )//押下
    {
        // Taps are ignored until the page has finished drawing and any dialog has closed, and
        // while the Surprised flag is already set, so one tap opens the mission list only once.
        if( ( cHome.isPageDrawComplete() == false ) || ( cHome.isDialogEnd() == false ) ||
            ( goMelopy.transform.Find( "Melopy" ).GetComponent<Animator>().GetBool( "Surprised" ) == true ) ) return;
        cHome.changePage( Home.E_PAGE.MISSION_LIST );
        // The tap handler stays off until drawMelopy enables it again.
        goMelopy.transform.Find( NAME_MELOPY ).GetComponent<MC_MouseEvent_Avatar>().enabled = false;
        goMelopy.transform.Find( "Melopy" ).GetComponent<Animator>().SetBool( "Surprised", true );//驚く
    }
}
