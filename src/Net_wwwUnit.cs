/*
 * Wraps one Unity WWW request, run as a coroutine on a host MonoBehaviour. The caller adds form
 * fields or parameters, may call setBinary to turn the parameters into an encrypted JSON body, and
 * then calls request, which picks a coroutine based on eConnectType. That coroutine waits in
 * _checkTimeout until the download finishes, is disposed or times out. It then sets eState and
 * calls at most one of onDisposed, onDone or onFail. setSameUnit merges another unit's handlers
 * into this one so that a single download serves both.
 */
using UnityEngine;
using EncryptDecrypt;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One request: PHP mode posts the encrypted parameter body, else the form when fields were added
/// to it, else GETs; ASSET mode downloads a bundle. Duplicate requests share this unit's result
/// through setSameUnit.
/// </summary>
public class Net_wwwUnit
{
    /// <summary>
    /// Handlers get the finished WWW and must read its text or bytes during the call, because the
    /// coroutine drops its reference right afterwards.
    /// </summary>
    public delegate void FinishDelegate(WWW www);
    public delegate void DisposedDelegate();

    //file
    public string sPath;
    public string sUrl;
    public string sHash;
    public string sCrc;
    public int nVersion;

    /// <summary>
    /// Turns on the fTimeout limit. It starts false, so a request waits indefinitely unless a
    /// caller sets it.
    /// </summary>
    public bool bTimeout;
    public Net_wwwMng.E_CONNECT_TYPE eConnectType;

    MonoBehaviour mono;
    WWW www;
    WWWForm form;

    /// <summary>
    /// Seconds allowed before _checkTimeout disposes the request. It is fixed at 1.0 here and only
    /// applies when bTimeout is true.
    /// </summary>
    float fTimeout;
    bool bDisposed;

    public Net_wwwMng.E_WWW_STATE eState;

    /// <summary>
    /// Filled by addParam. These values reach the network only after setBinary serializes them into
    /// byteArray.
    /// </summary>
    Dictionary<string, object> dicParam;

    /// <summary>
    /// Raw POST body. When it is non-null it takes priority over the form in _requestCoroutine.
    /// </summary>
    Byte[] byteArray;

    /// <summary>
    /// Units merged by setSameUnit. Their handlers are added to this unit's delegates, and the
    /// asset coroutine marks them DONE as well.
    /// </summary>
    public List<Net_wwwUnit> listUnitSame;

    public FinishDelegate onDone;
    public AssetBundleMng.FinishDelegate onDone_asset;
    public FinishDelegate onFail;
    public DisposedDelegate onDisposed;

    /// <summary>
    /// The host MonoBehaviour runs every coroutine, so it must stay active for the request to make
    /// progress. Defaults are PHP mode, state NONE and no body.
    /// </summary>
    public Net_wwwUnit(MonoBehaviour mono) {
        this.mono = mono;
        sUrl = string.Empty;
        form = new WWWForm();

        fTimeout = 1.0f;

        bTimeout = false;
        bDisposed = false;
        dicParam = new Dictionary<string, object>();
        eState = Net_wwwMng.E_WWW_STATE.NONE;
        byteArray = null;

        eConnectType = Net_wwwMng.E_CONNECT_TYPE.PHP;
    }

    /// <summary>
    /// Detaches each merged unit's handlers from this unit's delegates and clears theirs. Because
    /// this runs only at garbage collection, the handlers stay attached until then.
    /// </summary>
    ~Net_wwwUnit() {
        if(listUnitSame != null) {
            int i = 0;
            for(i = 0; i < listUnitSame.Count; ++i) {
                if(listUnitSame[i] == null) continue;
                this.onDone -= listUnitSame[i].onDone;
                this.onFail -= listUnitSame[i].onFail;
                this.onDisposed -= listUnitSame[i].onDisposed;
                listUnitSame[i].onDone = null;
                listUnitSame[i].onFail = null;
                listUnitSame[i].onDisposed = null;
                listUnitSame[i] = null;
            }

            listUnitSame.Clear();
            listUnitSame = null;
        }

        this.onDone = null;
        this.onFail = null;
        this.onDisposed = null;
    }

    public Net_wwwMng.E_WWW_STATE state {
        set{ eState = value;}
        get { return eState; }
    }

    /// <summary>
    /// Sends a POST with byteArray if setBinary filled it, else a form POST if fields were added,
    /// else a GET. For example, after addParam and setBinary the body is the encrypted JSON, even
    /// if addData was also called.
    /// </summary>
    IEnumerator _requestCoroutine() {
        Debug.Log("ApiRequest : " + sUrl);

        if (byteArray != null) www = new WWW(sUrl, byteArray);
        else if (form.data.Length > 0) www = new WWW(sUrl, form);
        else www = new WWW(sUrl);

        // Waits on the nested coroutine so the result is examined only after completion, disposal
        // or timeout.
        yield return mono.StartCoroutine(_checkTimeout());

        // Disposal is checked first, so a cancelled or timed-out request reports only onDisposed,
        // never onFail. DISPOSE and FAIL are set whether or not a handler is registered, so the
        // manager removes the unit.
        if (bDisposed) {
            eState = Net_wwwMng.E_WWW_STATE.DISPOSE;
            if (onDisposed != null) {
                onDisposed();
            }
        }
        else if (string.IsNullOrEmpty(www.error)) {
            if (onDone != null) {
                eState = Net_wwwMng.E_WWW_STATE.DONE;
                onDone(www);
            }
        }
        else {
            eState = Net_wwwMng.E_WWW_STATE.FAIL;
            if (onFail != null) {
                onFail(www);
            }
        }

        // With www cleared, getProgress returns 0 and a later dispone does nothing.
        www = null;
    }

