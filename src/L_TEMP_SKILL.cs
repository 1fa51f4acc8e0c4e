/// <summary>
/// Holds one skill record of twenty-four properties mixing float, int and string columns. The
/// constructor fills defaults, mostly zero or empty, and copy overwrites all twenty-four from
/// another L_TEMP_SKILL. Both methods list the same properties, so a new column has to be added to
/// both for it to survive a copy.
/// </summary>
public class L_TEMP_SKILL : DB_TableBase
{
	/// <summary>
	/// SKILL_ID and SKILL_LV are float and SKILL_GROWTH_ID is a string here, whereas
	/// L_TEMP_SKILL_FLOOR stores the same-named columns as int, so moving values between the two
	/// types needs an explicit conversion.
	/// </summary>
	public float SKILL_ID { get; set; }
	public int SKILL_DETAIL_ID { get; set; }
	public string SKILL_GROWTH_ID { get; set; }
	public float SKILL_LV { get; set; }
	public string SKILL_NAME { get; set; }
	public string SKILL_EXPLAIN { get; set; }
	public string EFFECT_ID { get; set; }
	public int SKILL_TYPE { get; set; }
	public int TARGET_SET_ID { get; set; }
	public int TARGET_AMOUNT_TYPE { get; set; }
	public int TARGET_PARAMATER { get; set; }
	public int IS_CONTINUOUS { get; set; }
	public int BASE_PARAMATER { get; set; }
	public int IS_IGNORE_DEFENCE { get; set; }
	public int IS_FIXED_VALUE { get; set; }
	public int IS_PERCENTAGE { get; set; }
	public int SKILL_ORDER { get; set; }
	public float VALUE_RANGE_MIN { get; set; }
	public float VALUE_RANGE_MAX { get; set; }
	public string DURATION { get; set; }
	public string FREQUENCY { get; set; }
	public string NORMALIZE_PROBABILITY { get; set; }
	public float UPPER_VALUE { get; set; }
	public int ATTRIBUTE_TYPE { get; set; }
	
	public L_TEMP_SKILL ()
	{
		this.SKILL_ID = 0f;
		this.SKILL_DETAIL_ID = 0;
		this.SKILL_GROWTH_ID = string.Empty;
		this.SKILL_LV = 0f;
		this.SKILL_NAME = string.Empty;
		this.SKILL_EXPLAIN = string.Empty;
		this.EFFECT_ID = string.Empty;
		this.SKILL_TYPE = 0;
		this.TARGET_SET_ID = 0;
		this.TARGET_AMOUNT_TYPE = 0;
		this.TARGET_PARAMATER = 0;
		this.IS_CONTINUOUS = 0;
		this.BASE_PARAMATER = 0;
		this.IS_IGNORE_DEFENCE = 0;
		this.IS_FIXED_VALUE = 0;
		this.IS_PERCENTAGE = 0;
		this.SKILL_ORDER = 0;
		this.VALUE_RANGE_MIN = 0f;
		this.VALUE_RANGE_MAX = 0f;
		this.DURATION = string.Empty;
		this.FREQUENCY = string.Empty;
		this.NORMALIZE_PROBABILITY = string.Empty;
		// UPPER_VALUE starts at 1 and ATTRIBUTE_TYPE at -1, unlike the zero defaults around them,
		// so an untouched instance does not carry 0 in these two.
		this.UPPER_VALUE = 1f;
		this.ATTRIBUTE_TYPE = -1;
	}

	public override void copy (object objParam)
	{
		// A wrong argument type throws InvalidCastException here, before any property is written,
		// so the target is left unchanged.
		L_TEMP_SKILL p1 = (L_TEMP_SKILL)objParam;

		this.SKILL_ID = p1.SKILL_ID;
		this.SKILL_DETAIL_ID = p1.SKILL_DETAIL_ID;
		this.SKILL_GROWTH_ID = p1.SKILL_GROWTH_ID;
		this.SKILL_LV = p1.SKILL_LV;
		this.SKILL_NAME = p1.SKILL_NAME;
		this.SKILL_EXPLAIN = p1.SKILL_EXPLAIN;
		this.EFFECT_ID = p1.EFFECT_ID;
		this.SKILL_TYPE = p1.SKILL_TYPE;
		this.TARGET_SET_ID = p1.TARGET_SET_ID;
		this.TARGET_AMOUNT_TYPE = p1.TARGET_AMOUNT_TYPE;
		this.TARGET_PARAMATER = p1.TARGET_PARAMATER;
		this.IS_CONTINUOUS = p1.IS_CONTINUOUS;
		this.BASE_PARAMATER = p1.BASE_PARAMATER;
		this.IS_IGNORE_DEFENCE = p1.IS_IGNORE_DEFENCE;
		this.IS_FIXED_VALUE = p1.IS_FIXED_VALUE;
		this.IS_PERCENTAGE = p1.IS_PERCENTAGE;
		this.SKILL_ORDER = p1.SKILL_ORDER;
		this.VALUE_RANGE_MIN = p1.VALUE_RANGE_MIN;
		this.VALUE_RANGE_MAX = p1.VALUE_RANGE_MAX;
		this.DURATION = p1.DURATION;
		this.FREQUENCY = p1.FREQUENCY;
		this.NORMALIZE_PROBABILITY = p1.NORMALIZE_PROBABILITY;
		this.UPPER_VALUE = p1.UPPER_VALUE;
		this.ATTRIBUTE_TYPE = p1.ATTRIBUTE_TYPE;
	}

}
