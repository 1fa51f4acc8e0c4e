// Stand-in for the C#-SQLite library's internal types that its virtual-table callbacks (src/Community/CsharpSqlite) name:
// nothing here calls those callbacks, so the types carry nothing.
namespace Community.CsharpSqlite
{
    public class sqlite3 { }
    public class sqlite3_vtab { }
    public class sqlite3_vtab_cursor { }
    public class sqlite3_index_info { }
    public class sqlite3_context { }
    public class Mem { }
    public delegate void dxFunc(sqlite3_context context, int argc, Mem[] argv);
}
