/*
 * Renders a numeric string as a row of sprite images, one child image per character, taken from a
 * sprite sheet cached in GX_Sprite under the key sAssetPath + sAssetName. A setup method (asset
 * bundle or Resources) loads the sheet and moves ePhase to DRAW; _update then lays the characters
 * out right to left, centres the row, sizes the RectTransform to it and sets the pivot from
 * eAlignment. setNum formats a value into sNum and redraws. Values set while the sheet is still
 * loading are kept in sNum and drawn once _loadImage finishes, because _update does nothing until
 * ePhase is DRAW.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MC_Number : MonoBehaviour
{
    /// <summary>
    /// Builds a sprite name from sSpName and a character key, e.g. "num" and 7 give "num_7.png".
    /// </summary>
    private const string SP_NAME_FORMAT = "{0}_{1}.png";

    /// <summary>
    /// The first letter picks the horizontal side (L, R, or centre for U, C, D) and the second the
    /// vertical side (U, D, or middle), which _update turns into a pivot.
    /// </summary>
    public enum E_ALIGNMENT
    {
        L_U = 0,
        U,
        R_U,
        L,
        C,
        R,
        L_D,
        D,
        R_D,
    }

    /// <summary>
    /// STUFF gives each digit its own sprite width; EQUALITY gives every digit the width of the
    /// "_0" sprite so digits line up in equal slots.
    /// </summary>
    public enum E_PACK
    {
        STUFF = 0,
        EQUALITY,
    }

    /// <summary>
    /// The order matters: the guards compare phases with &lt;= and &gt;=, so LOAD, DRAW and TEXT
    /// all count as already set up.
    /// </summary>
    private enum E_STATE
    {
        NONE = 0,
        INIT,
        LOAD,
        DRAW,
        TEXT
    }
    
    /// <summary>
    /// Drawing happens only in DRAW; TEXT is reached when the Resources load returns no sprites.
    /// </summary>
    private E_STATE             ePhase;

    public bool                 bLoading;
    public string               sNum;
    public E_ALIGNMENT          eAlignment;
    public bool                 bComma;
    public int                  nDigitNum;
    public int                  nMargin;
    public E_PACK               ePack;
    public float                fMargin;

    /// <summary>
    /// One image per character position, reused across redraws; index 0 holds the rightmost
    /// character.
    /// </summary>
    private List<GameObject>    goNum;
    private GameObject          goLoadIcon;

    private string              sSpName;
    private string              sAssetName;
    private string              sAssetPath;

    public MC_Number()
	{
	}

    /// <summary>
    /// The guard makes repeat calls (Unity's own and the explicit ones from the setup methods)
    /// no-ops, so goNum is not replaced and sNum is not cleared once images exist.
    /// </summary>
    private void Awake()
    {
        if (E_STATE.NONE != ePhase)
        {
            return;
        }

        ePhase = E_STATE.INIT;
        sNum = string.Empty;

        goNum = new List<GameObject>();
    }

    private void Start()
    {
        if (E_STATE.DRAW <= ePhase)
        {
            return;
        }

        // Shows a half-scale loading circle while the sheet is not yet drawable; it is destroyed
        // once the sprites are ready.
        if (true == bLoading)
        {
            if (null == goLoadIcon)
            {
                goLoadIcon = GX_ugUtility.createImage("Loading", this.gameObject, Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Common", "Card_Loading_LoadCircle.png"));
                goLoadIcon.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            }
        }
    }

    private void Update()
    {
    }

    private void LateUpdate()
    {
    }

    private void OnDestroy()
    {
    }

    /// <summary>
    /// Callback for the asset bundle request, also called directly when the bundle is already
    /// loaded; sKey is only used in the log message.
    /// </summary>
    private void _loadImage(string sKey, AssetBundle assetBundle)
    {
        // `this` compares equal to null after the component is destroyed, so a late callback does
        // nothing.
        if (null == assetBundle || null == this)
        {
            Debug.Log("ASSET BUNDLE NULL ERROR : " + sKey);
            return;
        }

        // Registers every Sprite sub-asset named sAssetName from the bundle keyed by the
        // lower-cased path, so later getSprite calls can find each character.
        Singleton<GX_Sprite>.getInstance.add(sAssetPath + sAssetName, Singleton<AssetBundleMng>.getInstance.getAssetBundle(sAssetPath.ToLower()).LoadAssetWithSubAssets<Sprite>(sAssetName), GX_Sprite.E_LOAD_TYPE.GAME);

        if (null != goLoadIcon)
        {
            Destroy(goLoadIcon);
            goLoadIcon = null;
        }

        ePhase = E_STATE.DRAW;

        _update();
    }

    /// <summary>
    /// Does nothing until ePhase is DRAW, so calls made during loading only leave sNum for the
    /// later redraw.
    /// </summary>
    private void _update()
    {
        int     i;
        int     j;
        int     k;
        string  sNum;
        float   fWidth;
        float   fHold;
        Vector3 ptPos;
        Vector2 ptPivot;

        int nPackWidth = 0;

        if (E_STATE.DRAW != ePhase)
        {
            return;
        }

        // An empty string hides the whole object instead of drawing nothing.
        if (string.Empty == this.sNum)
        {
            this.gameObject.SetActive(false);
            return;
        }
        
        fHold   = 0f;
        fWidth  = 0f;
        j       = this.sNum.Length;
            
        ptPos = Vector2.zero;
        ptPivot = Vector2.zero;
    
        // Resets the pivot to the centre so the layout below is computed around the middle; the
        // alignment pivot is applied at the end.
        this.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);

        // Width of the "_0" sprite, used as the fixed digit slot in EQUALITY packing.
        nPackWidth = (int)Singleton<GX_Sprite>.getInstance.getSprite(sAssetPath + sAssetName, string.Format(SP_NAME_FORMAT, sSpName, 0)).rect.width;

        this.gameObject.SetActive(true);

        for (i = 0; i < j; i++)
        {
            // Reads characters from the end, so the rightmost character is placed first and the
            // row grows leftward.
            sNum = this.sNum.Substring(this.sNum.Length - i - 1, 1);

            // Images are only added when the string is longer than any drawn before, never
            // removed.
            if (goNum.Count <= i)
            {
                goNum.Add(GX_ugUtility.createImage(i.ToString(), this.gameObject, null));
            }

            // Symbols map to sprite keys: "-" to "m", "." to "P", "," to "c", while "+" keeps its
            // own key.
            if ("-" == sNum)
            {
                sNum = "m";
                goNum[i].GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite(sAssetPath + sAssetName, string.Format(SP_NAME_FORMAT, sSpName, sNum));
                goNum[i].GetComponent<Image>().SetNativeSize();

                fWidth = goNum[i].GetComponent<RectTransform>().sizeDelta.x * 0.5f;
            }
            else if ("+" == sNum)
            {
                sNum = "+";
                goNum[i].GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite(sAssetPath + sAssetName, string.Format(SP_NAME_FORMAT, sSpName, sNum));
                goNum[i].GetComponent<Image>().SetNativeSize();

                fWidth = goNum[i].GetComponent<RectTransform>().sizeDelta.x * 0.5f;
            }
            else if ("." == sNum)
            {
                sNum = "P";
                goNum[i].GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite(sAssetPath + sAssetName, string.Format(SP_NAME_FORMAT, sSpName, sNum));
                goNum[i].GetComponent<Image>().SetNativeSize();

                fWidth = goNum[i].GetComponent<RectTransform>().sizeDelta.x * 0.5f;
            }
            else if ("," == sNum)
            {
                sNum = "c";
                goNum[i].GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite(sAssetPath + sAssetName, string.Format(SP_NAME_FORMAT, sSpName, sNum));
                goNum[i].GetComponent<Image>().SetNativeSize();

                fWidth = goNum[i].GetComponent<RectTransform>().sizeDelta.x * 0.5f;
            }
            else if (true == int.TryParse(sNum, out k))
            {
                goNum[i].GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite(sAssetPath + sAssetName, string.Format(SP_NAME_FORMAT, sSpName, sNum));
                goNum[i].GetComponent<Image>().SetNativeSize();
                // fWidth is half the slot width.
                fWidth = ((E_PACK.STUFF == ePack) ? (goNum[i].GetComponent<RectTransform>().sizeDelta.x) : (nPackWidth)) * 0.5f;
            }
            else
            {
                // Any other character gets no sprite and takes no space.
                continue;
            }

            // Shifting by half the width plus half the margin before and after placing the image
            // puts each image's centre in the middle of its own slot.
            ptPos.x -= fWidth + fMargin * 0.5f;
            goNum[i].transform.localPosition = ptPos;
            goNum[i].SetActive(true);
            ptPos.x -= fWidth + fMargin * 0.5f;
            
            // fHold totals the slot widths plus fMargin per drawn character, e.g. three 20-wide
            // digits with fMargin 2 give 66; fMargin adds to both the total width and the
            // positions.
            fHold += (fWidth * 2) + fMargin;
        }

        // j is now the string length, the number of slots used.
        j = i;

        if (i <= goNum.Count)
        {
            // Hides images left over from a longer earlier string.
            for (; i < goNum.Count; i++)
            {
                goNum[i].SetActive(false);
            }
        }

        // Shifting right by half the total centres the row on the object, e.g. "12" with 20-wide
        // digits and no margin is placed at -10 and -30, then moved by 20 to 10 and -10.
        ptPos.x = fHold * 0.5f;
        for (i = 0; i < j; i++)
        {
            goNum[i].transform.localPosition += ptPos;
        }

        ptPos.x = fHold;
        // Height comes from the rightmost character's image.
        ptPos.y = goNum[0].GetComponent<RectTransform>().sizeDelta.y;
        this.GetComponent<RectTransform>().sizeDelta = ptPos;

        // Left column gives pivot x 0, centre column 0.5, right column 1; the pivot is the rect
        // point that sits at the object's position.
        switch (eAlignment)
        {
            case E_ALIGNMENT.L_U:
            case E_ALIGNMENT.L:
            case E_ALIGNMENT.L_D:
                {
                    ptPivot.x = 0f;
                }
                break;
            case E_ALIGNMENT.U:
            case E_ALIGNMENT.C:
            case E_ALIGNMENT.D:
                {
                    ptPivot.x = 0.5f;
                }
                break;
            case E_ALIGNMENT.R_U:
            case E_ALIGNMENT.R:
            case E_ALIGNMENT.R_D:
                {
                    ptPivot.x = 1f;
                }
                break;
        }

        // Bottom row gives pivot y 0, middle row 0.5, top row 1.
        switch (eAlignment)
        {
            case E_ALIGNMENT.L_D:
            case E_ALIGNMENT.D:
            case E_ALIGNMENT.R_D:
                {
                    ptPivot.y = 0f;
                }
                break;
            case E_ALIGNMENT.L:
            case E_ALIGNMENT.C:
            case E_ALIGNMENT.R:
                {
                    ptPivot.y = 0.5f;
                }
                break;
            case E_ALIGNMENT.L_U:
            case E_ALIGNMENT.U:
            case E_ALIGNMENT.R_U:
                {
                    ptPivot.y = 1f;
                }
                break;
        }

        this.GetComponent<RectTransform>().pivot = ptPivot;
    }

    /// <summary>
    /// Defaults: centred, no comma, no padding, STUFF packing, no margin.
    /// </summary>
    public void setup_assetBundle(string sSpName, string sAssetName, string sAssetPath)
    {
        this.setup_assetBundle(sSpName, sAssetName, sAssetPath, E_ALIGNMENT.C, false, 0, E_PACK.STUFF, 0f);
    }

    public void setup_assetBundle(string sSpName, string sAssetName, string sAssetPath, E_ALIGNMENT eAlignment, bool bComma, int nDigitNum, E_PACK ePack, float fMargin = 0f)
    {
        // Once loading has started or finished, later setup calls are ignored, so the first
        // settings stay.
        if (E_STATE.LOAD <= ePhase)
        {
            return;
        }

        // Ensures goNum exists even if setup runs before Unity has called Awake.
        Awake();

        this.eAlignment = eAlignment;
        this.bComma = bComma;
        this.nDigitNum = nDigitNum;
        this.ePack = ePack;
        this.fMargin = fMargin;
        this.sAssetPath = sAssetPath;
        this.sAssetName = sAssetName;
        this.sSpName = sSpName;

        // If the sheet is already cached, draws at once and skips any loading.
        if (true == Singleton<GX_Sprite>.getInstance.isLoadSprite(this.sAssetPath + this.sAssetName))
        {
            ePhase = E_STATE.DRAW;

            _update();

            if (null != goLoadIcon)
            {
                Destroy(goLoadIcon);
                goLoadIcon = null;
            }

            return;
        }

        // Looks up the bundle entry by lower-cased path; with no entry the phase becomes DRAW
        // without loading sprites.
        M_ASSET_BUNDLE_LIST_2 m = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sAssetPath.ToLower()];

        if (null == m)
        {
            ePhase = E_STATE.DRAW;
            return;
        }

        ePhase = E_STATE.LOAD;

        // An unloaded bundle is requested through a named API with _loadImage as callback, so
        // drawing waits for it; a loaded one is used at once.
        if (false == Singleton<AssetBundleMng>.getInstance.isAssetBundle(sAssetPath.ToLower()))
        {
            GetAssetBundleAPI petsInfoApi = new GetAssetBundleAPI(m, _loadImage);
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + this.sAssetName, petsInfoApi);
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + this.sAssetName);
        }
        else
        {
            _loadImage(sAssetPath.ToLower(), Singleton<AssetBundleMng>.getInstance.getAssetBundle(sAssetPath.ToLower()));
        }
    }

    public void setup_resource(string sSpName, string sAssetName, string sAssetPath)
    {
        this.setup_resource(sSpName, sAssetName, sAssetPath, E_ALIGNMENT.C, false, 0, E_PACK.STUFF, 0f);
    }

    public void setup_resource(string sSpName, string sAssetName, string sAssetPath, E_ALIGNMENT eAlignment, bool bComma, int nDigitNum, E_PACK ePack, float fMargin)
    {
        if (E_STATE.LOAD <= ePhase)
        {
            return;
        }

        Awake();

        this.eAlignment = eAlignment;
        this.bComma = bComma;
        this.nDigitNum = nDigitNum;
        this.ePack = ePack;
        this.fMargin = fMargin;
        this.sAssetPath = sAssetPath;
        this.sAssetName = sAssetName;
        this.sSpName = sSpName;

        if (true == Singleton<GX_Sprite>.getInstance.isLoadSprite(this.sAssetPath + this.sAssetName))
        {
            ePhase = E_STATE.DRAW;
            _update();

            if (null != goLoadIcon)
            {
                Destroy(goLoadIcon);
                goLoadIcon = null;
            }

            return;
        }

        // Loads every sprite in the Resources sheet at path + name.
        Sprite[] spMap = SingletonMono<ResourceMng>.getInstance.loadAll<Sprite>(this.sAssetPath + this.sAssetName, this.sAssetPath + this.sAssetName) as Sprite[];

        if (null == spMap)
        {
            // TEXT stops all further drawing, since _update needs DRAW.
            ePhase = E_STATE.TEXT;
            return;
        }

        Singleton<GX_Sprite>.getInstance.add(this.sAssetPath + this.sAssetName, spMap, GX_Sprite.E_LOAD_TYPE.GAME);

        ePhase = E_STATE.DRAW;

        _update();
    }

    /// <summary>
    /// bComma wins over nDigitNum, e.g. 12345 gives "12,345" under a culture with comma grouping.
    /// </summary>
    public void setNum(int nNum)
    {
        if (true == bComma)
        {
            this.sNum = nNum.ToString("N0");
        }
        else if (0 < nDigitNum)
        {
            // Zero-pads to nDigitNum digits, e.g. 7 with 3 gives "007".
            this.sNum = nNum.ToString("D" + nDigitNum);
        }
        else
        {
            this.sNum = nNum.ToString();
        }

        _update();
    }

    /// <summary>
    /// nDigitNum sets decimal places here, e.g. 3.14159 with 2 gives "3.14" or, with bComma,
    /// grouped "3.14".
    /// </summary>
    public void setNum(float fNum)
    {
        if (true == bComma)
        {
            this.sNum = fNum.ToString("N" + nDigitNum);
        }
        else if (0 < nDigitNum)
        {
            this.sNum = fNum.ToString("F" + nDigitNum);
        }
        else
        {
            this.sNum = fNum.ToString();
        }

        _update();
    }

    /// <summary>
    /// The string is drawn as given; characters without a sprite mapping are skipped.
    /// </summary>
    public void setNum(string sNum)
    {
        this.sNum = sNum;

        _update();
    }

    public void setAlignment(E_ALIGNMENT eAlignment)
    {
    }

    public void setComma(bool bComma)
    {
    }

    /// <summary>
    /// Creates a child object under goParent, sets it up from an asset bundle and shows 0.
    /// </summary>
    public static GameObject createAssetBundle(string sName, GameObject goParent, string sSpName, string sAssetName, string sAssetPath, E_ALIGNMENT eAlignment = E_ALIGNMENT.C, bool bComma = false, int nDigit = 0, E_PACK ePack = E_PACK.STUFF, float fMargin = 0f)
    {
        GameObject  go = GX_ugUtility.createGo(sName, goParent);

        go.AddComponent<MC_Number>();
        go.GetComponent<MC_Number>().setup_assetBundle(sSpName, sAssetName, sAssetPath, eAlignment, bComma, nDigit, ePack, fMargin);
        // If the bundle load is still pending, "0" is only stored and drawn when _loadImage
        // completes.
        go.GetComponent<MC_Number>().setNum(0);

        return go;
    }

    /// <summary>
    /// Same as createAssetBundle but loads the sheet through Resources.
    /// </summary>
    public static GameObject create(string sName, GameObject goParent, string sSpName, string sAssetName, string sAssetPath, E_ALIGNMENT eAlignment = E_ALIGNMENT.C, bool bComma = false, int nDigit = 0, E_PACK ePack = E_PACK.STUFF, float fMargin = 0f)
    {
        GameObject go = GX_ugUtility.createGo(sName, goParent);

        go.AddComponent<MC_Number>();
        go.GetComponent<MC_Number>().setup_resource(sSpName, sAssetName, sAssetPath, eAlignment, bComma, nDigit, ePack, fMargin);
        go.GetComponent<MC_Number>().setNum(0);

        return go;
    }
}
