/*
 * Stores lists or dictionaries of plain objects in local files as tab-separated text, one header
 * row of public property names followed by one row per object, and reads them back with optional
 * filtering by column values. The saveData overloads build the text by reflection, optionally pass
 * it through EncryptRJ256, and write it to a path derived from the type name. The loadData
 * variants reverse that path: read, DecryptRJ256, strip trailing '\0' characters, split into rows
 * and fields, then fill a new T per kept row. The remaining methods check, empty, convert or
 * delete these files, and also remove asset bundle files and their PlayerPrefs entries.
 */
using UnityEngine;
using EncryptDecrypt;
using System.Collections.Generic;
using System;
using System.Reflection;
using System.IO;
using System.Text;

public class MC_LocalData : Singleton<MC_LocalData>
{
	/// <summary>
	/// AND keeps a row only when every condition key produced a hit; OR keeps it when at least one
	/// key did.
	/// </summary>
	public enum E_CONDITION
	{
		AND,
		OR
	};

	/// <summary>
	/// Controls both the file name encoding and the content encryption, so a file written with one
	/// setting is not found or not readable with the other.
	/// </summary>
	private bool ENCRYPT_LOCALDATA_FILE = true;
	private Encoding FILE_ENCODE = Encoding.UTF8;

	#region Get File

	/// <summary>
	/// Every per-type file path comes from here, so saving, loading, checking and deleting a type
	/// all agree on the same file.
	/// </summary>
	private string _getLocalFilePath<T>(string prefix = "")
	{
		return _getLocalFilePath(typeof(T), prefix);
	}

	private string _getLocalFilePath(Type typeData, string prefix)
	{
		string tPath = MC_Def.LOCAL_SAVECACHE_DIR;
		// U_STATUS files go to the save point directory; every other type goes to the cache
		// directory.
		if (typeof(U_STATUS) == typeData) {
			tPath = MC_Def.LOCAL_SAVEPOINT_DIR;
		}
		return _getLocalFilePath(tPath, typeData.Name, prefix);
	}

	private string _getLocalFilePath(string sPath, string sName, string prefix)
	{
		if (! ENCRYPT_LOCALDATA_FILE) {
			return sPath + sName + prefix;
		}
		// The file name is Base64 of UTF-8(name + prefix); for example, sName "AB" with an empty
		// prefix gives sPath + "QUI=".
		return sPath + Convert.ToBase64String(Encoding.UTF8.GetBytes(sName + prefix));
	}

	#endregion

	#region Save

	/// <summary>
	/// Wraps the one object in a list, so the file afterwards holds just that record and replaces
	/// whatever was saved for T before.
	/// </summary>
	public bool saveData<T>(T data)
			where T : new()
	{
		List<T> list = new List<T>();
		list.Add(data);
		return this.saveData<T>(list);
	}

