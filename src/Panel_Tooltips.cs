/*
 * Shows an item tooltip panel. Set fills the price, the description and the item slot from the
 * item data table, and the back button closes the panel. Closing plays the scale tween in reverse
 * with the camera locked, then destroys the dialog by this object's name and unlocks the camera;
 * with no tween, it destroys the dialog at once.
 */
using UnityEngine;

public class Panel_Tooltips : MonoBehaviour 
{

    [SerializeField]
    private TweenScale m_TweenPanel;

    [SerializeField]
    private XUIButton m_BackBtn;

    [SerializeField]
    private BaseBagItem m_Item;

    [SerializeField]
    private NGUILabel m_Price;

    [SerializeField]
    private NGUILabel m_Cotnent;

    // Use this for initialization
    void Start()
    {
        m_BackBtn.AddClickDelegate(CloseBtnDelegate);
    }
	// Update is called once per frame
    void Update()
    {
	
    }


    public void Set(int itemId , bool isPrice = true)
    {
        // An unknown id leaves the panel's earlier contents as they were.
        if (DataManager.Instance.ItemData.ContainsKey(itemId))
        {
            UseItemData pUseItemData = DataManager.Instance.ItemData[itemId];
            m_Price.text = "[coin]" + pUseItemData.Price;
            m_Cotnent.text = pUseItemData.Introduction;
            m_Item.Set(itemId, 0);
            // When isPrice is false the price text is still set, but its label is hidden.
            NGUITools.SetActive(m_Price.gameObject, isPrice);

        }
    }

    

    #region 關閉窗口動畫
    private void CloseBtnDelegate(GameObject tObj)
    {
        DestroyBackPanel();
    }
    private void DestroyBackPanel()
    {
        if (m_TweenPanel != null)
        {
            CameraTool.Lock(true);
            m_TweenPanel.duration = 0.2f;
            m_TweenPanel.Play(false);
            m_TweenPanel.onFinished += new NGUITweener.OnFinished(TweenClosePanel);
        }
        else
        {
            PanelManagerCtrl.DestroyDialog(gameObject.name); ;
        }
    }

    void TweenClosePanel(NGUITweener _Tween)
    {
        // Once this is cleared, any later close skips the tween and destroys the dialog at once.
        m_TweenPanel = null;
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        CameraTool.Lock(false);
    } 
    #endregion
}
