/// <summary>
/// ローカルDBテーブルの基底クラス. copyは同じテーブルの行の値を写す (各テーブルが自分の列で上書きする).
/// </summary>
public class DB_TableBase
{
	public virtual void copy(object objParam)
	{
		foreach (System.Reflection.PropertyInfo property in GetType().GetProperties())
		{
			// Only properties with both a getter and a setter are copied; objParam must be this
			// row's type, or GetValue throws.
			if (property.CanRead && property.CanWrite) property.SetValue(this, property.GetValue(objParam, null), null);
		}
	}
}
