/*
 * Maps one L_EXCHANGE row, keyed by EXCHANGE_ID, to integer and text properties, and converts it
 * to and from JSON. The start and end of the exchange are each split into separate date and time
 * TEXT columns. ToString writes every column under its column name, and Parse and ParseList
 * rebuild instances from a JSON object or array through LitJson.
 */
using System;
using System.IO;
using System.Collections.Generic;

using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_EXCHANGE")]
	public class L_EXCHANGE
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public L_EXCHANGE()
		{
			// The three integer columns start at -1. The four date and time strings stay null
			// until they are assigned.
			EXCHANGEID = -1;
			EVENTTYPE = -1;
			EXCHANGECOUNT = -1;
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public L_EXCHANGE( int eXCHANGEID, int eVENTTYPE, string sTARTDATE, string sTARTTIME, string eNDDATE, string eNDTIME, int eXCHANGECOUNT )
		{
			EXCHANGEID = eXCHANGEID;
			EVENTTYPE = eVENTTYPE;
			STARTDATE = sTARTDATE;
			STARTTIME = sTARTTIME;
			ENDDATE = eNDDATE;
			ENDTIME = eNDTIME;
			EXCHANGECOUNT = eXCHANGECOUNT;
		}
	    
		[FieldData("EXCHANGE_ID", "INTEGER", IsPrimary = true)]
		public int EXCHANGEID {
			get;
			set;
		}

		[FieldData("EVENT_TYPE", "INTEGER")]
		public int EVENTTYPE {
			get;
			set;
		}

		/// <summary>
		/// Dates and times are held as raw strings, so nothing here parses them or compares the
		/// start with the end.
		/// </summary>
		[FieldData("START_DATE", "TEXT")]
		public string STARTDATE {
			get;
			set;
		}

		[FieldData("START_TIME", "TEXT")]
		public string STARTTIME {
			get;
			set;
		}

		[FieldData("END_DATE", "TEXT")]
		public string ENDDATE {
			get;
			set;
		}

		[FieldData("END_TIME", "TEXT")]
		public string ENDTIME {
			get;
			set;
		}

		/// <summary>
		/// EXCHANGE_COUNT is a plain integer that stays -1 when it comes from the parameterless
		/// constructor.
		/// </summary>
		[FieldData("EXCHANGE_COUNT", "INTEGER")]
		public int EXCHANGECOUNT {
			get;
			set;
		}

	

		/// <summary>
		/// To json style string
		/// </summary>
		public override string ToString()
		{
			// There are seven slots, at indices 0 to 6. The JSON key order follows these indices,
			// not the order in which the properties are declared.
			string[] strs = new string[7];
			strs[0] = "\"EXCHANGE_ID\":" + JsonExtensions.ToJson(EXCHANGEID);
			strs[1] = "\"EVENT_TYPE\":" + JsonExtensions.ToJson(EVENTTYPE);
			strs[2] = "\"START_DATE\":" + JsonExtensions.ToJson(STARTDATE);
			strs[3] = "\"START_TIME\":" + JsonExtensions.ToJson(STARTTIME);
			strs[4] = "\"END_DATE\":" + JsonExtensions.ToJson(ENDDATE);
			strs[5] = "\"END_TIME\":" + JsonExtensions.ToJson(ENDTIME);
			strs[6] = "\"EXCHANGE_COUNT\":" + JsonExtensions.ToJson(EXCHANGECOUNT);
			return "{" + String.Join(",", strs) + "}";
		}

		/// <summary>
		/// Parse of json style string
		/// </summary>
		public static L_EXCHANGE Parse(string json)
		{
			return JsonMapper.ToObject(json).Create<L_EXCHANGE>(null);
		}
		
		/// <summary>
		/// Parse of json style array string to list 
		/// </summary>
		public static List<L_EXCHANGE> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<L_EXCHANGE>>(null);
		}

	}
}
