/*
 * A gold exchange dialog with use, continuous-use and close buttons, all wired in Start. Only
 * close has any effect, destroying the dialog by its name. The Show helpers write gold, exchange
 * and use counts into their three labels.
 */
using UnityEngine;

public class Panel_GoldExchange : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private XUIButton m_UseBtn;
    [SerializeField]
    private XUIButton m_ContinuousUseBtn;
    [SerializeField]
    private NGUILabel m_GoldNum;
    [SerializeField]
    private NGUILabel m_ExchangeNum;
    [SerializeField]
    private NGUILabel m_UseNum;

    void Start()
    {
        m_UseBtn.AddClickDelegate(UseBtnDelegate);
        m_ContinuousUseBtn.AddClickDelegate(ContinuousUseBtnDelegate);
        m_CloseBtn.AddClickDelegate(CloseBtnDelegate);
    }

    void Update()
    {
    }

    private void ShowUseNum(int cur, int max)
    {
        // Example: cur 2 and max 5 produce the text 2/5).
        m_UseNum.text = cur + "/" + max + ")";
    }

    private void ShowGoldNum(int num)
    {
        m_GoldNum.text = num.ToString();
    }

    private void ShowExchangeNum(int num)
    {
        m_ExchangeNum.text = num.ToString();
    }

    void UseBtnDelegate(GameObject tObj)
    {
    }

    void ContinuousUseBtnDelegate(GameObject tObj)
    {
    }

    void CloseBtnDelegate(GameObject tObj)
    {
        // Destroys the dialog by the name GoldExchange_Dlg, so that name must match the one it was
        // opened under.
        PanelManagerCtrl.DestroyDialog("GoldExchange_Dlg");
    }
}