	/// <summary>
	/// Writes the header of T's property names and then one line per non-null element, overwriting
	/// the file for T; returns false only for a null list.
	/// </summary>
	public bool saveData<T>(List<T> listData)
			where T : new()
	{
		if (listData == null) {
			return false;
		}

		// ディレクトリなければ作成
		if (! Directory.Exists(MC_Def.LOCAL_SAVEPOINT_DIR)) {
			try { 
				Directory.CreateDirectory(MC_Def.LOCAL_SAVEPOINT_DIR);
			} catch (Exception e) { 
				Debug.Log("ディレクトリ生成エラー : " + e.Message);
			}
		}

		StringBuilder sbSave = new StringBuilder();

		// カラム名をセット
		PropertyInfo[] infos = typeof(T).GetProperties();
		object objBuf = null;
		for (int i=0; i<infos.Length; i++) {
			// The header is still empty before the first name is appended, so no tab precedes it.
			if (0 < sbSave.Length) {
				sbSave.Append('\t');
			}
			sbSave.Append(infos[i].Name);
		}

		// データをセット
		for (int i=0; i<listData.Count; i++) {
			// The newline comes after the null check, so a null element leaves no line in the
			// file.
			if (listData[i] == null) { continue; }
			sbSave.Append('\n');
			for (int k=0; k<infos.Length; k++) { 
				if (0 < k) {
					sbSave.Append('\t');
				}
				objBuf = infos[k].GetValue(listData[i], null);
				if (objBuf != null) {
					// CR and LF become the two-character sequences \r and \n so each record stays
					// on one line; a NAME of "a" + LF + "b" is written as a\nb and loadData turns
					// it back. Null property values leave an empty field.
					sbSave.Append(objBuf.ToString().Replace("\r", "\\r").Replace("\n", "\\n"));
				}
			}
		}

		using (StreamWriter sw = new StreamWriter(
				_getLocalFilePath<T>(),
				false,
				FILE_ENCODE)) {
			// The StreamWriter is opened, and the file truncated, outside this try, so an open
			// failure reaches the caller; encryption or write errors are only logged and the
			// method still returns true.
			try { 
				string sText = sbSave.ToString();

				if (ENCRYPT_LOCALDATA_FILE) {
					EncryptDecrypt256 encryptDecryptData = new EncryptDecrypt256();
					// The whole text, header included, is replaced by the EncryptRJ256 result
					// before writing.
					sText = encryptDecryptData.EncryptRJ256(sText);
				}

				sw.Write(sText);
				sw.Close();
			} catch (Exception e) { 
				Debug.Log("ローカルデータ保存エラー : " + e.Message);
			}
		}

		return true;
	}
	
	/// <summary>
	/// Only the values are written; the dictionary keys are not stored, and rows follow the
	/// dictionary's enumeration order.
	/// </summary>
	public bool saveData<T>(Dictionary<string, T> dicData)
			where T : new()
	{
		if (dicData == null) {
			return false;
		}

		// ディレクトリなければ作成
		if (! Directory.Exists(MC_Def.LOCAL_SAVEPOINT_DIR)) {
			try { 
				Directory.CreateDirectory(MC_Def.LOCAL_SAVEPOINT_DIR);
			} catch (Exception e) { 
				Debug.Log("ディレクトリ生成エラー : " + e.Message);
			}
		}

		StringBuilder sbSave = new StringBuilder();

		// カラム名をセット
		PropertyInfo[] infos = typeof(T).GetProperties();
		object objBuf = null;
		for (int i=0; i<infos.Length; i++) {
			if (0 < sbSave.Length) {
				sbSave.Append('\t');
			}
			sbSave.Append(infos[i].Name);
		}

		// データをセット
		foreach (string tKey in dicData.Keys) {
			// Null values are skipped before the newline is added, so they leave no empty row.
			if (dicData[tKey] == null) { continue; }
			sbSave.Append('\n');
			for (int i=0; i<infos.Length; i++) {
				if (0 < i) {
					sbSave.Append('\t');
				}
				objBuf = infos[i].GetValue(dicData[tKey], null);
				if (objBuf != null) {
					sbSave.Append(objBuf.ToString().Replace("\r", "\\r").Replace("\n", "\\n"));
				}
			}
		}

		using (StreamWriter sw = new StreamWriter(
				_getLocalFilePath<T>(),
				false,
				FILE_ENCODE)) {
			try { 
				string sText = sbSave.ToString();

				if (ENCRYPT_LOCALDATA_FILE) {
					EncryptDecrypt256 encryptDecryptData = new EncryptDecrypt256();
					sText = encryptDecryptData.EncryptRJ256(sText);
				}
				
				sw.Write(sText);
				sw.Close();
			} catch (Exception e) { 
				Debug.Log("ローカルデータ保存エラー : " + e.Message);
			}
		}

		return true;
	}

	#endregion

	#region Load

