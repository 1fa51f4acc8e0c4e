/// <summary>
/// Holds one status record of ten int properties: the constructor sets all of them to 0 except
/// TURN, and copy overwrites all ten from another L_TEMP_STATUS.
/// </summary>
public class L_TEMP_STATUS : DB_TableBase
{
	public int ID { get; set; }
	public int HP { get; set; }
	public int HP_TOTAL { get; set; }
	public int IS_PLAYING { get; set; }
	public int IS_CLEAR { get; set; }
	public int POINT_X { get; set; }
	public int POINT_Y { get; set; }
	public int CONTINUE_COUNT { get; set; }
	public int QUEST_START_FLAG { get; set; }
	public int TURN { get; set; }

	public L_TEMP_STATUS ()
	{
		this.ID = 0;
		this.HP = 0;
		this.HP_TOTAL = 0;
		this.IS_PLAYING = 0;
		this.IS_CLEAR = 0;
		this.POINT_X = 0;
		this.POINT_Y = 0;
		this.CONTINUE_COUNT = 0;
		this.QUEST_START_FLAG = 0;
		// TURN starts at 1, so a fresh status reads TURN 1 while every other counter and flag
		// reads 0.
		this.TURN = 1;
	}

	public override void copy (object objParam)
	{
		L_TEMP_STATUS p1 = (L_TEMP_STATUS)objParam;
		this.ID = p1.ID;
		this.HP = p1.HP;
		this.HP_TOTAL = p1.HP_TOTAL;
		this.IS_PLAYING = p1.IS_PLAYING;
		this.IS_CLEAR = p1.IS_CLEAR;
		this.POINT_X = p1.POINT_X;
		this.POINT_Y = p1.POINT_Y;
		this.CONTINUE_COUNT = p1.CONTINUE_COUNT;
		this.QUEST_START_FLAG = p1.QUEST_START_FLAG;
		this.TURN = p1.TURN;
	}
}
