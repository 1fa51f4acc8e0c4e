/*
 * Builds the gacha confirmation or shortage dialog. It loads the Win_Gacha prefab through the
 * window manager and picks the body text and button labels by dialog type. It also hides whichever
 * of the 1Button, 2Button and 3Button objects that layout does not use. Branches read the user's
 * stones, yell points, event points, voltage points or ticket counts; for stone-paid draws they
 * split the cost between free and purchased stones to show balances before and after the draw. The
 * chosen draw count is left in the shared fields howmanyYouCanGacha and nGachaTimes instead of
 * being returned. The labels and dialog type then go to setTextToLabelAndEventToButtons, and only
 * after that are the title and body texts written.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GachaDetail : PageBase
{
	/// <summary>
	/// userStatus and mGachaEvent are dereferenced on every path that passes the first check, so
	/// neither may be null; uEventPoint may be null and then counts as zero event points. type
	/// selects one switch case, and any value without its own case falls into the normal yell-point
	/// layout.
	/// </summary>
	public void ShowGachaDetailWindow(DialogType type, L_GACHA_LIST mGachaEvent, U_STATUS userStatus, U_EVENT_POINT uEventPoint)
	{
		// If the window manager reports a window already being drawn, the call returns before any
		// field is touched. In that case no prefab is loaded and howmanyYouCanGacha keeps its old
		// value.
		if (Singleton<MC_WindowMng>.getInstance.isDrawWindow())
		{
			return;
		}
		// These stay empty unless a branch fills them. An event gacha with no event point record
		// therefore prints its cost and possession with no point name before the numbers.
		string eventPointName = string.Empty;
		string bodyText = string.Empty;
		string firstButtonText = string.Empty;
		string secondButtonText = string.Empty;
		string thirdButtonText = string.Empty;
		// Reset before the switch, so any case that does not assign a count leaves it at 0 rather
		// than at the previous dialog's value.
		howmanyYouCanGacha = 0;
		// Default balance is all stones. For example, 120 purchased plus 80 free gives 200, and
		// the stone dialogs print that as the held amount.
		int haveAmount = userStatus.PURCHASE_STONE + userStatus.FREE_STONE;
		GameObject gachaWindow;
		// A non-zero USE_EVENT_POINT_ID means the gacha is paid in event points, so the held
		// amount is replaced by the event point total.
		if (mGachaEvent.USE_EVENT_POINT_ID != 0)
		{
			if (uEventPoint != null)
			{
				haveAmount = uEventPoint.TOTAL;
				eventPointName = uEventPoint.EVENT_POINT_NAME;
			}
			else
			{
				// No event point record while the gacha needs one is treated as holding nothing,
				// which drives the ten-time event count below to 0.
				haveAmount = 0;
			}
		}
		// Scratch values for the free/purchased stone split. Each paid branch resets them before
		// use, so nothing carries over between cases.
		int freeStone = 0;
		int purchaseStone = 0;
		int freeStoneValue = 0;
		int purchaseStoneValue = 0;
		int payValue = 0;
		// Loads Win_Gacha from Graphics/Common/Prefab/ in CHANGE mode with an empty parameter
		// dictionary. The next line finds the instance by name, so the load must have put an
		// object named Win_Gacha into the scene by then.
		int prefabResult = Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_Gacha", "Graphics/Common/Prefab/", new Dictionary<string, string>(), null, null, null, null);
		// GameObject.Find returns null when no active object has this name, and the transform
		// lookups below would then throw.
		gachaWindow = GameObject.Find("Win_Gacha").gameObject;
		// Two-choice layouts hide 1Button and 3Button. One-choice notices hide 2Button and 3Button
		// and put their only label in secondButtonText. The object that is still active and the
		// three texts are all passed to setTextToLabelAndEventToButtons after the switch.
		switch (type)
		{
		// Shares its body with default, so an unlisted dialog type is shown as a normal yell-point
		// gacha.
		case DialogType.NormalGachaEnough:
		default:
			yellPointYouHave = userStatus.YELL_POINT;
			// Integer division floors the result: 2500 yell points at 200 each gives 12, which the
			// cap below turns into 10. A SINGLE_PAY_VALUE of 0 would throw DivideByZeroException
			// here.
			howmanyYouCanGacha = yellPointYouHave / mGachaEvent.SINGLE_PAY_VALUE;
			if (howmanyYouCanGacha > 10)
			{
				howmanyYouCanGacha = 10;
			}
			// nGachaTimes mirrors the capped count, so both fields agree when the dialog opens.
			nGachaTimes = howmanyYouCanGacha;
			// Exactly one affordable draw gets the single roll button. Any other count, including
			// 0, takes the layout that offers both a single roll and an N-times roll labelled with
			// the count.
			if (howmanyYouCanGacha == 1)
			{
				gachaWindow.transform.Find("1Button").gameObject.SetActive(false);
				gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
				// Body lines are: the gacha description, the cost of one draw in yell points, and
				// the yell points held.
				bodyText = mGachaEvent.SINGLE_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("YellPoint", mGachaEvent.SINGLE_PAY_VALUE.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + Singleton<MC_CommonText>.getInstance.Get("YellPoint", userStatus.YELL_POINT.ToString());
				firstButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
				secondButtonText = null;
				thirdButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollGacha");
			}
			else
			{
				gachaWindow.transform.Find("1Button").gameObject.SetActive(false);
				gachaWindow.transform.Find("2Button").gameObject.SetActive(false);
				bodyText = mGachaEvent.SINGLE_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("YellPoint", mGachaEvent.SINGLE_PAY_VALUE.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + Singleton<MC_CommonText>.getInstance.Get("YellPoint", userStatus.YELL_POINT.ToString());
				firstButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
				secondButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollGacha");
				// The count is formatted into the continuous-roll label, so the button shows the
				// capped number (at most 10).
				thirdButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollGacha_continiouslyNtim", howmanyYouCanGacha.ToString());
			}
			break;
		// The yell gacha always offers a single draw, whatever the balance.
		case DialogType.YellGachaEnough:
			yellPointYouHave = userStatus.YELL_POINT;
			howmanyYouCanGacha = 1;
			nGachaTimes = howmanyYouCanGacha;
			gachaWindow.transform.Find("1Button").gameObject.SetActive(false);
			gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
			bodyText = mGachaEvent.SINGLE_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("YellPoint", mGachaEvent.SINGLE_PAY_VALUE.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + Singleton<MC_CommonText>.getInstance.Get("YellPoint", userStatus.YELL_POINT.ToString());
			firstButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
			secondButtonText = null;
			thirdButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollGacha");
			break;
		case DialogType.TenTimeYellGachaEnough:
			yellPointYouHave = userStatus.YELL_POINT;
			// Same floor-and-cap rule as the normal case, e.g. 900 points at 200 each gives 4
			// draws.
			howmanyYouCanGacha = yellPointYouHave / mGachaEvent.SINGLE_PAY_VALUE;
			if (howmanyYouCanGacha > 10)
			{
				howmanyYouCanGacha = 10;
			}
			nGachaTimes = howmanyYouCanGacha;
			gachaWindow.transform.Find("1Button").gameObject.SetActive(false);
			gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
			// Unlike the single cases, the cost line shows the total for all draws: 200 times 4
			// prints 800 yell points.
			bodyText = mGachaEvent.SINGLE_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("YellPoint", (mGachaEvent.SINGLE_PAY_VALUE * howmanyYouCanGacha).ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + Singleton<MC_CommonText>.getInstance.Get("YellPoint", userStatus.YELL_POINT.ToString());
			firstButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
			secondButtonText = null;
			thirdButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollGacha_continiouslyNtim", howmanyYouCanGacha.ToString());
			break;
		// Rare gacha, single draw. Priority runs from free draws, to exhausted free-only gachas,
		// to tickets, and then to stones; a rank ticket can override the stone and ticket texts at
		// the end.
		case DialogType.RareGachaEnough:
			howmanyYouCanGacha = 1;
			nGachaTimes = howmanyYouCanGacha;
			// Remaining free draws win outright. The break inside this block leaves the switch at
			// once, so the common labels and the rank-ticket override below never apply to a free
			// draw.
			if (mGachaEvent.FREE_EXEC_CNT > 0)
			{
				gachaWindow.transform.Find("1Button").gameObject.SetActive(false);
				gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
				bodyText = mGachaEvent.SINGLE_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("LeftFreeGacha") + mGachaEvent.FREE_EXEC_CNT + Singleton<MC_CommonText>.getInstance.Get("Gacha_DrawFree");
				firstButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
				secondButtonText = null;
				thirdButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollGacha");
				break;
			}
			// A free-limited gacha with no free draws left shows a one-button notice saying no
			// free count remains.
			if (mGachaEvent.FREE_LIMIT_CNT > 0)
			{
				gachaWindow.transform.Find("2Button").gameObject.SetActive(false);
				gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
				bodyText = mGachaEvent.SINGLE_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_YouDontHaveFreeCount");
				firstButtonText = null;
				secondButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
				thirdButtonText = null;
			}
			else
			{
				gachaWindow.transform.Find("1Button").gameObject.SetActive(false);
				gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
				// The general gacha ticket is offered only for a stone-priced gacha with
				// RANK_MAX_TYPE 0, no purchase-only flag on either the page or the gacha, and at
				// least one ticket held. In that case the body shows one ticket as the cost and
				// the tickets held.
				if (Singleton<MC_GameMaster>.getInstance.nGachaTicketCount > 0 && mGachaEvent.SINGLE_PAY_VALUE != 0 && mGachaEvent.RANK_MAX_TYPE == 0 && nPurchaseFlag == 0 && mGachaEvent.PURCHASE_TYPE == 0)
				{
					bodyText = mGachaEvent.SINGLE_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("GachaTicketTitle") + "1" + Singleton<MC_CommonText>.getInstance.Get("Unit_Per") + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + Singleton<MC_CommonText>.getInstance.Get("GachaTicketTitle") + Singleton<MC_GameMaster>.getInstance.nGachaTicketCount + Singleton<MC_CommonText>.getInstance.Get("Unit_Per");
				}
				else
				{
					// Stone split for a mixed-currency draw: free stones are spent first and
					// purchased stones cover the rest.
					freeStone = userStatus.FREE_STONE;
					purchaseStone = userStatus.PURCHASE_STONE;
					freeStoneValue = 0;
					purchaseStoneValue = 0;
					payValue = 0;
					// With a cost of 50 and 30 free stones, purchaseStoneValue is 20 and
					// freeStoneValue is 30. With 80 free stones, freeStoneValue is 50 and no
					// purchased stones are used.
					if (freeStone < mGachaEvent.SINGLE_PAY_VALUE)
					{
						purchaseStoneValue = mGachaEvent.SINGLE_PAY_VALUE - freeStone;
						freeStoneValue = mGachaEvent.SINGLE_PAY_VALUE - purchaseStoneValue;
					}
					else
					{
						freeStoneValue = mGachaEvent.SINGLE_PAY_VALUE;
					}
					// Baseline price. The purchase-only block below may replace it with
					// PURCHASE_SINGLE_PAY_VALUE.
					payValue = mGachaEvent.SINGLE_PAY_VALUE;
					// Purchase-only pricing. Here purchaseStoneValue becomes the purchased stones
					// left after paying, not the amount spent. When both flags are set the
					// nPurchaseFlag check runs second, so its price wins: 500 purchased at a
					// purchase price of 300 leaves 200.
					if (mGachaEvent.PURCHASE_TYPE == 1 || nPurchaseFlag == 1)
					{
						if (mGachaEvent.PURCHASE_TYPE == 1)
						{
							purchaseStoneValue = userStatus.PURCHASE_STONE - mGachaEvent.SINGLE_PAY_VALUE;
							payValue = mGachaEvent.SINGLE_PAY_VALUE;
						}
						if (nPurchaseFlag == 1)
						{
							purchaseStoneValue = userStatus.PURCHASE_STONE - mGachaEvent.PURCHASE_SINGLE_PAY_VALUE;
							payValue = mGachaEvent.PURCHASE_SINGLE_PAY_VALUE;
						}
						// The after-draw lines subtract payValue from the combined total and show
						// free stones unchanged, since only purchased stones pay here.
						bodyText = mGachaEvent.SINGLE_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("Stone") + payValue + Singleton<MC_CommonText>.getInstance.Get("Unit_Per") + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinHaveText", haveAmount.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinPurchaseText", userStatus.PURCHASE_STONE.ToString(), userStatus.FREE_STONE.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinHaveAfterText", (haveAmount - payValue).ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinPurchaseText", purchaseStoneValue.ToString(), userStatus.FREE_STONE.ToString());
					}
					else
					{
						// Mixed payment adds the GachaPurchaseCoinText line and shows each balance
						// minus its share of the split, e.g. 120/30 becomes 100/0 for a cost of
						// 50.
						bodyText = mGachaEvent.SINGLE_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("Stone") + payValue + Singleton<MC_CommonText>.getInstance.Get("Unit_Per") + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaPurchaseCoinText") + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinHaveText", haveAmount.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinPurchaseText", userStatus.PURCHASE_STONE.ToString(), userStatus.FREE_STONE.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinHaveAfterText", (haveAmount - payValue).ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinPurchaseText", (userStatus.PURCHASE_STONE - purchaseStoneValue).ToString(), (userStatus.FREE_STONE - freeStoneValue).ToString());
					}
				}
			}
			// Both the free-limit notice and the paid path end here, so both leave with Cancel and
			// RollGacha as their first and third labels.
			firstButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
			secondButtonText = null;
			thirdButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollGacha");
			// A held rank ticket for a gacha that names TICKET_ITEM_ID takes precedence. It runs
			// after the other texts are built, so its body and labels replace them.
			if (Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount > 0 && mGachaEvent.TICKET_ITEM_ID != 0)
			{
				bodyText = mGachaEvent.SINGLE_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("GachaTicketTitle") + "1" + Singleton<MC_CommonText>.getInstance.Get("Unit_Per") + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + Singleton<MC_CommonText>.getInstance.Get("GachaTicketTitle") + Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount + Singleton<MC_CommonText>.getInstance.Get("Unit_Per");
				firstButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
				secondButtonText = null;
				thirdButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollGacha");
			}
			break;
		// The ten-time rare gacha always records 10 draws. The labels use the
		// RollTenTimesAndOneMore text, not a computed count.
		case DialogType.TenTimeRareGachaEnough:
			howmanyYouCanGacha = 10;
			nGachaTimes = howmanyYouCanGacha;
			if (mGachaEvent.FREE_EXEC_CNT > 0)
			{
				gachaWindow.transform.Find("1Button").gameObject.SetActive(false);
				gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
				// Free ten-time draws use N_TIMES_DESCRIPTION and otherwise read like the single
				// free notice.
				bodyText = mGachaEvent.N_TIMES_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("LeftFreeGacha") + mGachaEvent.FREE_EXEC_CNT + Singleton<MC_CommonText>.getInstance.Get("Gacha_DrawFree");
				firstButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
				secondButtonText = null;
				thirdButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollTenTimesAndOneMore");
			}
			else if (mGachaEvent.FREE_LIMIT_CNT > 0)
			{
				gachaWindow.transform.Find("2Button").gameObject.SetActive(false);
				gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
				bodyText = mGachaEvent.N_TIMES_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_YouDontHaveFreeCount");
				firstButtonText = null;
				secondButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
				thirdButtonText = null;
			}
			else
			{
				// Paid ten-time draw. It uses the same free-first split as the single draw but
				// with N_TIMES_PAY_VALUE, and it has no ticket alternatives.
				gachaWindow.transform.Find("1Button").gameObject.SetActive(false);
				gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
				freeStone = userStatus.FREE_STONE;
				purchaseStone = userStatus.PURCHASE_STONE;
				freeStoneValue = 0;
				purchaseStoneValue = 0;
				if (freeStone < mGachaEvent.N_TIMES_PAY_VALUE)
				{
					purchaseStoneValue = mGachaEvent.N_TIMES_PAY_VALUE - freeStone;
					freeStoneValue = mGachaEvent.N_TIMES_PAY_VALUE - purchaseStoneValue;
				}
				else
				{
					freeStoneValue = mGachaEvent.N_TIMES_PAY_VALUE;
				}
				// Purchase-only pricing resets the split. purchaseStoneValue becomes the purchased
				// stones left after N_TIMES_PAY_VALUE, and freeStoneValue is just the free balance
				// because free stones are not spent.
				if (mGachaEvent.PURCHASE_TYPE == 1 || nPurchaseFlag == 1)
				{
					freeStone = userStatus.FREE_STONE;
					purchaseStone = userStatus.PURCHASE_STONE;
					freeStoneValue = 0;
					purchaseStoneValue = userStatus.PURCHASE_STONE - mGachaEvent.N_TIMES_PAY_VALUE;
					freeStoneValue = freeStone;
					bodyText = mGachaEvent.N_TIMES_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("Stone") + mGachaEvent.N_TIMES_PAY_VALUE + Singleton<MC_CommonText>.getInstance.Get("Unit_Per") + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinHaveText", haveAmount.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinPurchaseText", userStatus.PURCHASE_STONE.ToString(), userStatus.FREE_STONE.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinHaveAfterText", (haveAmount - mGachaEvent.N_TIMES_PAY_VALUE).ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinPurchaseText", purchaseStoneValue.ToString(), userStatus.FREE_STONE.ToString());
				}
				else
				{
					// Mixed payment shows both balances reduced by the split computed above, e.g.
					// 300 purchased and 500 free with a cost of 1000 become 0 and 0 in the after
					// line.
					bodyText = mGachaEvent.N_TIMES_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("Stone") + mGachaEvent.N_TIMES_PAY_VALUE + Singleton<MC_CommonText>.getInstance.Get("Unit_Per") + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaPurchaseCoinText") + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinHaveText", haveAmount.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinPurchaseText", userStatus.PURCHASE_STONE.ToString(), userStatus.FREE_STONE.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinHaveAfterText", (haveAmount - mGachaEvent.N_TIMES_PAY_VALUE).ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinPurchaseText", (userStatus.PURCHASE_STONE - purchaseStoneValue).ToString(), (userStatus.FREE_STONE - freeStoneValue).ToString());
				}
				// The ten-time labels are set only on this paid path; the free and free-limit
				// branches set their own above.
				firstButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
				secondButtonText = null;
				thirdButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollTenTimesAndOneMore");
			}
			break;
		// Event point gacha, single draw. eventPointName and haveAmount come from the uEventPoint
		// record read before the switch.
		case DialogType.EventGachaEnough:
			gachaWindow.transform.Find("1Button").gameObject.SetActive(false);
			gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
			howmanyYouCanGacha = 1;
			nGachaTimes = howmanyYouCanGacha;
			bodyText = mGachaEvent.SINGLE_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + eventPointName + mGachaEvent.SINGLE_PAY_VALUE + Singleton<MC_CommonText>.getInstance.Get("Unit_EventGacha") + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + eventPointName + haveAmount + Singleton<MC_CommonText>.getInstance.Get("Unit_EventGacha");
			firstButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
			secondButtonText = null;
			thirdButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollGacha");
			break;
		case DialogType.TenTimeEventGachaEnough:
			gachaWindow.transform.Find("1Button").gameObject.SetActive(false);
			gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
			// The draw count comes from event points held, e.g. 35 points at 10 each gives 3
			// draws, capped at 10. A SINGLE_PAY_VALUE of 0 would throw here.
			howmanyYouCanGacha = haveAmount / mGachaEvent.SINGLE_PAY_VALUE;
			if (howmanyYouCanGacha > 10)
			{
				howmanyYouCanGacha = 10;
			}
			nGachaTimes = howmanyYouCanGacha;
			// The cost line prints N_TIMES_PAY_VALUE as configured, independent of the count
			// computed above.
			bodyText = mGachaEvent.N_TIMES_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + eventPointName + mGachaEvent.N_TIMES_PAY_VALUE + Singleton<MC_CommonText>.getInstance.Get("Unit_EventGacha") + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + eventPointName + haveAmount + Singleton<MC_CommonText>.getInstance.Get("Unit_EventGacha");
			firstButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
			secondButtonText = null;
			thirdButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollGacha_continiouslyNtim", howmanyYouCanGacha.ToString());
			break;
		// Voltage gacha, single draw. The current voltage from MC_GameMaster is printed as both
		// the cost and the amount held.
		case DialogType.VoltageGachaEnough:
			gachaWindow.transform.Find("1Button").gameObject.SetActive(false);
			gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
			howmanyYouCanGacha = 1;
			nGachaTimes = howmanyYouCanGacha;
			bodyText = mGachaEvent.SINGLE_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_GameMaster>.getInstance.nNowVoltagePoint + Singleton<MC_CommonText>.getInstance.Get("Unit_Expense") + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + Singleton<MC_GameMaster>.getInstance.nNowVoltagePoint + Singleton<MC_CommonText>.getInstance.Get("Unit_Expense");
			firstButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
			secondButtonText = null;
			thirdButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollGacha");
			break;
		// This branch assigns neither howmanyYouCanGacha nor nGachaTimes. The count in the label
		// is the 0 set before the switch, and nGachaTimes keeps whatever value it held before.
		case DialogType.TenTimeVoltageGachaEnough:
			gachaWindow.transform.Find("1Button").gameObject.SetActive(false);
			gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
			bodyText = mGachaEvent.N_TIMES_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_GameMaster>.getInstance.nNowVoltagePoint + Singleton<MC_CommonText>.getInstance.Get("Unit_Expense") + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + Singleton<MC_GameMaster>.getInstance.nNowVoltagePoint + Singleton<MC_CommonText>.getInstance.Get("Unit_Expense");
			firstButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
			secondButtonText = null;
			thirdButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollGacha_continiouslyNtim", howmanyYouCanGacha.ToString());
			break;
		// Shortage notices have one button. They hide 2Button and 3Button and pass OK as
		// secondButtonText, with the other labels null.
		case DialogType.NormalGachaPointShort:
			gachaWindow.transform.Find("2Button").gameObject.SetActive(false);
			gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
			bodyText = Singleton<MC_CommonText>.getInstance.Get("Gacha_YouDontHaveEnoughYellPoint") + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("YellPoint", mGachaEvent.SINGLE_PAY_VALUE.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + Singleton<MC_CommonText>.getInstance.Get("YellPoint", userStatus.YELL_POINT.ToString());
			firstButtonText = null;
			secondButtonText = "OK";
			thirdButtonText = null;
			break;
		case DialogType.YellGachaPointShort:
			gachaWindow.transform.Find("2Button").gameObject.SetActive(false);
			gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
			bodyText = Singleton<MC_CommonText>.getInstance.Get("Gacha_YouDontHaveEnoughYellPoint") + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("YellPoint", mGachaEvent.SINGLE_PAY_VALUE.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + Singleton<MC_CommonText>.getInstance.Get("YellPoint", userStatus.YELL_POINT.ToString());
			firstButtonText = null;
			secondButtonText = "OK";
			thirdButtonText = null;
			break;
		// Same notice as the single yell shortage, but quoting the ten-time price
		// N_TIMES_PAY_VALUE.
		case DialogType.TenTimeYellGachaPointShort:
			gachaWindow.transform.Find("2Button").gameObject.SetActive(false);
			gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
			bodyText = Singleton<MC_CommonText>.getInstance.Get("Gacha_YouDontHaveEnoughYellPoint") + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("YellPoint", mGachaEvent.N_TIMES_PAY_VALUE.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + Singleton<MC_CommonText>.getInstance.Get("YellPoint", userStatus.YELL_POINT.ToString());
			firstButtonText = null;
			secondButtonText = "OK";
			thirdButtonText = null;
			break;
		// Stone shortage for the rare gacha. A general ticket, when usable, still lets the user
		// roll; otherwise the body shows the split and the third button becomes a stone purchase
		// prompt.
		case DialogType.RareGachaCoinShort:
			gachaWindow.transform.Find("1Button").gameObject.SetActive(false);
			gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
			// Same ticket eligibility test as the RareGachaEnough case: a stone-priced gacha,
			// RANK_MAX_TYPE 0, no purchase-only flags, and at least one ticket.
			if (Singleton<MC_GameMaster>.getInstance.nGachaTicketCount > 0 && mGachaEvent.SINGLE_PAY_VALUE != 0 && mGachaEvent.RANK_MAX_TYPE == 0 && nPurchaseFlag == 0 && mGachaEvent.PURCHASE_TYPE == 0)
			{
				bodyText = mGachaEvent.SINGLE_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("GachaTicketTitle") + "1" + Singleton<MC_CommonText>.getInstance.Get("Unit_Per") + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + Singleton<MC_CommonText>.getInstance.Get("GachaTicketTitle") + Singleton<MC_GameMaster>.getInstance.nGachaTicketCount + Singleton<MC_CommonText>.getInstance.Get("Unit_Per");
				firstButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
				secondButtonText = null;
				thirdButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollGacha");
			}
			else
			{
				freeStone = userStatus.FREE_STONE;
				purchaseStone = userStatus.PURCHASE_STONE;
				freeStoneValue = 0;
				purchaseStoneValue = 0;
				// Baseline price and split. The purchase-flag block below recomputes both from
				// PURCHASE_SINGLE_PAY_VALUE.
				payValue = mGachaEvent.SINGLE_PAY_VALUE;
				if (freeStone < mGachaEvent.SINGLE_PAY_VALUE)
				{
					purchaseStoneValue = mGachaEvent.SINGLE_PAY_VALUE - freeStone;
					freeStoneValue = mGachaEvent.SINGLE_PAY_VALUE - purchaseStoneValue;
				}
				else
				{
					freeStoneValue = mGachaEvent.SINGLE_PAY_VALUE;
				}
				if (mGachaEvent.PURCHASE_TYPE == 1 || nPurchaseFlag == 1)
				{
					// Only the page flag switches to the purchase price. A gacha with
					// PURCHASE_TYPE 1 alone keeps SINGLE_PAY_VALUE and the split computed above.
					if (nPurchaseFlag == 1)
					{
						freeStone = userStatus.FREE_STONE;
						purchaseStone = userStatus.PURCHASE_STONE;
						freeStoneValue = 0;
						purchaseStoneValue = 0;
						payValue = mGachaEvent.PURCHASE_SINGLE_PAY_VALUE;
						if (freeStone < mGachaEvent.PURCHASE_SINGLE_PAY_VALUE)
						{
							purchaseStoneValue = mGachaEvent.PURCHASE_SINGLE_PAY_VALUE - freeStone;
							freeStoneValue = mGachaEvent.PURCHASE_SINGLE_PAY_VALUE - purchaseStoneValue;
						}
						else
						{
							freeStoneValue = mGachaEvent.PURCHASE_SINGLE_PAY_VALUE;
						}
					}
					// The after line subtracts freeStoneValue, the free share of the split, from
					// the purchased balance and prints the free balance unchanged.
					bodyText = Singleton<MC_CommonText>.getInstance.Get("Gacha_YouDontHaveEnoughMikCoin") + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("Stone") + payValue + Singleton<MC_CommonText>.getInstance.Get("Unit_Per") + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinHaveText", haveAmount.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinPurchaseText", userStatus.PURCHASE_STONE.ToString(), userStatus.FREE_STONE.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinHaveAfterText", (haveAmount - payValue).ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinPurchaseText", (userStatus.PURCHASE_STONE - freeStoneValue).ToString(), userStatus.FREE_STONE.ToString());
				}
				else
				{
					freeStone = userStatus.FREE_STONE;
					purchaseStone = userStatus.PURCHASE_STONE;
					freeStoneValue = 0;
					purchaseStoneValue = 0;
					// When free stones fall short, this stores the signed difference, e.g. 30 free
					// against a cost of 50 gives -20, and the body prints that figure as the free
					// balance.
					if (freeStone < mGachaEvent.SINGLE_PAY_VALUE)
					{
						freeStoneValue = freeStone - mGachaEvent.SINGLE_PAY_VALUE;
					}
					else
					{
						freeStoneValue = mGachaEvent.SINGLE_PAY_VALUE;
					}
					// The after line repeats the full held amount and purchased balance; only the
					// free figure differs, taken from freeStoneValue.
					bodyText = Singleton<MC_CommonText>.getInstance.Get("Gacha_YouDontHaveEnoughMikCoin") + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("Stone") + mGachaEvent.SINGLE_PAY_VALUE + Singleton<MC_CommonText>.getInstance.Get("Unit_Per") + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaPurchaseCoinText") + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinHaveText", haveAmount.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinPurchaseText", userStatus.PURCHASE_STONE.ToString(), userStatus.FREE_STONE.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinHaveAfterText", haveAmount.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinPurchaseText", userStatus.PURCHASE_STONE.ToString(), freeStoneValue.ToString());
				}
				// These labels apply to the non-ticket path; the ticket path above already set
				// Cancel and RollGacha.
				firstButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
				secondButtonText = null;
				thirdButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_BuySomeStones");
			}
			// A held rank ticket overrides both the ticket and stone texts, but only when neither
			// purchase-only flag is set.
			if (Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount > 0 && mGachaEvent.TICKET_ITEM_ID != 0 && nPurchaseFlag == 0 && mGachaEvent.PURCHASE_TYPE == 0)
			{
				bodyText = mGachaEvent.SINGLE_DESCRIPTION + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("GachaTicketTitle") + "1" + Singleton<MC_CommonText>.getInstance.Get("Unit_Per") + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + Singleton<MC_CommonText>.getInstance.Get("GachaTicketTitle") + Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount + Singleton<MC_CommonText>.getInstance.Get("Unit_Per");
				firstButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
				secondButtonText = null;
				thirdButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollGacha");
			}
			else if (Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount == 0 && mGachaEvent.TICKET_ITEM_ID != 0 && nPurchaseFlag == 0 && mGachaEvent.PURCHASE_TYPE == 0)
			{
				// 1Button was hidden at the start of this case, so it is turned back on here while
				// 2Button and 3Button are hidden. Only secondButtonText is replaced; the first and
				// third labels keep the values set above.
				gachaWindow.transform.Find("1Button").gameObject.SetActive(true);
				gachaWindow.transform.Find("2Button").gameObject.SetActive(false);
				gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
				bodyText = Singleton<MC_CommonText>.getInstance.Get("Gacha_YouDontHaveEnoughTicket") + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("GachaTicketTitle") + "1" + Singleton<MC_CommonText>.getInstance.Get("Unit_Per") + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + Singleton<MC_CommonText>.getInstance.Get("GachaTicketTitle") + Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount + Singleton<MC_CommonText>.getInstance.Get("Unit_Per");
				secondButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
			}
			break;
		// Ten-time stone shortage. It splits N_TIMES_PAY_VALUE free-first and always ends with
		// Cancel and a stone purchase button, with no ticket alternative.
		case DialogType.TenTimeRareGachaCoinShort:
			gachaWindow.transform.Find("1Button").gameObject.SetActive(false);
			gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
			freeStone = userStatus.FREE_STONE;
			purchaseStone = userStatus.PURCHASE_STONE;
			freeStoneValue = 0;
			purchaseStoneValue = 0;
			if (freeStone < mGachaEvent.N_TIMES_PAY_VALUE)
			{
				purchaseStoneValue = mGachaEvent.N_TIMES_PAY_VALUE - freeStone;
				freeStoneValue = mGachaEvent.N_TIMES_PAY_VALUE - purchaseStoneValue;
			}
			else
			{
				freeStoneValue = mGachaEvent.N_TIMES_PAY_VALUE;
			}
			// Purchase-only pricing shows the combined total minus the ten-time price, and the
			// purchased balance minus the free share of the split.
			if (mGachaEvent.PURCHASE_TYPE == 1 || nPurchaseFlag == 1)
			{
				bodyText = Singleton<MC_CommonText>.getInstance.Get("Gacha_YouDontHaveEnoughMikCoin") + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("Stone") + mGachaEvent.N_TIMES_PAY_VALUE + Singleton<MC_CommonText>.getInstance.Get("Unit_Per") + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinHaveText", haveAmount.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinPurchaseText", userStatus.PURCHASE_STONE.ToString(), userStatus.FREE_STONE.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinHaveAfterText", (haveAmount - mGachaEvent.N_TIMES_PAY_VALUE).ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinPurchaseText", (userStatus.PURCHASE_STONE - freeStoneValue).ToString(), userStatus.FREE_STONE.ToString());
			}
			else
			{
				freeStone = userStatus.FREE_STONE;
				purchaseStone = userStatus.PURCHASE_STONE;
				freeStoneValue = 0;
				purchaseStoneValue = 0;
				if (freeStone < mGachaEvent.N_TIMES_PAY_VALUE)
				{
					// As in the single shortage, a free balance below the price gives a negative
					// difference, e.g. 200 free against 1000 gives -800, which is printed as the
					// free figure.
					freeStoneValue = freeStone - mGachaEvent.N_TIMES_PAY_VALUE;
				}
				else
				{
					freeStoneValue = mGachaEvent.N_TIMES_PAY_VALUE;
				}
				bodyText = Singleton<MC_CommonText>.getInstance.Get("Gacha_YouDontHaveEnoughMikCoin") + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_CommonText>.getInstance.Get("Stone") + mGachaEvent.N_TIMES_PAY_VALUE + Singleton<MC_CommonText>.getInstance.Get("Unit_Per") + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaPurchaseCoinText") + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinHaveText", haveAmount.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinPurchaseText", userStatus.PURCHASE_STONE.ToString(), userStatus.FREE_STONE.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinHaveAfterText", haveAmount.ToString()) + "\n" + Singleton<MC_CommonText>.getInstance.Get("GachaMikuCoinPurchaseText", userStatus.PURCHASE_STONE.ToString(), freeStoneValue.ToString());
			}
			firstButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel");
			secondButtonText = null;
			thirdButtonText = Singleton<MC_CommonText>.getInstance.Get("Gacha_BuySomeStones");
			break;
		// Event point shortage. Gacha_YouDontHaveEnoughEvent is formatted with the event point
		// name, followed by the single price and the amount held.
		case DialogType.EventGachaCoinShort:
			gachaWindow.transform.Find("2Button").gameObject.SetActive(false);
			gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
			bodyText = Singleton<MC_CommonText>.getInstance.Get("Gacha_YouDontHaveEnoughEvent", eventPointName) + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + eventPointName + mGachaEvent.SINGLE_PAY_VALUE + Singleton<MC_CommonText>.getInstance.Get("Unit_EventGacha") + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + eventPointName + haveAmount + Singleton<MC_CommonText>.getInstance.Get("Unit_EventGacha");
			firstButtonText = null;
			secondButtonText = "OK";
			thirdButtonText = null;
			break;
		// Same as the single event shortage but quoting N_TIMES_PAY_VALUE.
		case DialogType.TenTimeEventGachaCoinShort:
			gachaWindow.transform.Find("2Button").gameObject.SetActive(false);
			gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
			bodyText = Singleton<MC_CommonText>.getInstance.Get("Gacha_YouDontHaveEnoughEvent", eventPointName) + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + eventPointName + mGachaEvent.N_TIMES_PAY_VALUE + Singleton<MC_CommonText>.getInstance.Get("Unit_EventGacha") + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + eventPointName + haveAmount + Singleton<MC_CommonText>.getInstance.Get("Unit_EventGacha");
			firstButtonText = null;
			secondButtonText = "OK";
			thirdButtonText = null;
			break;
		// Voltage shortage. It prints the maximum voltage as the requirement and the current
		// voltage as the amount held, with eventPointName formatted into the heading.
		case DialogType.VoltageGachaCoinShort:
			gachaWindow.transform.Find("2Button").gameObject.SetActive(false);
			gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
			bodyText = Singleton<MC_CommonText>.getInstance.Get("Gacha_YouDontHaveEnoughEvent", eventPointName) + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_GameMaster>.getInstance.nMaxVoltagePoint + Singleton<MC_CommonText>.getInstance.Get("Unit_Expense") + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + Singleton<MC_GameMaster>.getInstance.nNowVoltagePoint + Singleton<MC_CommonText>.getInstance.Get("Unit_Expense");
			firstButtonText = null;
			secondButtonText = "OK";
			thirdButtonText = null;
			break;
		case DialogType.TenTimeVoltageGachaCoinShort:
			gachaWindow.transform.Find("2Button").gameObject.SetActive(false);
			gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
			bodyText = Singleton<MC_CommonText>.getInstance.Get("Gacha_YouDontHaveEnoughEvent", eventPointName) + "\n" + Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", "1") + "：" + Singleton<MC_GameMaster>.getInstance.nMaxVoltagePoint + Singleton<MC_CommonText>.getInstance.Get("Unit_Expense") + "\n" + Singleton<MC_CommonText>.getInstance.Get("possession") + "：" + Singleton<MC_GameMaster>.getInstance.nNowVoltagePoint + Singleton<MC_CommonText>.getInstance.Get("Unit_Expense");
			firstButtonText = null;
			secondButtonText = "OK";
			thirdButtonText = null;
			break;
		// Probability notice with a single OK. It also resets a label on this page itself rather
		// than on the window.
		case DialogType.ShowProbability:
			gachaWindow.transform.Find("2Button").gameObject.SetActive(false);
			gachaWindow.transform.Find("3Button").gameObject.SetActive(false);
			Dictionary<string, object> dkt = new Dictionary<string, object>
			{
				{ "GACHA_ID", mGachaEvent.GACHA_ID }
			};
			// Clears WindowDescriptionLabel under this page's own game object, not under
			// gachaWindow, and moves it to local y 175.
			base.gameObject.transform.Find("WindowDescriptionLabel").GetComponent<Text>().text = string.Empty;
			base.gameObject.transform.Find("WindowDescriptionLabel").transform.localPosition = new Vector3(0f, 175f, 0f);
			// The body is only the Gacha_Probability heading and a newline.
			bodyText = Singleton<MC_CommonText>.getInstance.Get("Gacha_Probability") + "\n";
			firstButtonText = null;
			secondButtonText = "OK";
			thirdButtonText = null;
			break;
		// Card box is full. Only 3Button stays visible, yet all three labels (expand box, sell,
		// strengthen) are filled and passed on with the dialog type.
		case DialogType.YourCardsLimitIsOver:
			gachaWindow.transform.Find("1Button").gameObject.SetActive(false);
			gachaWindow.transform.Find("2Button").gameObject.SetActive(false);
			bodyText = Singleton<MC_CommonText>.getInstance.Get("Card") + Singleton<MC_CommonText>.getInstance.Get("MessageOver") + "\n" + Singleton<MC_CommonText>.getInstance.Get("YouMayExpandBoxOrDecreaseCard");
			firstButtonText = Singleton<MC_CommonText>.getInstance.Get("BoxExpand");
			secondButtonText = Singleton<MC_CommonText>.getInstance.Get("CardSell");
			thirdButtonText = Singleton<MC_CommonText>.getInstance.Get("CardStrengthen");
			break;
		}
		// Runs for every case that reaches here. The dialog type is passed so button events can be
		// chosen per layout, and any null label stands for a button the layout does not use.
		setTextToLabelAndEventToButtons(mGachaEvent, gachaWindow, type, firstButtonText, secondButtonText, thirdButtonText);
		// The title always shows GACHA_NAME, whatever the dialog type, including the card-limit
		// and probability notices.
		gachaWindow.transform.Find("Title").transform.Find("Text").gameObject.GetComponent<Text>().text = mGachaEvent.GACHA_NAME;
		// Body text is written last, through the Body/Text child of the loaded window.
		gachaWindow.transform.Find("Body").transform.Find("Text").gameObject.GetComponent<Text>().text = bodyText;
	}
}
