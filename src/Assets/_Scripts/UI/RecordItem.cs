/*
 * Shows one battlefield report row: Set fills the labels and result sprite from a report and keeps
 * it, and the video button requests a replay for that report's id.
 */
using UnityEngine;

public class RecordItem : MonoBehaviour 
{
    #region Override

	void Start () 
    {
        m_VideoBtn.AddClickDelegate(VideoDelegate);
	}
	
	void Update () 
    {
	
	}
     
    #endregion
  

    #region Public   
    
    public void Set(SBattlefieldReport info, bool isVisble)
    {
        m_Info = info;

        // The player counts as the winner when named as attacker and the loser when named as
        // defender; if neither nickname matches, the sprite keeps its previous name.
        if (info.attackNickname == PlayerInfomation.Instance.NickName)
        {
            m_Win.spriteName = "win";
        }
        else if (info.defNickname == PlayerInfomation.Instance.NickName)
        {
            m_Win.spriteName = "lose";
        }
        
        m_Content.text = info.attackNickname;
        m_Time.text = PlayerInfoDataTool.DetailTimeToString((int)info.fighttime);

        // isVisble toggles only the background; the labels are filled either way.
        NGUITools.SetActive(m_Bg.gameObject, isVisble);
    }

    #endregion

    #region Private
    private void VideoDelegate(GameObject tObj)
    {
        // Set must run before a click, because the request reads m_Info.id.
        PlayerInfoDataTool.MineVideo = true;

        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestBattlefieldReplyInfo(m_Info.id));
        PanelManagerCtrl.ShowWait();
    }
    #endregion
    #region Private Field

    [SerializeField]
    private NGUISprite m_Bg;
    [SerializeField]
    private NGUISprite m_Win; 

    [SerializeField]
    private NGUILabel m_Content;

    [SerializeField]
    private NGUILabel m_Time;

    [SerializeField]
    private XUIButton m_VideoBtn;

    private SBattlefieldReport m_Info = null;

    #endregion
}
