/*
 * Runs one encounter as a per-frame phase machine. init prepares quest-wide state and must come
 * before setup, because setup reads cQuest.bAuto. update() then advances ePhase one step per call
 * and afterwards ticks the battle item, skill, effect, deck and enemy displays. A normal turn goes
 * from START through card setting in WAIT, then ATTACK_TELOP, ATTACK, ENEMY_TURN, TURN_END and
 * JUDGEMENT to BACK_WAIT, and back to START or on to a win or loss. Enemy first skills and
 * attacks, friend skills and player skills branch off this path. setCardIdx, skipCardSet,
 * usePlayerSkill, continueGame and retireGame let outside callers change the phase or the card
 * list directly.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// バトル.
/// </summary>
public class Battle
{
    /// <summary>
    /// フェーズ.
    /// </summary>
    private enum E_PHASE
    {
        /// <summary>
        /// Declaration order matters: autoCardSet compares ePhase &gt; JUDGEMENT, so toggling auto
        /// mode is refused in BACK_WAIT, LOSE_TELOP, CONTINUE and END.
        /// </summary>
        START = 0,      // 開始.
        FIRST_TELOP,    // ファーストアタックテロップ表示.
        FIRST_SKILL,    // ファーストスキル.
        FIRST_ATTACK,   // ファーストアタック.
        TELOP_WAIT,     // テロップ終了待ち.
        WAIT,           // カードセット待ち.
        ATTACK_TELOP,   // 攻撃テロップ表示.
        ATTACK,         // 攻撃.
        ENEMY_TURN,     // 敵のターン終了待ち.
        PLAYER_SKILL,   // スキル発動.
        TURN_END,       // ターン終了処理.
        JUDGEMENT,      // 判定.
        BACK_WAIT,      // バトル前に戻る処理待ち.
        LOSE_TELOP,     // 負けテロップ表示.
        CONTINUE,       // コンティニュー確認待ち.
        END,            // 終了.
    };

    /// <summary>
    /// setBattleResult maps WIN to the END phase and LOSE to LOSE_TELOP.
    /// </summary>
    public enum E_BATTLE_RESULT
    {
        WIN = 0,        // 勝ち
        LOSE,           // 負け
    };


    /// <summary>
    /// Read by update's switch and by isCardSetPhase, and also written by the public entry points,
    /// not only by update.
    /// </summary>
    private E_PHASE             ePhase;             // フェーズ.
    /// <summary>
    /// Reset in setup, so the battle-start sound plays once per encounter even though START runs
    /// again every turn.
    /// </summary>
    private bool                bBattleStart;       // バトル開始フラグ
    public  int                 nBattleType;        // バトルタイプ
    public  int                 nEncounterEnemyId;  // エンカウントした敵のID
    public  int                 nCounterCount;      // カウンター数
    private Quest               cQuest;             // クエスト
    /// <summary>
    /// START can be re-entered while the enemy still reports a first skill or attack; this flag
    /// keeps the first-attack cut-in from playing more than once per setup.
    /// </summary>
    private bool                bFirstTelop;        // ファーストアタックテロップ表示済みフラグ.
    /// <summary>
    /// When set, START tries the "Skill" navigation and clears the flag only if that navigation
    /// reports true.
    /// </summary>
    public bool                 bUseCardSkill;      // カードスキル使用してるかフラグ.
    /// <summary>
    /// Set only when the first-attack cut-in actually plays, and cleared at each START. While it is
    /// true, JUDGEMENT does not return cards or advance the turn counter.
    /// </summary>
    private bool                bFirstAttack;       // 先行攻撃フラグ.
    /// <summary>
    /// Set when START triggers a friend skill. The next START clears it and tries the "FriendSkill"
    /// navigation. Until then, JUDGEMENT returns cards only if no enemy is alive.
    /// </summary>
    private bool                bUsedFriendSkill;
    /// <summary>
    /// Set by usePlayerSkill. BACK_WAIT then skips waiting for card movement and returns to WAIT
    /// instead of START.
    /// </summary>
    private bool                bUseMagicalSkill;   // 魔法スキル使用してるかフラグ.

    /// <summary>
    /// 0 is manual and 1 is auto. In WAIT, any value above 0 makes update set cards itself, and
    /// autoCardSet flips the value between 0 and 1.
    /// </summary>
    public  int                 eBattleMode;        // 戦闘モード

    // 全体に影響する為public
    public  float               fRatioTime;         // アニメーション進行割合.

    private MC_QuestDeck        cDeck;              // デッキ
    /// <summary>
    /// Holds the indices passed to setCardIdx, in set order. Count doubles as the slot of the next
    /// card and as the card count given to setAttackEnemy. START clears it, but a return to WAIT
    /// after a magic skill keeps it.
    /// </summary>
    public  List<int>           listAtkCardId;      // 攻撃に使われるカードのID一覧.
    private MC_QuestEnemy       cEnemy;             // 敵
    private MC_BattleEffect     cEffect;            // エフェクト

    /// <summary>
    /// Caps the cards per turn for setCardIdx and for the end-of-setting check in WAIT.
    /// </summary>
    private const int           SET_CARD_MAX = 3;   // セットがカード3枚に制限.

    public Battle()
    {
    }

    /// <summary>
    /// 戦闘前専用の初期化.
    /// </summary>
    public void init( Quest cQuest )
    {
        // Called before setup; the skill flags reset here are not touched by setup, so they
        // persist across setup calls made after one init.
        ePhase          = E_PHASE.START;
        nCounterCount   = 0;
        this.cQuest     = cQuest;
        listAtkCardId   = new List<int>();
        eBattleMode     = 0;
        fRatioTime      = 1.0f;
        bUsedFriendSkill = false;
        bUseCardSkill   = false;
        bUseMagicalSkill = false;         // 魔法スキル使用してるかフラグ.
        bFirstAttack    = false;
    }

    /// <summary>
    /// 初期化.
    /// </summary>
    public void setup( MC_QuestDeck cDeck, MC_QuestEnemy cEnemy, MC_BattleEffect cEffect, int nEncounterEnemyId )
    {
        // Called per encounter: it stores the deck, enemy and effect controllers that update uses
        // every frame and restarts from START.
        ePhase                  = E_PHASE.START;
        this.nEncounterEnemyId  = nEncounterEnemyId;
        this.cDeck              = cDeck;
        this.cEnemy             = cEnemy;
        this.cEffect            = cEffect;

        // バトルモード決定
        if( cQuest.bAuto )
        {
            // オートの場合オート
            eBattleMode         = 1;
        }
        else
        {
            // それ以外はマニュアルで初期化.
            eBattleMode         = 0;
        }
        fRatioTime              = 1.0f;

        // Clearing these lets the start sound and first-attack cut-in play again for the new
        // encounter.
        bBattleStart            = false;
        bFirstTelop             = false; 
    }

    /// <summary>
    /// バトル終了して廃棄するときに呼んでください.
    /// </summary>
    public void remove()
    {

    }

    /// <summary>
    /// 更新です.
    /// </summary>
    public void update()
    {
        // Cases that use break still reach the display updates at the end of update; a return in
        // START skips them for that frame.
        switch( ePhase ){

        // バトル開始演出.
        case E_PHASE.START:
            // break, not return, so the deck's updateBattle below still runs and the cards can
            // finish moving.
            if( !cDeck.isCardMoveEnd() ) break;
            // return rather than break: while a telop plays, the item, skill, effect, deck and
            // enemy updates below are skipped for the frame.
            if( !cQuest.cTelop.isAnimComplete() ) return;       // テロップが動いているので.

            // ナビゲーション表示
            if( Singleton<MC_Navigation>.getInstance.drawNavigation( "BattleStage", "BattleStart", false ) )
            {
                // Each navigation call that returns true ends the frame, and START retries the
                // whole chain next frame. The turn only proceeds once every applicable call has
                // returned false.
                return;
            }
            else if( Singleton<MC_Navigation>.getInstance.drawNavigation( "BattleStage", "2", false ) )
            {
                return;
            }
            else if( bUseCardSkill && Singleton<MC_Navigation>.getInstance.drawNavigation( "BattleStage", "Skill", false ) )
            {
                // Cleared only after the navigation reported true; if it returns false the flag
                // survives and the chain continues this frame.
                bUseCardSkill = false;
                return;
            }
            else if( cQuest.cChara.isUseSkill_player( cQuest.nPlayerId ) && 1 < cQuest.cL_TempStatus.TURN
                && Singleton<MC_Navigation>.getInstance.drawNavigation( "BattleStage", "MagicalSkill", false ) )
            {
                // Tried only from the third turn on (TURN greater than 1) and only while the
                // player skill is usable.
                return;
            }
            else if( bUsedFriendSkill )
            {
                // Cleared before the attempt, so "FriendSkill" is tried once per friend-skill use;
                // on false the rest of START runs in the same frame.
                bUsedFriendSkill = false;
                if( Singleton<MC_Navigation>.getInstance.drawNavigation( "BattleStage", "FriendSkill", false ) )
                {
                    return;
                }
            }

            // ファーストアタック状態を初期化.
            bFirstAttack    = false;
            
            // On turns 0 and 1 the skill button's interactable state follows whether the
            // MagicalSkill navigation has been seen.
            if( cQuest.cL_TempStatus.TURN < 2 )
            {
                // スキルボタンを、ナビゲーション状態によって変更
                cQuest.cQuestUI.goBattleSkillBtn.GetComponent<Button>().interactable
                     = Singleton<MC_Navigation>.getInstance.isNavigation_seen( "BattleStage", "MagicalSkill", false );
            }

            // カウントゼロにします.
            listAtkCardId.Clear();

            // 敵が居ないか全員死んでいる
            if( 0 == cEnemy.getEnemyAliveCount( nEncounterEnemyId ) || !cQuest.isAlivePlayer() )
            {
                // バトル終了.
                ePhase          = E_PHASE.BACK_WAIT;
            }
            else
            {
                // バトル開始音.
                if( !bBattleStart )
                {
                    // Guarded by bBattleStart, so this plays once per setup.
                    cQuest.playBattleSE( MC_QuestDef.E_BATTLE_SE.V_BATTLE_START );
                    bBattleStart = true;
                }

                // ファーストスキルを使っていない.
                if( cEnemy.isFirstSkill(nEncounterEnemyId) || cEnemy.isFirstAttack(nEncounterEnemyId) )
                {
                    // The phase goes to FIRST_TELOP whenever the enemy reports a first skill or
                    // attack, but the cut-in and bFirstAttack are tied to bFirstTelop.
                    ePhase      = E_PHASE.FIRST_TELOP;          // ファーストアタック演出が先.

                    if( !bFirstTelop )
                    {
                        // ファーストアタックテロップを再生する.
                        cQuest.playTelop( MC_Telop.E_TELOP.BATTLE_CARD_CUTIN, "Cutin/Card"
                                        , Singleton<GX_Sprite>.getInstance.getSprite( "Cutin_FirstAttack", string.Empty )
                                        , string.Empty );

                        bFirstTelop = true;
                        bFirstAttack = true;
                    }
                }
                else if( cQuest.isUseFriendSkill() )
                {
                    // フレンドスキルターンです
                    bUsedFriendSkill    = true;
                    // A friend skill replaces card setting and the enemy's normal attack:
                    // PLAYER_SKILL waits for the skill and then jumps to JUDGEMENT. The friend
                    // used is always the first entry of listFriendId.
                    ePhase              = E_PHASE.PLAYER_SKILL;
                    cQuest.cChara.useFriendSkill( cQuest.listFriendId[0] );
                }
                else
                {
                    // Normal turn: TELOP_WAIT decides whether cards can be set.
                    ePhase          = E_PHASE.TELOP_WAIT;       // テロップ終了待ち.
                }
            }
            break;

        // ファーストアタックテロップ終了待ち.
        case E_PHASE.FIRST_TELOP:
            // A first skill takes priority over a first attack. listAtkCardId.Count is 0 here
            // because START cleared the list.
            if( !cQuest.cTelop.isAnimComplete() ) break;

            if( cEnemy.isFirstSkill( nEncounterEnemyId ) )
            {
                ePhase      = E_PHASE.FIRST_SKILL;
                cEnemy.setAttackEnemy( nEncounterEnemyId, listAtkCardId.Count, MC_QuestEnemy.E_ATTACK_MODE.FIRST_SKILL );
            }
            else if( cEnemy.isFirstAttack( nEncounterEnemyId ) )
            {
                ePhase      = E_PHASE.FIRST_ATTACK;
                cEnemy.setAttackEnemy( nEncounterEnemyId, listAtkCardId.Count, MC_QuestEnemy.E_ATTACK_MODE.FIRST_ATTACK );
            }
            break;

        // ファーストスキル.
        case E_PHASE.FIRST_SKILL:
            // Waits until the enemy's attack and the effect animation are both done.
            if( cEnemy.isEnemyAttack() || !cEffect.isAnimComplete() )
            {
                break;
            }

            // A first attack can chain after a first skill. Either way the phase moves to
            // FIRST_ATTACK, which waits the same way.
            if( cEnemy.isFirstAttack( nEncounterEnemyId ) )
            {
                cEnemy.setAttackEnemy( nEncounterEnemyId, listAtkCardId.Count, MC_QuestEnemy.E_ATTACK_MODE.FIRST_ATTACK );
            }
            ePhase      = E_PHASE.FIRST_ATTACK;
            break;

        // ファーストアタック.
        case E_PHASE.FIRST_ATTACK:
            if( cEnemy.isEnemyAttack() || !cEffect.isAnimComplete() )
            {
                break;
            }

            // A first attack ends the turn without any card setting by the player.
            ePhase      = E_PHASE.TURN_END;
            break;

        // テロップ表示中は待つ
        case E_PHASE.TELOP_WAIT:
            // Returns a card index, or -1 when no card can be set. With -1 the phase skips WAIT
            // and goes to ATTACK_TELOP with an empty card list.
            int nIndex  = cDeck.desendingOrderCard_setCard();

            // カードをセットしましょう
            if( -1 < nIndex )
            {
                // ボタン復帰
                cQuest.cCircle.drawBattleCircle();
                cQuest.playTelop( MC_Telop.E_TELOP.BATTLE_SET_CARD, string.Empty );

                // セット待機お願いします
                ePhase      = E_PHASE.WAIT;

                // スキルボタンを、発動できる状態の時スキルボタンを押せるようにする
                if ( cQuest.cChara.isUseSkill_player( cQuest.nPlayerId ) )
                {
                    // Only enables the button; when the skill is not usable the earlier
                    // interactable state is kept.
                    cQuest.cQuestUI.goBattleSkillBtn.transform.GetComponent<Button>().interactable = true;
                }
            }
            else
            {
                ePhase      = E_PHASE.ATTACK_TELOP;     // セット上限だから攻撃テロップを表示させます
            }
            break;

        // 魔法が発動中になる可能性あり
        case E_PHASE.WAIT:
            // バトルカウントダウンがHIDE状態の時、一時停止を解除.
            if( cQuest.cBattleCountDown.isPlay() )
            {
                cQuest.cBattleCountDown.play();
                cQuest.cQuestDeck.resumptionCardMove();
            }

            // Recomputed every frame; -1 forces the end-of-setting branch below.
            int nCardIdx    = cDeck.desendingOrderCard_setCard();       // カードの攻撃回数の並び替え.

            // 自動設定は速攻で設定したいね
            if( 0 < eBattleMode )
            {
                // 設定しているカードがあったら、次のカードを設定
                if( 0 <= nCardIdx )
                {
                    // Auto mode sets one card per frame until the limit or until no index is left.
                    setCardIdx( nCardIdx );
                }
                else
                {
                    // skipCardSet does nothing while no card is set, so with no cards this falls
                    // through to the check below.
                    skipCardSet( false );                               // タイムオーバーではない
                }
            }

            // カードが全て攻撃回数が0になったらセット完了.
            if( ( SET_CARD_MAX <= listAtkCardId.Count && cDeck.isCardMoveEnd() ) || -1 == nCardIdx )
            {
                // Setting ends when SET_CARD_MAX cards are set and the deck has stopped moving, or
                // when no card index is left. For example, two cards and an index of -1 ends with
                // two cards, and zero cards and -1 ends without the attack telop.
                cQuest.switchQuestSpeed( false );
                if( 0 < listAtkCardId.Count )
                {
                    // カードセットしている場合、テロップを表示する.
                    cQuest.playTelop( MC_Telop.E_TELOP.BATTLE_ATTACK, string.Empty );
                }
                // The quick time is applied only on a full set of three cards.
                if( SET_CARD_MAX <= listAtkCardId.Count )
                {
                    // バトルのアニメーション終了があと少しの時少し待つように.
                    cQuest.cCircle.setQuickTime( cQuest.cBattleCountDown.getAnimTime() );
                }
                // スキルボタンを、タップ出来ないようにする
                cQuest.cQuestUI.goBattleSkillBtn.transform.GetComponent<Button>().interactable = false;

                // サークル処理.
                // バトルサークルのスピードを更新.
                cDeck.getCircleBonusPoint( listAtkCardId );

                // バトルサークルを停止しておきます
                cQuest.cCircle.stopBattleCircle();

                // 攻撃テロップ表示します.
                ePhase      = E_PHASE.ATTACK_TELOP;
            }
            break;

        // 攻撃前テロップ
        case E_PHASE.ATTACK_TELOP:
            // Each attack step waits for the telop; the cards attack with the indices collected in
            // WAIT.
            if( !cQuest.cTelop.isAnimComplete() ) break;
            cQuest.switchQuestSpeed( false );

            // カード攻撃させます.
            cDeck.attackCard( listAtkCardId );

            // The countdown and circle are hidden only after the attack has started.
            cQuest.cBattleCountDown.hide();
            cQuest.cCircle.hideBattleCircle();

            ePhase          = E_PHASE.ATTACK;
            break;

        // カードが攻撃中
        case E_PHASE.ATTACK:
            // The cards' attack and the effect must both finish before the enemy acts.
            if( cDeck.isCardAttack() || !cEffect.isAnimComplete() ) break;
            cQuest.switchQuestSpeed( false );

            // The enemy's normal attack receives the number of cards used this turn.
            cEnemy.setAttackEnemy( nEncounterEnemyId, listAtkCardId.Count, MC_QuestEnemy.E_ATTACK_MODE.NORMAL );
            ePhase      = E_PHASE.ENEMY_TURN;
            break;

        // 敵のターンが終わるまで待機
        case E_PHASE.ENEMY_TURN:
            // 敵の場合、ターン終了.
            if( cEnemy.isEnemyAttack() || !cEffect.isAnimComplete() ) break;

            ePhase          = E_PHASE.TURN_END;
            break;

        // プレイヤースキル発動中
        case E_PHASE.PLAYER_SKILL:
            // Reached from a friend skill in START or from usePlayerSkill; it waits until
            // isPlayerSkill reports false.
            if( cQuest.cChara.isPlayerSkill() ) break;
            ePhase          = E_PHASE.JUDGEMENT;      // スキル終わったのでターン終了へ
            break;

        // ターン終了.
        case E_PHASE.TURN_END:
            // ターンの終わりにはフェーズを一先ず切り替えます.
            cDeck.turnEndPhase();
            // Both the deck and the enemy get their end-of-turn step before the judgement.
            cEnemy.turnEndPhase();

            ePhase = E_PHASE.JUDGEMENT;
            break;

        // 判定.
        case E_PHASE.JUDGEMENT:
            // カードがシェイク中だったら待つように.
            if( cDeck.isCardShake() || cEnemy.isCardShake() || cDeck.isCardAttack() || !cEffect.isAnimComplete() )
            {
                // Waits while any card shakes or attacks or the effect is still playing.
                break;
            }

            // 魔法が発動してないまたは先行攻撃が終わったり魔法攻撃を終わったらカードを戻してOK
            if( ( !bFirstAttack && !bUseMagicalSkill && !bUsedFriendSkill )
                || ( bUsedFriendSkill && cQuest.getEnemyAliveCount() == 0 )
                || ( bUseMagicalSkill && cQuest.getEnemyAliveCount() == 0 ) )
            {
                // Runs on a plain turn, or when a friend or magic skill left no enemy alive. After
                // a first attack, or a magic skill with enemies alive, cards stay out, no skill
                // points are added and TURN is not incremented. bUsedFriendSkill is not cleared
                // here; the next START clears it.
                cQuest.cBattleCountDown.hide();

                cDeck.addSkillPoint( listAtkCardId );
                cDeck.comebackAttackCard();
                cEnemy.goNextTurn( nEncounterEnemyId );

                // 魔法攻撃も終わったので次戦闘へ
                bUseMagicalSkill = false;
                cQuest.cL_TempStatus.TURN++;
            }

            // Battle data is saved on every judgement, whether or not the turn advanced.
            cQuest.saveLocalData_battle();

            // 加速解除を停止.
            cQuest.switchQuestSpeed( false );

            // カードが定位置に戻るまで待機.
            ePhase = E_PHASE.BACK_WAIT;
            break;

        // 戻すアニメーション中はここ
        case E_PHASE.BACK_WAIT:
            // After a magic skill the cards are still out, so their movement is not awaited.
            if( !bUseMagicalSkill && !cDeck.isCardMoveEnd() )
            {
                break;
            }

            // The loss check runs first, so if the party and all enemies fall together the result
            // is a loss.
            if( !cQuest.isAlivePlayer() )
            {
                // プレイヤーパーティのHPが0だったら、プレイヤー死亡.
                setBattleResult( E_BATTLE_RESULT.LOSE );
            }
            else if( 0 == cEnemy.getEnemyAliveCount( nEncounterEnemyId ) )
            {
                // With every enemy dead, the phase stays in BACK_WAIT until isEnemyOblirate
                // reports true.
                if( !cEnemy.isEnemyOblirate( nEncounterEnemyId ) )
                {
                    break;
                }
                setBattleResult( E_BATTLE_RESULT.WIN );
            }
            else if( bUseMagicalSkill )
            {
                // 魔法はここので帰る
                bUseMagicalSkill = false;

                // 魔法スキルボタンを使用可能なら、押せるようにする
                if ( cQuest.cChara.isUseSkill_player( cQuest.nPlayerId ) )
                {
                    cQuest.cQuestUI.goBattleSkillBtn.transform.GetComponent<Button>().interactable = true;
                }

                // Returns to card setting without passing START, so the cards already set this
                // turn stay in listAtkCardId.
                ePhase = E_PHASE.WAIT;
            }
            else
            {
                // バトル開始演出へ.
                ePhase      = E_PHASE.START;
            }
            break;

        // 負けてしまいました
        case E_PHASE.LOSE_TELOP:
            // The enemy layer is hidden before either the continue window or the fade-out.
            if( !cQuest.cTelop.isAnimComplete() ) break;

            // 敵も表示非表示してしまいます.
            cQuest.goLayout.transform.Find("Battle_UI/Enemy").gameObject.SetActive( false );

            // コンティニューできる
            if( 0 == cQuest.cLTempStage.DENY_CONTINUE )
            {
                // コンティニューします？
                MC_BattleMaster.drawWindow( "Win_Continue", cQuest.onWindowClick );
            }
            else
            {
                // コンティニューできないのでフェードアウト
                cQuest.endBattlePhase();
                // Without the option to continue, the battle phase ends at once and the lose voice
                // plays.
                cQuest.playBattleSE( MC_QuestDef.E_BATTLE_SE.V_BATTLE_LOSE );
            }

            // Both branches park in CONTINUE, which does nothing. Only a direct phase change, such
            // as continueGame or retireGame, leaves it.
            ePhase  = E_PHASE.CONTINUE;        
            break;

        // コンティニューボタンタップ待ち
        case E_PHASE.CONTINUE:
            // コンティニューボタンタップ待ち.
            break;

        // バトルの演出終了を待つ.
        case E_PHASE.END:
            // アナイアレーション演出用に演出終了待ち.
            // ボスウィンドウ更新処理で更新しているので、気にしない方向で!
            if( cEnemy.isAnnihilation( nEncounterEnemyId ) 
                && cDeck.isCardMoveEnd() && cQuest.cTelop.isAnimComplete() )
            {
                // 演出終了.
                cQuest.endBattlePhase();
            }
            // END calls endBattlePhase only once annihilation, card movement and the telop have
            // all finished.
            break;
        }

        // バトル表示更新.
        cQuest.cBattleItem.update();        //バトルアイテム
        // These displays tick every frame after the phase step, except on frames where START
        // returned early.
        cQuest.cChara.updateSkill();        // 味方スキル
        cEffect.update();                   // エフェクト演出
        cDeck.updateBattle();               // デッキに乗ってるキャラです
        cEnemy.updateBattle( nEncounterEnemyId );		   // 敵.
    }

    /// <summary>
    /// カードの設定中.
    /// </summary>
    public bool isCardSetPhase()
    {
        // ボタン表示可能フラグが立ってなければ選択中扱いにしない.
        if( E_PHASE.WAIT != ePhase || MC_QuestDef.CIRCLE_NUM <= listAtkCardId.Count )
        {
            // Card setting is open only in WAIT and while fewer than MC_QuestDef.CIRCLE_NUM cards
            // are set.
            return false;
        }
        return true;
    }

    /// <summary>
    /// 攻撃カードが設定されたか.
    /// </summary>
    public bool isSetAttackCard()
    {
        // True once at least one card is in listAtkCardId.
        if( 0 >= listAtkCardId.Count ) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// カードのインデックスを保存.
    /// </summary>
    public void setCardIdx( int nIdx )
    {
        // Does not check the phase itself and ignores calls once three cards are set. The
        // countdown animation depends on how many cards came before: none calls draw, one plays
        // "CardSet02" and two or more play "CardSet03".
        if( SET_CARD_MAX <= listAtkCardId.Count )
        {
            return;
        }

        // カードを3枚まで差せるので分岐します
        if( 0 == listAtkCardId.Count )
        {
            // 1枚目
            cQuest.cBattleCountDown.draw();
        }
        else if( 1 == listAtkCardId.Count )
        {
            // 2枚目
            cQuest.cBattleCountDown.setAnim( "CardSet02" );
        }
        else
        {
            // 3枚目
            cQuest.cBattleCountDown.setAnim( "CardSet03" );
        }

        // After the add, Count - 1 is the new card's slot; for example, the second card uses slot
        // 1 for both the deck and the rotating circle.
        listAtkCardId.Add( nIdx );
        cDeck.setAttackCard( nIdx, listAtkCardId.Count - 1 );
        cQuest.cCircle.stopRot( listAtkCardId.Count - 1 );          // 指定したインデックスのループサークルを停止.
    }

    /// <summary>
    /// バトル終了.
    /// </summary>
    public void setBattleResult( E_BATTLE_RESULT eResult )
    {
        // 勝ちましたね
        if( E_BATTLE_RESULT.WIN == eResult )
        {
            // A win plays the telop, jingle and voice, then waits in END for the finishing
            // effects.
            cQuest.playTelop( MC_Telop.E_TELOP.BATTLE_WIN, string.Empty );
            cQuest.playBattleSE( MC_QuestDef.E_BATTLE_SE.J_BATTLE_WIN );    // Jingle(一度きり)
            cQuest.playBattleSE( MC_QuestDef.E_BATTLE_SE.V_BATTLE_WIN );    // ヴォイス
            ePhase = E_PHASE.END;
        }
        // 負けてしまいました
        else if( E_BATTLE_RESULT.LOSE == eResult )
        {
            // 演出
            cQuest.playTelop( MC_Telop.E_TELOP.BATTLE_LOSE, string.Empty );
            // A loss stops the BGM with 0 as the argument and waits in LOSE_TELOP before offering
            // a continue.
            Singleton<AudioMng>.getInstance.stopBGM( 0.0f );
            cQuest.playBattleSE( MC_QuestDef.E_BATTLE_SE.J_BATTLE_LOSE );
            ePhase = E_PHASE.LOSE_TELOP;
        }
    }

    /// <summary>
    /// カードセットをスキップします.
    /// </summary>
    public void skipCardSet( bool bTimeOver )
    {
        // No effect outside the card-setting phase or with no card set. When bTimeOver is true the
        // countdown animation is left unchanged.
        if( !isCardSetPhase() || 0 == listAtkCardId.Count ) {
            return;
        }

        // バトルアニメーション再生.
        if( !bTimeOver )
        {
            if( 1 == listAtkCardId.Count )
            {
                // 1枚だけなので途中
                cQuest.cBattleCountDown.setAnim( "CardSetHalfway" );
            }
            else
            {
                cQuest.cBattleCountDown.setAnim( "CardSet03" );
            }
        }

        // このターン攻撃に使用するカードの初期.
        cDeck.getCircleBonusPoint( listAtkCardId );

        // Mirrors the end of WAIT: it applies the circle bonus, plays the attack telop and stops
        // the circle, then hands over to ATTACK_TELOP.
        cQuest.playTelop( MC_Telop.E_TELOP.BATTLE_ATTACK, string.Empty );

        // サークルを停止しておきます
        cQuest.cCircle.stopBattleCircle();

        // スキップした時もここに入ってくる
        ePhase = E_PHASE.ATTACK_TELOP;
    }

    /// <summary>
    /// オート処理.
    /// </summary>
    public void autoCardSet()
    {
        // Refused in phases declared after JUDGEMENT.
        if( ePhase > E_PHASE.JUDGEMENT )
        {
            return;
        }

        // Toggles between 0 and 1: 0 becomes 1, and 1 becomes 2 % 2 = 0.
        eBattleMode         = (++eBattleMode) % 2;
    }

    /// <summary>
    /// リタイアしてしまった.
    /// </summary>
    public void retireGame()
    {
        // Ends the battle phase at once from any phase; END then only waits for the annihilation
        // effect.
        ePhase = E_PHASE.END;
        cQuest.endBattlePhase();
    }

    /// <summary>
    /// コンティニューします.
    /// </summary>
    public void continueGame()
    {
        // BACK_WAIT rechecks whether the party is alive, so if it is still not alive the loss
        // result is set again.
        ePhase = E_PHASE.BACK_WAIT;

        // 敵表示する.
        cQuest.goLayout.transform.Find("Battle_UI/Enemy").gameObject.SetActive( true );
        cQuest.saveLocalData_battle();
    }

    /// <summary>
    /// プレイヤースキルを発動.
    /// </summary>
    public bool usePlayerSkill()
    {
        // Refused only while a skill is already running; from any other phase it interrupts the
        // current step.
        if( ePhase == E_PHASE.PLAYER_SKILL ) {
            return false;
        }
        ePhase              = E_PHASE.PLAYER_SKILL;

        // Makes JUDGEMENT keep the cards out unless no enemy is alive, and makes BACK_WAIT return
        // to WAIT afterwards.
        bUseMagicalSkill = true;        // 魔法攻撃使用フラグ

        // スキルボタンを、発動できない状態にする
        cQuest.cQuestUI.goBattleSkillBtn.transform.GetComponent<Button>().interactable = false;

        return true;
    }

}
