/*
 * Shows a stock card count as a value out of a maximum in the header. Awake caches the UILabel
 * under the assigned object, and Init starts an asynchronous load of its background sprite. The
 * setter then formats the count through CommonText.
 */
using BrireFen.AssetBundleSystem;
using UnityEngine;

public class CardListHeaderView : ArcMonoBehaviour
{

    private struct ResourceName
    {
        public const string StockCardNumBackground = "_UI_Number_Background";
    }

    private const string StockCardNumLabelObjectName = "Label";
    private const string StockCardNumText = "StockCardNumText";
    private const string UIAssetPath = "UIParts";

    public GameObject StockCardNumLabelsObject;

    public void Init()
    {
        // StockCardNumLabelsObject must be assigned here, unlike in Awake, which checks it first.
        UI2DSprite sprite = this.StockCardNumLabelsObject.GetComponent<UI2DSprite>();
        if (sprite != null)
        {
            StartCoroutine(AssetBundleResources.Instance.LoadSprite(UIAssetPath
                                                                  , ResourceName.StockCardNumBackground
                                                                  , delegate(Sprite r)
                                                                    {
                                                                        sprite.sprite2D = r;
                                                                    }));
        }
    }

    private void Awake()
    {
        if (StockCardNumLabelsObject != null)
        {
            GameObject con = this.StockCardNumLabelsObject.gameObject.SearchChild(StockCardNumLabelObjectName);
            if (con != null)
            {
                stockCardNumLabel = con.GetComponent<UILabel>();
            }
        }
    }

    public void TurnOnStockCardNumLabel()
    {
        StockCardNumLabelsObject.SetActive(true);
    }
    public void TurnOffStockCardNumLabel()
    {
        StockCardNumLabelsObject.SetActive(false);
    }

    /// <summary>
    /// A max of -1 prints "???". The count is left-padded to the width of the max, so 7 of 100
    /// passes "  7" and "100"; longer counts are not cut.
    /// </summary>
    public void SetStockCardNumLabelText(int val, int max)
    {
        if (stockCardNumLabel != null)
        {
            string maxStr = (-1 == max) ? "???" : max.ToString();
            stockCardNumLabel.text = CommonText.Get(StockCardNumText, val.ToString().PadLeft(maxStr.Length, ' '), maxStr);
        }
    }

    /// <summary>
    /// Null until Awake finds the label, and until then the setter is ignored.
    /// </summary>
    private UILabel stockCardNumLabel;
}
