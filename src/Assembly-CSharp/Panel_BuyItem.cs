/*
 * Dialog for buying several units of one item with gold. Set stores the item ID, shows the item,
 * derives the unit price and the largest affordable count, and refreshes the count and total
 * labels. The minus, plus and max buttons keep the count between 1 and that maximum. Buy asks for
 * confirmation before sending the request, and a buy-success event resets the count to 1 and
 * recomputes the maximum from the new gold.
 */
using UnityEngine;

public class Panel_BuyItem : MonoBehaviour {

    [SerializeField]
    private BaseBagHolder m_ItemHolder = null;

    [SerializeField]
    private NGUILabel m_CostLab = null;

    [SerializeField]
    private XUIButton m_CloseBtn = null;

    [SerializeField]
    private XUIButton m_MinuBtn = null;

    [SerializeField]
    private XUIButton m_AddBtn = null;

    [SerializeField]
    private XUIButton m_MaxBtn = null;

    [SerializeField]
    private XUIButton m_BuyBtn = null;

    [SerializeField]
    private NGUILabel m_BuyMaxLab = null;

    private int m_UpdateType;

    private int m_BuyID = 0;

    /// <summary>
    /// Price used when the item ID has no entry in GameEnum.BuyCardExpMoney.
    /// </summary>
    int SinglePrice = 99999999;
    int BuyMaxNum = 99999;

    /// <summary>
    /// The chosen count; the buttons keep it between 1 and BuyMaxNum.
    /// </summary>
    int m_CurrNum = 1;

	// Use this for initialization
    void Start () 
    {
        InputManager.Instance.Register(PopCloseDelegate);
        MenuObject.Instance.onBuyItemOK += onBuyItemOK;
        Init();
	}

    void OnDestroy() 
    {
        InputManager.Instance.UnRegister(PopCloseDelegate);
        MenuObject.Instance.onBuyItemOK -= onBuyItemOK;
    }

	// Update is called once per frame
    void Update() 
    {
	    
	}

    private void Init()
    {
        InitDelegate();
    }

    private void InitResetMax()
    {
        if (GameEnum.BuyCardExpMoney.ContainsKey(m_BuyID))
        {
            SinglePrice = GameEnum.BuyCardExpMoney[m_BuyID];
        }
        

        // Integer division gives how many units the gold covers, and the result is then clamped to
        // 1 through 99999. Example: 1000 gold at price 300 gives 3, while 100 gold gives 0, which
        // is raised to 1.
        BuyMaxNum = PlayerInfomation.Instance.Gold / SinglePrice;

        BuyMaxNum = BuyMaxNum >= 1 ? BuyMaxNum : 1;

        BuyMaxNum = BuyMaxNum <= 99999 ? BuyMaxNum : 99999;
    }

    private void InitDelegate()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        m_MinuBtn.AddClickDelegate(MinuDelegate);
        m_AddBtn.AddClickDelegate(AddDelegate);
        m_MaxBtn.AddClickDelegate(MaxDelegate);
        m_BuyBtn.AddClickDelegate(BuyDelegate);
    }

    private void InitInfo()
    {
        m_ItemHolder.Set(m_BuyID);

        InitResetMax();

        InitResetBuyNum();
    }

    private void InitResetBuyNum()
    {
        m_BuyMaxLab.text = m_CurrNum.ToString();

        // The total is the unit price times the count, followed by the gold icon text; for
        // example, a price of 300 and a count of 3 show 900.
        m_CostLab.text = string.Format("{0}{1}", SinglePrice * m_CurrNum, PlayerInfoDataTool.GetSmallIcon(new SmallIconType(SmallIconType.Type.GOLD)));
    }

    private void CloseDelegate(UnityEngine.GameObject _Obj)
    {
        PopCloseDelegate();
    }

    private void PopCloseDelegate()
    {
        PanelManagerCtrl.DestroyDialog(this.gameObject.name); 
    }

    private void onBuyItemOK()
    {
        m_CurrNum = 1;
        InitResetMax();
        InitResetBuyNum();
    }

    private void MinuDelegate(UnityEngine.GameObject obj)
    {
        m_CurrNum--;

        m_CurrNum = m_CurrNum >= 1 ? m_CurrNum : 1;

        InitResetBuyNum();
    }

    private void AddDelegate(UnityEngine.GameObject _Obj)
    {
        m_CurrNum++;

        // Capped at the affordable maximum computed in InitResetMax.
        m_CurrNum = m_CurrNum <= BuyMaxNum ? m_CurrNum : BuyMaxNum;

        InitResetBuyNum();
    }

    private void MaxDelegate(UnityEngine.GameObject _Obj)
    {
        m_CurrNum = BuyMaxNum;

        InitResetBuyNum();
    }

    private void BuyDelegate(UnityEngine.GameObject _Obj)
    {
        PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_BuyItem"), SinglePrice * m_CurrNum, m_ItemHolder.ItemName), PopBuyItem);
    }

    private void PopBuyItem(PopupEndResult result)
    {
        // Only an OK result sends the purchase; the labels refresh later through onBuyItemOK.
        if (result == PopupEndResult.OK)
        {
            RequestTool.Request_BuyItem(m_BuyID, m_CurrNum);
        }
    }

    public void Set(int _BuyID)
    {
        m_BuyID = _BuyID;

        InitInfo();
    }
}
