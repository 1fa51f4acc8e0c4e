using System.Collections.Generic;

/// <summary>
/// カードの限界突破: 合成と同じ送り方と応答 (MixUserCardAPI) で, 送り先だけが違う
/// </summary>
public class LimitBreakUserCardAPI : MixUserCardAPI
{
	public LimitBreakUserCardAPI(int nMixCardId, List<int> listCardId, List<string> listItem, OnSuccess onSuccess)
		: base(nMixCardId, listCardId, listItem, onSuccess)
	{
	}
}
