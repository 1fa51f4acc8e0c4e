using System;

/// <summary>
/// メインデッキを変えるAPI (PvP, レイド) の共通部分: デッキIDを sKey で送り, 応答の sKey のメインデッキIDを
/// setMainDeckId に渡す.
/// </summary>
public abstract class ChangeMainDeckApiBase : MC_UserApiBase
{
	private string sKey;
	private Action<int> setMainDeckId;

	protected ChangeMainDeckApiBase(string sDir, string sKey, int nDeckId, Action<int> setMainDeckId, OnSuccess onSuccess)
		: base(sDir, onSuccess)
	{
		this.sKey = sKey;
		this.setMainDeckId = setMainDeckId;
		wwwUnit.addParam(sKey, nDeckId);
	}

	protected override void readAnswer()
	{
		setMainDeckId(Convert.ToInt32(dicJson[sKey]));
	}
}
