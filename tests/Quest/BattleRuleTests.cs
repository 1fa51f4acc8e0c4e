using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// Inside a namespace, so that the program's BrireFen.WebApi tables come before the global tables of the same names.
namespace Tests;

using BrireFen.WebApi;

// The damage and skill rules a quest's battle rests on, on the program's local data of a fresh player folder.
public class BattleRuleTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "rules-" + Guid.NewGuid().ToString("N"));

    public BattleRuleTests()
    {
        Player.Reset();
        Player.DataPath = dir;
        CommonDataManager.Init();
        CommonDataManager.RemoveAllFileData();
    }

    // The local data folder is kept: the program binds it once per process.
    public void Dispose()
    {
        CommonDataManager.Init();
        CommonDataManager.RemoveAllFileData();
    }

    static SkillDetail Detail(EffectBaseParamater basis, double min, double max, bool percent = false, bool fixedValue = false, bool ignoreDefence = false) =>
        new SkillDetail(new L_TEMP_SKILL
        {
            SKILLTYPE = (int)SkillEffectType.NormalAttack, BASEPARAMATER = (int)basis, VALUERANGEMIN = min, VALUERANGEMAX = max, TARGETSETID = 0,
            ISPERCENTAGE = percent ? 1 : 0, ISFIXEDVALUE = fixedValue ? 1 : 0, ISIGNOREDEFENCE = ignoreDefence ? 1 : 0
        });

    static CastModel Cast(int atk, int def) => new CastModel(1, "card", 1, 100, 100, atk, def, 0, 0, 1, 0, 1, 0);

    [Fact]
    public void SkillValueTakesTheRateAndUpperAndIsHalvedInACombo()
    {
        var calc = new CastSkillCalc { MyBattleModel = new BattleModel { TempAttacker = Cast(200, 10) } };
        var byAttack = Detail(EffectBaseParamater.Attack, 110, 110, percent: true);
        byAttack.SkillUpper = 1.5f;
        Assert.Equal(330f, calc.CalcBaseValue(byAttack));
        // Without the percent flag the detail's range is no rate: a set value is its own base at 100%.
        Assert.Equal(40f, calc.CalcBaseValue(Detail(EffectBaseParamater.SetValue, 40, 40)));

        // A combo reruns the attacker's skill (none here) and leaves the calculator at half strength.
        calc.ExecuteCombo();
        Assert.Equal(20f, calc.CalcBaseValue(Detail(EffectBaseParamater.SetValue, 40, 40)));
    }

    [Fact]
    public void SkillDamageIsCutOnlyBelowTheTargetsDefence()
    {
        var calc = new CastSkillCalc { MyBattleModel = new BattleModel { TempAttacker = Cast(60, 10), TempTarget = Cast(10, 100) } };
        Assert.Equal(36, calc.CalcAttackDamage(Detail(EffectBaseParamater.SetValue, 0, 0, fixedValue: true), 60));
        Assert.Equal(60, calc.CalcAttackDamage(Detail(EffectBaseParamater.SetValue, 0, 0, fixedValue: true, ignoreDefence: true), 60));
        calc.MyBattleModel.TempTarget = Cast(10, 50);
        Assert.Equal(80, calc.CalcAttackDamage(Detail(EffectBaseParamater.SetValue, 0, 0, fixedValue: true), 80));
    }

    // Poison takes DOT_small percent of the current HP, rounded up, so a card on 5 HP still loses 1.
    [Fact]
    public void PoisonHurtsACardOnLowHp()
    {
        BattleConfig.DOT_small = 10;
        var cast = new CastModel(1, "card", 1, 5, 100, 10, 10, 0, 0, 1, 0, 1, 0) { TempBadStatus = CastModel.BadStatusType.Poison };
        Assert.True(cast.ProcessDOT());
        Assert.Equal(4, cast.HP);
    }

    [Fact]
    public void BattleSkillBaseIsThePartysTotal()
    {
        var calc = new BattleSkillCalc { MyBattleModel = new BattleModel(), SkillExecuter = new List<CastModel> { Cast(120, 30), Cast(80, 20), Cast(50, 10) } };
        Assert.Equal(250f, calc.CalcBaseValue(Detail(EffectBaseParamater.Attack, 0, 0)));
        Assert.Equal(60f, calc.CalcBaseValue(Detail(EffectBaseParamater.Defence, 0, 0)));
    }

    // A battle against one enemy of the given HP and defence, with the given normal-attack deflection and no criticals.
    static BattleModel OneEnemyBattle(int deflection, int hp, int def, out EnemyCastModel enemy)
    {
        BattleConfig.NormalAttackDeflection = deflection;
        BattleConfig.DefaultCriticalRatio = 0;
        var model = new BattleModel();
        model.BattleInit();
        enemy = new EnemyCastModel(new L_TEMP_ENEMY_DETAIL { ENEMYID = 1, HP = hp, HPMAX = hp, ATT = 10, DEF = def, COOLTIME = 1 }, new List<M_EFFECT>());
        model.EnemyCastList.Add(enemy);
        enemy.ReturnComponent = new GameObject("EnemyCast").AddComponent<CastComponent>().ReturnMe;
        return model;
    }

    [Fact]
    public void NormalAttackIsCutByAHigherDefenceOnly()
    {
        var model = OneEnemyBattle(0, 500, 100, out var enemy);
        model.TempAttacker = new PlayerCastModel(new L_TEMP_DECK { CARDID = 1, HP = 100, ATT = 80, DEF = 10, COOLTIME = 1, TEMPCOOLTIME = 0 }, new List<M_EFFECT>());

        Assert.True(model.Attack((detail, damage) => { }));
        Assert.Equal(500 - 64, enemy.HP);
        model.TempAttacker = new PlayerCastModel(new L_TEMP_DECK { CARDID = 2, HP = 100, ATT = 120, DEF = 10, COOLTIME = 1, TEMPCOOLTIME = 0 }, new List<M_EFFECT>());
        model.Attack((detail, damage) => { });
        Assert.Equal(500 - 64 - 120, enemy.HP);
    }

    // Each attack draws its own deflection (the default 10%), so twenty attacks made back to back deal many different amounts.
    [Fact]
    public void AttacksMadeBackToBackDrawTheirOwnDeflection()
    {
        var model = OneEnemyBattle(10, 100000000, 10, out var enemy);
        model.TempAttacker = new PlayerCastModel(new L_TEMP_DECK { CARDID = 1, HP = 100, ATT = 100000, DEF = 10, COOLTIME = 1, TEMPCOOLTIME = 0 }, new List<M_EFFECT>());

        var damages = new HashSet<int>();
        for (int i = 0; i < 20; i++)
        {
            int hp = enemy.HP;
            model.Attack((detail, damage) => { });
            damages.Add(hp - enemy.HP);
        }
        Assert.True(damages.Count > 10, damages.Count + " different amounts");
    }

    [Fact]
    public void AvatarSkillUppersMultiplyTheRowsOfTheSkillsEffectCode()
    {
        LocalDataController.SetData(new List<L_TEMP_SKILL_UPPER>
        {
            // Card skills (category 1): a multi-target attack is 271, for Miku's own type 1 and the shared type 41, not for Rin (2).
            new L_TEMP_SKILL_UPPER { TARGETTYPE = 1, SKILLCATEGORY = 1, EFFECTTYPE = (int)EffectParamater.BattleMultiAttack, TARGETAMOUNT = 3, UPPERVALUE = 1.2 },
            new L_TEMP_SKILL_UPPER { TARGETTYPE = 41, SKILLCATEGORY = 1, EFFECTTYPE = (int)EffectParamater.BattleMultiAttack, TARGETAMOUNT = 3, UPPERVALUE = 1.5 },
            new L_TEMP_SKILL_UPPER { TARGETTYPE = 2, SKILLCATEGORY = 1, EFFECTTYPE = (int)EffectParamater.BattleMultiAttack, TARGETAMOUNT = 3, UPPERVALUE = 3 },
            // Battle skills (category 2): a two-target serial attack is 222, whatever the target type.
            new L_TEMP_SKILL_UPPER { TARGETTYPE = 60, SKILLCATEGORY = 2, EFFECTTYPE = (int)EffectParamater.CastMultiSerialAttack, TARGETAMOUNT = 2, UPPERVALUE = 1.25 },
        });
        var calc = new AvatarSkillCalc();
        Assert.Equal(1.8f, calc.GetSkillUpper(CharacterType.Miku, 1, SkillEffectType.NormalAttack, EffectParamater.Attack, 3), 4);
        Assert.Equal(1.5f, calc.GetSkillUpper(CharacterType.Luka, 1, SkillEffectType.NormalAttack, EffectParamater.Attack, 3), 4);
        Assert.Equal(1f, calc.GetSkillUpper(CharacterType.Miku, 1, SkillEffectType.NormalAttack, EffectParamater.Attack, 1));
        Assert.Equal(1.25f, calc.GetBattleSkillUpper(2, SkillEffectType.SerialAttack, EffectParamater.Attack, 2), 4);
        Assert.Equal(1f, calc.GetBattleSkillUpper(2, SkillEffectType.SerialAttack, EffectParamater.Attack, 1));
    }
}
