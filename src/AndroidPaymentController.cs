/*
 * Runs store purchases as coroutines that hand their outcome back through callbacks and getters.
 * GetStoreItems starts the store with PublicKey and asks it for product data. SetPayment has the
 * server prepare a payment, sends the purchase to the store, then buyAndComplete registers it with
 * the server, consumes it in the store and reports completion. PaymentRestore runs buyAndComplete
 * for each pending purchase. Every step shares payment.Param (Result, Cancel, IsEvent, Purchase)
 * and the webCode and serverError fields, which callApi sets after each server call; store waits
 * poll Param.IsEvent once per frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen.WebApi;

/// <summary>
/// ストアの課金処理。AndroidPayment(Google課金)でストアと通信し、購入はサーバで準備・購入・完了させる.
/// </summary>
public class AndroidPaymentController : MonoBehaviour
{
	private AndroidPayment payment = new AndroidPayment();

	/// <summary>
	/// Code of the last server answer's RESULT, or 0 when the answer had none; callApi sets it
	/// after every call.
	/// </summary>
	private int webCode;

	/// <summary>
	/// Set by callApi when a call reports an error; SetPayment clears it at its start.
	/// </summary>
	private bool serverError;

	/// <summary>
	/// ストアのライセンスキー(サーバから取得)
	/// </summary>
	public string PublicKey { get; set; }

	/// <summary>
	/// 同時に押された商品ボタン
	/// </summary>
	public List<string> PressedProducts = new List<string>();

	/// <summary>
	/// ストアの応答待ちかどうか
	/// </summary>
	public bool IsPaymentWaiting { get; private set; }

	public bool IsPaymentCancel { get { return payment.Param.Cancel; } }

	public GooglePurchase PaymentPurchase { get { return payment.Param.Purchase; } }

	public bool GetResult() { return payment.Param.Result; }

	public bool GetCancel() { return payment.Param.Cancel; }

	public bool GetInitError() { return payment.Param.InitError; }

	public string GetError() { return payment.Param.Error; }

	public bool GetServerError() { return serverError; }

	public int GetWebCode() { return webCode; }

	public List<string> GetProductListIds() { return payment.Param.ProductListIds; }

	/// <summary>
	/// 課金を初期化し、ストアの商品情報を取得する
	/// </summary>
	public IEnumerator GetStoreItems(string[] productIds, Action callback)
	{
		payment.Param.ProductListIds = null;
		payment.init(PublicKey);
		yield return StartCoroutine(waitStore());
		// A failed init marks InitError and skips the product request, so the callback sees Result
		// false.
		payment.Param.InitError = !payment.Param.Result;
		if (payment.Param.Result)
		{
			payment.Param.Result = false;
			payment.Param.ProductIdList = productIds;
			payment.requestProductData(productIds);
			while (!payment.Param.IsEvent && payment.Param.ProductListIds == null) yield return null;
			payment.Param.Result = payment.Param.ProductListIds != null;
		}
		callback();
	}

	/// <summary>
	/// 未処理の購入があるかどうか
	/// </summary>
	public bool PaymentRestoreCheck()
	{
		return payment.Param.PurchaseList != null && payment.Param.PurchaseList.Count > 0;
	}

	/// <summary>
	/// 未処理の購入をサーバに登録し、消費する
	/// </summary>
	public IEnumerator PaymentRestore(StoneShopView stoneView, Action callback)
	{
		// ToArray copies the list so that removing each handled purchase inside the loop does not
		// break the enumeration.
		foreach (GooglePurchase purchase in payment.Param.PurchaseList.ToArray())
		{
			payment.Param.Purchase = purchase;
			// Restored purchases go to the server with payment id 0 instead of a prepared one.
			yield return StartCoroutine(buyAndComplete(purchase.productId, 0));
			payment.Param.PurchaseList.Remove(purchase);
		}
		callback();
	}

	/// <summary>
	/// 商品を購入する: サーバで準備し、ストアで購入し、サーバに登録して消費する
	/// </summary>
	public IEnumerator SetPayment(StoneShopView stoneView, string productId, Action callback)
	{
		serverError = false;
		payment.Param.Result = false;
		payment.Param.ProductId = productId;
		PayPrepareAPIController prepare = new PayPrepareAPIController(productId);
		yield return StartCoroutine(callApi<PayPrepareAPIResponse>(prepare, () => prepare.RESULT));
		// The store purchase starts only after a prepare call with no error and code 200;
		// otherwise the callback sees Result false from above.
		if (!serverError && webCode == 200)
		{
			payment.sendPurchaseRequestToStore(productId);
			yield return StartCoroutine(waitStore());
			if (payment.Param.Result)
			{
				yield return StartCoroutine(buyAndComplete(productId, prepare.LPAYMENT.PAYMENTID));
			}
		}
		callback();
	}

	/// <summary>
	/// 端末の戻るボタンで購入画面が閉じられたとき、キャンセル扱いにする
	/// </summary>
	public IEnumerator ApplicationPauseCancel()
	{
		// Setting IsEvent ends any waitStore loop, and Result false stops the purchase steps that
		// follow.
		payment.Param.Cancel = true;
		payment.Param.Result = false;
		payment.Param.IsEvent = true;
		yield break;
	}

	private IEnumerator buyAndComplete(string productId, int paymentId)
	{
		// Uses the purchase left in Param.Purchase; its order id and JSON, with the signature, go
		// to the server.
		GooglePurchase purchase = payment.Param.Purchase;
		PayBuyingAPIController buying = new PayBuyingAPIController(productId, paymentId, purchase.orderId, null, purchase.originalJson, payment.Param.signature);
		yield return StartCoroutine(callApi<PayBuyingAPIResponse>(buying, () => buying.RESULT));
		payment.Param.Result = !serverError && webCode == 200;
		// Each step runs only if the one before succeeded, so the product is consumed only after
		// the server accepted the purchase, and completion is reported only after consumption.
		if (!payment.Param.Result) yield break;
		payment.consumeProduct(productId);
		yield return StartCoroutine(waitStore());
		if (!payment.Param.Result) yield break;
		PayCompleteAPIController complete = new PayCompleteAPIController(productId, buying.LPAYMENT.PAYMENTID, purchase.orderId, buying.LPAYMENT.PAY);
		yield return StartCoroutine(callApi<PayCompleteAPIResponse>(complete, () => complete.RESULT));
		payment.Param.Result = !serverError && webCode == 200;
	}

	private IEnumerator waitStore()
	{
		IsPaymentWaiting = true;
		while (!payment.Param.IsEvent) yield return null;
		IsPaymentWaiting = false;
	}

	private IEnumerator callApi<T>(ApiController<T> api, Func<BrireFen.WebApi.RESULT> result)
	{
		bool done = false;
		// Either handler ends the wait below; they are attached to the API object made for this
		// one call.
		api.OnSuccess += (message) => { done = true; };
		api.OnErrorEvent += (errorType, message, targetScene) => { serverError = true; done = true; };
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<T>(api);
		while (!done) yield return null;
		webCode = result() != null ? result().CODE : 0;
	}

	private void OnDestroy()
	{
		payment.End();
	}
}
