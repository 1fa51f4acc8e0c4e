/*
 * Static helpers shared across the game: matching the configured app version against enum values,
 * filling result classes from decoded JSON dictionaries by reflection, turning server date strings
 * into timestamps, walking GameObject hierarchies, fitting cameras and canvases to a clamped
 * screen ratio, and small text and file helpers. Apart from nSceneNum, which setSceneNum writes,
 * the methods keep no state between calls. The three JSON converters share _convert, so a value
 * already of the member's type is set unchanged and any other is converted with invariant culture.
 * Camera and canvas sizing both go through _getAspect, so they always agree on the ratio.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 共通処理
/// </summary>
public class MC_Master
{
	/// <summary>
	/// 処理を分けるアプリのバージョン
	/// </summary>
	public enum E_VERSION
	{
		/// <summary>
		/// Each member name is the version string that isVarsion matches, so renaming a member
		/// changes which builds it applies to.
		/// </summary>
		V_0_0_60,
		V_0_0_61,
		V_0_0_999,
		V_0_30_0,
	}

	/// <summary>
	/// 今のシーン (課金画面などが呼ばれた場所を見分ける)
	/// </summary>
	public enum E_SCENE_NUM
	{
		TITLE,
		QUEST_RESULT,
	}

	/// <summary>
	/// Holds an E_SCENE_NUM cast to int; the starting 0 is TITLE.
	/// </summary>
	public static int nSceneNum = 0;

	public static void setSceneNum(E_SCENE_NUM eScene)
	{
		nSceneNum = (int)eScene;
	}

	#region バージョン

	/// <summary>
	/// アプリのバージョン(MC_Config.sVersion)が指定のどれかか. V_0_0_60 は "0.0.60".
	/// </summary>
	public static bool isVarsion(params E_VERSION[] eVersions)
	{
		foreach (E_VERSION eVersion in eVersions)
		{
			// Substring(2) drops the "V_" prefix, so V_0_30_0 becomes "0.30.0"; the match is exact
			// string equality, so "0.30" or "0.30.00" would not match.
			if (eVersion.ToString().Substring(2).Replace('_', '.') == Singleton<MC_Config>.getInstance.sVersion)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// デバッグ機能を使うか: デバッグビルドで, バージョンの指定が無いかそのどれかのとき
	/// </summary>
	public static bool isVarsion_enableDebug(params E_VERSION[] eVersions)
	{
		// With no versions given, every debug build qualifies; in a release build this is false
		// whatever versions are passed.
		return Debug.isDebugBuild && (eVersions.Length == 0 || isVarsion(eVersions));
	}

	/// <summary>
	/// "1.2.3" 形式のバージョン比較: 前が古ければ -1, 同じなら 0, 新しければ 1
	/// </summary>
	public static int comparisonVarsion(string sVersionA, string sVersionB)
	{
		string[] listA = (sVersionA ?? string.Empty).Split('.');
		string[] listB = (sVersionB ?? string.Empty).Split('.');
		// Runs to the longer list and counts missing parts as 0, so "1.2" equals "1.2.0"; parts
		// compare as numbers, so "1.10" against "1.9" gives 10 > 9 and returns 1.
		for (int i = 0; i < Math.Max(listA.Length, listB.Length); ++i)
		{
			int nA = 0, nB = 0;
			// A part that fails to parse stays 0, so "1.a" equals "1.0"; a null version becomes
			// one empty part and compares as 0.
			if (i < listA.Length) int.TryParse(listA[i], out nA);
			if (i < listB.Length) int.TryParse(listB[i], out nB);
			if (nA != nB)
			{
				return nA < nB ? -1 : 1;
			}
		}
		return 0;
	}

	#endregion

	#region 応答(JSON)からテーブルへ

	/// <summary>
	/// 1行: 列名と同じ名前のプロパティ(フィールド)に値を入れる
	/// </summary>
	public static T convartClass_fromDic<T>(Dictionary<string, object> dicParam) where T : new()
	{
		// Held as object so that, when T is a struct, SetValue changes this boxed instance instead
		// of a copy.
		object cData = new T();
		if (dicParam == null)
		{
			// A null dictionary yields a default-constructed instance, not null.
			return (T)cData;
		}
		foreach (PropertyInfo info in typeof(T).GetProperties())
		{
			object objValue;
			// Read-only properties, absent keys and null values are skipped, leaving the
			// constructor's values.
			if (info.CanWrite && dicParam.TryGetValue(info.Name, out objValue) && objValue != null)
			{
				info.SetValue(cData, _convert(objValue, info.PropertyType), null);
			}
		}
		// Only public instance fields are filled, after the properties.
		foreach (FieldInfo info in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object objValue;
			if (dicParam.TryGetValue(info.Name, out objValue) && objValue != null)
			{
				info.SetValue(cData, _convert(objValue, info.FieldType));
			}
		}
		return (T)cData;
	}

	/// <summary>
	/// 行の一覧 ({"0":{行}, "1":{行}, ...}). 値が行でなければ値そのもの (int など).
	/// </summary>
	public static List<T> convartClass_fromDics<T>(Dictionary<string, object> dicParam) where T : new()
	{
		List<T> listData = new List<T>();
		if (dicParam == null)
		{
			return listData;
		}
		foreach (object objValue in dicParam.Values)
		{
			Dictionary<string, object> dicRow = objValue as Dictionary<string, object>;
			// Non-row entries are converted directly, e.g. {"0":5,"1":7} with T int gives [5, 7];
			// order follows the dictionary's enumeration.
			listData.Add(dicRow != null ? convartClass_fromDic<T>(dicRow) : (T)_convert(objValue, typeof(T)));
		}
		return listData;
	}

	/// <summary>
	/// 行の一覧を, 列 sKey の値(文字列)をキーにして
	/// </summary>
	public static Dictionary<string, T> convartClassDic_fromDics<T>(Dictionary<string, object> dicParam, string sKey) where T : new()
	{
		Dictionary<string, T> dicData = new Dictionary<string, T>();
		if (dicParam == null)
		{
			return dicData;
		}
		foreach (object objValue in dicParam.Values)
		{
			// Every value must be a row dictionary holding sKey, or the cast or lookup throws;
			// rows sharing a key value overwrite earlier ones.
			Dictionary<string, object> dicRow = (Dictionary<string, object>)objValue;
			dicData[dicRow[sKey].ToString()] = convartClass_fromDic<T>(dicRow);
		}
		return dicData;
	}

	private static object _convert(object objValue, Type type)
	{
		if (type.IsInstanceOfType(objValue))
		{
			return objValue;
		}
		if (type == typeof(string))
		{
			// Invariant culture keeps number and date text independent of the device locale.
			return Convert.ToString(objValue, CultureInfo.InvariantCulture);
		}
		if (type.IsEnum)
		{
			// Enums come from their numeric value, e.g. "2" or 2L becomes the member whose value
			// is 2.
			return Enum.ToObject(type, Convert.ToInt64(objValue, CultureInfo.InvariantCulture));
		}
		// Any other type goes through ChangeType, e.g. a long 5 into int; values that cannot
		// convert or overflow throw out of the converter.
		return Convert.ChangeType(objValue, type, CultureInfo.InvariantCulture);
	}

	#endregion

	#region 日時

	/// <summary>
	/// "yyyy-MM-dd HH:mm:ss" を時刻単位(秒, MC_Clock のタイムスタンプ)に. 空なら 0.
	/// </summary>
	public static int convertDateTime(string sDate)
	{
		// Null or empty gives 0, which isInTime reads as no limit.
		if (string.IsNullOrEmpty(sDate))
		{
			return 0;
		}
		// Text that DateTime.Parse cannot read throws FormatException.
		return MC_Clock.getTimeStampFromDateTime(DateTime.Parse(sDate, CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// サーバー時刻が開始以降, 終了より前か (空の日時は期限なし)
	/// </summary>
	public static bool isInTime(string sStartDate, string sEndDate)
	{
		// The server time is formatted and parsed back so it is cut to whole seconds and goes
		// through the same conversion as the start and end strings.
		int nNow = convertDateTime(MC_Clock.getServerTime().ToString("yyyy-MM-dd HH:mm:ss"));
		int nStart = convertDateTime(sStartDate);
		int nEnd = convertDateTime(sEndDate);
		// Start is inclusive and end exclusive: with start 100 and end 200, now 100 is in time and
		// now 200 is not.
		return (nStart == 0 || nStart <= nNow) && (nEnd == 0 || nNow < nEnd);
	}

	#endregion

	#region GameObject

	/// <summary>
	/// オブジェクトと, その下の全ての子に act を行う (非アクティブなものは bIncludeInactive のとき)
	/// </summary>
	public static void actAllGameObject(GameObject go, Action<GameObject> act, bool bIncludeInactive = false)
	{
		// Wraps act so it always returns true, so every object is visited.
		actAllGameObject(go, child => { act(child); return true; }, bIncludeInactive);
	}

	/// <summary>
	/// act が false を返したらそこで止める
	/// </summary>
	public static void actAllGameObject(GameObject go, Func<GameObject, bool> act, bool bIncludeInactive = false)
	{
		if (go == null)
		{
			return;
		}
		// GetComponentsInChildren includes go's own Transform, so act also runs on go itself.
		foreach (Transform child in go.GetComponentsInChildren<Transform>(bIncludeInactive))
		{
			if (!act(child.gameObject))
			{
				// A false return ends the whole walk, not just the current branch.
				return;
			}
		}
	}

	/// <summary>
	/// オブジェクトと子をレイヤー nLayer にし, レンダラーのシェーダーを名前で付け直す
	/// (アセットバンドルのシェーダーは端末のものに差し替える). act が false を返すとその下は処理しない.
	/// </summary>
	public static void setMaterial_Shader(GameObject go, int nLayer, Func<GameObject, bool> act = null)
	{
		// The layer and shader are set before act runs, so an object whose act returns false is
		// still changed itself.
		go.layer = nLayer;
		Renderer renderer = go.GetComponent<Renderer>();
		if (renderer != null && renderer.material.shader != null)
		{
			renderer.material.shader = Shader.Find(renderer.material.shader.name);
		}
		// Returning false skips only this object's children; its siblings are still processed by
		// the caller's loop.
		if (act != null && !act(go))
		{
			return;
		}
		// Enumerating the transform yields every direct child, active or not.
		foreach (Transform child in go.transform)
		{
			setMaterial_Shader(child.gameObject, nLayer, act);
		}
	}

	public static Vector3 setVector(float fX, float fY, float fZ)
	{
		return new Vector3(fX, fY, fZ);
	}

	/// <summary>
	/// 属性アイコン (MC_SP_Attribute の Attribute{属性}_{s|m}.png) を goParent の下に作る
	/// </summary>
	public static GameObject createAttributeIcon(int nAttribute, string sSize, GameObject goParent, SpriteAlignment eAlignment = SpriteAlignment.TopLeft, float fPosX = 0f, float fPosY = 0f, float fSize = 26f)
	{
		// For example nAttribute 3 with sSize "s" loads "Attribute3_s.png".
		Sprite sp = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Attribute", string.Format("Attribute{0}_{1}.png", nAttribute, sSize));
		GameObject go = GX_ugUtility.createImage("Attribute", goParent, sp);
		RectTransform rect = go.GetComponent<RectTransform>() ?? go.AddComponent<RectTransform>();
		// Anchors and pivot share one point, so fPosX and fPosY offset from that corner or edge of
		// the parent and the icon extends inward from it.
		Vector2 vecAnchor = _getAnchor(eAlignment);
		rect.anchorMin = vecAnchor;
		rect.anchorMax = vecAnchor;
		rect.pivot = vecAnchor;
		rect.sizeDelta = new Vector2(fSize, fSize);
		rect.anchoredPosition = new Vector2(fPosX, fPosY);
		return go;
	}

	private static Vector2 _getAnchor(SpriteAlignment eAlignment)
	{
		switch (eAlignment)
		{
			case SpriteAlignment.TopLeft: return new Vector2(0f, 1f);
			case SpriteAlignment.TopCenter: return new Vector2(0.5f, 1f);
			case SpriteAlignment.TopRight: return new Vector2(1f, 1f);
			case SpriteAlignment.LeftCenter: return new Vector2(0f, 0.5f);
			case SpriteAlignment.RightCenter: return new Vector2(1f, 0.5f);
			case SpriteAlignment.BottomLeft: return new Vector2(0f, 0f);
			case SpriteAlignment.BottomCenter: return new Vector2(0.5f, 0f);
			case SpriteAlignment.BottomRight: return new Vector2(1f, 0f);
			// Center and any other value anchor at the middle.
			default: return new Vector2(0.5f, 0.5f);
		}
	}

	#endregion

	#region 画面サイズ

	/// <summary>
	/// 画面の 縦/横 (MC_Def の最小・最大の比率の間)
	/// </summary>
	private static float _getAspect()
	{
		// The ratio is height over width, e.g. 1080x1920 gives about 1.78 before clamping.
		return Mathf.Clamp((float)Screen.height / Screen.width, MC_Def.SCREEN_SIZE_ASPECT_MIN, MC_Def.SCREEN_SIZE_ASPECT_MAX);
	}

	/// <summary>
	/// カメラの描画範囲を使える比率にする (はみ出す分は上下か左右に帯)
	/// </summary>
	public static void resizeCam(Camera cam)
	{
		// Unclamped ratio; comparing it with the clamped one decides where the bars go.
		float fScreen = (float)Screen.height / Screen.width;
		float fAspect = _getAspect();
		// The screen is taller than allowed: e.g. screen ratio 2.0 with clamped 1.5 gives a height
		// of 0.75 starting at 0.125, leaving equal bars above and below.
		if (fAspect < fScreen)
		{
			float fHeight = fAspect / fScreen;
			cam.rect = new Rect(0f, (1f - fHeight) / 2f, 1f, fHeight);
		}
		else
		{
			// Otherwise the width shrinks; when the ratio was not clamped fWidth is 1 and the
			// camera fills the screen.
			float fWidth = fScreen / fAspect;
			cam.rect = new Rect((1f - fWidth) / 2f, 0f, fWidth, 1f);
		}
	}

	/// <summary>
	/// キャンバスを横幅基準(640)で画面の比率の大きさに
	/// </summary>
	public static void resizeCanvas(GameObject goCanvas)
	{
		// Height is the fixed width times the same clamped ratio the camera uses, so canvas and
		// camera view match.
		goCanvas.GetComponent<RectTransform>().sizeDelta = new Vector2(MC_Def.SCREEN_SIZE_WIDTH, MC_Def.SCREEN_SIZE_WIDTH * _getAspect());
	}

	/// <summary>
	/// キャンバスを基準の大きさ(640x1136)に
	/// </summary>
	public static void resizeCanvas_base(GameObject goCanvas)
	{
		goCanvas.GetComponent<RectTransform>().sizeDelta = new Vector2(MC_Def.SCREEN_SIZE_WIDTH, MC_Def.SCREEN_SIZE_HEIGHT);
	}

	/// <summary>
	/// go をキャンバス全体の大きさに
	/// </summary>
	public static void resizeTransform_fullScreen(GameObject go, GameObject goCanvas)
	{
		// Copies only sizeDelta, so it should follow resizeCanvas or resizeCanvas_base to pick up
		// the current canvas size.
		go.GetComponent<RectTransform>().sizeDelta = goCanvas.GetComponent<RectTransform>().sizeDelta;
	}

	#endregion

	/// <summary>
	/// エラーメッセージの後ろに付けるエラーコード: "エラーコード : 10-900-StartQuest"
	/// </summary>
	public static string getErrorCode(int nErrorCode, int nSubErrorCode, string sApiName)
	{
		// Starts with a newline so the code sits on its own line under the message.
		return string.Format("\n{0} : {1}-{2}-{3}", Singleton<MC_CommonText>.getInstance.Get("ErrorCode"), nErrorCode, nSubErrorCode, sApiName);
	}

	/// <summary>
	/// お問い合わせページのURL (設定 InquiryURL に WebのURL を入れる)
	/// </summary>
	public static string getInquiryUrl()
	{
		// The InquiryURL setting is a format string whose {0} receives the configured web URL.
		return string.Format(Singleton<MC_CommonSetting>.getInstance.Get("InquiryURL"), Singleton<MC_Config>.getInstance.sWebUrl);
	}

	/// <summary>
	/// 10進の桁数 (0 は 1桁)
	/// </summary>
	public static int getNumDigit(int nNum)
	{
		// Widened to long first because Math.Abs(int.MinValue) would throw; e.g. -45 gives 2 and
		// int.MinValue gives 10.
		return Math.Abs((long)nNum).ToString().Length;
	}

	/// <summary>
	/// 保存したスクリーンショット (GX_ScreenShot.saveCaptcha が端末のデータフォルダに書く png) を全て消す
	/// </summary>
	public static void deleteAllCaptcha()
	{
		if (!Directory.Exists(Application.persistentDataPath))
		{
			return;
		}
		// Deletes every .png in the top level of persistentDataPath, whatever wrote it; subfolders
		// are not searched.
		foreach (string sPath in Directory.GetFiles(Application.persistentDataPath, "*.png"))
		{
			File.Delete(sPath);
		}
	}
}
