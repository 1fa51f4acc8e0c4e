/*
 * Builds SQLite statement strings from attributes on model classes, and turns in-app billing
 * callbacks into state that callers poll. LocalSqlMaker reads the class's Table attribute for the
 * name, FieldData or ViewFieldData on public properties for columns, and LeftJoin1 to LeftJoin3
 * for view joins, then concatenates them into DDL and DML text. SqlCondition collects WHERE, GROUP
 * BY, ORDER BY and LIMIT fragments, which the SELECT, DELETE and UPDATE builders append; its
 * values are quoted through LocalSqlMaker.CheckValue. AndroidPayment subscribes to
 * GoogleIABManager events in init. Each request clears Param.IsEvent, and the callback that
 * finishes the request sets it again and fills in Param. End removes the handlers.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// ローカルデータベースのSQL生成管理クラス
/// </summary>
public static class LocalSqlMaker
{
	#region SQL作成（DDL）
	/// <summary>
	/// テーブル作成のSQLを作成します
	/// </summary>
	/// <typeparam name="T">作成するテーブルに対応したデータモデルクラス</typeparam>
	/// <returns>SQL文</returns>
	public static string MakeCreateTableSql<T>()
	{
		//テーブル名を取得します
		string tableName = GetTableName<T>();
		//カラム設定文を保持するための文字列バッファ
		StringBuilder createColumnsSql = new StringBuilder();
		//PRIMARY KEY句を保持するための文字列バッファ
		StringBuilder primaryKeySql = new StringBuilder();

		//クラスのプロパティ情報をある分だけループします
		foreach (FieldData fd in GetFieldList<T>())
		{
			//カンマを格納します
			if (createColumnsSql.Length > 0)
			{
				// Only reached from the second column on, so the list never starts with a comma;
				// for example, fields Id INTEGER and Name TEXT give "Id INTEGER,Name TEXT".
				createColumnsSql.Append(",");
			}
			//例：作成しようとしているSQL文のイメージ
			//SELECT Text1 TEXT ,Text2 TEXT ,Text3 TEXT
			//↑ ↑   ↑    ↑
			//1  2   3    4
			//1:カンマ 2:カラム名 3:半角スペース 4:カラムに定義するデータ型

			//カラム名を格納します
			createColumnsSql.Append(fd.ColumnName);
			//半角スペースを格納します
			createColumnsSql.Append(" ");
			//カラムのデータ型を格納します
			createColumnsSql.Append(fd.ColumnType);

			//主キーの場合
			if (fd.IsPrimary)
			{
				//例：作成しようとしているSQL文のイメージ
				//PRIMARY KEY (Text1, Text2)
				//↑    ↑     ↑     ↑   ↑
				//3     2     1     1   4
				//1:カンマ 2:カラム名 3:PRIMARY KEY 4:括弧

				if (primaryKeySql.Length == 0)
				{
					//"PRIMARY KEY "を格納します
					primaryKeySql.Append(",PRIMARY KEY (");
				}
				else
				{
					// Later key columns follow a bare comma. The leading comma in the opening
					// fragment lets this buffer sit straight after the column list, so key columns
					// Id and Kind end as ",PRIMARY KEY (Id,Kind)" once the closing bracket is
					// added below.
					primaryKeySql.Append(",");
				}

				//主キーのカラム名を格納します
				primaryKeySql.Append(fd.ColumnName);
			}
		}

		//主キーが1つも設定されていない場合
		if (primaryKeySql.Length == 0)
		{
			// With no key column the key buffer stays empty and the statement is built from the
			// column list alone; only a warning is logged and no exception is raised.
			Debug.LogWarning(typeof(T).Name + "に主キーが設定されていません。");
		}
		else
		{
			//括弧を格納します
			primaryKeySql.Append(")");
		}

		//SQL文を返却します
		return "CREATE TABLE IF NOT EXISTS " + tableName + " (" + createColumnsSql.ToString() + primaryKeySql.ToString() + ");";
	}

	/// <summary>
	/// ビュー作成のSQLを作成します
	/// </summary>
	/// <typeparam name="T">作成するビューに対応したデータモデルクラス</typeparam>
	/// <returns>SQL文</returns>
	/// <remarks>※IsVisibleをFalseに設定した場合は結合条件だけに使用されます</remarks>
	public static string MakeCreateViewSql<T>()
	{
		// The view name comes from the same Table attribute that tables use, so a view model class
		// needs Table as well as its join attributes.
		string viewName = GetTableName<T>();
		//from句を格納するための文字列バッファ
		string fromClause = string.Empty;

		//エイリアス名用辞書　例：<"TEXT_TABLE", "T0">
		Dictionary<string, string> tableNameAndAliasNameDic = new Dictionary<string, string>();
		// Alias counter. Each table gets T0, T1 and so on in the order it first appears across the
		// joins, and the dictionary keeps a table from being added twice.
		int index = 0;
		//JOINテーブル用カウンター
		int joinIndex = 0;
		//JOINテーブル上側要素用
		string joinTable1Name = string.Empty;
		//JOINテーブル下側要素用
		string joinTable2Name = string.Empty;
		//JOINを行う前にJOIN句を格納するための変数(FROM return)
		string joinClause = string.Empty;

		// GetJoinTables throws when the class has no join attribute, and it orders the joins by
		// attribute type: LeftJoin1, then LeftJoin2, then LeftJoin3.
		JoinTable[] joinTables = GetJoinTables<T>();
		// For LeftJoin1("A","id","B","a_id") and LeftJoin2("B","id","C","b_id"), the first pass
		// yields "A T0 LEFT JOIN B T1 ON T0.id = T1.a_id". The second pass finds B already known,
		// so it adds only " LEFT JOIN C T2 ON T1.id = T2.b_id".
		for (int i = 0; i < joinTables.Length; i++)
		{
			// The join keyword is used only when fromClause already holds text, so the very first
			// table becomes the plain FROM source without LEFT JOIN.
			joinClause = " LEFT JOIN ";

			//上側テーブル未出現の場合、FROM句に名称を格納し、テーブル辞書にも登録する
			if (!tableNameAndAliasNameDic.ContainsKey(joinTables[i].Table1Name))
			{
				//辞書に「テーブル名 - エイリアス名」の情報を追加する
				tableNameAndAliasNameDic.Add(joinTables[i].Table1Name, "T" + index++);
				//テーブル名、エイリアス名をクエリに追加する
				fromClause += (fromClause.Length > 0 ? joinClause : string.Empty) + joinTables[i].Table1Name + " " + tableNameAndAliasNameDic[joinTables[i].Table1Name];
			}
			//下側テーブル未出現の場合、FROM句に名称を格納し、テーブル辞書にも登録する
			if (!tableNameAndAliasNameDic.ContainsKey(joinTables[i].Table2Name))
			{
				//辞書に「テーブル名 - エイリアス名」の情報を追加する
				tableNameAndAliasNameDic.Add(joinTables[i].Table2Name, "T" + index++);
				//テーブル名、エイリアス名をクエリに追加する
				fromClause += (fromClause.Length > 0 ? joinClause : string.Empty) + joinTables[i].Table2Name + " " + tableNameAndAliasNameDic[joinTables[i].Table2Name];
			}

			//ON部分の作成
			fromClause += " ON ";

			//JOINテーブル用カウンターリセット.
			joinIndex = 0;

			// Aliases are read after both tables are registered, so the ON condition always refers
			// to T-aliases rather than table names.
			joinTable1Name = tableNameAndAliasNameDic[joinTables[i].Table1Name];
			joinTable2Name = tableNameAndAliasNameDic[joinTables[i].Table2Name];

			// Columns pair up by position, and the loop bound comes from the first array, so
			// JoinTable2Column must have at least as many entries as JoinTable1Column.
			for (joinIndex = 0; joinIndex < joinTables[i].JoinTable1Column.Length; joinIndex++)
			{
				//AND部分の挿入
				if (joinIndex > 0)
				{
					// A two-column join reads "T0.a = T1.a AND T0.b = T1.b".
					fromClause += " AND ";
				}

				fromClause += joinTable1Name + "." + joinTables[i].JoinTable1Column[joinIndex] + " = " + joinTable2Name + "." + joinTables[i].JoinTable2Column[joinIndex];
			}
		}

		// Each visible view column is emitted as alias.column. Its BelongTableName must be one of
		// the tables named in the join attributes, because the dictionary lookup throws
		// KeyNotFoundException for any other name.
		string selectClause = string.Empty;
		//カラム情報を取得します
		foreach(ViewFieldData vd in GetViewFieldList<T>()){
			//可視フラグON-OFF
			if (vd.IsVisible == true)
			{
				//下記例のように先頭以外にはカンマを付ける
				//例：作成しようとしているSQL文のイメージ
				//SELECT Text1 TEXT ,Text2 TEXT ,Text3 TEXT
				//↑ ↑   ↑    ↑
				//1  2   3    4
				//1:カンマ 2:カラム名 3:半角スペース 4:カラムに定義するデータ型
				if (selectClause.Length > 0)
				{
					// Columns with IsVisible false never reach this point, so they take no comma
					// and are left out of the view's selected columns.
					selectClause += ",";
				}
				//テーブル名とカラム名を取得します
				selectClause += tableNameAndAliasNameDic[vd.BelongTableName] + "." + vd.ColumnName;

			}
		}

		// The existing view is dropped before it is recreated, and both statements are joined by a
		// semicolon in one string, so the command that runs it must accept two statements. For
		// example: "DROP VIEW IF EXISTS V;CREATE VIEW V AS SELECT T0.id,T2.name FROM A T0 LEFT
		// JOIN ...;".
		return "DROP VIEW IF EXISTS " + viewName + ";CREATE VIEW " + viewName + " AS SELECT " + selectClause + " FROM " + fromClause + ";";
	}
	#endregion

	#region SQL作成（テーブル）
	/// <summary>
	/// テーブルを削除するSQLを作成します
	/// </summary>
	/// <typeparam name="T">削除するテーブルに対応したデータモデルクラス</typeparam>
	/// <returns>SQL文</returns>
	public static string MakeDropTableSql<T>()
	{
		// Unlike the CREATE builders, the drop builders add no trailing semicolon.
		return "DROP TABLE IF EXISTS " + GetTableName<T>();
	}

	/// <summary>
	/// テーブルを削除するSQLを作成します
	/// </summary>
	/// <param name="tableName">削除するテーブルの名称</param>
	/// <returns>SQL文</returns>
	public static string MakeDropTableSql(string tableName)
	{
		// The given name is inserted verbatim and unquoted, with no Table attribute lookup.
		return "DROP TABLE IF EXISTS " + tableName;
	}
	#endregion

	#region SQL作成（ビュー）
	/// <summary>
	/// ビューを削除するSQLを作成します
	/// </summary>
	/// <typeparam name="T">削除するビューに対応したデータモデルクラス</typeparam>
	/// <returns>SQL文</returns>
	public static string MakeDropViewSql<T>()
	{
		// The name comes from the model's Table attribute, so this throws when the attribute is
		// missing.
		return "DROP VIEW IF EXISTS " + GetTableName<T>();
	}

		/// <summary>
	/// ビューを削除するSQLを作成します
	/// </summary>
	/// <param name="viewName">削除するビューの名称</param>
	/// <returns>SQL文</returns>
	public static string MakeDropViewSql(string viewName)
	{
		// The given name is inserted verbatim and unquoted.
		return "DROP VIEW IF EXISTS " + viewName;
	}
	#endregion

	#region SQL作成（SELECT）
	/// <summary>
	/// 取得用のSQLを作成します
	/// </summary>
	/// <typeparam name="T">SQLの対象として、使用するモデルクラス</typeparam>
	/// <returns>SQL文</returns>
	public static string MakeSelectSql<T>()
	{
		// A null condition makes the overload below add no clause at all.
		return MakeSelectSql<T>(null);
	}

	/// <summary>
	/// 取得用のSQLを作成します
	/// </summary>
	/// <typeparam name="T">SQLの対象として、使用するモデルクラス</typeparam>
	/// <param name="condition">SQLのWhere条件</param>
	/// <returns>SQL文</returns>
	public static string MakeSelectSql<T>(SqlCondition condition)
	{
		// Columns come from properties that carry FieldData. ViewFieldData derives from FieldData,
		// and attribute lookup by type also returns subclasses, so on a view model this lists the
		// view's columns.
		string column = string.Empty;

		//カラム名を取得します
		foreach (FieldData fd in GetFieldList<T>())
		{
			column += (column.Length > 0 ? "," : string.Empty) + fd.ColumnName;
		}

		if (string.IsNullOrEmpty(column))
		{
			column = "*";
		}

		string where = string.Empty;

		// Clauses are appended in the order SQL requires: WHERE, GROUP BY, ORDER BY, LIMIT. Each
		// getter returns either empty text or a fragment with its own leading space, giving for
		// example " WHERE Id = 3 ORDER BY Name LIMIT 10".
		if (condition != null)
		{
			where = (condition.WhereClause + condition.GroupByClause + condition.OrderByClause + condition.LimitClause);
		}

		return "SELECT " + column + " FROM " + GetTableName<T>() + where;
	}
	#endregion

	#region SQL作成（INSERT）
	/// <summary>
	/// データ追加時のSQL文の前半（INSERT、テーブル、カラム名）を作成します
	/// </summary>
	/// <typeparam name="T">更新対象としたテーブルに対応したデータモデルクラス</typeparam>
	/// <returns>SQLの前半</returns>
	public static string MakeInsertFrontSql<T>()
	{
		// Fields Id and Name give "(Id,Name)". The result has no VALUES part, which the caller
		// must add.
		string columns = makeColumnsRange<T>();
		if (!string.IsNullOrEmpty(columns))
		{
			columns = "(" + columns + ")";
		}

		//例：作成しようとしているSQLの前半
		//INSERT INTO TEXT_TABLE(Text1,Text2,Text3)
		//↑          ↑          ↑
		//1           2          3
		//1：INSERT INTO句 2テーブル名 3：カラム名
		return "INSERT INTO " + GetTableName<T>() + columns;
	}

	/// <summary>
	/// データ追加時のためのSQL文の後半部分（Values、バインド変数）を作成します
	/// </summary>
	/// <typeparam name="T">更新対象としたテーブルに対応したデータモデルクラス</typeparam>
	/// <returns>SQLの後半部分</returns>
	public static string MakeInsertBindSql<T>()
	{
		//カラム名とバインド変数をストック
		string column = string.Empty;
		string bindVal = string.Empty;

		//フィールドリストを取得（クラスのプロパティより、カラムのフィールド情報を含むものを取得）
		List<FieldData> fieldList = GetFieldList<T>();
		if (fieldList != null)
		{
			// Each column adds one ? placeholder in property order, so parameters must be bound in
			// the order GetFieldList returns the columns. Id and Name give "INSERT INTO T(Id,Name)
			// VALUES(?,?)".
			for (int index = 0; index < fieldList.Count; index++)
			{
				//カラム名追加
				if (fieldList[index] != null)
				{
					column += fieldList[index].ColumnName + ",";
					//バインド変数追加
					bindVal += "?,";
				}
			}
		}

		//例：作成しようとしているSQLの前半
		//INSERT INTO TEXT_TABLE(Text1,Text2,Text3) VALUES(?,?,?)
		//                      ↑                   ↑
		//                      1                   2
		//1：VALUES句 2：バインド変数のみ

		return "INSERT INTO " + GetTableName<T>() + "(" + column.TrimEnd(',') + ") VALUES(" + bindVal.TrimEnd(',') + ")";
	}
	#endregion

	#region SQL作成（UPDATE）
	/// <summary>
	/// SQL文を作成（UPDATE）する
	/// </summary>
	/// <typeparam name="T">SQLの対象として、使用するモデルクラス</typeparam>
	/// <param name="data">UPDATEを行うデータ</param>
	/// <returns>SQL文</returns>
	public static string MakeUpdateSql<T>(T data)
	{
		// Holds the SET list. Values are written inline through CheckValue, not as bind
		// placeholders.
		StringBuilder column = new StringBuilder();

		//主キーの条件（WHERE句）
		SqlCondition condition = new SqlCondition();
		object prop;
		FieldData[] att;

		//カラム情報を取得します
		foreach (PropertyInfo pi in GetPropertyInfoList<T>())
		{
			// FieldData is read per property here, rather than through GetFieldList, because the
			// PropertyInfo is also needed to read the value from data.
			att = (FieldData[])(Attribute.GetCustomAttributes(pi, typeof(FieldData), false));
			if (att == null || att.Length == 0)
			{
				continue;
			}

			//プロパティから値を取得します
			prop = pi.GetValue(data, null);
			// Null values are skipped, so this method cannot set a column to NULL, and a null key
			// adds no WHERE condition.
			if (prop == null)
			{
				continue;
			}

			//プロパティの-1はNull時の扱いとする
			if ((prop.GetType() == typeof(System.Int32) && (int)prop == -1))
			{
				// An int of -1 counts as no value and is skipped like null. Other negative ints,
				// and -1 held in other numeric types, are written as they are.
				continue;
			}

			//主キーはWhere用のSqlConditionにのみ保持しデータ更新のSET部分には含めない
			if (att[0].IsPrimary)
			{
				// Key columns go only into the WHERE clause. With key Id = 5 and Name "Bob", the
				// result is "UPDATE T SET Name='Bob' WHERE Id = 5".
				condition.Where(att[0].ColumnName, prop);
				continue;
			}

			column.Append(att[0].ColumnName);
			column.Append("=");
			// CheckValue quotes strings and doubles their single quotes; other values are appended
			// through their ToString.
			column.Append(CheckValue(prop));
			column.Append(",");
		}

		// If every non-key property was skipped, SET is followed by nothing. If no key value was
		// collected, WhereClause is empty and the statement has no WHERE.
		return "UPDATE " + GetTableName<T>() + " SET " + column.ToString().TrimEnd(',') + condition.WhereClause;
	}
	#endregion

	#region SQL作成（DELETE）
	/// <summary>
	/// 削除用のSQLを作成します（条件指定なし）
	/// </summary>
	/// <typeparam name="T">SQLの対象として、使用するモデルクラス</typeparam>
	/// <returns>SQL文</returns>
	public static string MakeDeleteSql<T>()
	{
		// A null condition produces "DELETE FROM table" with no WHERE, which removes every row.
		return MakeDeleteSql<T>(null);
	}

	/// <summary>
	/// 削除用のSQLを作成します
	/// </summary>
	/// <typeparam name="T">SQLの対象として、使用するモデルクラス</typeparam>
	/// <param name="condition">Sqlの条件</param>
	/// <remarks>条件指定がNullの場合は条件指定不要のSQL文となります</remarks>
	/// <returns>SQL文</returns>
	public static string MakeDeleteSql<T>(SqlCondition condition)
	{
		string where = string.Empty;
		if (condition != null)
		{
			where = condition.WhereClause;
		}
		// Only the condition's WHERE part is used here; any ORDER BY, GROUP BY or LIMIT set on it
		// has no effect.
		return "DELETE FROM " + GetTableName<T>() + where;

	}
	#endregion

	#region SQL作成（テーブル一覧取得）
	/// <summary>
	/// 生成済みテーブル一覧取得SQL文を取得する
	/// </summary>
	/// <returns>生成済みテーブル一覧取得SQL文</returns>
	public static string MakeSelectTableList()
	{
		// Reads the SQLite catalog table, where each user table has one row of type 'table'.
		return "SELECT name FROM sqlite_master WHERE type='table'";
	}
	#endregion

	#region SQL作成（ビュー一覧取得）
	/// <summary>
	/// 生成済みビュー一覧取得SQL文を取得する
	/// </summary>
	/// <returns>生成済みビュー一覧取得SQL文</returns>
	public static string MakeSelectViewList()
	{
		// Same catalog query, filtered to views.
		return "SELECT name FROM sqlite_master WHERE type='view'";
	}
	#endregion

	#region privateメソッド
	#region SQL作成用privateメソッド
	/// <summary>
	/// CREATE文、INSERT文用のカラム設定文を作成します
	/// </summary>
	/// <typeparam name="T">CREATE文、INSERT文のカラム設定文を作成するための、データモデルクラス</typeparam>
	/// <returns>CREATE文、INSERT文用のカラム設定文</returns>
	private static string makeColumnsRange<T>()
	{
		string range = string.Empty;
		List<FieldData> fieldList = GetFieldList<T>();

		if (fieldList != null && fieldList.Count > 0)
		{
			// Names are joined with a trailing comma that TrimEnd removes, so Id and Name become
			// "Id,Name".
			fieldList.ForEach(field => range += field.ColumnName + ",");
		}

		return range.TrimEnd(',');
	}
	#endregion
	#endregion

	/// <summary>
	/// テーブル名を取得します。
	/// </summary>
	/// <typeparam name="T">モデルクラス</typeparam>
	/// <returns>テーブル名</returns>
	public static string GetTableName<T>()
	{
		// The generic builders that name a table or view all go through here, so a model without
		// Table makes each of them throw.
		return GetTableName(typeof(T));
	}

	/// <summary>
	/// テーブル名を取得します。
	/// </summary>
	/// <param name="type">モデルクラス</param>
	/// <returns>テーブル名</returns>
	public static string GetTableName(Type type)
	{
		//クラスに付与されたTable属性データを取得します
		Attribute[] atts = Attribute.GetCustomAttributes(type, typeof(Table));

		if (atts == null || atts.Length == 0)
		{
			// Only the first Table attribute found supplies the name.
			throw new Exception("Table attribute is not found.");
		}

		//Table属性データからテーブル名を返却します
		return ((Table)atts[0]).Name;
	}

	/// <summary>
	/// Join情報を取得します
	/// </summary>
	/// <typeparam name="T">モデルクラス</typeparam>
	/// <returns>Join情報のインスタンス</returns>
	public static JoinTable[] GetJoinTables<T>()
	{
		return GetJoinTables(typeof(T));
	}

	/// <summary>
	/// Join情報を取得します
	/// </summary>
	/// <param name="type">モデルクラス</param>
	/// <returns>Join情報のインスタンス</returns>
	public static JoinTable[] GetJoinTables(Type type)
	{
		//クラスに付与された複数のJoinTable属性データを取得します
		Attribute[] atts = Attribute.GetCustomAttributes(type, typeof(JoinTable));
		if (atts == null || atts.Length == 0)
		{
			// A view model must declare at least one join attribute.
			throw new Exception("JoinColumnData attribute is not found.");
		}

		//JoinTable属性データを順番に並べて返却します
		JoinTable[] joinTable = new JoinTable[atts.Length];
		// The slot is chosen by exact attribute type, not by declaration order, and the array
		// length equals the number of attributes found. So the numbering must start at LeftJoin1
		// with no gaps; for example, LeftJoin1 and LeftJoin2 fill a two-element array in that
		// order.
		for (int i = 0; i < atts.Length; i++)
		{
			if (atts[i].GetType() == typeof(LeftJoin1))
			{
				joinTable[0] = (JoinTable)atts[i];
				continue;
			}
			if (atts[i].GetType() == typeof(LeftJoin2))
			{
				joinTable[1] = (JoinTable)atts[i];
				continue;
			}
			if (atts[i].GetType() == typeof(LeftJoin3))
			{
				joinTable[2] = (JoinTable)atts[i];
				continue;
			}
		}
		return joinTable;
	}

	/// <summary>
	/// クラスのプロパティ情報を取得します
	/// </summary>
	/// <typeparam name="T">クラスのプロパティ情報を取得するための、データモデルクラス</typeparam>
	/// <returns>クラスのプロパティ情報</returns>
	public static List<PropertyInfo> GetPropertyInfoList<T>()
	{
		return GetPropertyInfoList(typeof(T));
	}

	/// <summary>
	/// クラスのプロパティ情報を取得します
	/// </summary>
	/// <param name="type">クラスのプロパティ情報を取得するための、データモデルクラスのタイプ</param>
	/// <returns>クラスのプロパティ情報</returns>
	public static List<PropertyInfo> GetPropertyInfoList(Type type)
	{
		//カラムのフィールド情報を含むデータリストを作成
		var fields = new List<PropertyInfo>();
		// GetProperties returns only public properties, so a FieldData placed on a field or on a
		// non-public property is never read here.
		foreach (var pi in type.GetProperties())
		{
			//プロパティ情報リストに追加
			fields.Add(pi);
		}
		//例外
		if (fields.Count == 0) throw new Exception("PropertyInfo is not found.");
		//プロパティ情報のリストを返却
		return fields;
	}

	/// <summary>
	/// カラムのフィールド情報（カラム、主キー、TYPE）を取得する。SELECTの場合に使用。
	/// </summary>
	/// <typeparam name="T">クラスのプロパティ情報を取得するための、データモデルクラス</typeparam>
	/// <returns>クラスのプロパティで、カラムのフィールド情報を含むものの情報</returns>
	public static List<FieldData> GetFieldList<T>()
	{
		return GetFieldList(typeof(T));
	}

	/// <summary>
	/// カラムのフィールド情報（カラム、主キー、TYPE）を取得する。SELECTの場合に使用。
	/// </summary>
	/// <param name="type">クラスのプロパティ情報を取得するための、データモデルクラスのタイプ</param>
	/// <returns>クラスのプロパティで、カラムのフィールド情報を含むものの情報</returns>
	public static List<FieldData> GetFieldList(Type type)
	{
		//カラムのフィールド情報を含むデータリストを作成
		var fieldList = new List<FieldData>();
		FieldData[] atts = null;
		// The first FieldData on each property is kept in the order GetProperties returns them.
		// That order sets the column order for CREATE, SELECT, INSERT and the bind list, and the
		// runtime does not promise it matches declaration order.
		foreach (var pi in GetPropertyInfoList(type))
		{
			//FieldDataアトリビュートの情報を取得
			atts = (FieldData[])(Attribute.GetCustomAttributes(pi, typeof(FieldData), false));
			if (atts != null && atts.Length > 0)
			{
				//フィールド情報のリストに追加
				fieldList.Add(atts[0]);
			}
		}
		//例外
		if (fieldList.Count == 0) throw new Exception("FieldData is not found.");
		//フィールド情報のリストを返却
		return fieldList;
	}

	/// <summary>
	/// カラムのフィールド情報（カラム、テーブル名TYPE）を取得する。ビュー作成の場合に使用
	/// </summary>
	/// <typeparam name="T">クラスのプロパティ情報を取得するための、データモデルクラス</typeparam>
	/// <returns>クラスのプロパティで、カラムのフィールド情報を含むものの情報</returns>
	public static List<ViewFieldData> GetViewFieldList<T>()
	{
		//カラムのフィールド情報を含むデータリストを作成
		var fieldList = new List<ViewFieldData>();
		ViewFieldData[] vfdata = null;
		// Works like GetFieldList but asks for ViewFieldData only, so plain FieldData properties
		// are ignored when a view is built.
		foreach (var pi in GetPropertyInfoList<T>())
		{
			//FieldDataアトリビュートの情報を取得
			vfdata = (ViewFieldData[])(Attribute.GetCustomAttributes(pi, typeof(ViewFieldData), false));
			if (vfdata != null && vfdata.Length > 0)
			{
				//フィールド情報のリストに追加
				fieldList.Add(vfdata[0]);
			}
		}
		//例外
		if (fieldList.Count == 0) throw new Exception("ViewFieldData is not found.");
		//フィールド情報のリストを返却
		return fieldList;
	}

	/// <summary>
	/// 値チェック（値のNULLチェック、文字列のエスケープ）
	/// </summary>
	/// <param name="val">値</param>
	/// <returns>チェック済みの値</returns>
	public static object CheckValue(object val)
	{
		//値が設定されていない場合はNULLを設定
		if (val == null)
		{
			// A missing value becomes the bare NULL keyword, with no quotes.
			val = "NULL";
		}
		else
		{
			//文字列
			if (val.GetType() == typeof(string))
			{
				// Only exact string values are quoted; for example, it's becomes 'it''s'. Every
				// other type is returned unchanged and later rendered through ToString.
				string s = (string)val;

				//空欄設定の場合
				if (s.Equals(string.Empty))
				{
					//空文字に変換
					val = "''";
				}
				else
				{
					//valに「'」などが含まれないようにする（SQLインジェクション対策による）
					val = "'" + s.Replace("'", "''") + "'";
				}
			}
		}

		// The result is an object, so callers can concatenate it straight into SQL text.
		return val;
	}
}

/// <summary>
/// The table or view name for a model class; GetTableName reads Name from this attribute.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class Table : Attribute
{
	public Table(string name)
	{
		Name = name;
	}

	/// <summary>テーブル名を取得・設定します</summary>
	public string Name
	{
		get;
		set;
	}
}

/// <summary>
/// DBのテーブルを結合するための情報を格納したアトリビュートクラス
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class JoinTable : Attribute
{
	/// <summary>
	/// インスタンス初期化
	/// </summary>
	/// <param name="table1Name"></param>
	/// <param name="joinTable1Columns"></param>
	/// <param name="table2Name"></param>
	/// <param name="joinTable2Columns"></param>
	public JoinTable(string table1Name, string[] joinTable1Columns, string table2Name, string[] joinTable2Columns)
	{
		// Table1Name is the table that the join starts from, and Table2Name is the table joined
		// onto it. The two column arrays pair up by index when the ON condition is built.
		Table1Name = table1Name;
		JoinTable1Column = joinTable1Columns;
		Table2Name = table2Name;
		JoinTable2Column = joinTable2Columns;
	}

	/// <summary>1番目のテーブルの名称を返します</summary>
	public string Table1Name
	{
		get;
		set;
	}

	/// <summary>1番目のテーブルに設置したカラム名（複数形で対応）</summary>
	public string[] JoinTable1Column
	{
		get;
		set;
	}

	/// <summary>2番目のテーブルの名称を返します</summary>
	public string Table2Name
	{
		get;
		set;
	}

	/// <summary>2番目のテーブルに設置したカラム名（複数形で対応）</summary>
	public string[] JoinTable2Column
	{
		get;
		set;
	}
}

/// <summary>
/// LEFT JOINに対応した結合情報クラス
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class LeftJoin : JoinTable
{
	/// <summary>
	/// インスタンス初期化
	/// </summary>
	/// <param name="table1Name"></param>
	/// <param name="joinTable1Columns"></param>
	/// <param name="table2Name"></param>
	/// <param name="joinTable2Columns"></param>
	public LeftJoin(string table1Name, string[] joinTable1Columns, string table2Name, string[] joinTable2Columns)
		: base(table1Name, joinTable1Columns, table2Name, joinTable2Columns)
	{
	}
}

/// <summary>
/// JOIN分を特定するクラス、SQLで使用するので使用する数だけここを増やす
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class LeftJoin1 : LeftJoin
{
	/// <summary>
	/// インスタンス初期化
	/// </summary>
	/// <param name="table1Name"></param>
	/// <param name="joinTable1Columns"></param>
	/// <param name="table2Name"></param>
	/// <param name="joinTable2Columns"></param>
	public LeftJoin1(string table1Name, string[] joinTable1Columns, string table2Name, string[] joinTable2Columns)
		: base(table1Name, joinTable1Columns, table2Name, joinTable2Columns)
	{
	}

	/// <summary>
	/// インスタンス初期化（引数でカラム名が配列でないバージョン）
	/// </summary>
	/// <param name="table1Name"></param>
	/// <param name="joinTable1Column"></param>
	/// <param name="table2Name"></param>
	/// <param name="joinTable2Column"></param>
	public LeftJoin1(string table1Name, string joinTable1Column, string table2Name, string joinTable2Column)
		: base(table1Name, new string[] { joinTable1Column }, table2Name, new string[] { joinTable2Column })
	{
	}
}

/// <summary>
/// GetJoinTables puts LeftJoin2 in slot 1, so its join is emitted after LeftJoin1's. Its own usage
/// attribute lets it sit on the same class as LeftJoin1.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class LeftJoin2 : LeftJoin
{
	/// <summary>
	/// インスタンス初期化
	/// </summary>
	/// <param name="table1Name"></param>
	/// <param name="joinTable1Columns"></param>
	/// <param name="table2Name"></param>
	/// <param name="joinTable2Columns"></param>
	public LeftJoin2(string table1Name, string[] joinTable1Columns, string table2Name, string[] joinTable2Columns)
		: base(table1Name, joinTable1Columns, table2Name, joinTable2Columns)
	{
	}

	/// <summary>
	/// インスタンス初期化（引数でカラム名が配列でないバージョン）
	/// </summary>
	/// <param name="table1Name"></param>
	/// <param name="joinTable1Column"></param>
	/// <param name="table2Name"></param>
	/// <param name="joinTable2Column"></param>
	public LeftJoin2(string table1Name, string joinTable1Column, string table2Name, string joinTable2Column)
		: base(table1Name, new string[] { joinTable1Column }, table2Name, new string[] { joinTable2Column })
	{
	}
}

/// <summary>
/// GetJoinTables puts LeftJoin3 in slot 2, the last join emitted.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class LeftJoin3 : LeftJoin
{
	/// <summary>
	/// インスタンス初期化
	/// </summary>
	/// <param name="table1Name"></param>
	/// <param name="joinTable1Columns"></param>
	/// <param name="table3Name"></param>
	/// <param name="joinTable3Columns"></param>
	public LeftJoin3(string table1Name, string[] joinTable1Columns, string table3Name, string[] joinTable3Columns)
		: base(table1Name, joinTable1Columns, table3Name, joinTable3Columns)
	{
	}

	/// <summary>
	/// インスタンス初期化（引数でカラム名が配列でないバージョン）
	/// </summary>
	/// <param name="table1Name"></param>
	/// <param name="joinTable1Column"></param>
	/// <param name="table3Name"></param>
	/// <param name="joinTable3Column"></param>
	public LeftJoin3(string table1Name, string joinTable1Column, string table3Name, string joinTable3Column)
		: base(table1Name, new string[] { joinTable1Column }, table3Name, new string[] { joinTable3Column })
	{
	}
}

/// <summary>
/// プロパティの属性情報を取得するためのクラス
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
public class FieldData : Attribute
{
	/// <summary>
	/// インスタンス初期化
	/// </summary>
	/// <param name="name"></param>
	/// <param name="type"></param>
	public FieldData(string name, string type)
	{
		ColumnName = name;
		ColumnType = type;
		// The default is false. Setting it as a named attribute argument puts the column into
		// PRIMARY KEY and into the UPDATE WHERE clause.
		IsPrimary = false;
	}

	/// <summary>カラム名</summary>
	public string ColumnName
	{
		get;
		set;
	}

	/// <summary>カラムのデータ型</summary>
	public string ColumnType
	{
		get;
		set;
	}

	/// <summary>カラムが主キーに設定されているかどうか</summary>
	public bool IsPrimary
	{
		get;
		set;
	}
}

/// <summary>
/// A view column carries no type; it names the source table whose alias prefixes the column in the
/// view's SELECT list.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
public class ViewFieldData : FieldData
{
	/// <summary>
	/// インスタンス初期化
	/// </summary>
	/// <param name="name"></param>
	/// <param name="belong"></param>
	public ViewFieldData(string name, string belong)
		: base(name, null)
	{
		BelongTableName = belong;
		// Columns are visible by default; IsVisible = false leaves the column out of the view's
		// selected columns.
		IsVisible = true;
	}

	/// <summary>カラムが属するテーブル名</summary>
	public string BelongTableName
	{
		get;
		set;
	}

	/// <summary>カラムの可視性</summary>
	public bool IsVisible
	{
		get;
		set;
	}
}

/// <summary>
/// Stores clause bodies without keywords. Each getter adds the keyword and a leading space only
/// when its body is non-empty, so an unused clause contributes nothing.
/// </summary>
public class SqlCondition
{
	private string whereClause;
	private string orderByClause;
	private string limitClause;
	private string groupByClause ;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public SqlCondition()
	{
		//初期化
		whereClause = string.Empty;
		orderByClause = string.Empty;
		limitClause = string.Empty;
		groupByClause = string.Empty;
		// Stays null until the first Where call, so readers must handle a condition with no WHERE
		// values.
		WhereValueDic = null;
	}

	#region publicプロパティ
	/// <summary>
	/// SQLのWhere句を取得します
	/// </summary>
	public string WhereClause
	{
		get
		{
			// For example, the body "Id = 5" becomes " WHERE Id = 5".
			return string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
		}
	}

	/// <summary>
	/// SQLのOrderBy句を取得します
	/// </summary>
	public string OrderByClause
	{
		get
		{
			return string.IsNullOrEmpty(orderByClause) ? string.Empty : " ORDER BY " + orderByClause;
		}
	}

	/// <summary>
	/// SQLのLimit句を取得します
	/// </summary>
	public string LimitClause
	{
		get
		{
			return string.IsNullOrEmpty(limitClause) ? string.Empty : " LIMIT " + limitClause;
		}
	}

	/// <summary>
	/// SQLのGroupBY句を取得します
	/// </summary>
	public string GroupByClause
	{
		get
		{
			return string.IsNullOrEmpty(groupByClause) ? string.Empty : " GROUP BY " + groupByClause;
		}
	}

	/// <summary>
	/// Where句で使用されているカラム名、値の情報
	/// </summary>
	public Dictionary<string, object> WhereValueDic { get; private set; }

	/// <summary>
	/// Where条件を追加
	/// </summary>
	/// <param name="column"></param>
	/// <param name="val"></param>
	public void Where(string column, object val)
	{
		//Where値情報保持用の変数用意
		if (WhereValueDic == null) WhereValueDic = new Dictionary<string, object>();

		//AND
		if (!string.IsNullOrEmpty(whereClause)) whereClause += " AND ";

		//配列の場合
		if (val.GetType().BaseType == typeof(System.Array))
		{
			// Any array type has System.Array as its base type and becomes an IN list. Where("Id",
			// new[]{1,2,3}) appends "Id IN (1,2,3)" and stores the elements under Id as an
			// object[].
			WhereValueDic.Add(column, new object[((Array)val).Length]);

			whereClause += column + " IN (";

			for (int i = 0; i < ((Array)val).Length; i++)
			{
				whereClause += LocalSqlMaker.CheckValue(((Array)val).GetValue(i)) + ",";

				((Array)WhereValueDic[column]).SetValue(((Array)val).GetValue(i), i);
			}
			// The trailing comma is removed before the list is closed; an empty array gives "Id IN
			// ()".
			whereClause = whereClause.TrimEnd(',') + ")";
		}
		else
		{
			//通常の場合
			whereClause += column + " = " + LocalSqlMaker.CheckValue(val);
			// Dictionary.Add throws when the same column is passed twice, so each column may
			// appear in only one Where call.
			WhereValueDic.Add(column, val);
		}
	}

	/// <summary>
	/// Order by を追加
	/// </summary>
	/// <param name="column"></param>
	public void OrderBy(string column)
	{
		// Ascending adds no keyword and relies on SQL's default order.
		OrderBy(column, Order.Asc);
	}

	/// <summary>
	/// Order byタイプによって追加
	/// </summary>
	/// <param name="column"></param>
	/// <param name="order"></param>
	public void OrderBy(string column, Order order)
	{
		// Calls accumulate: OrderBy("A") followed by OrderBy("B", Order.Desc) gives "A,B DESC".
		if (!string.IsNullOrEmpty(orderByClause)) orderByClause += ",";
		orderByClause += column;
		if (order == Order.Desc) orderByClause += " DESC";
	}

	/// <summary>
	/// limit
	/// </summary>
	/// <param name="count"></param>
	public void Limit(int count)
	{
		// Replaces any earlier limit; the value is inserted as digits, so it needs no quoting.
		limitClause = count.ToString();
	}

	/// <summary>
	/// Group by
	/// </summary>
	public void GroupBy(string column)
	{
		// Replaces any earlier grouping rather than appending to it.
		groupByClause = column;
	}
	#endregion
}
/// <summary>
/// Android版Paymentクラス
/// </summary>
public class AndroidPayment
{
	/// <summary>
	/// Shared between the request methods and the event handlers. Callers read results from here
	/// once IsEvent turns true.
	/// </summary>
	public AndroidPaymentParam Param = new AndroidPaymentParam();

	//*****************GET Method**************************
	//----------------------------------------
	// init イベント登録
	//----------------------------------------
	private void RegisterActions()
	{
		Log4u.Log("@@_OnEnable");

		//Get
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceeded;
		//Buy
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerification;
		// Every handler added here is removed in UnregisterActions. Because init subscribes again
		// on each call, calling init twice without End makes each handler run twice per event.
		GoogleIABManager.purchaseFailedEvent += purchaseFailed;

		GoogleIABManager.purchaseSucceededEvent += purchaseSucceeded;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailed;

		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceeded;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailed;
		GoogleIABManager.billingSupportedEvent += billingSupported;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupported;

		GoogleIAB.enableLogging(true);
	}

	//----------------------------------------
	// init イベント解除
	//----------------------------------------
	private void UnregisterActions()
	{
		//Get
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceeded;
		//Buy
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerification;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailed;

		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceeded;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailed;

		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceeded;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailed;
		GoogleIABManager.billingSupportedEvent -= billingSupported;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupported;

	}

	//----------------------------------------
	// 終了時
	//----------------------------------------
	public void End()
	{
		// Detaches every handler that RegisterActions attached.
		UnregisterActions();
	}

	//----------------------------------------
	// 初期化
	//----------------------------------------
	public void init(string androidPublicKey)
	{
		Log4u.Log("@@_init =" + androidPublicKey);
		RegisterActions();
		// IsEvent is cleared before the store call so that billingSupported or billingNotSupported
		// can mark init as finished.
		Param.IsEvent = false;
		GoogleIAB.init(androidPublicKey);
	}

	//----------------------------------------
	// initのコールバック
	//----------------------------------------
	private void billingSupported()
	{
		Log4u.Log("@@_billingSupported");
		// Result true together with IsEvent marks billing as available.
		Param.IsEvent = true;
		Param.Result = true;
	}

	//----------------------------------------
	// initのコールバック
	//----------------------------------------
	void billingNotSupported(string error)
	{
		Log4u.Log("@@_billingNotSupported =" + error);
		Param.IsEvent = true;
		Param.Result = false;
		// Keeps the reason for polling callers; InitError is not touched here.
		Param.Error = error;
	}
	//----------------------------------------
	// 商品取得
	//----------------------------------------
	public void requestProductData(string[] productIdList)
	{
		// Concatenating the array logs only its type name, so the loop below logs each id.
		Log4u.Log("@@_requestProductData =" + productIdList);

		foreach (string temp in productIdList)
		{
			Log4u.Log("@@_requestProductData_indx =" + temp);
		}

		// Cleared so a poller waits for queryInventorySucceeded or queryInventoryFailed.
		Param.IsEvent = false;
		GoogleIAB.queryInventory(productIdList);
	}

	//----------------------------------------
	// requestProductDataのコールバック
	//----------------------------------------
	private void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		Log4u.Log("@@_queryInventorySucceeded =" + skus);

		List<IAPProduct> ProductList = new List<IAPProduct>();

		// Items already owned are stored as the library returned them; only the SKUs are converted
		// to IAPProduct.
		Param.PurchaseList = purchases;

		foreach (GoogleSkuInfo temp in skus)
		{
			Log4u.Log("@@_queryInventorySucceeded_0=" + temp);
			ProductList.Add(new IAPProduct(temp));

		}

		Param.ProductList = ProductList;
		Log4u.Log("@@_queryInventorySucceeded_1=" + ProductList);


		//製品リストを変換した一時リスト
		List<IAPProduct> ListTemp = Prime31.Json.decodeObject<List<IAPProduct>>(ProductList, null);
		// ProductListIds is built from this decoded list, not from ProductList directly.
		Log4u.Log("@@_queryInventorySucceeded_2=" + ListTemp);


		//ProductListIds
		Param.ProductListIds = new List<string>();

		foreach (IAPProduct indx in ListTemp)
		{
			string productId = indx.productId;
			Log4u.Log("@@_IAPProduct =" + productId);
			Param.ProductListIds.Add(productId);
		}
		Log4u.Log("@@_queryInventorySucceeded_End");


		// Set last, after ProductList and ProductListIds are filled. Result is not changed here,
		// so it still holds whatever an earlier event left.
		Param.IsEvent = true;
	}


	//----------------------------------------
	// 購入
	//----------------------------------------
	public void sendPurchaseRequestToStore(string productId)
	{
		Log4u.Log("@@_sendPurchaseRequestToStore =" + productId);
		Param.IsEvent = false;
		Param.Cancel = false;
		Param.Recovery = false;
		// All outcome flags are reset, so the failure, verification or recovery callback decides
		// them fresh for this purchase.
		Param.Result = false;
		GoogleIAB.purchaseProduct(productId);
	}

	//----------------------------------------
	// sendPurchaseRequestToStoreのイベント
	//----------------------------------------
	private void purchaseSucceeded(GooglePurchase purchase)
	{
		Log4u.Log("@@_purchaseSucceeded");
		// Stores the purchase only. IsEvent is left alone, so completion is signalled by
		// purchaseCompleteAwaitingVerification or purchaseFailed.
		Param.Purchase = purchase;
	}

	//----------------------------------------
	// sendPurchaseRequestToStoreのイベントエラー
	//----------------------------------------
	private void purchaseFailed(string error)
	{
		Log4u.Log("@@_purchaseFailed =" + error);

		//リカバリフラグ判定
		if (error.IndexOf("Unable to buy item") != -1)
		{
			// Errors containing "Unable to buy item" set Recovery; any other failure sets Cancel.
			// Both paths end with Result false.
			Param.Recovery = true;
			Log4u.Log("@@_purchaseFailed2 =Recovery");
		}
		else
		{
			Param.Cancel = true;
		}

		Param.IsEvent = true;
		Param.Result = false;
		Param.Error = error;
	}

	//----------------------------------------
	// requestProductDataのイベントエラー
	//----------------------------------------
	private void queryInventoryFailed(string error)
	{
		Log4u.Log("@@_queryInventoryFailed =" + error);

		Param.IsEvent = true;
		Param.Result = false;
		// ProductList and ProductListIds keep their values from any earlier successful query.
		Param.Error = error;
	}

	//----------------------------------------
	// sendPurchaseRequestToStoreのイベント
	//----------------------------------------
	private void purchaseCompleteAwaitingVerification(string purchaseData, string signature)
	{
		Log4u.Log("@@_purchaseCompleteAwaitingVerification_purchaseData" + purchaseData);
		Log4u.Log("@@_purchaseCompleteAwaitingVerification_signature" + signature);

		// Only the signature is kept; purchaseData is written to the log but not stored in Param.
		Param.signature = signature;
		Param.IsEvent = true;
		Param.Result = true;
	}

	//----------------------------------------
	// 消費
	//----------------------------------------
	public void consumeProduct(string productId)
	{
		Log4u.Log("@@_consumeProduct");
		Param.IsEvent = false;
		Param.Cancel = false;
		// Recovery is not reset here, unlike in sendPurchaseRequestToStore, so it keeps its value
		// from the last purchase.
		Param.Result = false;
		GoogleIAB.consumeProduct(productId);
	}

	//----------------------------------------
	// consumeProductのイベント
	//----------------------------------------
	private void consumePurchaseSucceeded(GooglePurchase purchase)
	{
		Log4u.Log("@@_consumePurchaseSucceeded");
		Param.IsEvent = true;
		Param.Result = true;
		// Overwrites Purchase with the consumed item.
		Param.Purchase = purchase;
	}

	//----------------------------------------
	// consumeProductのイベント
	//----------------------------------------
	private void consumePurchaseFailed(string error)
	{
		Log4u.Log("@@_consumePurchaseFailed =" + error);
		Param.IsEvent = true;
		Param.Result = false;
		// Consumption failure sets neither Cancel nor Recovery.
		Param.Error = error;
	}
}

/// <summary>
/// Plain field container filled by AndroidPayment's callbacks; IsEvent should be checked before
/// reading Result and the other fields.
/// </summary>
public class AndroidPaymentParam
{
	public bool IsEvent;
	public bool Result;
	public bool Cancel;
	public bool InitError;
	public bool Recovery;
	public List<IAPProduct> ProductList;
	public List<string> ProductListIds;
	public List<GooglePurchase> PurchaseList;
	public string[] ProductIdList;
	public GooglePurchase Purchase;
	/// <summary>
	/// Starts empty and keeps the last error text, since the request methods do not clear it.
	/// </summary>
	public string Error = string.Empty;
	public string ProductId = string.Empty;
	public string signature;
}
