/*
 * Keeps per-type lists of records in memory and in local files. In memory, each record type gets a
 * StorageDataList keyed by its Type; the type's public properties marked with FieldData name its
 * columns, and its primary columns decide whether an incoming record updates a stored one or is
 * appended. Records are copied property by property on the way in and on the way out, so callers
 * never hold the stored instances. On disk, each type's list is written under a Base64 form of its
 * table name, either as encrypted JSON or as an encrypted tab-separated table with a header row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using EncryptDecrypt;
using BrireFen.WebApi;

public static class CommonDataManager {
    private const char DataSeparateRow = '\n';
    private const char DataSeparateColumn = '\t';

    /// <summary>
    /// One stored record together with its primary column values, captured once when the entry is
    /// added; getExistData compares against these values, not against the record's live properties.
    /// </summary>
    private class StorageData<T>
    {
        public T Data;
        public Dictionary<string, object> PrimaryValueDic;
        
        public StorageData(T data, Dictionary<string, object> primaryValueDic)
        {
            Data = data;
            PrimaryValueDic = primaryValueDic;
        }
    }

    /// <summary>
    /// The record list for one type T, plus the column maps built from T's FieldData attributes.
    /// </summary>
    private class StorageDataList<T>
    {
        private List<StorageData<T>> dataList;
        public Dictionary<string, PropertyInfo> PrimaryPropertyDic { get; private set; }
        public Dictionary<string, PropertyInfo> FieldPropertyDic { get; private set; }

        public StorageDataList()
        {
            dataList = new List<StorageData<T>>();
            PrimaryPropertyDic = new Dictionary<string, PropertyInfo>();
            FieldPropertyDic = new Dictionary<string, PropertyInfo>();
            // Only public properties that carry FieldData become columns, keyed by its ColumnName.
            // Two properties with the same ColumnName make Dictionary.Add throw. Primary columns
            // are entered in both dictionaries.
            PropertyInfo[] propertyInfos = typeof(T).GetProperties();
            {
                FieldData[] attr;
                for (int i = 0; i < propertyInfos.Length; i++)
                {
                    attr = propertyInfos[i].GetCustomAttributes(typeof(FieldData), false) as FieldData[];
                    if (attr != null && attr.Length > 0)
                    {
                        FieldPropertyDic.Add(attr[0].ColumnName, propertyInfos[i]);
                        if (attr[0].IsPrimary)
                        {
                            PrimaryPropertyDic.Add(attr[0].ColumnName, propertyInfos[i]);
                        }
                    }
                }
            }
        }

        public StorageDataList(T[] datas) : this() {
            if (datas != null) {
                this.ReplaceData(datas);
            }
        }

        public StorageDataList(List<T> dataList) : this() {
            if (dataList != null) {
                this.ReplaceData(dataList);
            }
        }

        /// <summary>
        /// Returns a new list, but its items are the stored instances themselves; the outer GetData
        /// copies them before handing them out.
        /// </summary>
        public List<T> GetData() {
            if (dataList == null || dataList.Count == 0) {
                return new List<T>();
            } else {
                List<T> retList = new List<T>();
                for (int i = 0; i < dataList.Count; i++) {
                    retList.Add(dataList[i].Data);
                }
                return retList;
            }
        }

        /// <summary>
        /// Null records are ignored. A record that matches a stored one by primary values is merged
        /// into it column by column instead of being added.
        /// </summary>
        public void SetData(T data) {
            if (data == null) {
                return;
            }
            if (dataList.Count == 0) {
                dataList.Add(new StorageData<T>(data, getPrimaryValueDic(data)));
            } else {
                StorageData<T> existData = getExistData(data);
                if (existData == null) {
                    dataList.Add(new StorageData<T>(data, getPrimaryValueDic(data)));
                } else {
                    //存在したらカラム毎に上書き
                    object value;
                    // Only FieldData columns are merged, and a null value or an int of -1 leaves
                    // the stored value as it is. Example: stored {id 1, name a, hp 10} and
                    // incoming {id 1, name null, hp -1} leave the stored record unchanged, while
                    // an incoming hp of 20 would set hp to 20.
                    foreach (PropertyInfo property in FieldPropertyDic.Values)
                    {
                        value = property.GetValue(data, null);
                        if (value != null) {
#warning PHP側の変更の影響
                            if (value.GetType() == typeof(int) && ((int)value) == -1)
                            {
                            }
                            else
                            {
                                property.SetValue(existData.Data, value, null);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records are merged one at a time, so a later record in the same array can merge into one
        /// added earlier from it.
        /// </summary>
        public void SetData(T[] datas) {
            if(datas != null) {
                foreach (T data in datas) {
                    this.SetData(data);
                }
            }
        }
        
        public void SetData(List<T> dataList) {
            if(dataList != null) {
                this.SetData(dataList.ToArray());
            }
        }

        /// <summary>
        /// Clears the list and appends the given records without matching, so records that share
        /// primary values are all kept.
        /// </summary>
        public void ReplaceData(T[] datas) {
            dataList.Clear();
            if (datas != null) {
                foreach (T data in datas) {
                    dataList.Add(new StorageData<T>(data, getPrimaryValueDic(data)));
                }
            }
        }

        public void ReplaceData(List<T> dataList) {
            this.ReplaceData(dataList.ToArray());
        }
        /// <summary>
        /// Removes only the first stored entry whose primary values match the record's.
        /// </summary>
        public void RemoveData(T data) {
            StorageData<T> existData = getExistData(data);
            if (existData != null) {
                dataList.Remove(existData);
            }
        }
        public void RemoveData(T[] datas) {
            if (datas != null) {
                for (int i = 0; i < datas.Length; i++) {
                    this.RemoveData(datas[i]);
                }
            }
        }
        public void RemoveData(List<T> dataList) {
            if (dataList != null) {
                this.RemoveData(dataList.ToArray());
            }
        }
        public void RemoveAllData() {
            if (dataList != null) {
                dataList.Clear();
            }
        }

        /// <summary>
        /// Boxes each primary column's current value under its column name; a type without primary
        /// columns yields an empty dictionary.
        /// </summary>
        private Dictionary<string, object> getPrimaryValueDic(T data) {
            Dictionary<string, object> ret = new Dictionary<string, object>();
            foreach (string name in PrimaryPropertyDic.Keys) {
                ret.Add(name, PrimaryPropertyDic[name].GetValue(data, null));
            }
            return ret;
        }

        /// <summary>
        /// Walks the stored entries in order and returns the first whose primary values agree. A
        /// key missing from the query, a null query value or an int of -1 is not compared, so it
        /// matches anything. With no primary columns, every query matches the first entry. Values
        /// are compared with Equals on boxed values, so an int 5 and a long 5 do not match.
        /// Example: with stored ids 3 and 7, query id 7 returns the second entry and query id -1
        /// returns the first.
        /// </summary>
        private StorageData<T> getExistData(Dictionary<string, object> primaryValueDic) {
            bool match = true;
            for (int i = 0; i < dataList.Count; i++) {
                match = true;
                foreach (string primaryName in dataList[i].PrimaryValueDic.Keys) {
                    if (primaryValueDic.ContainsKey(primaryName) && primaryValueDic[primaryName] != null) {
#warning PHP側の変更の影響
                        if (primaryValueDic[primaryName].GetType() == typeof(int) && ((int)primaryValueDic[primaryName]) == -1) {
                        } else {
                            if (!primaryValueDic[primaryName].Equals(dataList[i].PrimaryValueDic[primaryName])) {
                                match = false;
                                break;
                            }
                        }
                    }
                }
                if (match) {
                    return dataList[i];
                }
            }
            return null;
        }
        private StorageData<T> getExistData(StorageData<T> data) {
            return getExistData(data.PrimaryValueDic);
        }
        private StorageData<T> getExistData(T data) {
            return getExistData(getPrimaryValueDic(data));
        }
    }

    /// <summary>
    /// UTF-8 is used both for file contents and for the bytes behind the Base64 file names.
    /// </summary>
    private static Encoding fileEnc = Encoding.UTF8;
    /// <summary>
    /// Both directories hold the same path, so every file lands in the same folder whichever one
    /// getDataFilePath chooses.
    /// </summary>
    private static string saveFileDir = Application.persistentDataPath + "/LocalData/";
    private static string saveCacheFileDir = Application.persistentDataPath + "/LocalData/";
    /// <summary>
    /// Maps each record type to its StorageDataList&lt;T&gt;, stored as object and cast back
    /// through typeof(T) in each generic method.
    /// </summary>
    private static Dictionary<Type, System.Object> commonDataDic = new Dictionary<Type, System.Object>();

    private const bool EncryptLocalDataFile = true;
    /// <summary>
    /// Encrypts and decrypts the contents of the local data files in both the JSON and the
    /// tab-separated format.
    /// </summary>
    private static EncryptDecrypt.EncryptDecrypt256 encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();

    /// <summary>
    /// Runs before the first use of any member, so the data folder exists before any file is read
    /// or written.
    /// </summary>
    static CommonDataManager() {
        if (!Directory.Exists(CommonDataManager.saveFileDir)) {
            Directory.CreateDirectory(CommonDataManager.saveFileDir);
        }
        if (!Directory.Exists(CommonDataManager.saveCacheFileDir)) {
            Directory.CreateDirectory(CommonDataManager.saveCacheFileDir);
        }
    }

    #region DataControl
    /// <summary>
    /// キャッシュ対象テーブルを確認する。
    /// </summary>
    public static bool CheckDataType<T>()
    {
        Type type = typeof(T);
        if (type == typeof(BrireFen.WebApi.APITRANSACTION) ||
            type == typeof(V_USER_CARD) ||
            type == typeof(V_USER_BOOK))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Stays true after RemoveAllData&lt;T&gt;() empties the list, because only
    /// RemoveAllData&lt;T&gt;(true), RemoveAllDataInMemory or Init removes the type's entry.
    /// </summary>
    public static bool ExistData<T>() {
        return (commonDataDic != null && commonDataDic.ContainsKey(typeof(T)));
    }

    public static List<T> GetData<T>() where T : new () {
        return GetData<T>(null);
    }

    /// <summary>
    /// Returns null when nothing is stored for T or when the condition names a column T lacks.
    /// Otherwise it returns a filtered list of copies, so edits to the results do not touch the
    /// stored records.
    /// </summary>
    public static List<T> GetData<T>(SqlCondition condition) where T : new () {
        Type type = typeof(T);
        if (commonDataDic != null && commonDataDic.ContainsKey(type)) {
            List<T> retList = new List<T>();
            T[] copyArray = deepCopyGenericList<T>((commonDataDic[type] as StorageDataList<T>).GetData());
            if (copyArray != null) {
                retList.AddRange(copyArray);
            }
            // With no condition or no stored records, the full list of copies is returned
            // unfiltered.
            if (condition == null || condition.WhereValueDic == null || copyArray == null || copyArray.Length == 0) {
                return retList;
            }
            Dictionary<string, PropertyInfo> test = (commonDataDic[type] as StorageDataList<T>).FieldPropertyDic;
            object targetValue;
            bool isMatch = false;
            // Each condition column narrows the list further, so conditions combine as AND.
            // Example: {rarity: 3, type: [1, 2]} keeps records with rarity 3 whose type is 1 or 2.
            foreach (string columnName in condition.WhereValueDic.Keys) {
                if (test.ContainsKey(columnName)) {
                    // Walking backwards lets RemoveAt drop items without skipping the one after.
                    for (int j = retList.Count - 1; j >= 0; j--) {
                        //データリスト[j]の指定カラムをtargetValueに返す。
                        targetValue = test[columnName].GetValue(retList[j], null);
                        // A null column value matches only a null condition value, and a null
                        // condition value matches only a null column value.
                        if (targetValue == null) {
                            isMatch = condition.WhereValueDic[columnName] == null;
                        }
                        else if (condition.WhereValueDic[columnName] == null) {
                            isMatch = false;
                        }
                        else if (condition.WhereValueDic[columnName].GetType().BaseType == typeof(Array)) {
                            isMatch = false;
                            for (int k = 0; k < (condition.WhereValueDic[columnName] as Array).Length; k++) {
                                if (targetValue.Equals((condition.WhereValueDic[columnName] as Array).GetValue(k))) {
                                    isMatch = true;
                                    break;
                                }
                            }
                        }
                        else {
                            // The condition value must have the column's exact type: an int 3 does
                            // not equal a long 3.
                            isMatch = targetValue.Equals(condition.WhereValueDic[columnName]);
                        }
                        if (!isMatch) {
                            retList.RemoveAt(j);
                        }
                    }
                }
                else {
                    Log4u.Log("CommonDataManager<" + type.Name + ">: " + columnName + "のカラムは存在しません。", LogErrorLevel.ERROR);
                    // The partly filtered list is discarded; the caller gets null, the same result
                    // as for a type with no data.
                    return null;
                }
            }
            return retList;
        }
        return null;
    }

    public static void SetData<T>(List<T> dataList) where T : new () {
        Type type = typeof(T);
        // The records are copied first, so later changes the caller makes to its own records'
        // properties do not reach the store.
        T[] copyList = deepCopyGenericList<T>(dataList);
        if (commonDataDic != null && commonDataDic.ContainsKey(type)) {
            (commonDataDic[type] as StorageDataList<T>).SetData(copyList);
            GC.Collect();
        }else {
            if (commonDataDic == null) {
                commonDataDic = new Dictionary<Type, System.Object>();
            }
            // The first SetData for a type creates its list from the copies without primary-value
            // matching.
            commonDataDic.Add(type, new StorageDataList<T>(copyList));
            GC.Collect();
        }
    }

    /// <summary>
    /// Unlike SetData, this discards T's stored records before storing copies of the new ones; a
    /// null list leaves T's list registered and empty.
    /// </summary>
    public static void ReplaceData<T>(List<T> dataList) where T : new() {
        Type type = typeof(T);
        T[] copyList = deepCopyGenericList<T>(dataList);

        if (commonDataDic == null) {
            commonDataDic = new Dictionary<Type,object>();
        }
        if (!commonDataDic.ContainsKey(type)) {
            commonDataDic.Add(type, new StorageDataList<T>());
        }
        (commonDataDic[type] as StorageDataList<T>).ReplaceData(copyList);
    }

    public static void RemoveData<T>(List<T> dataList) {
        Type type = typeof(T);
        if (dataList != null && commonDataDic != null && commonDataDic.ContainsKey(type)) {
            (commonDataDic[type] as StorageDataList<T>).RemoveData(dataList);

        }
    }

    public static void RemoveData<T>(SqlCondition condition) where T : new () {
        if (condition != null) {
            // GetData hands out copies, but RemoveData matches by primary values, so those copies
            // still find and remove the stored records. If GetData returns null, nothing is
            // removed.
            RemoveData(GetData<T>(condition));
        }
    }

    public static void RemoveAllData<T>() {
        RemoveAllData<T>(false);
    }

    /// <summary>
    /// With isComplete false, the emptied list stays registered and ExistData&lt;T&gt; still
    /// returns true; with true, the type entry is removed as well.
    /// </summary>
    public static void RemoveAllData<T>(bool isComplete) {
        Type type = typeof(T);
        if (commonDataDic != null && commonDataDic.ContainsKey(type)) {
            (commonDataDic[type] as StorageDataList<T>).RemoveAllData();
            if (isComplete) {
                commonDataDic.Remove(type);
            }
        }
    }

    /// <summary>
    /// Drops every type's records from memory; files on disk are untouched.
    /// </summary>
    public static void RemoveAllDataInMemory()
    {
        if (commonDataDic != null) {
            commonDataDic.Clear();
            GC.Collect();
        }
    }
    /// <summary>
    /// ファイルデータを削除
    /// </summary>
    public static void RemoveAllFileData() {
        // Deletes every file directly in the data folder, including files other code put there;
        // subfolders are not entered.
        string[] fileList = CommonDataManager.GetFileListData();

        foreach (string fileName in fileList) {
            File.Delete(fileName);
        }

        GC.Collect();
    }
    public static void RemoveFileData(string fileName) {
        File.Delete(fileName);

        GC.Collect();
    }       

    /// <summary>
    /// Returns full paths, which RemoveAllFileData passes straight to File.Delete.
    /// </summary>
    public static string[] GetFileListData() {
        return Directory.GetFiles(saveFileDir);
    }       
    /// <summary>
    /// Clears the in-memory store like RemoveAllDataInMemory, without the collection.
    /// </summary>
    public static void Init() {
        commonDataDic.Clear();
    }
    #endregion

    #region File管理

    public static bool CheckExistFile<T>()
    {
        return CheckExistFile(typeof(T));
    }

    /// <summary>
    /// Checks the path built with no prefix, which is the path both the JSON and the tab-separated
    /// save methods write to.
    /// </summary>
    public static bool CheckExistFile(Type dataType)
    {
        if (dataType != null)
        {
            string filePath = getDataFilePath(dataType, string.Empty);
            return File.Exists(filePath);
        }
        return false;
    }


    /// <summary>
    /// 保存先のパスを見つめ直す。
    /// 用途が違うのに同じパスに登録されたセーブデータを用途ごとに正しく取得するための関数。
    /// </summary>
    public static void NormalizationSaveDataPath()
    {
        // Each file name is decoded from Base64 and read as a class name in BrireFen.WebApi. The
        // file is then moved to the path getDataFilePath builds for that type, replacing whatever
        // is already there. Names that are not Base64 or not a known type are logged and skipped,
        // and files already at their path stay as they are.
        string[] fileList = Directory.GetFiles(saveFileDir);

        Type dataType = null;
        string dataTypeNameBG = string.Empty;
        string filePath = string.Empty;

        for (int i = 0; i < fileList.Length; i++)
        {
            dataTypeNameBG = getDecryptFileName(Path.GetFileName(fileList[i]));
            if (!string.IsNullOrEmpty(dataTypeNameBG))
            {
                // Type.GetType with a namespace-qualified name but no assembly name searches only
                // the calling assembly and the core library.
                dataType = Type.GetType("BrireFen.WebApi." + dataTypeNameBG);
                if (dataType == null)
                {
                    Log4u.Log("NormalizationSaveDataPath: " + dataTypeNameBG + " is GetType Error.", LogErrorLevel.ERROR);
                    continue;
                }

                filePath = getDataFilePath(dataType, string.Empty);
                if (!string.IsNullOrEmpty(filePath))
                {
                    if (!fileList[i].Equals(filePath))
                    {
                        if (File.Exists(filePath))
                        {
                            // File.Move throws when the target exists, hence the delete first.
                            File.Delete(filePath);
                        }

                        File.Move(fileList[i], filePath);
                    }
                }
            }
        }
    }

    //Base64をデコードして、文字列を返す。
    //encryptName : Base64文字列
    private static string getDecryptFileName(string encryptName)
    {
        try
        {
            // An invalid Base64 name is logged and yields null, which the caller skips.
            return fileEnc.GetString(Convert.FromBase64String(encryptName));
        }
        catch (Exception e)
        {
            Log4u.Log(e.ToString(), LogErrorLevel.ERROR);
            return null;
        }
    }

    private static string getDataFilePath<T>()
    {
        return CommonDataManager.getDataFilePath(typeof(T), string.Empty);
    }
    private static string getDataFilePath<T>(string prefix)
    {
        return CommonDataManager.getDataFilePath(typeof(T), prefix);
    }

    /// <summary>
    /// ディレクトリも含めたファイルパスを返す。
    /// テーブル名が重複しないようBase64にして返す。
    /// </summary>
    private static string getDataFilePath(Type dataType, string prefix)
    {
        //保存するディレクトリ
        string tmpSaveDir = CommonDataManager.saveCacheFileDir;

        // Only U_STATUS uses saveFileDir; every other type uses saveCacheFileDir.
        if (dataType != null && (dataType == typeof(BrireFen.WebApi.U_STATUS)))
        {
            tmpSaveDir = CommonDataManager.saveFileDir;
        }

        // The file name is the Base64 form of the UTF-8 bytes of the table name plus prefix, so
        // table ABC with no prefix becomes QUJD.
        return tmpSaveDir + Convert.ToBase64String(
            CommonDataManager.fileEnc.GetBytes(LocalSqlMaker.GetTableName(dataType) + prefix));
    }

    /// <summary>
    /// Writes the list as JSON, encrypts it and replaces the file. Errors while encoding,
    /// encrypting or writing are logged and swallowed; a failure to open the file is raised outside
    /// the try.
    /// </summary>
    public static void SaveDataFileOld<T>(List<T> dataList)
    {
        if (dataList != null)
        {
            string filePath = getDataFilePath<T>();
            if (!Directory.Exists(Path.GetDirectoryName(filePath)))
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                }
                catch (Exception e)
                {
                    Log4u.Log("ローカルデータ保存: ディレクトリ作成\n" + e.Message, LogErrorLevel.ERROR);
                }
            }

            using (StreamWriter writeStream = new StreamWriter(filePath, false, fileEnc))
            {
                try
                {
                    string jsonString = Prime31.Json.encode(dataList);
#pragma warning disable 0219
                    string encodeString = jsonString;
                    encodeString = encryptDecrypt.EncryptRJ256(jsonString);

                    writeStream.Write(encodeString);
                    writeStream.Close();
                }
                catch (Exception e)
                {
                    Log4u.Log("ローカルデータ保存エラー: " + e.Message, LogErrorLevel.ERROR);
                }
            }
        }
    }

    /// <summary>
    /// Returns null when the file is missing or empty, or when reading, decrypting or parsing
    /// fails; those failures are logged.
    /// </summary>
    public static List<T> LoadDataFileOld<T>()
    {
        List<T> ret = null;

        string filePath = getDataFilePath<T>();
        if (File.Exists(filePath))
        {
            using (StreamReader readStream = new StreamReader(filePath, fileEnc))
            {
                try
                {
                    string dataString = readStream.ReadToEnd();
                    readStream.Close();

                    if (!string.IsNullOrEmpty(dataString))
                    {
#pragma warning disable 0219
                        string jsonString = dataString;
                        jsonString = encryptDecrypt.DecryptRJ256(dataString);
                        ret = Prime31.Json.decode<List<T>>(jsonString);
                    }
                }
                catch (Exception e)
                {
                    Log4u.Log("ローカルデータ読込エラー: " + e.Message, LogErrorLevel.ERROR);
                }
            }
        }

        return ret;
    }

    public static void DeleteDataFileOld<T>()
    {
        CommonDataManager.DeleteDataFileOld(typeof(T));
    }
    /// <summary>
    /// Deletes the type's file if it exists; a failed delete is logged and not rethrown.
    /// </summary>
    public static void DeleteDataFileOld(Type dataType)
    {
        string filePath = getDataFilePath(dataType, string.Empty);
        if (File.Exists(filePath))
        {
            try
            {
                File.Delete(filePath);
            }
            catch (Exception e)
            {
                Log4u.Log("ローカルデータ削除エラー: " + e.Message, LogErrorLevel.ERROR);
            }
        }
    }

    #endregion

    /// <summary>
    /// Copies each record into a new instance by assigning every public property's value; property
    /// values that are objects are shared with the originals, not cloned.
    /// </summary>
    private static T[] deepCopyGenericList<T>(List<T> dataList) where T : new ()
    {
        return deepCopyGenericList<T>(dataList == null ? null : dataList.ToArray());
    }

    private static T[] deepCopyGenericList<T>(T[] dataList) where T : new()
    {
        if (dataList == null) {
            return null;
        }

        T[] retList = new T[dataList.Length];
        PropertyInfo[] propertyInfos = typeof(T).GetProperties();
        for (int i = 0; i < dataList.Length; i++)
        {
            T data = default(T);
            // default(T) is null only for reference types, so those get a new instance and value
            // types keep their default value.
            if (data == null)
            {
                data = new T();
            }
            else
            {
                data = default(T);
            }
            for (int j = 0; j < propertyInfos.Length; j++)
            {
                //dataのproperty配列のj番目に、dataListのi番目の配列のj番目と同じ物を入れとく
                propertyInfos[j].SetValue(data, propertyInfos[j].GetValue(dataList[i], null), null);
            }
            retList[i] = data;
        }

        return retList;
    }

    /// <summary>
    /// Single-record form of the same property copy; a null record yields default(T).
    /// </summary>
    private static T deepCopyGenericList<T>(T data) where T:new () {
        if (data == null)
        {
            return default(T);
        }

        T retData;
        T tmpl = default(T);
        if (tmpl == null) {
            retData = new T();
        }
        else {
            retData = default(T);
        }

        //dataのPropertyをretDataに格納
        PropertyInfo[] propertyInfos = typeof(T).GetProperties();
        for (int i = 0; i < propertyInfos.Length; ++i) {
            propertyInfos[i].SetValue(retData, propertyInfos[i].GetValue(data, null), null);
        }
        return retData;
    }

    #region File管理

    /// <summary>
    /// Writes a header row of all public property names, then one row per record with each value's
    /// ToString, using tabs between fields and newlines between rows, and encrypts the whole text.
    /// Example: properties Id and Name and one record with Id 3 and Name a, line break, b give two
    /// lines: Id tab Name, then 3 tab a\nb with the break written as backslash and n.
    /// </summary>
    public static void SaveDataFile<T>(List<T> dataList)
    {
        if (dataList != null)
        {
            if (!Directory.Exists(saveFileDir))
            {
                try
                {
                    Directory.CreateDirectory(saveFileDir);
                }
                catch (Exception e)
                {
                    Log4u.Log("ローカルデータ保存: ディレクトリ作成\n" + e.Message, LogErrorLevel.ERROR);
                }
            }


            StringBuilder fileStringBuilder = new StringBuilder();
            PropertyInfo[] pInfo = typeof(T).GetProperties();
            for(int i = 0; i < pInfo.Length; i++)                                                                                                              
            {                                                                                                                                                
                if(fileStringBuilder.Length > 0)                                                                                                             
                {                                                                                                                                            
                    fileStringBuilder.Append(DataSeparateColumn);                                                                                             
                }                                                                                                                                            
                fileStringBuilder.Append(pInfo[i].Name);                                                                                                               
            }

            System.Object value = null;
            for (int i = 0; i < dataList.Count; i++)                                                                                                           
            {                                                                                                                                                
                fileStringBuilder.Append(DataSeparateRow);                                                                                                   
                // A null record still gets its row separator but no fields, giving an empty line
                // that LoadDataFile skips.
                if(dataList[i] != null)                                                                                                                      
                {                                                                                                                                        
                    for(int j = 0; j < pInfo.Length; j++)                                                                                                                   
                    {                                                                                                                                        
                        if(j > 0)                                                                                                                
                        {                                                                                                                        
                            fileStringBuilder.Append(DataSeparateColumn);                                                                                         
                        }                                                                                                                        
                        value = pInfo[j].GetValue(dataList[i], null);                                                                                                
                        // Null values become empty fields, and line breaks inside values are
                        // escaped so each record stays on one line.
                        if(value != null)                                                                                                        
                        {                                                                                                                        
                            fileStringBuilder.Append(value.ToString().Replace("\r", "\\r").Replace("\n", "\\n"));                                            
                        }                                                                                                                        
                    }                                                                                                                                        
                }                                                                                                                                        
            }                                                                                                                                            

            // This is the same path SaveDataFileOld writes to, so the two formats overwrite each
            // other.
            using (StreamWriter writeStream = new StreamWriter(getDataFilePath<T>(string.Empty), false, fileEnc))
            {
                try
                {
#pragma warning disable 0219
                    string encodeString = fileStringBuilder.ToString();
                    encodeString = encryptDecrypt.EncryptRJ256(encodeString);

                    writeStream.Write(encodeString);
                    writeStream.Close();
                }
                catch (Exception e)
                {
                    Log4u.Log("ローカルデータ保存エラー: " + e.Message, LogErrorLevel.ERROR);
                }
            }
        }
    }

    /// <summary>
    /// Returns null when the file is missing, empty or unreadable, or holds only the header row.
    /// Otherwise it returns one new instance per non-empty row.
    /// </summary>
    public static List<T> LoadDataFile<T>() where T : new ()
    {
        List<T> ret = null;

        string filePath = getDataFilePath<T>(string.Empty);
        if (File.Exists(filePath))
        {
            string dataString = null;
            using (StreamReader readStream = new StreamReader(filePath, fileEnc))
            {
                try
                {
                    dataString = readStream.ReadToEnd();
                    readStream.Close();
                }
                catch (Exception e)
                {
                    Log4u.Log("ローカルデータ読込エラー: " + e.Message, LogErrorLevel.ERROR);
                }
            }

            if (!string.IsNullOrEmpty(dataString))                                                                                                             
            {                                                                                                                                            
                // Decryption is outside any try, so its exceptions, like those of the Parse calls
                // below, reach the caller.
                dataString = encryptDecrypt.DecryptRJ256(dataString);
                
                //末尾のゼロを削る処理
                int deleteCount = 0;
                // Characters with code 0 at the end are dropped before splitting, so they do not
                // end up in the last row's last field.
                for (int i = dataString.Length - 1; i >= 0; i--)
                {
                    if (dataString[i] == 0)
                    {
                        deleteCount++;
                    }
                    else
                    {
                        break;
                    }
                }
                if (deleteCount > 0)
                {
                    dataString = dataString.Remove(dataString.Length - deleteCount, deleteCount);
                }

                string[] dataArray = dataString.Split(DataSeparateRow);                                                                                        

                // A text with only the header line leaves ret null.
                if (dataArray.Length > 1)                                                                                                                  
                {                                                                                                                                
                    string[] headerArray = dataArray[0].Split(DataSeparateColumn);                                                                                         
                    PropertyInfo[] propertyInfos = typeof(T).GetProperties();                                                                                        
                    ret = new List<T>();
                    string[] paramArray = null;
                    T data;

                    for (int i = 1; i < dataArray.Length; ++i)
                    {   
                        if(!string.IsNullOrEmpty(dataArray[i]))
                        {
                            paramArray = dataArray[i].Split(DataSeparateColumn);
                            data = default(T);
                            if (data == null) {
                                data = new T();
                            }
                            else
                            {
                                data = default(T);
                            }
                            // Fields are matched to properties by header name, not by position, so
                            // property order may differ between save and load, and header names
                            // with no matching property are ignored. Each row needs at least as
                            // many fields as the header.
                            for(int j = 0; j < headerArray.Length; j++)                                                                                                           
                            {                                                                                                                                
                                for(int k = 0; k < propertyInfos.Length; k++)                                                                                                                 
                                {
                                    if(propertyInfos[k].Name == headerArray[j])
                                    {
                                        // int, long, double and float fields are parsed, so an
                                        // empty field for one of them throws FormatException;
                                        // every other property type is assigned the unescaped
                                        // string.
                                        if(propertyInfos[k].PropertyType == typeof(int))
                                        {
                                            propertyInfos[k].SetValue(data, int.Parse(paramArray[j]), null);
                                        }
                                        else if(propertyInfos[k].PropertyType == typeof(long))
                                        {
                                            propertyInfos[k].SetValue(data, long.Parse(paramArray[j]), null);
                                        }
                                        else if(propertyInfos[k].PropertyType == typeof(double))
                                        {
                                            propertyInfos[k].SetValue(data, double.Parse(paramArray[j]), null);
                                        }
                                        else if(propertyInfos[k].PropertyType == typeof(float))
                                        {
                                            propertyInfos[k].SetValue(data, float.Parse(paramArray[j]), null);
                                        }
                                        else
                                        {
                                            propertyInfos[k].SetValue(data, paramArray[j].Replace("\\r", "\r").Replace("\\n", "\n"), null);
                                        }
                                    }
                                }
                            }
                            ret.Add(data);
                        }
                    }
                }
            }
        }

        return ret;
    }

    public static void DeleteDataFile<T>()
    {
        CommonDataManager.DeleteDataFile(typeof(T));
    }
    /// <summary>
    /// Removes the same file as DeleteDataFileOld, since both formats share one path.
    /// </summary>
    public static void DeleteDataFile(Type dataType)
    {
        string filePath = getDataFilePath(dataType, string.Empty);
        if (File.Exists(filePath))
        {
            try
            {
                File.Delete(filePath);
            }
            catch (Exception e)
            {
                Log4u.Log("ローカルデータ削除エラー: " + e.Message, LogErrorLevel.ERROR);
            }
        }
    }
    #endregion
}
