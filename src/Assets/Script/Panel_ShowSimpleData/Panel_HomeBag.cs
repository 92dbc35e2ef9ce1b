/*
 * Runs the bag screen. The four category buttons filter m_ItembagItem by index: 0 all, 1 material,
 * 2 use item, 3 split. Clicking a card or item in the bag stores it in m_BaseUseItemInfo and shows
 * it in the m_ItemSellItem detail. The detail's left button asks for confirmation and then sends
 * Request_ItemSell for the stored item, and its right button opens the FindWay dialog for that
 * item's ID. When MenuObject reports a sale, the sold slot is reset in the bag, the next item is
 * picked and its category checkbox is ticked.
 */
using UnityEngine;

public class Panel_HomeBag : MonoBehaviour
{
    [SerializeField]
    private ItemBagItem m_ItembagItem;
    [SerializeField]
    private ItemSellItem m_ItemSellItem;
    
    // 道具分類中心
    [SerializeField]
    private XUIButton m_AllBtn;
    [SerializeField]
    private XUIButton m_MaterialBtn;
    [SerializeField]
    private XUIButton m_ItemBtn;
    [SerializeField]
    private XUIButton m_CardSplit;//魂
    [SerializeField]
    private XUIButton m_BackBtn;

    // Temp Data
    private BaseUseItemInfo m_BaseUseItemInfo;
    /// <summary>
    /// Empty means no return target has been given, in which case BackDelegate falls back to
    /// Home_Panel.
    /// </summary>
    private string m_BackPanelName = string.Empty;
    /// <summary>
    /// MenuObject events are hooked before the button and bag delegates. RemoveMenuObject in
    /// OnDestroy undoes only the MenuObject part.
    /// </summary>
    private void Start()
    {
        AddMenuObject();
        Init();
    }
    private void OnDestroy()
    {
        RemoveMenuObject();
    }

    private void AddMenuObject()
    {
        MenuObject.Instance.onCloseTopDlg += onCloseTopDlg;
        MenuObject.Instance.onSellItem += onSellItem;
    }

    private void RemoveMenuObject()
    {
        MenuObject.Instance.onCloseTopDlg -= onCloseTopDlg;
        MenuObject.Instance.onSellItem -= onSellItem;
    }
    // init method
    private void Init()
    {
        InitDeleagte();
        InitBagDelegate();
    }

    private void InitDeleagte()
    {
        m_BackBtn.AddClickDelegate(BackDelegate);
        m_AllBtn.AddClickDelegate(AllDelegate);
        m_MaterialBtn.AddClickDelegate(MaterialDelegate);
        m_ItemBtn.AddClickDelegate(ItemDelegate);
        m_CardSplit.AddClickDelegate(CardSplitDelegate);
    }

    private void InitBagDelegate()
    {
        m_ItembagItem.onBagCardClick += onBagCardClick;
        m_ItembagItem.onBagUseitemClick += onBagUseitemClick;

        m_ItemSellItem.onLeftBtn += onLeftBtn;
        m_ItemSellItem.onRightBtn += onRightBtn;
    }

    private void InitInfo()
    {
    }

    /// <summary>
    /// Only the card bag and the bank bag are handled. A selection from any other bag leaves the
    /// bag view unchanged.
    /// </summary>
    private void ResetSellItem(BaseUseItemInfo _Info)
    {
        int tBagId = _Info.BagID;
        int tSlot = _Info.BagSlot;
        if (tBagId == GameEnum.BAG_CARD)
        {
            m_ItembagItem.ResetCardSplitSellItem(tSlot);
        }
        else if (tBagId == GameEnum.BAG_BANK)
        {
            m_ItembagItem.ResetItemSellItem(tSlot);
        }
    }

    /// <summary>
    /// The stored selection and the detail view are cleared first. The int returned by
    /// m_ItembagItem.FindNextItem is then used as a category index for ResetType.
    /// </summary>
    private void FindNextItem()
    {
        ClearItemInfo();
        m_ItemSellItem.ClearItemInfo();
        int tType = m_ItembagItem.FindNextItem();
        ResetType(tType);
    }

    /// <summary>
    /// The index mapping matches the Set calls in the category delegates: 0 all, 1 material, 2 use
    /// item, 3 split. Any other value ticks no checkbox.
    /// </summary>
    private void ResetType(int _index)
    {
        if(_index == 0)
        {
            //all
            m_AllBtn.GetComponent<NGUICheckbox>().isChecked = true;
        }
        else if (_index == 3)
        {
            //SPLIT
            m_CardSplit.GetComponent<NGUICheckbox>().isChecked = true;
        }
        else if (_index == 1)
        {
            //MATERIAL
            m_MaterialBtn.GetComponent<NGUICheckbox>().isChecked = true;
        }
        else if (_index == 2)
        {
            //USEITEM
            m_ItemBtn.GetComponent<NGUICheckbox>().isChecked = true;
        }
         
            
            
    }