	/// <summary>
	/// Returns null when T has no file; a file with only a header gives an empty list, and with no
	/// conditions every row becomes an object.
	/// </summary>
	public List<T> loadData<T>(Dictionary<string, object> dicCondition = null,
			E_CONDITION eCondition = E_CONDITION.AND)
			where T : new()
	{
		string tFilePath = _getLocalFilePath<T>();
		string tData = null;
		int nCountCondition;

		if (! File.Exists(tFilePath)) {
			return null;
		}

		using (StreamReader sr = new StreamReader(
				tFilePath,
				FILE_ENCODE)) {
			// A read error is only logged; the decrypt step below then runs on whatever tData
			// holds.
			try { 
				tData = sr.ReadToEnd();
				sr.Close();
			} catch (Exception e) { 
				Debug.Log("ローカルデータ読込エラー : " + e.Message);
			}
		}
 
		if (ENCRYPT_LOCALDATA_FILE) {
			EncryptDecrypt256 encryptDecryptData = new EncryptDecrypt256();
			tData = encryptDecryptData.DecryptRJ256(tData);
		}

		// 末尾文字カウント
		nCountCondition = 0;
		for (int i=tData.Length-1; 0 <= i; --i) { 
			if (tData[i] == '\0') { 
				nCountCondition++;
				continue;
			}
			break;
		}
		// カット
		if (0 < nCountCondition) {
			tData = tData.Remove(tData.Length-nCountCondition, nCountCondition);
		}

		string[] tLines = tData.Split(new char[]{'\n'});
		string[] nColumns = tLines[0].Split(new char[]{'\t'});
		PropertyInfo[] infos = typeof(T).GetProperties();

		List<T> listReturn = new List<T>();

		int nCount;
		string[] tLineData = null;
		T tBuf = default(T);

		for (int a=1; a<tLines.Length; ++a) {
			// Row 0 is the header; field i of each later row belongs to header column i, so the
			// mapping follows the file and not T's current property order.
			tLineData = tLines[a].Split(new char[]{'\t'});

			// 条件指定あり
			if (dicCondition != null) {
				// 条件に当てはまるかどうか確認
				nCount = 0;
				// For each condition key, the matching header column and the property of the same
				// name are found, and the field is compared in the property's type; each equal
				// comparison adds one hit. A key with no column adds no hit.
				foreach (string sKey in dicCondition.Keys) {
					for (int i=0; i<nColumns.Length; ++i) { 
						// キーが一致した
						if (nColumns[i] == sKey) { 
							// プロパティ名が一致
							for (int k=0; k<infos.Length; ++k) { 
								if (infos[k].Name.CompareTo(nColumns[i]) != 0) {
									continue;
								}
								// 型毎に比較
								if (typeof(int) == infos[k].PropertyType) { 
									// The condition value is unboxed with a cast, so it must be
									// boxed as exactly the property's type; an int given for a
									// long property throws InvalidCastException.
									if (int.Parse(tLineData[i]) == (int)dicCondition[sKey]) {
										++nCount;
									}
								} else if (typeof(long) == infos[k].PropertyType) { 
									if (long.Parse(tLineData[i]) == (long)dicCondition[sKey]) {
										++nCount;
									}
								} else if (typeof(double) == infos[k].PropertyType) { 
									if (double.Parse(tLineData[i]) == (double)dicCondition[sKey]) {
										++nCount;
									}
								} else if (typeof(float) == infos[k].PropertyType) { 
									if (float.Parse(tLineData[i]) == (float)dicCondition[sKey]) {
										++nCount;
									}
								} else {
									// The field is unescaped before comparing, so condition
									// strings are given with real CR/LF characters.
									if (tLineData[i].Replace("\\r", "\r").Replace("\\n", "\n") == (string)dicCondition[sKey]) {
										++nCount;
									}
								}
							}
						}
					}
				}

				// AND指定の場合、条件数とヒット数が一致しているか確認
				if ((eCondition == E_CONDITION.AND) && (dicCondition.Keys.Count != nCount)) {
					continue;
				}
				// OR指定の場合、ヒット数が一つでもあるか確認
				if ((eCondition == E_CONDITION.OR) && (nCount == 0)) {
					continue;
				}
			}

			// クラス作成
			tBuf = new T();
			// Header columns without a property of the same name are ignored, and properties
			// missing from the header keep the values new T() gave them.
			for (int i=0; i<nColumns.Length; ++i) { 
				for (int k=0; k<infos.Length; ++k) { 
					if (infos[k].Name != nColumns[i]) {
						continue;
					}
					if (typeof(int) == infos[k].PropertyType) { 
						infos[k].SetValue(tBuf, int.Parse(tLineData[i]), null);
					} else if (typeof(long) == infos[k].PropertyType) { 
						infos[k].SetValue(tBuf, long.Parse(tLineData[i]), null);
					} else if (typeof(double) == infos[k].PropertyType) { 
						infos[k].SetValue(tBuf, double.Parse(tLineData[i]), null);
					} else if (typeof(float) == infos[k].PropertyType) { 
						infos[k].SetValue(tBuf, float.Parse(tLineData[i]), null);
					} else {
						// Any property type other than int, long, double or float receives the
						// unescaped field string.
						infos[k].SetValue(tBuf, tLineData[i].Replace("\\r", "\r").Replace("\\n", "\n"), null);
					}
				}
			}

			listReturn.Add(tBuf);
		}

		return listReturn;
	}
	
