/*
 * Carries the mission id and type id that the Try button handler reads from the pressed button.
 */
using BrireFen;

public class MissionTryItemInfoComponent : ArcMonoBehaviour
{
	public int missionId;
	public int missionTypeId;
}
