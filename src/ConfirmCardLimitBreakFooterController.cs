/*
 * Resets the limit-break footer by writing "0" into the first label under Expense/Value and under
 * GetExp/Value inside the CardLimitBreakFooter child. Any object missing along either path
 * silently skips that value.
 */
using UnityEngine;

public class ConfirmCardLimitBreakFooterController : ArcMonoBehaviour
{
    public void Init()
    {
        GameObject footerObj = this.gameObject.SearchChild("CardLimitBreakFooter");
        if (footerObj != null)
        {
            GameObject obj = footerObj.SearchChild("Expense");
            if (obj != null)
            {
                obj = obj.SearchChild("Value");
                if (obj != null)
                {
                    UILabel label = obj.GetComponentInChildren<UILabel>();
                    if (label != null)
                    {
                        label.text = "0";
                    }
                }
            }

            // obj is reused for the second path; a missing Expense branch does not stop GetExp
            // from being reset.
            obj = footerObj.SearchChild("GetExp");
            if (obj != null)
            {
                obj = obj.SearchChild("Value");
                if (obj != null)
                {
                    UILabel label = obj.GetComponentInChildren<UILabel>();
                    if (label != null)
                    {
                        label.text = "0";
                    }
                }
            }
        }
    }
}
