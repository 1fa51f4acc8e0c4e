/*
 * Holds the shared request and reply handling for the PvP and raid deck edits. A subclass picks
 * the directory and the deck and status row types, then calls one of two constructors: a single
 * swap with the before and after deck, order and card, or a whole deck as one id list. The reply
 * is stored in MC_GameData, with each type's own name as its JSON key, and STATUS goes to
 * MC_Config.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// デッキを組み替えるAPI (PvP, レイド) の共通部分. 1枚の入れ替えは組み替える前と後の
/// デッキ・順番・カード (外すだけなら後は -1), まとめての設定はデッキと並べたカードIDを送る.
/// 応答のデッキ (TDeck) とその合計 (TStatus) を MC_GameData に置き, 結果のコード (0 成功, 100 コスト超過)
/// を MC_Config.STATUS に置く. 端末への保存は呼び出し元がする.
/// </summary>
public abstract class SetUserDeckApiBase<TDeck, TStatus> : MC_UserApiBase where TDeck : new() where TStatus : new()
{
	protected SetUserDeckApiBase(string sDir, int nBeforeDeckId, int nBeforeDeckOrder, int nBeforeCardId, int nAfterDeckId, int nAfterDeckOrder, int nAfterCardId, OnSuccess onSuccess)
		: base(sDir, onSuccess)
	{
		wwwUnit.addParam("BEFORE_DECK_ID", nBeforeDeckId);
		wwwUnit.addParam("BEFORE_DECK_ORDER", nBeforeDeckOrder);
		wwwUnit.addParam("BEFORE_U_CARD_ID", nBeforeCardId);
		wwwUnit.addParam("AFTER_DECK_ID", nAfterDeckId);
		wwwUnit.addParam("AFTER_DECK_ORDER", nAfterDeckOrder);
		wwwUnit.addParam("AFTER_U_CARD_ID", nAfterCardId);
	}

	protected SetUserDeckApiBase(string sDir, int nDeckId, List<int> listCardId, OnSuccess onSuccess)
		: base(sDir, onSuccess)
	{
		wwwUnit.addParam("DECK_ID", nDeckId);
		wwwUnit.addParam("CARD_ID_LIST", listCardId);
	}

	protected override void readAnswer()
	{
		// The key comes from the type name, so TDeck = U_PVP_DECK reads dicJson["U_PVP_DECK"].
		Singleton<MC_GameData>.getInstance.setParams<TDeck>((Dictionary<string, object>)dicJson[typeof(TDeck).Name]);
		Singleton<MC_GameData>.getInstance.setParams<TStatus>((Dictionary<string, object>)dicJson[typeof(TStatus).Name]);
		Singleton<MC_Config>.getInstance.STATUS = Convert.ToInt32(dicJson["STATUS"]);
	}
}
