/*
 * Requests one master or list table from the server and stores the result on the device. A
 * constructor sets up the request: it attaches the success and error handlers, reuses or generates
 * a transaction id, builds the positional parameter array and records the call as an
 * APITRANSACTION in local data. When a response arrives, success copies every table list from the
 * message into this controller's properties, and then createData writes the U_QUEST data plus the
 * one table named by the response's TABLEID to local storage. For several list tables, the ISNEW
 * flags already stored on the device are copied onto the fresh rows first, so a new download keeps
 * them.
 */
using System;
using System.Collections.Generic;
using BrireFen.WebApi;
using UnityEngine;

namespace BrireFen.WebApi {
/// <summary>
/// Typed to GetMasterTableAPIResponse, so the handlers receive the parsed response; the properties
/// below hold the last successful result until another success overwrites them.
/// </summary>
public class GetMasterTableAPIController : ApiController<GetMasterTableAPIResponse>
{

    /// <summary>
    /// Passes null as the transaction id, so the main constructor always generates a new one from
    /// the current user's USERID and UUID.
    /// </summary>
    public GetMasterTableAPIController(

		string cATEGORY,
		string tABLEID,
		int pLATFORM,
		int dOWNLOADCNT
    ) 
		: this (
		null,

		cATEGORY,
		tABLEID,
		pLATFORM,
		dOWNLOADCNT
    ){}

    /// <summary>
    /// An empty string counts the same as null for transactionid, so only a non-empty id is reused;
    /// a reused id goes unchanged into both the parameters and the local transaction record.
    /// </summary>
    public GetMasterTableAPIController(
        string transactionid,

		string cATEGORY,
		string tABLEID,
		int pLATFORM,
		int dOWNLOADCNT
    )
    {
		// Any exception during setup is logged and swallowed, and the object is still returned
		// with only the steps before the failure done; for example, if building the id or the
		// parameters throws, ApiParamaters stays unset and no APITRANSACTION is recorded.
		try{

			// Attaches the base class's success and error events to the overrides below and names
			// GetMasterTableAPI as this controller's API method.
			OnSuccess += new BrireFen.WebApi.WebResponse<GetMasterTableAPIResponse>.SuccessDele(success);
			OnErrorEvent += new BrireFen.WebApi.WebResponse<GetMasterTableAPIResponse>.ErrorDele(error);
			ApiMethod = new BrireFen.WebApi.WebResponse<GetMasterTableAPIResponse>.ApiDelegate(GetMasterTableAPI);
			
		    TRANSACTIONID = transactionid;
		    if(string.IsNullOrEmpty(transactionid)){
		        // Built from the USERID and UUID held in WebApiController's uSTATUS; the same two
		        // values also lead the parameter array below.
		        TRANSACTIONID = CreateTransactionID(SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID,SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID);
		    }
		    
		    // The array is positional: user id, UUID and transaction id come first, then category,
		    // table id, platform and download count in the order the constructor receives them, so
		    // reordering it changes what each slot carries.
		    ApiParamaters = new object[]
		    {
		        SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID,
		        SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID,
		        TRANSACTIONID, 
		        
				cATEGORY,
				tABLEID,
				pLATFORM,
				dOWNLOADCNT
		    };
		    
		    // Records the call before any response arrives, keyed by TRANSACTIONID, with the API
		    // name and the time from CreateDate.
		    LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION(){
		        TRANSACTIONID = TRANSACTIONID,
		        API = "GetMasterTableAPI",
		        DODATE = CreateDate()
		    });

		}catch(Exception e){
			Debug.Log("Exception:::::Exception");
			Debug.Log(e.ToString());
		}
    }

