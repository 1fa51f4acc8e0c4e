/*
 * Builds a battle cast entry for an enemy from a temporary enemy detail row. The core stats and
 * skill go to the CastModel base, and the placement, reward and asset fields are copied onto this
 * class. The matching drop rows are then loaded from local data.
 */
using BrireFen.WebApi;
using System.Collections.Generic;

public class EnemyCastModel : CastModel
{
    public EnemyCastModel(BrireFen.WebApi.L_TEMP_ENEMY_DETAIL enemyData, List<BrireFen.WebApi.M_EFFECT> mEffect)
        : base(enemyData.ENEMYID, enemyData.ENEMYNAME, 0, enemyData.HP, enemyData.HPMAX, enemyData.ATT, enemyData.DEF, enemyData.COOLTIME, enemyData.SKILLID, 1, 999, 0, 1)
    {
        this.CoolTime = enemyData.COOLTIME;
        this.Target = new List<BattleModel.TargetType>();
        // The enemy's target list holds a single entry, PlayerAttacker.
        this.Target.Add(BattleModel.TargetType.PlayerAttacker);
        this.AttackEffect = mEffect;

        this.SkillSEName = enemyData.SKILLSE;

        this.Position = enemyData.APPEARPOSITION;
        this.Size = enemyData.SIZE;
        this.DropID = enemyData.DROPID;
        this.GP = enemyData.GP;
        this.EXP = enemyData.EXP;
        this.AssetPath = enemyData.ASSETPATH;
        this.AssetName = enemyData.ASSETNAME;
        // This call must stay after DropID is assigned, because the drop query filters on it.
        this.GetDropList();
    }

    /// <summary>
    /// The constructor never sets IsBoss, so it stays false until a caller assigns it.
    /// </summary>
    public bool IsBoss { get; set; }
    public int Size { get; set; }
    public int Position { get; set; }
    public int DropID { get; set; }
    public string AssetPath { get; set; }
    public string AssetName { get; set; }
    public List<BrireFen.WebApi.L_TEMP_ENEMY_DROP> DropList { get; set; }

    public int GP { get; set; }
    public int EXP { get; set; }

    /// <summary>
    /// ドロップリストの取得
    /// </summary>
    private void GetDropList()
    {
        SqlCondition condition = new SqlCondition();
        condition.Where("ID", this.DropID);
        var list = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_ENEMY_DROP>(condition);
        // DropList is never null after construction; it is an empty list when no drop rows match.
        this.DropList = list != null ? list : new List<BrireFen.WebApi.L_TEMP_ENEMY_DROP>();
    }
}
