/*
 * Holds the battle tuning values in one class with no methods: resource folder names, party and
 * gauge limits, effect and sound-effect names, UI and damage-text colors, bonus amounts, attack
 * ratios, poison damage and debuff chances. The const members are fixed when compiled, while the
 * static int fields and the array can be changed at run time, and every reader then sees the
 * change.
 */
using UnityEngine;

public class BattleConfig {
	/// <summary>
	/// Const strings are copied into calling code when it is compiled, so after a change every
	/// assembly that uses them must be rebuilt.
	/// </summary>
	public const string UIPath 			= "Battle_UIParts"; 	    // Main Battle UI Prefab
	public const string PrefabsPath		= "Battle_Prefabs";			// Battle Prefab

	public const int PlayerAttackerCount = 3;			// Attack Limitation
	public const int PlayerDefaultDeckCount = 10;		// Initialize Content (ポイントアサインの実体化(下記２項目なしでも))
	public const int RequiredCoin = 1;					// Let's Go Battle 
	public const int GaugeMaximamLevel = 8;				// SkillPoint Stack
	public const float GaugeBasicSpeed = 0.7f;			// SkillPoint AutoStackSpeed

	public const int BonusCount = 5;					// BonusItem count
	public const string PlayerAttackEffect = "PlayerNormal";
	public const string EnemyAttackEffect = "EnemyNormal";
	public const string AddSkillPointEffect = "SkillPoint";
	public const string AddHealBonusEffect = "SkillPointHeal";
	public const string AddATKBonusEffect = "SkillPointBuff";
	public const string PosionEffect = "Damage_Poison";

	public const string SE_Miss 			= "se_miss";
	public const string SE_Heal 			= "se_heal";
	public const string SE_CoolTime 		= "se_cooltime";
	public const string PlayerSE_Damage_Minor 	= "se_hit_player_normal";
	public const string PlayerSE_Damage_Middle 	= "se_hit_player_strong"; 
	public const string PlayerSE_Damage_Serious = "se_hit_player_hevy";
	public const string EnemySE_Damage_Minor 	= "se_hit_enemy_normal";
	public const string EnemySE_Damage_Middle 	= "se_hit_enemy_strong";
	public const string EnemySE_Damage_Serious 	= "se_hit_enemy_hevy";

	// UIColors
	public static readonly Color Color_Miku	= new Color( 0.4f, 1.0f, 0.84f, 1.0f );
	/// <summary>
	/// Rin, Len and RinLen use the same yellow value, so changing one of them does not change the
	/// others.
	/// </summary>
	public static readonly Color Color_Rin	= new Color( 1.0f, 1.0f, 0.32f, 1.0f );
	public static readonly Color Color_Len	= new Color( 1.0f, 1.0f, 0.32f, 1.0f );
	public static readonly Color Color_RinLen	= new Color( 1.0f, 1.0f, 0.32f, 1.0f );
	public static readonly Color Color_Luka	= new Color( 1.0f, 0.5f, 0.89f, 1.0f );
	public static readonly Color Color_Kaito	= new Color( 0.0f, 0.32f, 1.0f, 1.0f );
	public static readonly Color Color_Meiko	= new Color( 1.0f, 0.0f, 0.32f, 1.0f );
	public static readonly Color Color_Unit	= new Color( 0.75f, 0.0f, 1.0f, 1.0f );
	public static readonly Color Color_All	= new Color( 1.0f, 1.0f, 1.0f, 1.0f );

	// Effects
	public static readonly string[] GaugeEffectPrefs = {
		"Note_S", "Note_M", "Note_L",
		"Heart_S", "Heart_M", "Heart_L",
		"Star_S", "Star_M", "Star_L",
		"GaugeEffect_S","GaugeEffect_SS",
		"TrailGauge_PERFECT","TrailGauge_NICE","TrailGauge_OK",
	};

	// AttackEffects
	public static readonly Color Color_Damage_Top	= new Color( 1.0f, 0.9f, 0.0f, 1.0f );
	/// <summary>
	/// Each Top color has a matching Bottom color for damage, miss and cooltime text, so keep the
	/// pairs together when retuning.
	/// </summary>
	public static readonly Color Color_Damage_Bottom= new Color( 1.0f, 0.2f, 0.0f, 1.0f );
	public static readonly Color Color_Miss_Top		= new Color( 1.0f, 1.0f, 1.0f, 1.0f );
	public static readonly Color Color_Miss_Bottom	= new Color( 0.68f, 0.0f, 0.75f, 1.0f );
	public static readonly Color Color_Cooltime_Top		= new Color( 0.0f, 0.25f, 1.0f, 1.0f );
	public static readonly Color Color_Cooltime_Bottom	= new Color( 0.75f, 0.0f, 0.5f, 1.0f );
	
	// BonusVolumes
	public static int QuickBonus 		= 03;
	/// <summary>
	/// Unlike the consts above, these fields are neither const nor readonly, so any code can
	/// overwrite them, and the new value stays for every later reader.
	/// </summary>
	public static int QuickBonusValue 	= 30;
	public static int CharacterBonusValue = 50;
	public static int ComboBonusValue 	= 100;
	public static int PerfectBonusValue 	= 10;
	
	public static int AddSkillPoint_Min = 50;
	public static int AddSkillPoint_Max	= 100;
	/// <summary>
	/// The boost range includes negative values, from -50 to 50, so a boost may lower a status as
	/// well as raise it.
	/// </summary>
	public static int StatusBoost_Min	= -50;
	public static int StatusBoost_Max	= 50;
	/// <summary>
	/// The array has three entries, at indexes 0 to 2, and its elements can be reassigned in place.
	/// </summary>
	public static int[] BonusVolumeValue= { 10, 20, 30 };
	
	// Battle Attack Ratio
	public static int DefaultCriticalRatio 	= 0; // 0/1000
	public static int DefaultHitRatio 		= 100; // 0/1000 => 4 * Accuracy / Defence
	public static int NormalAttackDeflection = 10; // % * (ATK-DEF)
	public	static int SkillAttackDeflection = 15; // % * (ATK-DEF)
	public static int DamageRange_Minor 	= 1; // 0/300 < Minor < middle/GaugeSplit
	/// <summary>
	/// The three damage thresholds rise as 1, 801 and 1501, and changing one may break that order.
	/// </summary>
	public static int DamageRange_Middle 	= 801; // 0/300 < Minor < middle/GaugeSplit
	public static int DamageRange_Serious 	= 1501; // 0/300 < Minor < middle/GaugeSplit

	// PosionAttack Ratio
	public static int DOT_small   =  10;
	/// <summary>
	/// Poison values rise as 10, 20 and 25.
	/// </summary>
	public static int DOT_middle  =  20;
	public static int DOT_large   =  25;

	// Attack Debuffs
	public static int AttackJammer_HitRatio = 50;
}
