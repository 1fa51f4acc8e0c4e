// Stand-in for the SQLiteDB wrapper: opens and closes a real SQLite database file (through Microsoft.Data.Sqlite).
using Microsoft.Data.Sqlite;

public class SQLiteDB
{
    internal SqliteConnection Connection;

    public void Open(string path)
    {
        Connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
        Connection.Open();
    }

    // Plain SQLite has no encryption, so the database stays unencrypted.
    public void Key(string key)
    {
    }

    public void Close()
    {
        Connection.Close();
        Connection = null;
    }
}