    /// <summary>
    /// Asset requests always use GET. On success they also mark every merged unit DONE, so the
    /// shared download counts as finished for all of them.
    /// </summary>
    IEnumerator _requestAssetBundleCoroutine()
    {
        www = new WWW(sUrl);
        yield return mono.StartCoroutine(_checkTimeout());

        if (bDisposed)
        {
            eState = Net_wwwMng.E_WWW_STATE.DISPOSE;
            if (onDisposed != null)
            {
                onDisposed();
            }
        }
        else if (string.IsNullOrEmpty(www.error))
        {
            if (onDone != null)
            {
                eState = Net_wwwMng.E_WWW_STATE.DONE;

                //같은개체 DONE처리
                if (listUnitSame != null) {
                    for(int i=0;i<listUnitSame.Count;++i) {
                        listUnitSame[i].eState = Net_wwwMng.E_WWW_STATE.DONE;
                    }
                }
                onDone(www);
            }
        }
        else
        {
            eState = Net_wwwMng.E_WWW_STATE.FAIL;
            if (onFail != null)
            {
                onFail(www);
            }
        }

        www = null;
    }

    /// <summary>
    /// Polls once per frame against Time.time, which is scaled game time. For example, with
    /// bTimeout true, a request started at time 10.0 is disposed on the first frame after 11.0.
    /// </summary>
    IEnumerator _checkTimeout() {
        float _fStartTime = Time.time;

        while (bDisposed == false && www.isDone == false) {
            if(bTimeout && fTimeout > 0 && fTimeout < Time.time - _fStartTime) {
                //다운로드 해제 시켜줘!
                dispone();
                // Once bDisposed is set, the calling coroutine reports onDisposed rather than
                // onFail.
                break;
            }
            yield return null;
        }
    }
    public void addHeader(string sHeaderName, string sValue) {
    }

    public void addData(string sFieldName, string sValue) {
        form.AddField(sFieldName, sValue);
    }

    public void addBinaryData(string sFieldName, byte[] contents) {
        form.AddBinaryData(sFieldName, contents);
    }

    public void addBinaryData(string sFieldName, byte[] contents, string sFileName) {
        form.AddBinaryData(sFieldName, contents, sFileName);
    }

    public void addBinaryData(string sFieldName, byte[] contents, string sFileName, string sMimeType) {
        form.AddBinaryData(sFieldName, contents, sFileName, sMimeType);
    }

    /// <summary>
    /// Adding an existing key replaces its value, so the last call wins.
    /// </summary>
    public void addParam(string sKey, object objValue) {
        if (dicParam.ContainsKey(sKey) == false) {
            dicParam.Add(sKey, objValue);
        }
        else {
            dicParam[sKey] = objValue;
        }
    }

    /// <summary>
    /// Resets bDisposed so that a unit disposed earlier can be sent again. Any connect type other
    /// than PHP or ASSET starts nothing.
    /// </summary>
    public void request() {
        bDisposed = false;
        if (eConnectType == Net_wwwMng.E_CONNECT_TYPE.PHP) mono.StartCoroutine(_requestCoroutine());
        else if (eConnectType == Net_wwwMng.E_CONNECT_TYPE.ASSET) mono.StartCoroutine(_requestAssetBundleCoroutine());
    }

    /// <summary>
    /// Does nothing before request creates www or after the first disposal. Setting bDisposed ends
    /// the polling loop in _checkTimeout.
    /// </summary>
    public void dispone() {
        if (www == null || bDisposed) return;
        www.Dispose();
        bDisposed = true;
    }

    /// <summary>
    /// Serializes dicParam with MiniJSON, encrypts it with EncryptRJ256, encodes the cipher text as
    /// a JSON string with LitJson, and UTF-8 encodes the result into byteArray. It must be called
    /// before request.
    /// </summary>
    public void setBinary() {
        // With no parameters byteArray is left unchanged, so the request posts the form, or stays a
        // GET, if no body was set before.
        if (dicParam.Count == 0) return;

        string sJson = MiniJSON_2.Json.Serialize(dicParam);
        EncryptDecrypt256 enc = new EncryptDecrypt256();
        sJson = enc.EncryptRJ256(sJson);
        sJson = ((LitJson.JsonData)sJson).ToJson();

        // An empty result is replaced by one space, so the body is never zero bytes.
        if (sJson == string.Empty) sJson = " ";
        this.byteArray = System.Text.Encoding.UTF8.GetBytes(sJson);
    }

    /// <summary>
    /// Copies the other unit's handlers as they are at call time, so handlers assigned to it later
    /// are not picked up.
    /// </summary>
    public void setSameUnit(Net_wwwUnit wwwUnit) {
        if(listUnitSame == null) listUnitSame = new List<Net_wwwUnit>();

        listUnitSame.Add(wwwUnit);

        this.onDone += wwwUnit.onDone;
        if(wwwUnit.onDone_asset != null) this.onDone_asset += wwwUnit.onDone_asset;
        this.onFail += wwwUnit.onFail;
        this.onDisposed += wwwUnit.onDisposed;
    }

    /// <summary>
    /// Converts WWW progress into a percentage; for example, 0.25 becomes 25.
    /// </summary>
    public float getProgress() {
        if(www == null) return 0f; 
        return www.progress * 100f;
    }
}
