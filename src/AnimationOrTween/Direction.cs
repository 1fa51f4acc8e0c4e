/*
 * Direction values run Reverse -1, Toggle 0, Forward 1, so the sign gives the direction.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle,
		Forward,
	}
}
