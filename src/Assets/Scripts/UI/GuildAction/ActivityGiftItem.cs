/*
 * A reward slot for the month-card function: Set records the item id and shows the item. SetState
 * decides from a map whether the button is hidden, free or priced. Pressing it sends the reward
 * request, going through a confirmation dialog first when priced.
 */
using UnityEngine;

public class ActivityGiftItem : MonoBehaviour {

	[SerializeField] XUIButton m_BuyBtn;
	[SerializeField] BaseBagHolder m_BagShowItem;
	[SerializeField] NGUILabel m_PriceText;
	int m_ItemID;
	bool useGold = false;
	// Use this for initialization
	void Start () {
		m_BuyBtn.AddClickDelegate(buyDelegate);
	}

	public void Set(int id,int val)
	{
		m_ItemID = id;
		m_BagShowItem.Set(id, val);
	}


	/// <summary>
	/// With no month-card days left the button is hidden. Otherwise an empty map gives a free
	/// claim, a map holding this id hides the button, and any other map shows the price and sets
	/// useGold.
	/// </summary>
	public void SetState(mapIntInt state)
	{
		if (PlayerInfomation.Instance.FunctionMonthCardLeftDay <= 0) {
			m_BuyBtn.gameObject.SetActive(false);
			return;
		}

		if (state.Count > 0) {
			if (state.ContainsKey (m_ItemID)) {
				m_BuyBtn.gameObject.SetActive(false);
			} else {
				m_BuyBtn.gameObject.SetActive(true);
				m_PriceText.text = "[gold]300";
				useGold = true;
			}
		} else {
			m_BuyBtn.gameObject.SetActive(true);
			m_PriceText.text = StringLoc.Loc("UI_Receive");
			useGold = false;
		}
	}

	private void buyDelegate (GameObject obj)
	{
		if (useGold) {
			PanelManagerCtrl.ShowConfirm( StringLoc.Loc("cGiftItemBuy"), onConfirm);
			
		}else
		{
			doBuy();
		}
	}

	void onConfirm (PopupEndResult res)
	{
		if(res == PopupEndResult.OK)
		{
			doBuy();
		}
	}

	void doBuy()
	{
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetFunctionMonthCardRewardReq(m_ItemID));
		PanelManagerCtrl.ShowWait();
	}
}
