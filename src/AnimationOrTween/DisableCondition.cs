/*
 * DisableAfterReverse is -1, DoNotDisable 0 and DisableAfterForward 1, the same signs as
 * Direction's Reverse and Forward.
 */
namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward,
	}
}
