// Stand-in for the SQLiteQuery wrapper: one prepared statement on an SQLiteDB, stepped row by row, with values bound in order (real SQLite through Microsoft.Data.Sqlite's native layer).
using System;
using SQLitePCL;

public class SQLiteQuery
{
    private readonly sqlite3 db;
    private sqlite3_stmt stmt;
    private int bindIndex;

    public string[] Names { get; }

    public SQLiteQuery(SQLiteDB database, string sql)
    {
        db = database.Connection.Handle;
        Check(raw.sqlite3_prepare_v2(db, sql, out stmt));
        Names = new string[raw.sqlite3_column_count(stmt)];
        for (int i = 0; i < Names.Length; i++) Names[i] = raw.sqlite3_column_name(stmt, i).utf8_to_string();
    }

    // True while a row is ready to be read.
    public bool Step()
    {
        int rc = raw.sqlite3_step(stmt);
        if (rc == raw.SQLITE_ROW) return true;
        if (rc != raw.SQLITE_DONE) Check(rc);
        return false;
    }

    public void Reset()
    {
        raw.sqlite3_reset(stmt);
        raw.sqlite3_clear_bindings(stmt);
        bindIndex = 0;
    }

    public void Release()
    {
        raw.sqlite3_finalize(stmt);
    }

    public void Bind(int value) { Check(raw.sqlite3_bind_int(stmt, ++bindIndex, value)); }
    public void Bind(long value) { Check(raw.sqlite3_bind_int64(stmt, ++bindIndex, value)); }
    public void Bind(double value) { Check(raw.sqlite3_bind_double(stmt, ++bindIndex, value)); }
    public void Bind(string value) { Check(raw.sqlite3_bind_text(stmt, ++bindIndex, value)); }
    public void BindNull() { Check(raw.sqlite3_bind_null(stmt, ++bindIndex)); }

    public bool IsNULL(string column) { return raw.sqlite3_column_type(stmt, Column(column)) == raw.SQLITE_NULL; }
    public string GetString(string column) { return raw.sqlite3_column_text(stmt, Column(column)).utf8_to_string(); }
    public int GetInteger(string column) { return raw.sqlite3_column_int(stmt, Column(column)); }
    public long GetLong(string column) { return raw.sqlite3_column_int64(stmt, Column(column)); }
    public double GetDouble(string column) { return raw.sqlite3_column_double(stmt, Column(column)); }

    private int Column(string name)
    {
        int index = Array.FindIndex(Names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
        if (index < 0) throw new ArgumentException("No column " + name);
        return index;
    }

    private void Check(int rc)
    {
        if (rc != raw.SQLITE_OK) throw new Exception("SQLite error " + rc + ": " + raw.sqlite3_errmsg(db).utf8_to_string());
    }
}
