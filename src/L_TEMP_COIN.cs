/*
 * A row with a string ID and three int fields that default to -1; copy overwrites all four values
 * from another L_TEMP_COIN.
 */
using UnityEngine;

public class L_TEMP_COIN : DB_TableBase {
	public		L_TEMP_COIN()
	{
		ID = string.Empty;
		TYPE = -1;
		GP = -1;
		IS_GET = -1;
	}

	public		string	ID { get; set; }
	public		int		TYPE { get; set; }
	public		int		GP { get; set; }
	public		int		IS_GET { get; set; }

	public override void copy(System.Object objParam) 
	{
		// Any other type throws InvalidCastException.
		L_TEMP_COIN	data = (L_TEMP_COIN)objParam;

		ID		= data.ID;
		TYPE	= data.TYPE;
		GP		= data.GP;
		IS_GET	= data.IS_GET;
	}
}
