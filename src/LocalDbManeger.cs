/*
 * Wraps one SQLite connection to LocalData.db under Unity's persistent data path, turning typed
 * objects into SQL text and turning query rows back into objects. Column mapping comes from
 * properties that carry the FieldData attribute, in the order LocalSqlMaker.GetPropertyInfoList
 * returns them, and most statement text comes from LocalSqlMaker. Apart from CheckIntegrity, which
 * opens and closes the database itself, the query methods expect OpenDB to have been called first.
 * The transaction methods issue raw BEGIN, COMMIT and ROLLBACK and keep isTransaction in step, so
 * CloseDB can commit a transaction left open. shareInsert, Update and InsertOrUpdate catch errors
 * per statement instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// LocalDb管理クラス
/// </summary>
public class LocalDbManeger
{
	//--------------------------------------------------------------------------
	#region 定数
	
	private const string DBFileName	 = "LocalData.db";
	
	private const string DBFileKey	 = "";
	
	/// <summary>
	/// 設定可能な文字コード
	/// </summary>
	private static readonly string[] allowedEncodings	 = { "UTF-8", "UTF-16", "UTF-16le", "UTF-16be" };
	#endregion

	//--------------------------------------------------------------------------
	#region インスタンス変数
	/// <summary>
	/// SQLdb
	/// </summary>
	private SQLiteDB localDB				 = null;
	
	/// <summary>
	/// SQLファイルパス
	/// </summary>
	private string dbFilePath				 = Application.persistentDataPath + "/" + DBFileName;
	
	/// <summary>
	/// DB内でトランザクション中かどうか
	/// </summary>
	private bool isTransaction				 = false;
	#endregion

	//--------------------------------------------------------------------------
	#region コンストラクタ、デストラクタ
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public LocalDbManeger()
	{
		// ローカルデータ管理ＤＢのインスタンスを生成する
		localDB	 = new SQLiteDB();
		// Starts false; afterwards only BeginTransaction sets it, and EndTransaction and
		// RollBackTransaction clear it.
		isTransaction = false;
	}
	
	/// <summary>
	/// デストラクタ
	/// </summary>
	~LocalDbManeger()
	{
		// DBが開いたままならば閉じる
		CloseDB();
		
		// DBインスタンスをクリア
		localDB	 = null;
	}
	#endregion

	//--------------------------------------------------------------------------
	#region パブリックメソッド
	
	/// <summary>
	/// DBをオープンする
	/// </summary>
	public void OpenDB()
	{
		// DBのインスタンスがnullならば初期化
		if( localDB == null )
		{
			// Recreated when null, the state the finalizer leaves it in, so Open is handed a live
			// instance.
			localDB = new SQLiteDB();
		}
		
		// DBを開く
		localDB.Open( dbFilePath );
		
		// 暗号キーがセットしてあれば使用
		if( !string.IsNullOrEmpty( DBFileKey ) )
		{
			localDB.Key( DBFileKey );
		}
	}

	/// <summary>
	/// DBをクローズする
	/// </summary>
	public void CloseDB()
	{
		// DBのインスタンスがnullじゃない場合（開かれていたら）
		if( localDB != null )
		{
			// DB内でトランザクション中ならば
			if( isTransaction )
			{
				// トランザクションを終了する
				EndTransaction();
			}
			
			// DBを閉じる
			localDB.Close();
		}
	}

	/// <summary>
	/// トランザクション開始
	/// </summary>
	public void BeginTransaction()
	{
		// DBのインスタンスがnullじゃない場合（開かれていたら）
		if( localDB != null )
		{
			// トランザクション開始宣言を行う
			new SQLiteQuery( localDB, "BEGIN;" ).Step();
			
			// DB内でトランザクションフラグをＯＮにする
			isTransaction = true;
		}
	}

	/// <summary>
	/// トランザクション終了
	/// </summary>
	public void EndTransaction()
	{
		// DBのインスタンスがnullじゃない場合（開かれていたら）
		if( localDB != null )
		{
			// トランザクション終了を宣言を行う
			new SQLiteQuery( localDB, "COMMIT;" ).Step();
			
			// DB内でトランザクションフラグをＯＦＦにする
			isTransaction = false;
		}
	}

	/// <summary>
	/// トランザクションの巻き戻し開始
	/// </summary>
	public void RollBackTransaction()
	{
		// DBのインスタンスがnullじゃない場合（開かれていたら）
		if( localDB != null )
		{
			// トランザクションの巻き戻しを宣言を行う
			new SQLiteQuery( localDB, "ROLLBACK;" ).Step();
			
			// DB内でトランザクションフラグをＯＦＦにする
			isTransaction = false;
		}
	}

	/// <summary>
	/// DB内の文字コードを取得
	/// </summary>
	public string GetEncoding()
	{
		string enc = null;
		
		// 文字コード取得
		SQLiteQuery query	 = new SQLiteQuery( localDB, "PRAGMA ENCODING" );
		if( query.Step() )
		{
			try
			{
				// Names[0] is the first result column, whatever name SQLite gives it.
				enc = query.GetString( query.Names[0] );
				Log4u.Log( "SQLite Encoding=" + enc, LogErrorLevel.DEBUG );
			}
			catch
			{
				enc = "Pragma encoding GetString Error.";
			}
			finally
			{
				if( query != null )
				{
					query.Release();
				}
			}
		}
		else
		{
			enc = "Pragma encoding Error.";
		}
		
		return enc;
	}

	/// <summary>
	/// DB内の文字コードをセット
	/// </summary>
	public void SetEncoding( string enc )
	{
		// 許可された文字コード以外は無視
		bool isAllowed	 = false;
		// The comparison ignores case, so "utf-16le" matches and is passed on as written.
		foreach( string allowed in allowedEncodings )
		{
			if( string.Equals( allowed, enc, StringComparison.OrdinalIgnoreCase ) )
			{
				isAllowed	 = true;
				break;
			}
		}
		if( !isAllowed )
		{
			return;
		}
		
		// SQLを実行
		executeSQL( "PRAGMA ENCODING='" + enc + "'" );
	}

	/// <summary>
	/// DBの整合性チェックを行う
	/// </summary>
	public bool CheckIntegrity()
	{
		// Opens and closes the database itself; a return from inside the try still runs the
		// finally, which releases the query and closes.
		SQLiteQuery query	 = null;
		try
		{
			// DBを開く
			OpenDB();
			
			// 整合性チェック
			query				 = new SQLiteQuery( localDB, "PRAGMA integrity_check" );
			if( query.Step() )
			{
				string result	 = query.GetString( query.Names[0] );
				Log4u.Log( "SQLite integrity_check=" + result, LogErrorLevel.DEBUG );
				// A sound file reports the single row "ok"; any other first row, an exception or
				// no row at all gives false.
				return result.Equals( "ok" );
			}
		}
		catch
		{
			return false;
		}
		finally
		{
			if( query != null )
			{
				query.Release();
			}
			
			// DBが開いたままならば閉じる
			CloseDB();
		}
		
		return false;
	}

	/// <summary>
	/// テーブル作成
	/// </summary>
	public void CreateTable<T>()
	{
		executeSQL( LocalSqlMaker.MakeCreateTableSql<T>() );
	}
	
	/// <summary>
	/// VIEW作成
	/// </summary>
	public void CreateView<T>()
	{
		executeSQL( LocalSqlMaker.MakeCreateViewSql<T>() );
	}
	
	/// <summary>
	/// テーブル削除
	/// </summary>
	public void DropTable<T>()
	{
		executeSQL( LocalSqlMaker.MakeDropTableSql<T>() );
	}
	
	/// <summary>
	/// Name-based overload, used by LocalDataController.DropTableAll with names taken from
	/// SelectTableList.
	/// </summary>
	public void DropTable( string tableName )
	{
		executeSQL( LocalSqlMaker.MakeDropTableSql( tableName ) );
	}

	/// <summary>
	/// VIEW削除
	/// </summary>
	public void DropView<T>()
	{
		executeSQL( LocalSqlMaker.MakeDropViewSql<T>() );
	}
	
	/// <summary>
	/// Name-based overload, used by LocalDataController.DropViewAll with names taken from
	/// SelectViewList.
	/// </summary>
	public void DropView( string viewName )
	{
		executeSQL( LocalSqlMaker.MakeDropViewSql( viewName ) );
	}
	
	/// <summary>
	/// Collects the "name" column of every row the table-list query returns; a database with no
	/// tables gives an empty list.
	/// </summary>
	public List<string> SelectTableList()
	{
		List<string> outputList	 = new List<string>();
		
		string sql 				 = LocalSqlMaker.MakeSelectTableList();
		SQLiteQuery query		 = new SQLiteQuery( localDB, sql );
		
		
		while( query.Step() )
		{
			outputList.Add( query.GetString( "name" ) );
		}
		
		query.Release();
		
		
		return outputList;
	}
	
	/// <summary>
	/// Same loop as SelectTableList, driven by the view-list query.
	/// </summary>
	public List<string> SelectViewList()
	{
		List<string> outputList	 = new List<string>();
		
		string sql 				 = LocalSqlMaker.MakeSelectViewList();
		SQLiteQuery query		 = new SQLiteQuery( localDB, sql );
		
		while( query.Step() )
		{
			outputList.Add( query.GetString( "name" ) );
		}
		
		query.Release();
		
		return outputList;
	}
	
	/// <summary>
	/// データ取得
	/// </summary>
	public List<T> Select<T>() where T : new()
	{
		return Select<T>( null );
	}
	
	/// <summary>
	/// データ取得（条件付き）
	/// </summary>
	public List<T> Select<T>( SqlCondition condition ) where T : new()
	{
		List<T> output					 = new List<T>();
		
		// SQL生成
		string sql						 = LocalSqlMaker.MakeSelectSql<T>( condition );
		
		// SQL実行権作成
		SQLiteQuery query				 = new SQLiteQuery( localDB, sql );
		
		// Only properties that carry a FieldData attribute are mapped, and the first attribute's
		// ColumnName picks the result column.
		List<PropertyInfo> propList		 = LocalSqlMaker.GetPropertyInfoList<T>();
		FieldData[] fds					 = null;
		
		T reultData						 = default(T);
		
		// レコードが取得できる間ループ
		while(( query.Step() ))
		{
			// データインスタンス作成
			reultData					 = ( default(T) == null ? new T() : default(T) );
			
			// プロパティー情報分ループ
			foreach( PropertyInfo prop in propList )
			{
				fds		 = (FieldData[])prop.GetCustomAttributes( typeof( FieldData ), false );
				
				// NULL columns are skipped, leaving the property at its initial value; property
				// types other than int, long, string and double are not set.
				if( fds != null && fds.Length > 0 && !( query.IsNULL( fds[ 0 ].ColumnName ) ) )
				{
					// 値を取得
					if( prop.PropertyType == typeof( int ) )
					{
						prop.SetValue( reultData, query.GetInteger( fds[ 0 ].ColumnName ), null );
					}
					else if( prop.PropertyType == typeof( long ) )
					{
						prop.SetValue( reultData, query.GetLong( fds[ 0 ].ColumnName ), null );
					}
					else if( prop.PropertyType == typeof( string ) )
					{
						prop.SetValue( reultData, query.GetString( fds[ 0 ].ColumnName ), null );
					}
					else if( prop.PropertyType == typeof( double ) )
					{
						prop.SetValue( reultData, query.GetDouble( fds[ 0 ].ColumnName ), null );
					}
					else if( prop.PropertyType == typeof( long ) )
					{
						prop.SetValue( reultData, (long)query.GetDouble( fds[ 0 ].ColumnName ), null );
					}
				}
			}
			
			// One element is added per stepped row, so the list follows the query's row order.
			output.Add( reultData );
		}
		
		// クエリを開放
		query.Release();
		
		return output;
	}
	
	/// <summary>
	/// データ挿入
	/// </summary>
	public void Insert<T>( T data )
	{
		Insert<T>( new T[] { data } );
	}
	
	/// <summary>
	/// データ挿入
	/// </summary>
	public void Insert<T>( T[] datas )
	{
		// 共通処理
		shareInsert<T>( datas, false );
	}
	
	/// <summary>
	/// 挿入処理
	/// </summary>
	private void shareInsert<T>( T[] datas, bool isReplace )
	{
		// データが有るかどうか
		if( ( datas != null ) && ( datas.Length > 0 ) )
		{
			// INSERT文を作成
			string sqlfront	 = LocalSqlMaker.MakeInsertFrontSql<T>();
			
			// REPLACE判断が入っていたら置換
			if( isReplace )
			{
				// Every occurrence of INSERT in the front text becomes INSERT OR REPLACE.
				sqlfront		 = sqlfront.Replace( "INSERT", "INSERT OR REPLACE" );
			}
			sqlfront			+= " VALUES (";
			
			// プロパティー取得
			List<PropertyInfo> propList	 = LocalSqlMaker.GetPropertyInfoList<T>();
			
			// バッファ設定
			StringBuilder buffer		 = new StringBuilder();
			object value				 = null;
			FieldData[] fds				 = null;
			
			// データ数分繰り返し
			SQLiteQuery sqlQuery	 = null;
			foreach( T data in datas )
			{
				// The buffer is reused and emptied for each row, so only this row's values go into
				// its statement.
				buffer.Remove( 0, buffer.Length );
				
				foreach( PropertyInfo prop in propList )
				{
					fds		 = (FieldData[])prop.GetCustomAttributes( typeof( FieldData ), false );
					
					if( fds != null && fds.Length > 0 )
					{
						value				 = prop.GetValue( data, null );
						if( value == null )
						{
							buffer.Append( "NULL" );
						}
						else
						{
							// Non-null values are rendered by LocalSqlMaker.CheckValue. With two
							// mapped properties where the second is null, the buffer holds the
							// rendered first value, then NULL, then a trailing comma that is
							// trimmed before ");" is appended.
							buffer.Append( LocalSqlMaker.CheckValue( value ) );
						}
						
						buffer.Append( "," );
					}
				}
				
				// カンマ分削除
				buffer.Remove( buffer.Length - 1, 1 );
				
				buffer.Append( ");" );
				
				// Errors are logged per row and the loop goes on, so no exception reaches
				// executeDBMethod, and the rows that did succeed are committed with its
				// transaction.
				try
				{
					sqlQuery						 = new SQLiteQuery( localDB, sqlfront + buffer.ToString() );
					sqlQuery.Step();
				}
				catch( Exception e )
				{
					Log4u.Log( e.Message, LogErrorLevel.ERROR );
				}
				finally
				{
					if( sqlQuery != null )
					{
						sqlQuery.Release();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// データ更新
	/// </summary>
	public void Update<T>( T data )
	{
		SQLiteQuery sqlQuery = null;
		try
		{
			// The whole statement comes from MakeUpdateSql; errors are logged rather than thrown.
			sqlQuery = new SQLiteQuery( localDB, LocalSqlMaker.MakeUpdateSql<T>( data ) );
			sqlQuery.Step();
		}
		catch( Exception e )
		{
			Log4u.Log( e.Message, LogErrorLevel.ERROR );
		}
		finally
		{
			if( sqlQuery != null )
			{
				sqlQuery.Release();
			}
		}
	}

	/// <summary>
	/// データ挿入（データ置換）
	/// </summary>
	public void InsertOrReplace<T>( T data )
	{
		InsertOrReplace<T>( new T[] { data } );
	}
	
	public void InsertOrReplace<T>( T[] datas )
	{
		// 共通処理
		shareInsert<T>( datas, true );
	}
	
	/// <summary>
	/// データ挿入（データ置換、バインド使用）
	/// </summary>
	public void BindInsertOrReplace<T>( T[] datas )
	{
		System.Diagnostics.Stopwatch stopwatch	 = new System.Diagnostics.Stopwatch();
		
		// Null or empty input does nothing.
		if( ( datas != null ) && ( datas.Length > 0 ) )
		{
			//初めの処理
			SQLiteQuery sqlQuery	 = new SQLiteQuery( localDB, "SELECT 1 FROM " + LocalSqlMaker.GetTableName<T>() );
			// Checks whether the table already has at least one row. If it has, items go through
			// shareInsert as INSERT OR REPLACE; otherwise one prepared plain INSERT is reused for
			// every item.
			bool hasResult			 = sqlQuery.Step();
			
			sqlQuery.Release();
			sqlQuery				 = null;
			
			//初めの処理が成功していればそのままINSERTするだけ
			if( hasResult )
			{
				shareInsert( datas, true );
			}
			else
			{
				//プロパティー取得
				string insert		 = "";
				string binds		 = "";
				List<PropertyInfo> propList = LocalSqlMaker.GetPropertyInfoList<T>();
				Dictionary<string, PropertyInfo> fieldInfos	 = new Dictionary<string, PropertyInfo>();
				if( propList != null )
				{
					FieldData[] fds				 = null;
					for( int i = 0; i < propList.Count; i++ )
					{
						if( propList[ i ] != null )
						{
							fds		 = ( FieldData[] )propList[ i ].GetCustomAttributes( typeof( FieldData ), false );
							if( fds != null )
							{
								// Column list and placeholders grow in step: columns id and name
								// give "id,name" and "?,?", and the dictionary maps each column
								// back to its property.
								insert += fds[ 0 ].ColumnName + ",";
								binds += "?,";
								
								fieldInfos.Add( fds[ 0 ].ColumnName, propList[ i ] );
							}
						}
					}
				}
				
				insert	 = insert.TrimEnd( new char[] { ',' } );
				
				//INSERT文を作成
				SQLiteQuery innerInsert	 = new SQLiteQuery( localDB, "INSERT INTO " + LocalSqlMaker.GetTableName<T>() + "(" + insert + ") VALUES(" + binds.TrimEnd( new char[] { ',' } ) + ")" );
				
				object value			 = null;
				string[] insertCols		 = insert.Split( new char[] { ',' } );
				foreach( T data in datas )
				{
					// Reset lets the single prepared statement be bound and stepped again for the
					// next item.
					innerInsert.Reset();
					
					//INSERT文の各物理列に対して値を設定する
					for( int preIndex = 0; preIndex < insertCols.Length; preIndex++ )
					{
						//bindする物理カラム名がプロパティ名辞書中に存在していれば値をbind
						if( fieldInfos.ContainsKey( insertCols[ preIndex ] ) )
						{
							// Values are bound in insertCols order, the same order in which the ?
							// placeholders were written.
							value							 = fieldInfos[ insertCols[ preIndex ] ].GetValue( data, null );
							if( value == null )
							{
								innerInsert.BindNull();
							}
							else
							{
								Type type						 = value.GetType();
								if( type == typeof( int ) )
								{
									innerInsert.Bind( (int)value );
								}
								else if( type == typeof( string ) )
								{
									innerInsert.Bind( (string)value );
								}
								else if( type == typeof( double ) )
								{
									innerInsert.Bind( (double)value );
								}
								else if( type == typeof( long ) )
								{
									// long values are bound as double through their text form,
									// while null values bind SQL NULL.
									innerInsert.Bind( double.Parse( value.ToString() ) );
								}
							}
						}
					}
					
					//INSERT文の実施
					innerInsert.Step();
				}
				
				// Released once, after every item has been stepped.
				innerInsert.Release();
				innerInsert	 = null;
			}
		}
	}
	#endregion
	
	
	/// <summary>
	/// データ挿入（データ置換）
	/// </summary>
	public void InsertOrUpdate<T>( T data )
	{
		InsertOrUpdate<T>( new T[] { data } );
	}
	
	/// <summary>
	/// データ挿入（データ置換）
	/// </summary>
	public void InsertOrUpdate<T>( T[] datas )
	{
		// データが有るかどうか
		if( ( datas != null ) && ( datas.Length > 0 ) )
		{
			// INSERT文を作成
			string sqlfront		 = LocalSqlMaker.MakeInsertFrontSql<T>() + " VALUES (";
			string sqlSelect	 = "SELECT 1 FROM " + LocalSqlMaker.GetTableName<T>();
			string sqlUpdate	 = "UPDATE " + LocalSqlMaker.GetTableName<T>() + " SET ";
			
			// プロパティー取得
			List<PropertyInfo> propList	 = LocalSqlMaker.GetPropertyInfoList<T>();
			
			// バッファ設定
			StringBuilder bufferInsertFront	 = new StringBuilder();
			StringBuilder bufferUpdateFront	 = new StringBuilder();
			object value						 = null;
			FieldData[] fds					 = null;
			SqlCondition condition				 = null;
			
			// データ数分繰り返し
			SQLiteQuery sqlQuery				 = null;
			foreach( T data in datas )
			{
				bufferInsertFront.Remove( 0, bufferInsertFront.Length );
				bufferUpdateFront.Remove( 0, bufferUpdateFront.Length );
				
				// Where条件の親記述をプロパティ数分ループし作成
				condition = new SqlCondition();
				// For each item, non-null values that are not the int -1 are sorted: FieldData
				// primary keys go into the WHERE condition and other columns into the SET list.
				// Every mapped value, null and -1 included, goes into the INSERT list.
				bool hasWhere = false;
				foreach( PropertyInfo prop in propList )
				{
					fds		 = (FieldData[])prop.GetCustomAttributes( typeof( FieldData ), false );
					
					if( fds != null && fds.Length > 0 )
					{
						value			 = prop.GetValue( data, null );
						
						bufferInsertFront.Append( LocalSqlMaker.CheckValue( value ) );
						bufferInsertFront.Append( "," );
						
						if( value != null )
						{
							// An int -1 is left out of both WHERE and SET, so it neither selects a
							// row nor overwrites a stored value.
							if( value.GetType() != typeof( int ) || (int)value != -1 )
							{
								if( fds[ 0 ].IsPrimary )
								{
									condition.Where( fds[ 0 ].ColumnName, value );
									hasWhere = true;
								}
								else
								{
									bufferUpdateFront.Append( fds[ 0 ].ColumnName );
									bufferUpdateFront.Append( "=" );
									bufferUpdateFront.Append( LocalSqlMaker.CheckValue( value ) );
									bufferUpdateFront.Append( "," );
								}
							}
						}
					}
				}
				
				try
				{
					sqlQuery	 = new SQLiteQuery( localDB, sqlSelect + condition.WhereClause );
					// Without a key column the SELECT is never stepped and the item is inserted.
					// For example, with key id=5 and name "a", the code runs SELECT 1 FROM the
					// table with the id condition. A hit becomes UPDATE ... SET name=... with the
					// same condition, and a miss becomes an INSERT of both values.
					if( hasWhere && sqlQuery.Step() )
					{
						sqlQuery.Release();
						sqlQuery = new SQLiteQuery( localDB, sqlUpdate + bufferUpdateFront.ToString().TrimEnd( new char[] { ',' } ) + condition.WhereClause );
					}
					else
					{
						sqlQuery.Release();
						sqlQuery = new SQLiteQuery( localDB, sqlfront + bufferInsertFront.ToString().TrimEnd( new char[] { ',' } ) + ")" );
					}
					
					// Any error from building or stepping is caught with no log entry, and the
					// loop moves on to the next item.
					sqlQuery.Step();
				}
				catch( Exception )
				{
				}
				finally
				{
					if( sqlQuery != null )
					{
						sqlQuery.Release();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// データ削除
	/// </summary>
	public void Delete<T>()
	{
		// A null condition is passed to MakeDeleteSql unchanged.
		Delete<T>( null );
	}
	
	/// <summary>
	/// データ削除（条件付き）
	/// </summary>
	public void Delete<T>( SqlCondition condition )
	{
		executeSQL( LocalSqlMaker.MakeDeleteSql<T>( condition ) );
	}

	//--------------------------------------------------------------------------
	#region プライベートメソッド

	/// <summary>
	/// SQLを実行
	/// </summary>
	private void executeSQL( string sql )
	{
		// クエリを作成
		SQLiteQuery query				 = null;
		
		// Runs each semicolon-separated piece as its own statement, skipping empty pieces such as
		// the one after a trailing semicolon. A failing piece throws out of the loop, and the
		// pieces after it are not run.
		foreach( string sqlstr in sql.Split( ';' ) )
		{
			if( !string.IsNullOrEmpty( sqlstr ) )
			{
				query						 = new SQLiteQuery( localDB, sqlstr );
				
				// サブクエリの実行
				query.Step();
				
				// クエリを解放
				query.Release();
			}
		}
	}
	#endregion
}