	/// <summary>
	/// These stay null until success fills them; after a success, every list property is a non-null
	/// list, while UQUEST may still be null.
	/// </summary>
	public U_QUEST UQUEST{ get; set;}
	public List<U_QUEST_DETAIL> UQUESTDETAIL{ get; set;}
	public List<L_BOOK> LBOOK{ get; set;}
	public List<L_CARD> LCARD{ get; set;}
	public List<L_GACHA_RATE> LGACHARATE{ get; set;}
	public List<L_MISSION> LMISSION{ get; set;}
	public List<L_REWARD> LREWARD{ get; set;}
	public List<L_USER_AVATAR> LUSERAVATAR{ get; set;}
	public List<L_USER_AVATAR_BOOK> LUSERAVATARBOOK{ get; set;}
	public List<L_USER_AVATAR_ITEM> LUSERAVATARITEM{ get; set;}
	public List<L_USER_AVATAR_MATERIAL> LUSERAVATARMATERIAL{ get; set;}
	public List<M_AREA> MAREA{ get; set;}
	public List<M_ATTRIBUTE> MATTRIBUTE{ get; set;}
	public List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM> MAVATARITEMRANKUPMATERIALITEM{ get; set;}
	public List<M_BATTLE_SOUND> MBATTLESOUND{ get; set;}
	public List<M_CARD> MCARD{ get; set;}
	public List<M_CHARACTER> MCHARACTER{ get; set;}
	public List<M_EFFECT> MEFFECT{ get; set;}
	public List<M_EVENT> MEVENT{ get; set;}
	public List<M_EVENT_QUEST> MEVENTQUEST{ get; set;}
	public List<M_GACHA_LIST> MGACHALIST{ get; set;}
	public List<M_HOME_BANNER> MHOMEBANNER{ get; set;}
	public List<M_INFORMATION> MINFORMATION{ get; set;}
	public List<M_MUSIC> MMUSIC{ get; set;}
	public List<M_QUEST> MQUEST{ get; set;}
	public List<M_SETTING> MSETTING{ get; set;}
	public List<M_SKILL> MSKILL{ get; set;}
	public List<M_SKILL_DETAIL> MSKILLDETAIL{ get; set;}
	public List<M_SKILL_GROWTH> MSKILLGROWTH{ get; set;}
	public List<M_SKILL_TARGET> MSKILLTARGET{ get; set;}
	public List<M_SOUND> MSOUND{ get; set;}
	public List<M_STAGE> MSTAGE{ get; set;}
	public List<M_TARGET> MTARGET{ get; set;}
	public List<M_TARGET_CHARACTER> MTARGETCHARACTER{ get; set;}
	public List<M_TARGET_SET> MTARGETSET{ get; set;}
	public List<M_TEXT> MTEXT{ get; set;}
	public List<M_TUTORIAL_NAVI_LIST> MTUTORIALNAVILIST{ get; set;}
	/// <summary>
	/// Both counts come from the response and are passed to CreateMasterData for most tables; the
	/// constructor's dOWNLOADCNT only goes into the request parameters.
	/// </summary>
	public int DOWNLOADCNT { get; set;}
	public int DOWNLOADMAXCNT { get; set;}
	/// <summary>
	/// Chooses which table createData writes, by exact, case-sensitive string equality with the
	/// table type's name.
	/// </summary>
	public string TABLEID { get; set;}
	public BrireFen.WebApi.RESULT RESULT{ get; set;}

    
    /// <summary>
    /// The base handler runs first, then the properties are refreshed from the message, and only
    /// after that are they written to local data.
    /// </summary>
    protected override void success(GetMasterTableAPIResponse message){
        base.success(message);

		// Taken as is; when the response has no U_QUEST, createData leaves the stored one in
		// place.
		UQUEST = message.UQUEST;
		// Each list is rebuilt as a new List and filled from the message, so a null list in the
		// response becomes an empty list rather than null.
		UQUESTDETAIL = new List<U_QUEST_DETAIL>();
        if(message.UQUESTDETAIL != null)
        {
        	UQUESTDETAIL.AddRange(message.UQUESTDETAIL);
		}
		LBOOK = new List<L_BOOK>();
        if(message.LBOOK != null)
        {
        	LBOOK.AddRange(message.LBOOK);
		}
		LCARD = new List<L_CARD>();
        if(message.LCARD != null)
        {
        	LCARD.AddRange(message.LCARD);
		}
		LGACHARATE = new List<L_GACHA_RATE>();
        if(message.LGACHARATE != null)
        {
        	LGACHARATE.AddRange(message.LGACHARATE);
		}
		LMISSION = new List<L_MISSION>();
        if(message.LMISSION != null)
        {
        	LMISSION.AddRange(message.LMISSION);
		}
		LREWARD = new List<L_REWARD>();
        if(message.LREWARD != null)
        {
        	LREWARD.AddRange(message.LREWARD);
		}
		LUSERAVATAR = new List<L_USER_AVATAR>();
        if(message.LUSERAVATAR != null)
        {
        	LUSERAVATAR.AddRange(message.LUSERAVATAR);
		}
		LUSERAVATARBOOK = new List<L_USER_AVATAR_BOOK>();
        if(message.LUSERAVATARBOOK != null)
        {
        	LUSERAVATARBOOK.AddRange(message.LUSERAVATARBOOK);
		}
		LUSERAVATARITEM = new List<L_USER_AVATAR_ITEM>();
        if(message.LUSERAVATARITEM != null)
        {
        	LUSERAVATARITEM.AddRange(message.LUSERAVATARITEM);
		}
		LUSERAVATARMATERIAL = new List<L_USER_AVATAR_MATERIAL>();
        if(message.LUSERAVATARMATERIAL != null)
        {
        	LUSERAVATARMATERIAL.AddRange(message.LUSERAVATARMATERIAL);
		}
		MAREA = new List<M_AREA>();
        if(message.MAREA != null)
        {
        	MAREA.AddRange(message.MAREA);
		}
		MATTRIBUTE = new List<M_ATTRIBUTE>();
        if(message.MATTRIBUTE != null)
        {
        	MATTRIBUTE.AddRange(message.MATTRIBUTE);
		}
		MAVATARITEMRANKUPMATERIALITEM = new List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>();
        if(message.MAVATARITEMRANKUPMATERIALITEM != null)
        {
        	MAVATARITEMRANKUPMATERIALITEM.AddRange(message.MAVATARITEMRANKUPMATERIALITEM);
		}
		MBATTLESOUND = new List<M_BATTLE_SOUND>();
        if(message.MBATTLESOUND != null)
        {
        	MBATTLESOUND.AddRange(message.MBATTLESOUND);
		}
		MCARD = new List<M_CARD>();
        if(message.MCARD != null)
        {
        	MCARD.AddRange(message.MCARD);
		}
		MCHARACTER = new List<M_CHARACTER>();
        if(message.MCHARACTER != null)
        {
        	MCHARACTER.AddRange(message.MCHARACTER);
		}
		MEFFECT = new List<M_EFFECT>();
        if(message.MEFFECT != null)
        {
        	MEFFECT.AddRange(message.MEFFECT);
		}
		MEVENT = new List<M_EVENT>();
        if(message.MEVENT != null)
        {
        	MEVENT.AddRange(message.MEVENT);
		}
		MEVENTQUEST = new List<M_EVENT_QUEST>();
        if(message.MEVENTQUEST != null)
        {
        	MEVENTQUEST.AddRange(message.MEVENTQUEST);
		}
		MGACHALIST = new List<M_GACHA_LIST>();
        if(message.MGACHALIST != null)
        {
        	MGACHALIST.AddRange(message.MGACHALIST);
		}
		MHOMEBANNER = new List<M_HOME_BANNER>();
        if(message.MHOMEBANNER != null)
        {
        	MHOMEBANNER.AddRange(message.MHOMEBANNER);
		}
		MINFORMATION = new List<M_INFORMATION>();
        if(message.MINFORMATION != null)
        {
        	MINFORMATION.AddRange(message.MINFORMATION);
		}
		MMUSIC = new List<M_MUSIC>();
        if(message.MMUSIC != null)
        {
        	MMUSIC.AddRange(message.MMUSIC);
		}
		MQUEST = new List<M_QUEST>();
        if(message.MQUEST != null)
        {
        	MQUEST.AddRange(message.MQUEST);
		}
		MSETTING = new List<M_SETTING>();
        if(message.MSETTING != null)
        {
        	MSETTING.AddRange(message.MSETTING);
		}
		MSKILL = new List<M_SKILL>();
        if(message.MSKILL != null)
        {
        	MSKILL.AddRange(message.MSKILL);
		}
		MSKILLDETAIL = new List<M_SKILL_DETAIL>();
        if(message.MSKILLDETAIL != null)
        {
        	MSKILLDETAIL.AddRange(message.MSKILLDETAIL);
		}
		MSKILLGROWTH = new List<M_SKILL_GROWTH>();
        if(message.MSKILLGROWTH != null)
        {
        	MSKILLGROWTH.AddRange(message.MSKILLGROWTH);
		}
		MSKILLTARGET = new List<M_SKILL_TARGET>();
        if(message.MSKILLTARGET != null)
        {
        	MSKILLTARGET.AddRange(message.MSKILLTARGET);
		}
		MSOUND = new List<M_SOUND>();
        if(message.MSOUND != null)
        {
        	MSOUND.AddRange(message.MSOUND);
		}
		MSTAGE = new List<M_STAGE>();
        if(message.MSTAGE != null)
        {
        	MSTAGE.AddRange(message.MSTAGE);
		}
		MTARGET = new List<M_TARGET>();
        if(message.MTARGET != null)
        {
        	MTARGET.AddRange(message.MTARGET);
		}
		MTARGETCHARACTER = new List<M_TARGET_CHARACTER>();
        if(message.MTARGETCHARACTER != null)
        {
        	MTARGETCHARACTER.AddRange(message.MTARGETCHARACTER);
		}
		MTARGETSET = new List<M_TARGET_SET>();
        if(message.MTARGETSET != null)
        {
        	MTARGETSET.AddRange(message.MTARGETSET);
		}
		MTEXT = new List<M_TEXT>();
        if(message.MTEXT != null)
        {
        	MTEXT.AddRange(message.MTEXT);
		}
		MTUTORIALNAVILIST = new List<M_TUTORIAL_NAVI_LIST>();
        if(message.MTUTORIALNAVILIST != null)
        {
        	MTUTORIALNAVILIST.AddRange(message.MTUTORIALNAVILIST);
		}
		// TABLEID and the counts are read from the response, not from the constructor arguments,
		// and they drive what createData stores.
		DOWNLOADCNT = message.DOWNLOADCNT;
		DOWNLOADMAXCNT = message.DOWNLOADMAXCNT;
		TABLEID = message.TABLEID;
		RESULT = message.RESULT;

        // Must come last, because createData reads only the properties set above and not the
        // message.
        createData();
    }

