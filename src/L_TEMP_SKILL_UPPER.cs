/// <summary>
/// Holds one skill-upper record of four int keys and a float UPPER_VALUE: the constructor sets the
/// four ints to -1 and UPPER_VALUE to 0, and copy overwrites all five from another
/// L_TEMP_SKILL_UPPER.
/// </summary>
public class L_TEMP_SKILL_UPPER : DB_TableBase
{
	public int TARGET_TYPE { get; set; }
	public int SKILL_CATEGORY { get; set; }
	public int EFFECT_TYPE { get; set; }
	public int TARGET_AMOUNT { get; set; }
	public float UPPER_VALUE { get; set; }

	public L_TEMP_SKILL_UPPER ()
	{
		this.TARGET_TYPE = -1;
		this.SKILL_CATEGORY = -1;
		this.EFFECT_TYPE = -1;
		this.TARGET_AMOUNT = -1;
		this.UPPER_VALUE = 0f;
	}

	public override void copy (object objParam)
	{
		L_TEMP_SKILL_UPPER p1 = (L_TEMP_SKILL_UPPER)objParam;
		this.TARGET_TYPE = p1.TARGET_TYPE;
		this.SKILL_CATEGORY = p1.SKILL_CATEGORY;
		this.EFFECT_TYPE = p1.EFFECT_TYPE;
		this.TARGET_AMOUNT = p1.TARGET_AMOUNT;
		this.UPPER_VALUE = p1.UPPER_VALUE;
	}
}