	/// <summary>
	/// Same flow as loadData, except that property names have underscores removed before matching
	/// header columns, and a missing file or empty text is logged.
	/// </summary>
	public List<T> loadData_old<T>(Dictionary<string, object> dicCondition = null,
			E_CONDITION eCondition = E_CONDITION.AND)
			where T : new()
	{
		string tFilePath = _getLocalFilePath<T>();
		string tData = null;
		int nCountCondition;

		if (! File.Exists(tFilePath)) {
			Debug.Log("Not Load File : " + typeof(T).Name + " : " + tFilePath);
			return null;
		}

		using (StreamReader sr = new StreamReader(
				tFilePath,
				FILE_ENCODE)) {
			try { 
				tData = sr.ReadToEnd();
				sr.Close();
			} catch (Exception e) { 
				Debug.Log("ローカルデータ読込エラー : " + e.Message);
			}
		}

		if (string.IsNullOrEmpty(tData)) {
			Debug.Log("Not Load Data : " + typeof(T).Name + " : " + tData);
		}

		if (ENCRYPT_LOCALDATA_FILE) {
			EncryptDecrypt256 encryptDecryptData = new EncryptDecrypt256();
			tData = encryptDecryptData.DecryptRJ256(tData);
		}

		// 末尾文字カウント
		nCountCondition = 0;
		for (int i=tData.Length-1; 0 <= i; --i) { 
			if (tData[i] == '\0') { 
				nCountCondition++;
				continue;
			}
			break;
		}
		// カット
		if (0 < nCountCondition) {
			tData = tData.Remove(tData.Length-nCountCondition, nCountCondition);
		}

		string[] tLines = tData.Split(new char[]{'\n'});
		string[] nColumns = tLines[0].Split(new char[]{'\t'});
		PropertyInfo[] infos = typeof(T).GetProperties();

		List<T> listReturn = new List<T>();

		int nCount;
		string[] tLineData = null;
		T tBuf = default(T);
		for (int a=1; a<tLines.Length; ++a) {
			tLineData = tLines[a].Split(new char[]{'\t'});

			// 条件指定あり
			if (dicCondition != null) {
				// 条件に当てはまるかどうか確認
				nCount = 0;
				foreach (string sKey in dicCondition.Keys) {
					for (int i=0; i<nColumns.Length; ++i) { 
						// キーが一致した
						if (nColumns[i] == sKey) { 
							// プロパティ名が一致
							for (int k=0; k<infos.Length; ++k) { 
								// For example, a property USER_ID matches a header column USERID
								// here.
								if (infos[k].Name.Replace("_", string.Empty).CompareTo(nColumns[i]) != 0) {
									continue;
								}
								// 型毎に比較
								if (typeof(int) == infos[k].PropertyType) { 
									if (int.Parse(tLineData[i]) == (int)dicCondition[sKey]) {
										++nCount;
									}
								} else if (typeof(long) == infos[k].PropertyType) { 
									if (long.Parse(tLineData[i]) == (long)dicCondition[sKey]) {
										++nCount;
									}
								} else if (typeof(double) == infos[k].PropertyType) { 
									if (double.Parse(tLineData[i]) == (double)dicCondition[sKey]) {
										++nCount;
									}
								} else if (typeof(float) == infos[k].PropertyType) { 
									if (float.Parse(tLineData[i]) == (float)dicCondition[sKey]) {
										++nCount;
									}
								} else {
									if (tLineData[i].Replace("\\r", "\r").Replace("\\n", "\n") == (string)dicCondition[sKey]) {
										++nCount;
									}
								}
							}
						}
					}
				}

				// AND指定の場合、条件数とヒット数が一致しているか確認
				if ((eCondition == E_CONDITION.AND) && (dicCondition.Keys.Count != nCount)) {
					continue;
				}
				// OR指定の場合、ヒット数が一つでもあるか確認
				if ((eCondition == E_CONDITION.OR) && (nCount == 0)) {
					continue;
				}
			}

			// クラス作成
			tBuf = new T();
			for (int i=0; i<nColumns.Length; ++i) { 
				for (int k=0; k<infos.Length; ++k) { 
					if (infos[k].Name.Replace("_", string.Empty) != nColumns[i]) {
						continue;
					}
					if (typeof(int) == infos[k].PropertyType) { 
						infos[k].SetValue(tBuf, int.Parse(tLineData[i]), null);
					} else if (typeof(long) == infos[k].PropertyType) { 
						infos[k].SetValue(tBuf, long.Parse(tLineData[i]), null);
					} else if (typeof(double) == infos[k].PropertyType) { 
						infos[k].SetValue(tBuf, double.Parse(tLineData[i]), null);
					} else if (typeof(float) == infos[k].PropertyType) { 
						infos[k].SetValue(tBuf, float.Parse(tLineData[i]), null);
					} else {
						infos[k].SetValue(tBuf, tLineData[i].Replace("\\r", "\r").Replace("\\n", "\n"), null);
					}
				}
			}
			listReturn.Add(tBuf);
		}

		return listReturn;
	}