    /// <summary>
    /// Adds nothing to the base handling; on error, no table is written to local data.
    /// </summary>
    protected override void error(string errorType, string message, string targetScene){
        base.error(errorType,message,targetScene);
    }

	/// <summary>
	/// Writes the U_QUEST data every time and then runs the table branches; since TABLEID holds one
	/// value, at most one branch runs per response, except for L_MISSION, which writes both the
	/// mission and reward lists.
	/// </summary>
	private void createData(){

		// The stored U_QUEST is deleted and replaced by the response's copy, whatever TABLEID is.
		if(UQUEST != null){
			LocalDataController.DeleteData<U_QUEST>();
			LocalDataController.SetData<U_QUEST>(UQUEST);
		}

		// When called from success, UQUESTDETAIL is never null and its Count is never negative, so
		// the details are stored on every successful response, even when the list is empty.
		if(UQUESTDETAIL != null && UQUESTDETAIL.Count >= 0){
			LocalDataController.SetData<U_QUEST_DETAIL>(UQUESTDETAIL);
		}

		// Before saving, each downloaded book row takes the ISNEW flag of the stored row with the
		// same CARDID; this is the only table matched by CARDID rather than ID.
		if(LBOOK != null && LBOOK.Count >= 0 && TABLEID == "L_BOOK"){

			List<L_BOOK> list = LocalDataController.GetData<L_BOOK>();
			for(int i=0;i<LBOOK.Count;i++){
				// A missing or empty local table ends the loop on its first pass, so every row
				// keeps the ISNEW value sent by the server.
				if(list == null ||list.Count == 0){
					break;
				}
				// Each row runs a linear search, so n new rows against m stored rows cost up to
				// n*m comparisons; a row with no stored match keeps the server's ISNEW.
				L_BOOK data = list.Find(item=>item.CARDID == LBOOK[i].CARDID);
				if(data == null){
					continue;
				}
				LBOOK[i].ISNEW = data.ISNEW;
			}	

			LocalMasterData<L_BOOK>.CreateMasterData(LBOOK,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		// Matches by ID; for example, with a stored row ID 5 whose ISNEW is true and new rows ID 5
		// and 9, row 5 gets true and row 9 keeps the server's value.
		if(LCARD != null && LCARD.Count >= 0 && TABLEID == "L_CARD"){

			List<L_CARD> list = LocalDataController.GetData<L_CARD>();
			for(int i=0;i<LCARD.Count;i++){
				if(list == null ||list.Count == 0){
					break;
				}
				L_CARD data = list.Find(item=>item.ID == LCARD[i].ID);
				if(data == null){
					continue;
				}
				LCARD[i].ISNEW = data.ISNEW;
			}	
			LocalMasterData<L_CARD>.CreateMasterData(LCARD,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		// Tables with no local flags to keep are stored directly from the response, with the
		// download counts.
		if(LGACHARATE != null && LGACHARATE.Count >= 0 && TABLEID == "L_GACHA_RATE"){
			LocalMasterData<L_GACHA_RATE>.CreateMasterData(LGACHARATE,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		// The mission table is stored without the download counts.
		if(LMISSION != null && LMISSION.Count >= 0 && TABLEID == "L_MISSION"){
			LocalMasterData<L_MISSION>.CreateMasterData(LMISSION);
		}
		// The reward list is also tied to TABLEID L_MISSION, so it is written with the missions; a
		// response whose TABLEID is L_REWARD stores no rewards.
		if(LREWARD != null && LREWARD.Count >= 0 && TABLEID == "L_MISSION"){
			LocalMasterData<L_REWARD>.CreateMasterData(LREWARD);
		}
		// This branch and the three avatar branches after it follow the L_CARD pattern, matching
		// stored rows by ID and keeping their ISNEW before saving.
		if(LUSERAVATAR != null && LUSERAVATAR.Count >= 0 && TABLEID == "L_USER_AVATAR"){

			List<L_USER_AVATAR> list = LocalDataController.GetData<L_USER_AVATAR>();
			for(int i=0;i<LUSERAVATAR.Count;i++){
				if(list == null ||list.Count == 0){
					break;
				}
				L_USER_AVATAR data = list.Find(item=>item.ID == LUSERAVATAR[i].ID);
				if(data == null){
					continue;
				}
				LUSERAVATAR[i].ISNEW = data.ISNEW;
			}	
			LocalMasterData<L_USER_AVATAR>.CreateMasterData(LUSERAVATAR,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(LUSERAVATARBOOK != null && LUSERAVATARBOOK.Count >= 0 && TABLEID == "L_USER_AVATAR_BOOK"){

			List<L_USER_AVATAR_BOOK> list = LocalDataController.GetData<L_USER_AVATAR_BOOK>();
			for(int i=0;i<LUSERAVATARBOOK.Count;i++){
				if(list == null ||list.Count == 0){
					break;
				}
				L_USER_AVATAR_BOOK data = list.Find(item=>item.ID == LUSERAVATARBOOK[i].ID);
				if(data == null){
					continue;
				}
				LUSERAVATARBOOK[i].ISNEW = data.ISNEW;
			}	
			LocalMasterData<L_USER_AVATAR_BOOK>.CreateMasterData(LUSERAVATARBOOK,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(LUSERAVATARITEM != null && LUSERAVATARITEM.Count >= 0 && TABLEID == "L_USER_AVATAR_ITEM"){

			List<L_USER_AVATAR_ITEM> list = LocalDataController.GetData<L_USER_AVATAR_ITEM>();
			for(int i=0;i<LUSERAVATARITEM.Count;i++){
				if(list == null ||list.Count == 0){
					break;
				}
				L_USER_AVATAR_ITEM data = list.Find(item=>item.ID == LUSERAVATARITEM[i].ID);
				if(data == null){
					continue;
				}
				LUSERAVATARITEM[i].ISNEW = data.ISNEW;
			}	
			LocalMasterData<L_USER_AVATAR_ITEM>.CreateMasterData(LUSERAVATARITEM,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(LUSERAVATARMATERIAL != null && LUSERAVATARMATERIAL.Count >= 0 && TABLEID == "L_USER_AVATAR_MATERIAL"){

			List<L_USER_AVATAR_MATERIAL> list = LocalDataController.GetData<L_USER_AVATAR_MATERIAL>();
			for(int i=0;i<LUSERAVATARMATERIAL.Count;i++){
				if(list == null ||list.Count == 0){
					break;
				}
				L_USER_AVATAR_MATERIAL data = list.Find(item=>item.ID == LUSERAVATARMATERIAL[i].ID);
				if(data == null){
					continue;
				}
				LUSERAVATARMATERIAL[i].ISNEW = data.ISNEW;
			}	
			LocalMasterData<L_USER_AVATAR_MATERIAL>.CreateMasterData(LUSERAVATARMATERIAL,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		// Each M_ table from here on is written only when TABLEID names it exactly; a TABLEID that
		// matches no branch stores nothing beyond the U_QUEST data.
		if(MAREA != null && MAREA.Count >= 0 && TABLEID == "M_AREA"){
			LocalMasterData<M_AREA>.CreateMasterData(MAREA,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MATTRIBUTE != null && MATTRIBUTE.Count >= 0 && TABLEID == "M_ATTRIBUTE"){
			LocalMasterData<M_ATTRIBUTE>.CreateMasterData(MATTRIBUTE,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MAVATARITEMRANKUPMATERIALITEM != null && MAVATARITEMRANKUPMATERIALITEM.Count >= 0 && TABLEID == "M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM"){
			LocalMasterData<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>.CreateMasterData(MAVATARITEMRANKUPMATERIALITEM,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MBATTLESOUND != null && MBATTLESOUND.Count >= 0 && TABLEID == "M_BATTLE_SOUND"){
			LocalMasterData<M_BATTLE_SOUND>.CreateMasterData(MBATTLESOUND,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MCARD != null && MCARD.Count >= 0 && TABLEID == "M_CARD"){
			LocalMasterData<M_CARD>.CreateMasterData(MCARD,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MCHARACTER != null && MCHARACTER.Count >= 0 && TABLEID == "M_CHARACTER"){
			LocalMasterData<M_CHARACTER>.CreateMasterData(MCHARACTER,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MEFFECT != null && MEFFECT.Count >= 0 && TABLEID == "M_EFFECT"){
			LocalMasterData<M_EFFECT>.CreateMasterData(MEFFECT,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MEVENT != null && MEVENT.Count >= 0 && TABLEID == "M_EVENT"){
			LocalMasterData<M_EVENT>.CreateMasterData(MEVENT,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MEVENTQUEST != null && MEVENTQUEST.Count >= 0 && TABLEID == "M_EVENT_QUEST"){
			LocalMasterData<M_EVENT_QUEST>.CreateMasterData(MEVENTQUEST,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MGACHALIST != null && MGACHALIST.Count >= 0 && TABLEID == "M_GACHA_LIST"){
			LocalMasterData<M_GACHA_LIST>.CreateMasterData(MGACHALIST,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MHOMEBANNER != null && MHOMEBANNER.Count >= 0 && TABLEID == "M_HOME_BANNER"){
			LocalMasterData<M_HOME_BANNER>.CreateMasterData(MHOMEBANNER,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MINFORMATION != null && MINFORMATION.Count >= 0 && TABLEID == "M_INFORMATION"){
			LocalMasterData<M_INFORMATION>.CreateMasterData(MINFORMATION,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MMUSIC != null && MMUSIC.Count >= 0 && TABLEID == "M_MUSIC"){
			LocalMasterData<M_MUSIC>.CreateMasterData(MMUSIC,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MQUEST != null && MQUEST.Count >= 0 && TABLEID == "M_QUEST"){
			LocalMasterData<M_QUEST>.CreateMasterData(MQUEST,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MSETTING != null && MSETTING.Count >= 0 && TABLEID == "M_SETTING"){
			LocalMasterData<M_SETTING>.CreateMasterData(MSETTING,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MSKILL != null && MSKILL.Count >= 0 && TABLEID == "M_SKILL"){
			LocalMasterData<M_SKILL>.CreateMasterData(MSKILL,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MSKILLDETAIL != null && MSKILLDETAIL.Count >= 0 && TABLEID == "M_SKILL_DETAIL"){
			LocalMasterData<M_SKILL_DETAIL>.CreateMasterData(MSKILLDETAIL,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MSKILLGROWTH != null && MSKILLGROWTH.Count >= 0 && TABLEID == "M_SKILL_GROWTH"){
			LocalMasterData<M_SKILL_GROWTH>.CreateMasterData(MSKILLGROWTH,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MSKILLTARGET != null && MSKILLTARGET.Count >= 0 && TABLEID == "M_SKILL_TARGET"){
			LocalMasterData<M_SKILL_TARGET>.CreateMasterData(MSKILLTARGET,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MSOUND != null && MSOUND.Count >= 0 && TABLEID == "M_SOUND"){
			LocalMasterData<M_SOUND>.CreateMasterData(MSOUND,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MSTAGE != null && MSTAGE.Count >= 0 && TABLEID == "M_STAGE"){
			LocalMasterData<M_STAGE>.CreateMasterData(MSTAGE,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MTARGET != null && MTARGET.Count >= 0 && TABLEID == "M_TARGET"){
			LocalMasterData<M_TARGET>.CreateMasterData(MTARGET,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MTARGETCHARACTER != null && MTARGETCHARACTER.Count >= 0 && TABLEID == "M_TARGET_CHARACTER"){
			LocalMasterData<M_TARGET_CHARACTER>.CreateMasterData(MTARGETCHARACTER,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MTARGETSET != null && MTARGETSET.Count >= 0 && TABLEID == "M_TARGET_SET"){
			LocalMasterData<M_TARGET_SET>.CreateMasterData(MTARGETSET,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MTEXT != null && MTEXT.Count >= 0 && TABLEID == "M_TEXT"){
			LocalMasterData<M_TEXT>.CreateMasterData(MTEXT,DOWNLOADCNT,DOWNLOADMAXCNT);
		}
		if(MTUTORIALNAVILIST != null && MTUTORIALNAVILIST.Count >= 0 && TABLEID == "M_TUTORIAL_NAVI_LIST"){
			// The last table branch; if the response's TABLEID differs from the one requested, the
			// response's value still decides which table is written.
			LocalMasterData<M_TUTORIAL_NAVI_LIST>.CreateMasterData(MTUTORIALNAVILIST,DOWNLOADCNT,DOWNLOADMAXCNT);
		}

	}
}
}
