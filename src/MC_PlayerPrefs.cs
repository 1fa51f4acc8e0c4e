/*
 * Wraps Unity PlayerPrefs for a fixed set of settings and a few free string keys. Each E_KEY value
 * indexes the KEY table, which gives the stored key name and the type getData reads it with. It
 * also turns objects into Base64 text with BinaryFormatter and back.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System;


/// <summary>
/// Player prefsのデータ管理
/// サウンドの音量などの設定を管理することを想定
/// </summary>
public class MC_PlayerPrefs : Singleton<MC_PlayerPrefs>
{
	/// <summary>
	/// Each value is used as an index into KEY, so order and count must match that table entry for
	/// entry.
	/// </summary>
	public enum E_KEY
	{
		USER_ID = 0,
		IS_TUTORIAL,
		MENTENANCE_STARTDATE,
		MENTENANCE_ENDDATE,
		QUEST_SPEEDUP,
		QUEST_START_VOICE,
		HOME_SHARE_SS_PATH,
		RAID_SPEEDUP,
		CONFIG_BGM_VOLUME,
		CONFIG_SE_VOLUME,
		CONFIG_STAMINA_NOTICE,
		CONFIG_HOME_QUALITY,
		CONFIG_QUEST_QUALITY,
	};

	private class KEY_DATA
	{
		public string	sKey;
		public Type		type;

		public KEY_DATA(string sKey, Type type)
		{
			this.sKey	= sKey;
			this.type	= type;
		}
	}

	/// <summary>
	/// Thirteen entries in E_KEY order; the type decides which PlayerPrefs getter getData uses for
	/// that key.
	/// </summary>
	private KEY_DATA[] KEY = {
		new KEY_DATA("userid",			typeof(int)),
		new KEY_DATA("isTutorialUser",	typeof(int)),
		new KEY_DATA("StartDate",		typeof(string)),
		new KEY_DATA("EndDate",		typeof(string)),
		new KEY_DATA("QuestSpeedUpFlag",		typeof(float)),
		new KEY_DATA("QuestStartVoice",		typeof(string)),
		new KEY_DATA("HomeShareSSPath",		typeof(string)),
		new KEY_DATA("RaidSpeedUpFlag",		typeof(float)),
		new KEY_DATA("BGM_Volume",		typeof(float)),
		new KEY_DATA("SE_Volume",		typeof(float)),
		new KEY_DATA("StaminaPushSetting", typeof(float)),
		new KEY_DATA("HomePerformanceValue", typeof(float)),
		new KEY_DATA("QuestPerformanceValue", typeof(float)),
	};


	/// <summary>
	/// オブジェクト変数を文字列化
	/// バイナリで保存し、文字列に変換している
	/// Base64を使えば比較的凝った文字情報でも保存できそうですが
	/// 容量に注意だと。セーブデータが拡大しすぎると削除されるかも</summary>
	/// <returns>The serialize.</returns>
	/// <param name="obj">Object.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public string Serialize<T>( T obj)
	{
		// GetBuffer returns the stream's whole internal buffer, which can be longer than the bytes
		// written, so the Base64 text may carry trailing zero bytes.
		BinaryFormatter formatter = new BinaryFormatter();
		MemoryStream stream = new MemoryStream ();


		formatter.Serialize (stream, obj);
		return System.Convert.ToBase64String( stream.GetBuffer() );
	}


	/// <summary>
	///文字列化したデータをオブジェクトに変換する
	/// このとき変換したい型を指定してやらないと変換できない
	/// </summary>
	/// <returns>The deserialize.</returns>
	/// <param name="str">文字列化したデータ</param>
	/// <typeparam name="T">変換したい型</typeparam>
	public T Deserialize<T>( string str)
	{
		// T must match the type of the object that was serialized, or the cast throws.
		BinaryFormatter formatter = new BinaryFormatter();
		MemoryStream stream = new MemoryStream(System.Convert.FromBase64String(str));
		return (T)formatter.Deserialize (stream);
	}

	public void save()
	{
		// Flushes pending PlayerPrefs changes to storage.
		PlayerPrefs.Save();
	}

	#region remove

	/// <summary>
	/// 特定のデータの削除
	/// </summary>
	/// <param name="eKey">Key.</param>
	public void delete(E_KEY eKey)
	{
		PlayerPrefs.DeleteKey(KEY[(int)eKey].sKey);
	}

	/// <summary>
	/// 指定キーのデータの削除
	/// </summary>
	public void delete(string sKey)
	{
		// Takes a raw key; MC_LocalData uses it with asset bundle names.
		PlayerPrefs.DeleteKey(sKey);
	}

	/// <summary>
	/// 保存されている情報を全て削除
	/// </summary>
	public void deleteAll()
	{
		PlayerPrefs.DeleteAll();
	}

	#endregion

	#region write

	/// <summary>
	/// データのセット
	/// </summary>
	/// <param name="eKey">識別キー</param>
	/// <param name="nData">保存したいデータ</param>
	public void setData(E_KEY eKey, int nData)
	{
		// getData reads with the type listed in KEY, so write each key through the overload of
		// that type.
		PlayerPrefs.SetInt(KEY[(int)eKey].sKey, nData);
	}
	public void setData(E_KEY eKey, float fData)
	{
		PlayerPrefs.SetFloat(KEY[(int)eKey].sKey, fData);
	}
	public void setData(E_KEY eKey, string sData)
	{
		PlayerPrefs.SetString(KEY[(int)eKey].sKey, sData);
	}
	/// <summary>
	/// Raw key, outside the E_KEY table.
	/// </summary>
	public void setData(string sKey, string sData)
	{
		PlayerPrefs.SetString(sKey, sData);
	}
	#endregion
	#region read

	/// <summary>
	/// データの取得
	/// </summary>
	/// <returns>The data.</returns>
	/// <param name="eKey">識別キー</param>
	public object getData(E_KEY eKey)
	{
		// A missing key comes back as 0, 0f or an empty string, according to the table's type.
		object objReturn;
		if (typeof(int) == KEY[(int)eKey].type) {
			objReturn = PlayerPrefs.GetInt(KEY[(int)eKey].sKey);
		} else if (typeof(float) == KEY[(int)eKey].type) {
			objReturn = PlayerPrefs.GetFloat(KEY[(int)eKey].sKey);
		} else if (typeof(string) == KEY[(int)eKey].type) {
			objReturn = PlayerPrefs.GetString(KEY[(int)eKey].sKey);
		} else {
			// Only reached for a table entry whose type is not int, float or string.
			objReturn = 0; 
		}
		return objReturn;
	}
	/// <summary>
	/// objDefault is unboxed with a cast, so it must be boxed as the table's exact type, for
	/// example 1f and not 1 for CONFIG_BGM_VOLUME.
	/// </summary>
	public object getData(E_KEY eKey, object objDefault)
	{
		object objReturn;
		if (typeof(int) == KEY[(int)eKey].type) {
			objReturn = PlayerPrefs.GetInt(KEY[(int)eKey].sKey, (int)objDefault);
		} else if (typeof(float) == KEY[(int)eKey].type) {
			objReturn = PlayerPrefs.GetFloat(KEY[(int)eKey].sKey, (float)objDefault);
		} else if (typeof(string) == KEY[(int)eKey].type) {
			objReturn = PlayerPrefs.GetString(KEY[(int)eKey].sKey, (string)objDefault);
		} else {
			objReturn = 0; 
		}
		return objReturn;
	}

	public string getData(string sKey)
	{
		return PlayerPrefs.GetString(sKey);
	}

	/// <summary>
	/// Produces "key : value" pairs for every table entry, joined by ", ".
	/// </summary>
	public string toString()
	{
		string sReturn = string.Empty;
		for (int i=0; i<KEY.Length; ++i) {
			sReturn += (0 < i) ? ", " : "";
			sReturn += string.Format("{0} : {1}", KEY[i].sKey, getData((E_KEY)i));
		}
		return sReturn;
	}
	
	#endregion
}