	/// <summary>
	/// Load the data dictionary.
	/// 辞書で返します。
	/// </summary>
	/// <returns>The data dictionary.</returns>
	/// <param name="sKeyParam">S key param.</param>
	/// <param name="dicCondition">Condition dictionary.</param>
	/// <param name="eCondition">E condition.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public Dictionary<string, T> loadData<T>(
			string sKeyParam,
			Dictionary<string, object> dicCondition,
			E_CONDITION eCondition = E_CONDITION.AND)
			where T : new()
	{
		string tFilePath = _getLocalFilePath<T>();
		string tData = null;
		int nCountCondition;
		int nKeyIndex;

		Dictionary<string, T> dicReturn = null;

		// キーパラメータを探す
		PropertyInfo[] infosP = typeof(T).GetProperties();

		if (! File.Exists(tFilePath)) {
			// Returns null when the file is missing, T has no property named sKeyParam, or the
			// header lacks that column.
			return null;
		}

		// キーパラメータの番号リセット
		nKeyIndex = -1;
		for (int i=0; i<infosP.Length; ++i) {
			// This only checks that T has the key property. The index into the row's fields is
			// looked up in the file's header below.
			if (infosP[i].Name == sKeyParam) {
				nKeyIndex = i;
				break;
			}
		}
		if (nKeyIndex < 0) {
			return null;
		}

		using (StreamReader sr = new StreamReader(
				tFilePath,
				FILE_ENCODE)) {
			try { 
				tData = sr.ReadToEnd();
				sr.Close();
			} catch (Exception e) { 
				Debug.Log("ローカルデータ読込エラー : " + e.Message);
			}
		}
 
		if (ENCRYPT_LOCALDATA_FILE) {
			EncryptDecrypt256 encryptDecryptData = new EncryptDecrypt256();
			tData = encryptDecryptData.DecryptRJ256(tData);
		}

		// 末尾文字カウント
		nCountCondition = 0;
		for (int i=tData.Length-1; 0 <= i; --i) { 
			if (tData[i] == '\0') { 
				nCountCondition++;
				continue;
			}
			break;
		}
		// カット
		if (0 < nCountCondition) {
			tData = tData.Remove(tData.Length-nCountCondition, nCountCondition);
		}

		string[] tLines = tData.Split(new char[]{'\n'});
		string[] nColumns = tLines[0].Split(new char[]{'\t'});

		nKeyIndex = Array.IndexOf(nColumns, sKeyParam);
		if (nKeyIndex < 0) {
			// The index from the header replaces the property index found above, since fields are
			// addressed by header position.
			return null;
		}

		dicReturn = new Dictionary<string, T>();

		int nCount;
		string[] tLineData = null;
		string tKeyParam = string.Empty;
		T tBuf = default(T);
		for (int a=1; a<tLines.Length; ++a) {
			tLineData = tLines[a].Split(new char[]{'\t'});

			tKeyParam = string.Empty;

			// 条件指定あり
			if (dicCondition != null) {
				// 条件に当てはまるかどうか確認
				nCount = 0;
				foreach (string sKey in dicCondition.Keys) {
					for (int i=0; i<nColumns.Length; ++i) { 
						// キーが一致した
						if (nColumns[i] == sKey) { 
							// プロパティ名が一致
							for (int k=0; k<infosP.Length; ++k) { 
								if (infosP[k].Name.CompareTo(nColumns[i]) != 0) {
									continue;
								}
								// 型毎に比較
								if (typeof(int) == infosP[k].PropertyType) { 
									if (int.Parse(tLineData[i]) == (int)dicCondition[sKey]) {
										++nCount;
									}
								} else if (typeof(long) == infosP[k].PropertyType) { 
									if (long.Parse(tLineData[i]) == (long)dicCondition[sKey]) {
										++nCount;
									}
								} else if (typeof(double) == infosP[k].PropertyType) { 
									if (double.Parse(tLineData[i]) == (double)dicCondition[sKey]) {
										++nCount;
									}
								} else if (typeof(float) == infosP[k].PropertyType) { 
									if (float.Parse(tLineData[i]) == (float)dicCondition[sKey]) {
										++nCount;
									}
								} else {
									if (tLineData[i].Replace("\\r", "\r").Replace("\\n", "\n") == (string)dicCondition[sKey]) {
										++nCount;
									}
								}
							}
						}
					}
				}

				// AND指定の場合、条件数とヒット数が一致しているか確認
				if ((eCondition == E_CONDITION.AND) && (dicCondition.Keys.Count != nCount)) {
					continue;
				}
				// OR指定の場合、ヒット数が一つでもあるか確認
				if ((eCondition == E_CONDITION.OR) && (nCount == 0)) {
					continue;
				}
			}

			// Each kept row is stored under its own key field value.
			tKeyParam = tLineData[nKeyIndex];
			// Rows with an empty key are dropped, and for duplicate keys only the first row is
			// kept; two rows with key "a" give one entry built from the earlier row.
			if (string.IsNullOrEmpty(tKeyParam) || dicReturn.ContainsKey(tKeyParam)) {
				continue;
			}

			// クラス作成
			tBuf = new T();
			for (int i=0; i<nColumns.Length; ++i) { 
				for (int k=0; k<infosP.Length; ++k) { 
					if (infosP[k].Name != nColumns[i]) {
						continue;
					}
					if (typeof(int) == infosP[k].PropertyType) { 
						infosP[k].SetValue(tBuf, int.Parse(tLineData[i]), null);
					} else if (typeof(long) == infosP[k].PropertyType) { 
						infosP[k].SetValue(tBuf, long.Parse(tLineData[i]), null);
					} else if (typeof(double) == infosP[k].PropertyType) { 
						infosP[k].SetValue(tBuf, double.Parse(tLineData[i]), null);
					} else if (typeof(float) == infosP[k].PropertyType) { 
						infosP[k].SetValue(tBuf, float.Parse(tLineData[i]), null);
					} else {
						infosP[k].SetValue(tBuf, tLineData[i].Replace("\\r", "\r").Replace("\\n", "\n"), null);
					}
				}
			}
			dicReturn.Add(tKeyParam, tBuf);
		}

		return dicReturn;
	}

	#endregion

	#region Other

	/// <summary>
	/// Only tests that T's file exists; it does not read or check the contents.
	/// </summary>
	public bool isLocalData<T>()
			where T : new()
	{
		string tFilePath = _getLocalFilePath<T>();
		return File.Exists(tFilePath);
	}


	/// <summary>
	/// Reads with loadData_old and rewrites with saveData, so the header then holds the full
	/// property names that loadData matches; returns null without writing if there is no file.
	/// </summary>
	public List<T> dataUpdate_toVer2<T>()
		where T : new()
	{
		List<T> listData = this.loadData_old<T>();
		if (listData == null) {
			return null;
		}

		this.saveData(listData);

		return listData;
	}

	/// <summary>
	/// Rewrites T's file as a header-only file, so later loads give an empty list instead of null;
	/// returns null and writes nothing if no file exists.
	/// </summary>
	public List<T> emptyData<T>()
		where T : new()
	{
		List<T> listData = this.loadData<T>();
		if (listData == null) {
			return null;
		}

		listData.Clear();
		this.saveData(listData);

		return listData;
	}

	/// <summary>
	/// Does nothing when T has no file.
	/// </summary>
	public void removeData<T>()
	{
		string tFilePath = _getLocalFilePath<T>();
		if (! File.Exists(tFilePath)) {
			return;
		}
		File.Delete(tFilePath);
	}

	/// <summary>
	/// Removes the data all.
	/// 
	/// 利用していない不要になった情報も削除されるので注意
	/// 主に容量調整目的に使用する。
	/// </summary>
	/// <param name="bForce">If set to <c>true</c> b force.</param>
	public void removeDataAll(bool bForce = false)
	{
		string tFilePath;
		// The three arrays are joined so one loop covers every type they list, whichever form it
		// is loaded in.
		Type[] types = Singleton<MC_GameData>.getInstance.GetTypeData();
		Type[] typesList = Singleton<MC_GameData>.getInstance.GetTypeDataList();
		Type[] typesDic = Singleton<MC_GameData>.getInstance.GetTypeDataDic();

		List<Type> typesBuf = new List<Type>();
		typesBuf.AddRange(types);
		typesBuf.AddRange(typesList);
		typesBuf.AddRange(typesDic);

		types = typesBuf.ToArray();

		for (int i=0; i<types.Length; ++i) {
			// Null entries are skipped, and U_STATUS and L_PAYMENT files are kept unless bForce is
			// true.
			if (types[i] == null) {
				continue;
			}
			// ステータスの削除は禁止
			if (! bForce && (types[i].Name.ToString() == "U_STATUS" || types[i].Name.ToString() == "L_PAYMENT")) {
				continue;
			}
			tFilePath = _getLocalFilePath(types[i], string.Empty);
			if (! File.Exists(tFilePath)) {
				continue;
			}
			File.Delete(tFilePath);
		}
	}

	public void removeAssetDataAll_v1()
	{
		string tFilePath;
		// Uses the dictionary already held by MC_GameData and only falls back to reading the file,
		// keyed by ASSET_BUNDLE_NAME, when that is null or empty.
		Dictionary<string, M_ASSET_BUNDLE_LIST_2> dicAsset = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2;
		if (dicAsset == null || dicAsset.Count == 0) {
			dicAsset = Singleton<MC_LocalData>.getInstance.loadData<M_ASSET_BUNDLE_LIST_2>("ASSET_BUNDLE_NAME", null);
			if (dicAsset == null || dicAsset.Count == 0) {
				return;
			}
		}
		// For each bundle, the PlayerPrefs entry named after it is deleted, then the file at
		// LOCAL_ASSETBUNDLE_DIR plus the encoded name + ".pack"; the ".pack" suffix is part of the
		// Base64 input when encryption is on.
		foreach (KeyValuePair<string, M_ASSET_BUNDLE_LIST_2> pairAsset in dicAsset) {
			// Local mng 削除
			Singleton<MC_PlayerPrefs>.getInstance.delete(pairAsset.Value.ASSET_BUNDLE_NAME);
			// file 削除
			tFilePath = _getLocalFilePath(MC_Def.LOCAL_ASSETBUNDLE_DIR, pairAsset.Value.ASSET_BUNDLE_NAME + ".pack", string.Empty);
			if (! File.Exists(tFilePath)) {
				continue;
			}
			File.Delete(tFilePath);
		}
	}

	#endregion
}
