/*
 * Value type bundling four part ids with their four ranks and one L_FRIEND record from
 * BrireFen.WebApi.
 */
using BrireFen.WebApi;

public struct AvatarParts
{
	public int HairId;

	public int ClotheId;

	public int LeftId;

	public int RightId;

	public int HairRank;

	public int ClotheRank;

	public int LeftRank;

	public int RightRank;

	public BrireFen.WebApi.L_FRIEND LFRIEND;
}
