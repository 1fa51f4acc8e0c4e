/*
 * Routes data requests either to CommonDataManager's in-memory data and data files or to one
 * shared SQLite manager held in localDb. isLocalDataFile picks the route for each type, and it
 * returns true for every type. As a result, GetData, SetData, ReplaceData, DeleteData and
 * DropTable take the file route, while InsertData, CreateTable, table and view listing, the
 * drop-all methods and the coroutines go to SQLite. Database work is passed in as delegates.
 * selectDBMethod opens the database, runs a read and closes it. executeDBMethod also wraps the
 * write in a transaction that commits on success and rolls back on any exception.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ローカルデータ管理クラス
/// SQLiteを使用したデータ管理を行う
/// </summary>
public static class LocalDataController
{
	 
	/// <summary>
	/// Shape of a write handed to executeDBMethod: it receives the already opened manager, inside a
	/// transaction, and returns nothing.
	/// </summary>
	public delegate void dbExecuteMethod( LocalDbManeger db );

	/// <summary>
	/// Shape of a read handed to selectDBMethod; the list it returns becomes the caller's result
	/// unchanged.
	/// </summary>
	public delegate List<T> dbSelectMethod<T>( LocalDbManeger db );

	/// <summary>
	/// One manager shared by every method here, the coroutines included; each wrapper opens it
	/// before one delegate call and closes it after.
	/// </summary>
	private static LocalDbManeger localDb		 = new LocalDbManeger();

	/// <summary>
	/// DBSELECT実行処理
	/// </summary>
	/// <returns>The DBM ethod.</returns>
	/// <param name="method">DB操作メソッド</param>
	private static List<T> selectDBMethod<T>( dbSelectMethod<T> method )
	{
		// Stays null only if the delegate itself returns null; the catch below replaces it with an
		// empty list, so a failed read looks like a read with no rows.
		List<T> returnData = null;
		
		try
		{
			// OpenDB sits inside the try, so a failure to open is logged and also yields an empty
			// list instead of an exception.
			localDb.OpenDB();
			
			// If the delegate throws, the error is logged and an empty list is returned.
			returnData	 = method.Invoke( localDb );
		}
		catch( System.Exception e )
		{
			Log4u.Log( e.ToString(), LogErrorLevel.ERROR );
			returnData	 = new List<T>();
		}
		finally
		{
			// Runs on success and failure alike, so a read does not leave the shared manager open
			// after it returns.
			localDb.CloseDB();
		}
		
		return returnData;
	}

	/// <summary>
	/// DB一般実行処理
	/// </summary>
	/// <returns><c>true</c>, if DBM ethod was executeed, <c>false</c> otherwise.</returns>
	/// <param name="method">DB操作メソッド</param>
	private static bool executeDBMethod( dbExecuteMethod method )
	{
		try 
		{
			localDb.OpenDB();
			
			// The whole delegate shares one transaction; for InsertData with three rows, all three
			// INSERT statements commit together at EndTransaction.
			localDb.BeginTransaction();
			
			method.Invoke( localDb );
			
			localDb.EndTransaction();
			
			return true;
		}
		catch
		{
			// Rolling back clears the manager's transaction flag before the finally block closes
			// it; without this, CloseDB would see the flag still set and commit the partial work
			// instead.
			localDb.RollBackTransaction();
			
			// Every exception ends here, including one from OpenDB or BeginTransaction, so callers
			// only ever see false.
			return false;
		}
		finally
		{
			localDb.CloseDB();
		}
	}

	/// <summary>
	/// DB初期化
	/// </summary>
	public static void InitDB()
	{
		// Empty delegate: InitDB only opens the database, begins and commits an empty transaction,
		// and closes it again.
		dbExecuteMethod executeMethod = delegate( LocalDbManeger db )
		{
		};
		
		executeDBMethod( executeMethod );
	}
	
	/// <summary>
	/// DBファイルを整合性チェック
	/// </summary>
	public static bool CheckDbFileIntegrity()
	{
		// CheckIntegrity opens and closes the database itself, so it is called directly rather
		// than through a wrapper.
		return localDb.CheckIntegrity();
	}

	/// <summary>
	/// ローカルデータファイルとして扱うかどうか
	/// </summary>
	private static bool isLocalDataFile<T>()
	{
		// Returns true for every type argument; this decides the branch taken by GetData, SetData,
		// ReplaceData, DeleteData and DropTable.
		return true;
	}

	/// <summary>
	/// データ取得
	/// </summary>
	public static List<T> GetData<T>() where T : new()
	{
		return GetData<T>( null );
	}

	/// <summary>
	/// データ取得（条件指定）
	/// </summary>
	public static List<T> GetData<T>( SqlCondition condition ) where T : new()
	{
		//ローカルファイルの判断
		if( isLocalDataFile<T>() )
		{
			//もしデータがなければロードをメンバのデータベースから行う
			if( !CommonDataManager.ExistData<T>() )
			{
				// The first read of a type loads its whole data file into memory; later reads only
				// filter the cached copy with the condition.
				CommonDataManager.SetData( CommonDataManager.LoadDataFile<T>() );
			}
			
			//ローカルデータファイルだった場合の処理
			List<T> returnData	= CommonDataManager.GetData<T>( condition );
			return returnData;
		}
		else
		{
			//ローカルファイルでは無かったらキャッシュデータチェック
			//ローカルメモリーにデータが登録されている場合はそこから読み込み
			//登録されていなければデータを取得してから登録 
			if( CommonDataManager.CheckDataType<T>() )
			{
				if( !CommonDataManager.ExistData<T>() )
				{
					//処理メソッドを設定
					dbSelectMethod<T> m	 = delegate( LocalDbManeger db )
					{
						return db.Select<T>();
					};
					//セット
					CommonDataManager.SetData( selectDBMethod<T>( m ) );
				}
				
				// Checked again after the load; when the cache still has no data for T, control
				// falls through to the direct query below.
				if( CommonDataManager.ExistData<T>() )
				{
					List<T> returnData	= CommonDataManager.GetData<T>( condition );
					return returnData;
				}
			}
		}

		// 処理メソッドを設定
		dbSelectMethod<T> method		= delegate( LocalDbManeger db )
		{
			return db.Select<T>( condition );
		};
		// With a condition set, the filtered result is what gets handed to
		// CommonDataManager.SetData for cacheable types.
		List<T> result		 = selectDBMethod<T>( method );
		
		// キャッシュデータチェック
		if( CommonDataManager.CheckDataType<T>() )
		{
			// キャッシュに保存
			CommonDataManager.SetData( result );
		}

		return result;
	}

	/// <summary>
	/// テーブルリスト取得
	/// </summary>
	public static List<string> GetTableListData()
	{
		// 処理メソッドを設定
		dbSelectMethod<string> method		= delegate( LocalDbManeger db )
		{
			return db.SelectTableList();
		};
		List<string> result					 = selectDBMethod<string>( method );
		
		return result;
	}
	
	/// <summary>
	/// ビューリスト取得
	/// </summary>
	public static List<string> GetViewListData()
	{
		// 処理メソッドを設定
		dbSelectMethod<string> method		= delegate( LocalDbManeger db )
		{
			return db.SelectViewList();
		};
		
		List<string> result					 = selectDBMethod<string>( method );
		
		return result;
	}

	/// <summary>
	/// データ格納
	/// </summary>
	public static bool InsertData<T>( T data )
	{
		List<T> datas = new List<T>();
		datas.Add( data );

		return InsertData<T>( datas );
	}

	/// <summary>
	/// データ格納
	/// </summary>
	public static bool InsertData<T>( List<T> datas )
	{
		// 処理メソッドを設定
		dbExecuteMethod method			 = delegate( LocalDbManeger db )
		{
			db.Insert( datas.ToArray() );
		};
		
		// InsertData writes straight to SQLite with plain INSERT and does not touch the cache or
		// the local data files.
		bool result						 = executeDBMethod( method );
		
		return result;
	}

	/// <summary>
	/// データセット
	/// </summary>
	public static bool SetData<T>( T data ) where T : new()
	{
		List<T> datas = new List<T>();
		datas.Add( data );
		
		return SetData<T>( datas );
	}

	/// <summary>
	/// データセット
	/// </summary>
	public static bool SetData<T>( List<T> datas ) where T : new()
	{
		//ローカルデータのチェック
		if( isLocalDataFile<T>() )
		{
			//データが確保されているかチェック
			if( !CommonDataManager.ExistData<T>() )
			{
				// GetData<T>() loads the file into the cache, so the stored rows are in memory
				// before datas is passed in.
				CommonDataManager.SetData( GetData<T>() );
			}
			
			CommonDataManager.SetData( datas );
			// The file is rewritten from the full cached set for T, not from datas alone; the
			// method then reports true.
			CommonDataManager.SaveDataFile<T>( CommonDataManager.GetData<T>() );
			return true;
		}
		else
		{
			//ローカルデータでなければDBに登録
			dbExecuteMethod method							 = delegate( LocalDbManeger db )
			{
				db.InsertOrUpdate( datas.ToArray() );
			};
			
			bool result										 = executeDBMethod( method );
			
			string tableName								 = LocalSqlMaker.GetTableName<T>() ;
			if( !result)
			{
				// Only tables whose name starts with M_ or L_ get the drop, recreate and retry;
				// for other tables the failure is returned as false. The retry runs the same
				// delegate, so datas goes into the freshly created table.
				if(tableName.StartsWith("M_")||tableName.StartsWith("L_"))
				{
					//Master_ver更新時にDBロックが発生する事象の対応
					//対応方法 更新前のマスターを削除してから新しいマスターをインポートする
					DropTable<T>();
					CreateTable<T>();
					result = executeDBMethod( method );
				}
			}
			
			
			// キャッシュ型ならキャッシュを更新する 
			if( CommonDataManager.CheckDataType<T>() )
			{
				if( !CommonDataManager.ExistData<T>() )
				{
					CommonDataManager.SetData( GetData<T>() );
				}
				
				CommonDataManager.SetData( datas );
			}
			
			return result;
		}
	}

	/// <summary>
	/// データ置き換え
	/// </summary>
	public static bool ReplaceData<T>( T data ) where T : new()
	{
		List<T> datas = new List<T>();
		datas.Add( data );
		
		return ReplaceData<T>( datas );
	}

	/// <summary>
	/// データ置き換え
	/// </summary>
	public static bool ReplaceData<T>( List<T> datas ) where T : new()
	{
		//ローカルデータチェック
		if( isLocalDataFile<T>() )
		{
			//データを置き換え
			CommonDataManager.ReplaceData<T>( datas );
			
			//カードファイルの出力
			CommonDataManager.SaveDataFile<T>( CommonDataManager.GetData<T>() );
			return true;
		}
		else
		{
			// The database route has no replace operation; the call logs an error and returns
			// false without writing anything.
			Log4u.Log( "ReplaceDataのDB対応は実装されていません。", LogErrorLevel.ERROR );
			
			return false;
		}
	}

	/// <summary>
	/// データ削除
	/// </summary>
	public static bool DeleteData<T>() where T : new()
	{
		return DeleteData<T>( null );
	}
	
	/// <summary>
	/// データ初期化
	/// </summary>
	public static bool DeleteData<T>( SqlCondition condition ) where T : new()
	{
		//ローカルデータチェック
		if( isLocalDataFile<T>() )
		{
			//データが確保されているかチェック
			if( !CommonDataManager.ExistData<T>() )
			{
				CommonDataManager.SetData( GetData<T>() );
			}
			
			// A null condition clears every row of T; otherwise only the rows the condition
			// matches are removed before the file is rewritten.
			if( condition == null )
			{
				CommonDataManager.RemoveAllData<T>();
			}
			else
			{
				CommonDataManager.RemoveData<T>( condition );
			}
			CommonDataManager.SaveDataFile<T>( CommonDataManager.GetData<T>() );
			return true;
		}
		else
		{
			//ローカルデータでなければDBから削除
			// キャッシュ型なら初期化
			if( CommonDataManager.CheckDataType<T>() )
			{
				if( condition == null )
				{
					CommonDataManager.RemoveAllData<T>();
				}
				else
				{
					CommonDataManager.RemoveData<T>( condition );
				}
			}
			
			// 処理メソッドを設定
			dbExecuteMethod method	 = delegate( LocalDbManeger db )
			{
				db.Delete<T>( condition );
			};
			
			bool result				 = executeDBMethod( method );
			
			return result;
		}
	}

	/// <summary>
	/// テーブル削除
	/// </summary>
	public static bool DropTable<T>()
	{
		//ローカルデータチェック
		if( isLocalDataFile<T>() )
		{
			// The file route never touches the database: it empties the in-memory copy, deletes
			// the data file and reports true.
			if( CommonDataManager.ExistData<T>() )
			{
				CommonDataManager.RemoveAllData<T>();
			}
			
			CommonDataManager.DeleteDataFile<T>();
			
			return true;
		}
		else
		{
			// 処理メソッドを設定
			dbExecuteMethod method	 = delegate( LocalDbManeger db )
			{
				db.DropTable<T>();
			};
			
			bool result				 = executeDBMethod( method );
			
			// キャッシュ型なら初期化
			if( result && CommonDataManager.CheckDataType<T>() )
			{
				// The cache is cleared only when the DROP succeeded, so a failed drop keeps cache
				// and table in step.
				CommonDataManager.RemoveAllData<T>();
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// DBのテーブルを全て消去する
	/// </summary> 
	public static bool DropTableAll()
	{
		// Starts true, so a database with no tables counts as success; after the loop it holds
		// only the last drop's outcome, for example true when the first of three drops fails and
		// the other two succeed.
		bool result				 = true;
		
		//テーブルリスト取得
		List<string> tableNames	 = GetTableListData();
		//DBのテーブルを削除
		if( tableNames.Count > 0 )
		{
			string targetTableName		 = string.Empty;
			for( int i = 0, imax = tableNames.Count; i < imax; i++ )
			{
				// The delegate runs inside executeDBMethod before the next iteration reassigns
				// targetTableName, so each call drops the name current at that moment.
				targetTableName			 = tableNames[ i ];
				//Drop指令
				dbExecuteMethod method	 = delegate( LocalDbManeger db )
				{
					db.DropTable( targetTableName );
				};
				
				// Each table is dropped in its own open, transaction and close cycle.
				result					 = executeDBMethod( method );
			}
		}
		
		
		//ローカルファイルリストの取得
		string[] fileNames	 = CommonDataManager.GetFileListData();
		//ローカルファイルの削除
		if( fileNames.Length > 0 )
		{
			// Local data files are deleted whatever the database drops returned, and the in-memory
			// data is cleared after them.
			for( int i = 0, imax = fileNames.Length; i < imax; i++ )
			{
				//ファイル削除
				CommonDataManager.RemoveFileData( fileNames[ i ] );
			}
		}
		
		//ローカルメモリー内のデータも削除
		CommonDataManager.RemoveAllDataInMemory();
		
		
		return result;
	}
	
	/// <summary>
	/// 全てのビューを削除する
	/// </summary>
	public static bool DropViewAll()
	{
		bool result				 = true;
		
		List<string> viewNames	 = GetViewListData();
		if( viewNames.Count > 0 )
		{
			string targetViewName		 = string.Empty;
			for( int i = 0, imax = viewNames.Count; i < imax; i++ )
			{
				targetViewName			 = viewNames[ i ];
				
				//Drop指令
				dbExecuteMethod method	 = delegate( LocalDbManeger db )
				{
					db.DropView( targetViewName );
				};
				
				result					 = executeDBMethod( method );
			}
		}
		else
		{
			// With no views the method only logs, and result stays true.
			Debug.Log( "Drop対象のViewがありませんでした." );
		}
		
		return result;
	}

	/// <summary>
	/// テーブル作成
	/// </summary>
	public static void CreateTable<T>()
	{
		// 処理メソッドを設定
		dbExecuteMethod method			 = delegate( LocalDbManeger db )
		{
			db.CreateTable<T>();
		};
		
		executeDBMethod( method );
	}

	/// <summary>
	/// データ格納（非同期）
	/// </summary>
	public static IEnumerator SetDataAsync<T>( T data )
	{
		// The body starts only when the enumerator is first advanced; this yield defers the write
		// by one step, after which open, replace, commit and close run without a break.
		yield return null;
		
		localDb.OpenDB();
		
		localDb.BeginTransaction();
		localDb.InsertOrReplace( data );
		
		localDb.EndTransaction();
		
		localDb.CloseDB();
	}

	/// <summary>
	/// データ格納（非同期）
	/// </summary>
	public static IEnumerator SetDataAsync<T>( T[] datas )
	{
		// The database stays open on the shared manager across the yields until every batch is
		// written.
		localDb.OpenDB();
		
		int idx			 = 0;
		int count		 = datas.Length;
		while( idx < count )
		{
			localDb.BeginTransaction();
			
			int j					 = 0;
			// At most 100 rows go into each transaction, with one yield after each commit; for
			// example, 250 items give transactions of 100, 100 and 50 spread over three steps.
			while( j < 100 && idx < count )
			{
				// Each row becomes its own INSERT OR REPLACE statement inside the batch
				// transaction.
				localDb.InsertOrReplace( datas[ idx ] );
				
				idx++;
				
				j++;
			}
			
			localDb.EndTransaction();
			
			yield return null;
		}
		
		localDb.CloseDB();
	}

}
