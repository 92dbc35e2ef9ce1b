/*
 * Opens an item tooltip when its object is clicked. OnClick looks for an item id on the attached
 * components in a set order. Then m_TipsType picks either the tooltip dialog or the find-way
 * dialog.
 */
using UnityEngine;

public class TipsBtn : MonoBehaviour
{
    public enum TipsType
    {
        Tips_Normal,
        Tips_FindWay,
    }

    public TipsType m_TipsType = TipsType.Tips_Normal;

    /// <summary>
    /// Checks BaseBagItem, BaseBagHolder, BagItem_NeedNum, then Cardholder. The first id present in
    /// DataManager's ItemData wins, and with no match nothing opens.
    /// </summary>
    public void OnClick()
    {
        var tempBagItem = gameObject.GetComponent<BaseBagItem>();
        if (tempBagItem != null && DataManager.Instance.ItemData.ContainsKey(tempBagItem.ItemID))
        {
            OpenID(tempBagItem.ItemID);
            return;
        }
        
        var baseBagHolder = gameObject.GetComponent<BaseBagHolder>();
        if (baseBagHolder != null && baseBagHolder.Info != null && DataManager.Instance.ItemData.ContainsKey(baseBagHolder.Info.ID))
        {
            OpenID(baseBagHolder.Info.ID);
            return;
        }

        var bagItem_NeedNum = gameObject.GetComponent<BagItem_NeedNum>();
        if (bagItem_NeedNum != null && DataManager.Instance.ItemData.ContainsKey(bagItem_NeedNum.BagItemID))
        {
                OpenID(bagItem_NeedNum.BagItemID);
                return;
        }

        Cardholder tHolder = gameObject.GetComponent<Cardholder>();
        // The card's ID is looked up in the item table, so a card opens only if that ID is also an
        // item key.
        if (tHolder != null && tHolder.Card != null && DataManager.Instance.ItemData.ContainsKey(tHolder.Card.ID))
        {
            OpenID(tHolder.Card.ID);
            return;
        }        
    }

    private void OpenID(int  _ID)
    {
        // Each dialog is shown first and then its component is fetched by the same name and given
        // the id.
        if (m_TipsType == TipsType.Tips_Normal)
        {
            PanelManagerCtrl.ShowDialog("Tooltips_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_Tooltips>("Tooltips_Dlg").Set(_ID, false);
        }
        else if ( m_TipsType == TipsType.Tips_FindWay)
        {
            PanelManagerCtrl.ShowDialog("FindWay_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_FindWay>("FindWay_Dlg").Set(_ID);
        }


    }


}
