/*
 * One donation option in the guild donate list. Set fills the cost, item name, money icon and the
 * three reward labels from the donate table entry for the given id. When the id is missing it
 * blanks everything and disables the button instead. UpdateBtnState enables or disables the button
 * and swaps in the donated marker, and a click sends a donate request for the stored id.
 */
using UnityEngine;

public class GuildDonateMoneyItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_NumText;
    [SerializeField]
    private NGUILabel m_DedicateText;
    [SerializeField]
    private NGUILabel m_LivelinessText;
    [SerializeField]
    private NGUILabel m_GuildExpText;
    [SerializeField]
    private XUIButton m_DonateBtn;
    [SerializeField]
    private NGUISprite m_MoneyIcon;
    [SerializeField]
    private NGUILabel m_ItemName;
    [SerializeField]
    private GameObject m_Content;
    [SerializeField]
    private GameObject m_HaveDonated;

    private int m_DonateId;

    // Use this for initialization
    void Start ()
    {
        m_DonateBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(DonateDelegate));
    }

    public void Set(int DonateId)
    {
        m_DonateId = DonateId;
        // Set shows the content panel again each time, so a reused item stops showing the donated
        // marker until UpdateBtnState runs.
        m_Content.SetActive(true);
        m_HaveDonated.SetActive(false);
        if (DataManager.Instance.ClanDonateData.ContainsKey(DonateId))
        {
            ClanDonateData Data = DataManager.Instance.ClanDonateData[DonateId];
            // If the needed item is not in ItemData, the name label keeps whatever text it had.
            if (DataManager.Instance.ItemData.ContainsKey(Data.DonateNeedID))
            {
                m_ItemName.text = DataManager.Instance.ItemData[Data.DonateNeedID].Name;
            }
            int iValue = Data.DonateNeedCount;
            m_NumText.text = iValue.ToString();
            
            // The dedicate label shows GuildControAdd and the liveliness label shows GuildCoinAdd,
            // each after its small icon.
            m_DedicateText.text = string.Format("{0} {1}", PlayerInfoDataTool.GetSmallIcon(new SmallIconType(SmallIconType.Type.DedicateIcon)),
                DataManager.Instance.ClanDonateData[DonateId].GuildControAdd.ToString());
            m_LivelinessText.text = string.Format("{0} {1}", PlayerInfoDataTool.GetSmallIcon(new SmallIconType(SmallIconType.Type.LivelinessIcon)),
                DataManager.Instance.ClanDonateData[DonateId].GuildCoinAdd.ToString());

            m_GuildExpText.text = string.Format("Exp: {0}", DataManager.Instance.ClanDonateData[DonateId].GuildExpAdd);

            // Two need ids get the Coin and Gold sprites; every other id clears the icon.
            switch (DataManager.Instance.ClanDonateData[DonateId].DonateNeedID)
            {
                case 99999:
                    m_MoneyIcon.spriteName = "Coin";
                    break;
                case 100000:
                    m_MoneyIcon.spriteName = "Gold";
                    break;
                default:
                    m_MoneyIcon.spriteName = string.Empty;
                    break;
            }
        }
        else
        {
            m_MoneyIcon.spriteName = string.Empty;
            m_NumText.text = string.Empty;
            m_DedicateText.text = string.Empty;
            m_LivelinessText.text = string.Empty;
            m_GuildExpText.text = string.Empty;
            m_ItemName.text = string.Empty;
            m_DonateBtn.isEnabled = false;
            Debug.LogError("DonateId does not exist");
        }
    }

    public void UpdateBtnState(bool isShow)
    {
        m_DonateBtn.isEnabled = isShow;
        // The donated marker replaces the content only for the option matching Clan.DonateId while
        // the button is off; every other item keeps its content visible.
        if (!isShow && PlayerInfomation.Instance.Clan.DonateId == m_DonateId)
        {
            m_Content.SetActive(false);
            m_HaveDonated.SetActive(true);
        }
        else
        {
            m_Content.SetActive(true);
            m_HaveDonated.SetActive(false);
        }
    }

    private void DonateDelegate(GameObject obj)
    {
        // No wait overlay is shown here; the result is handled outside this item.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildDonateRequest(m_DonateId));
    }
}
