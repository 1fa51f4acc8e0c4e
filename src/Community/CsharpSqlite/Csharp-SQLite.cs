/*
 * Adds delegate types to the partial Sqlite3 class that match the callbacks of an SQLite virtual
 * table module, such as best-index, open, filter, next, column, rowid and update. Each delegate
 * returns an int status code, except void_function, which takes and returns nothing. A
 * HelperMethods static class reports medium trust as always false.
 */
namespace Community.CsharpSqlite
{
  public partial class Sqlite3
  {
    /// <summary>
    /// The ref parameter lets the callee write back to the caller's pIndex variable.
    /// </summary>
    public delegate int smdxBestIndex( sqlite3_vtab pVTab, ref sqlite3_index_info pIndex );
    public delegate int smdxClose( ref sqlite3_vtab_cursor pCursor );
    public delegate int smdxColumn( sqlite3_vtab_cursor pCursor, sqlite3_context p2, int p3 );
    /// <summary>
    /// The two out parameters hand the new table and any error text back to the caller.
    /// </summary>
    public delegate int smdxCreateConnect( sqlite3 db, object pAux, int argc, string[] constargv, out sqlite3_vtab ppVTab, out string pError );
    public delegate int smdxDestroy( ref object pVTab );
    public delegate int smdxDisconnect( ref object pVTab );
    public delegate int smdxEof( sqlite3_vtab_cursor pCursor );
    public delegate int smdxFilter( sqlite3_vtab_cursor pCursor, int idxNum, string idxStr, int argc, Mem[] argv );
    public delegate int smdxFindFunction( sqlite3_vtab pVtab, int nArg, string zName, ref dxFunc pxFunc, ref object ppArg );
    public delegate int smdxFunction( sqlite3_vtab pVTab );
    public delegate int smdxFunctionArg( sqlite3_vtab pVTab, int nArg );
    public delegate int smdxNext( sqlite3_vtab_cursor pCursor );
    public delegate int smdxOpen( sqlite3_vtab pVTab, out sqlite3_vtab_cursor ppCursor );
    public delegate int smdxRename( sqlite3_vtab pVtab, string zNew );
    /// <summary>
    /// The row id comes back through the out parameter, and the status code comes back as the
    /// return value.
    /// </summary>
    public delegate int smdxRowid( sqlite3_vtab_cursor pCursor, out long pRowid );
    public delegate int smdxUpdate( sqlite3_vtab pVTab, int p1, Mem[] p2, out long p3 );
    public delegate void void_function();
  }

  internal static class HelperMethods
  {
    /// <summary>
    /// Always returns false, so any branch gated on it never takes the medium-trust path.
    /// </summary>
    public static bool IsRunningMediumTrust()
    {
      return false;
    }
  }
}
