using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// HomeLostIsLand_Panel, the Lost Island home (scene Menu_LostIsland): the island stage reached and the island money.
/// Attack asks the server for the stage's enemies (CreateIslandGame) and shows them in LostIslandDetailInfo_Dlg,
/// Reset buys a reset of the island (VIP), Back returns to the main scene.
/// </summary>
public class Panel_HomeLostisland : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_StageName;
    [SerializeField]
    private NGUILabel m_Money;
    [SerializeField]
    private XUIButton m_AttackBtn;
    [SerializeField]
    private XUIButton m_ResetBtn;
    [SerializeField]
    private XUIButton m_BackBtn;

    void Start()
    {
        m_AttackBtn.AddClickDelegate(AttackDelegate);
        m_ResetBtn.AddClickDelegate(ResetDelegate);
        m_BackBtn.AddClickDelegate(BackDelegate);
        MenuObject.Instance.onCreateIslandGameOk += onCreateIslandGameOk;
        MenuObject.Instance.onResetLostIslandResultOK += Set;
        MenuObject.Instance.onUpdateLostIslandMoney += Set;
        InputManager.Instance.Register(IBackDelegate);
    }

    void OnDestroy()
    {
        MenuObject.Instance.onCreateIslandGameOk -= onCreateIslandGameOk;
        MenuObject.Instance.onResetLostIslandResultOK -= Set;
        MenuObject.Instance.onUpdateLostIslandMoney -= Set;
        InputManager.Instance.UnRegister(IBackDelegate);
    }

    public void Set()
    {
        m_StageName.text = MapTool.MapName(PlayerInfomation.Instance.LostIslandID);
        m_Money.text = PlayerInfomation.Instance.LostIslandMoney.ToString();
    }

    void AttackDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.CreateIslandGame());
    }

    void onCreateIslandGameOk(vectorItemInfos cardVec)
    {
        PanelManagerCtrl.ShowDialog("LostIslandDetailInfo_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_LostIslandDetailInfo>("LostIslandDetailInfo_Dlg").Set(PlayerInfomation.Instance.LostIslandID, cardVec);
    }

    void ResetDelegate(GameObject tObj)
    {
        PlayerInfoDataTool.VIP_Check(new CVIPType(4), new Dictionary<string, int>());
    }

    void BackDelegate(GameObject tObj)
    {
        IBackDelegate();
    }

    void IBackDelegate()
    {
        UIManager.LoadScene("Menu_Main");
    }
}