    private void ClearItemInfo()
    {
        m_BaseUseItemInfo = null;
    }
    #region 按鈕委託
    private void AllDelegate(GameObject _Obj)
    {
        m_ItembagItem.Set(0);
    }

    private void MaterialDelegate(GameObject _Obj)
    {
        m_ItembagItem.Set(1);
    }

    private void ItemDelegate(GameObject _Obj)
    {
        m_ItembagItem.Set(2);
    }

    private void CardSplitDelegate(GameObject _Obj)
    {
        m_ItembagItem.Set(3);
    }
    private void BackDelegate(GameObject _Obj)
    {
        // A TempData entry overrides any name given through SetBackPanelName. The entry is removed
        // once read, but the name stays in m_BackPanelName for later back presses.
        if (TempData.GlobalDatas.HaveData("TopUIBackPanel"))
        {
            m_BackPanelName = (string)TempData.GlobalDatas.GetData("TopUIBackPanel");
            TempData.GlobalDatas.RemoveData("TopUIBackPanel");
        }
        if (m_BackPanelName == string.Empty)
        {
            PanelManagerCtrl.BringIn("Home_Panel", SwitchType.None);
        }
        else
        {
            PanelManagerCtrl.BringIn(m_BackPanelName, SwitchType.None);
        }
    }
    #endregion

    #region ItemBagItem委託
    private void onBagCardClick(CardInfo _Info)
    {
        m_BaseUseItemInfo = _Info;
        m_ItemSellItem.Set(m_BaseUseItemInfo);
    }

    public void onBagUseitemClick(UseItemInfo _Info)
    {
        // An item whose ID has no entry in DataManager's item table is ignored, so the previous
        // selection stays shown.
        if (!DataManager.Instance.ItemData.ContainsKey(_Info.ID))
        {
            return;
        }
        UseItemData tData = DataManager.Instance.ItemData[_Info.ID];
        
        
        m_BaseUseItemInfo = _Info;
        if (m_BaseUseItemInfo == null)
        {
            return;
        }
        m_ItemSellItem.Set(m_BaseUseItemInfo);
    }
    #endregion

    #region ItemSellItem委託

    public void onRightBtn(BaseUseItemInfo _Info)
    {
        PanelManagerCtrl.ShowDialog("FindWay_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_FindWay>("FindWay_Dlg").Set(_Info.ID);
    }

    public void onLeftBtn(BaseUseItemInfo _Info)
    {
        //格式化
        string tFormat = StringLoc.Loc("UI_HomebagSellItem");
        // The item's SellPrice fills {0} of the localized confirmation template.
        tFormat = string.Format(tFormat, _Info.SellPrice);
        //弹出確認
        PanelManagerCtrl.ShowConfirm(tFormat, OnPopSellItem);
    }

    /// <summary>
    /// Sells whatever m_BaseUseItemInfo holds at the moment the user answers. Any result other than
    /// OK does nothing.
    /// </summary>
    private void OnPopSellItem(PopupEndResult _Result)
    {
        if (_Result == PopupEndResult.OK)
        {
            if (m_BaseUseItemInfo == null)
            {
                return;
            }
            int tBagId = m_BaseUseItemInfo.BagID;
            // The sell request takes a list of slots. Here the list holds only the one selected
            // slot.
            vectorInt tSlot = new vectorInt();
            tSlot.Add(m_BaseUseItemInfo.BagSlot);
      
            if (_Result == PopupEndResult.OK)
            {
                RequestTool.Request_ItemSell(m_BaseUseItemInfo.BagID, tSlot);
            }
        }
    }
    #endregion

    #region MenuObject 委託
    private void onCloseTopDlg()
    {
        // Destroys the dialog whose name matches this GameObject's name, so the object must carry
        // its dialog name.
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
    }

    /// <summary>
    /// Raised after a sale is acknowledged. With nothing selected the screen returns to Home_Panel;
    /// otherwise the sold slot is refreshed and the next item is selected.
    /// </summary>
    private void onSellItem()
    {

        if(m_BaseUseItemInfo==null)
        {
            //回復原狀.
            PanelManagerCtrl.BringIn("Home_Panel", SwitchType.None);
            return;
        }
        ResetSellItem(m_BaseUseItemInfo);
        FindNextItem();
    }
    #endregion


    /// <summary>
    /// Sets the panel that the back button returns to. A "TopUIBackPanel" entry in TempData still
    /// takes priority when the button is pressed.
    /// </summary>
    public void SetBackPanelName(string tName)
    {
        m_BackPanelName = tName;
    }
}
