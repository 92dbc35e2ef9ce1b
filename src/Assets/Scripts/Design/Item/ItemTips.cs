/*
 * Shows a purchase tip for one item: icon, name, description, owned count, remaining buys, and
 * original and present prices. Start registers the back-input handler and the button handlers, and
 * OnDestroy unregisters the back-input handler. Back input, the close and back buttons, and Hide
 * all close the dialog through DestroyBackPanel. The buy button only invokes onClickBtn and does
 * not close the dialog.
 */
using UnityEngine;

public class ItemTips : MonoBehaviour
{
    public delegate void OnClickBtn();
    public OnClickBtn onClickBtn;

    [SerializeField]
    TweenScale m_TweenPanel;

    [SerializeField]
    BaseBagHolder m_BaseBagItem;

    [SerializeField]
    NGUILabel m_ItemName;

    [SerializeField]
    NGUILabel m_BaseBagNum;

    [SerializeField]
    NGUILabel m_Des;

    [SerializeField]
    NGUILabel m_SurplusBuyNum;

    [SerializeField]
    NGUILabel m_OriginalPrice;

    [SerializeField]
    GameObject m_Original;

    [SerializeField]
    NGUILabel m_PresentPrice;

    [SerializeField]
    XUIButton m_CloseBtn;

    [SerializeField]
    XUIButton m_BuyBtn;

    [SerializeField]
    XUIButton m_BackBtn;

    void Start()
    {
        InputManager.Instance.Register(DestroyOnBack);
        m_CloseBtn.AddClickDelegate(CloseBtnDelegate);
        m_BackBtn.AddClickDelegate(CloseBtnDelegate);
        m_BuyBtn.AddClickDelegate(BuyBtnDelegate);
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(DestroyOnBack);
    }

	void Update () 
    {
	}

    /// <summary>
    /// The count argument only feeds the icon holder; the owned-count label is recomputed from the
    /// player's bag through GetItemCount.
    /// </summary>
    public void Set(UseItemData itemData, int count, string surplusBuyNum, string original, string present)
    {
		UseItemInfo info = new UseItemInfo(itemData.Id);

        // 前面是背包物品数量。
        m_BaseBagItem.Set(info.ID, count);
        //道具名字。
        m_ItemName.text = info.ItemName;
        // 物品描述。
        m_Des.text = itemData.Introduction;
        // 拥有数量
        m_BaseBagNum.text = string.Format(StringLoc.Loc("UI_PossessorNum"), GetItemCount(itemData.Id));
        // 剩余购买次数
        m_SurplusBuyNum.text = surplusBuyNum;

        // 若没有原价，则把所有显示原价的东西都不显示
        if (original == string.Empty)
        {
            // Only an empty original string hides the original-price group.
            NGUITools.SetActive(m_Original.gameObject, false);
        }
        // 显示原价
        else
        {
            NGUITools.SetActive(m_Original.gameObject, true);
        }
        // This label is filled even when its group is hidden, so an empty original still gets
        // formatted into it.
        m_OriginalPrice.text = string.Format(StringLoc.Loc("UI_OriginalPrice"), original);
        
        // 显示现价
        m_PresentPrice.text = string.Format(StringLoc.Loc("UI_PresentPrice"), present);
    }

    /// <summary>
    /// Scans the bag values and returns the count of the first entry whose data ID matches, or 0
    /// when none does, for example an item the player has never owned.
    /// </summary>
    private int GetItemCount(int id)
    {
        foreach (UseItemInfo item in PlayerInfomation.Instance.ItemBagData.Values)
        {
            if (item.Data.Id == id)
                return item.Count;
        }
        return 0;
    }

    private void DestroyOnBack()
    {
        DestroyBackPanel();
    }

    private void DestroyBackPanel()
    {
        // With a tween, the camera is locked while the panel scales back over 0.2 seconds, and the
        // dialog is destroyed when the tween finishes. Without one, the dialog is destroyed at
        // once.
        if (m_TweenPanel != null)
        {
            CameraTool.Lock(true);
            m_TweenPanel.duration = 0.2f;
            m_TweenPanel.Play(false);
            m_TweenPanel.onFinished += TweenClosePanel;
        }
        else
        {
            PanelManagerCtrl.DestroyDialog(gameObject.name);
        }
    }

    private void TweenClosePanel(NGUITweener _Tween)
    {
        // Clearing the tween makes any later close request destroy the dialog directly instead of
        // replaying it.
        m_TweenPanel = null;
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        CameraTool.Lock(false);
    }

    private void CloseBtnDelegate(GameObject tObj)
    {
        DestroyBackPanel();
    }

    private void BuyBtnDelegate(GameObject tObj)
    {
        if (onClickBtn != null)
        {
            onClickBtn();
        }
    }

    public void Hide()
    {
        DestroyBackPanel();
    }
}
