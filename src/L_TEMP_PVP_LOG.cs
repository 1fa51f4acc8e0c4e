/*
 * Holds one log row as a type code plus a text field, and can grow that text one comma-separated
 * entry at a time. Each instance keeps a private StringBuilder as a running buffer that addLogData
 * appends to, and LOG_DATA is rewritten from that buffer after every append.
 */
using System.Text;
/// <summary>
/// テーブル名 : L_TEMP_PVP_LOG_BPログ教師データ.
/// </summary>
public class L_TEMP_PVP_LOG : DB_TableBase
{
		/// <summary>
		/// Each instance owns its own buffer, and both constructors start it empty; copy does not
		/// touch it.
		/// </summary>
		StringBuilder _builder;

		public L_TEMP_PVP_LOG()
		{
				LOG_TYPE = 0;
				LOG_DATA = string.Empty;
				_builder = new StringBuilder ();
		}
		
		public L_TEMP_PVP_LOG(int nType,string sData)
		{
				LOG_TYPE = nType;
				LOG_DATA = sData;
				_builder = new StringBuilder ();
		}

		public int LOG_TYPE {
				get;
				set;
		}

		public string LOG_DATA {
				get;
				set;
		}


		public override void copy (object objParam)
		{
			L_TEMP_PVP_LOG data = (L_TEMP_PVP_LOG)objParam;

			this.LOG_TYPE = data.LOG_TYPE;
			this.LOG_DATA = data.LOG_DATA;
		}

		/// <summary>
		/// Appends the value's string form, with a leading comma only when the buffer already has
		/// text, so addLogData(5) then addLogData("a") gives "5,a". LOG_DATA is rebuilt from the
		/// buffer alone, so text set through the constructor or copy is replaced on the first
		/// append. An empty first entry adds no comma: addLogData("") then addLogData(3) gives "3".
		/// </summary>
		public void addLogData(object sLog)
		{
			// カンマ区切りで新規追加データを追加していく
			if ( _builder.Length == 0)
			{
				_builder.Append (string.Format ("{0}",sLog));
			}
			else
			{
				_builder.Append (string.Format (",{0}",sLog));
			}
			LOG_DATA = _builder.ToString ();
		}
}
