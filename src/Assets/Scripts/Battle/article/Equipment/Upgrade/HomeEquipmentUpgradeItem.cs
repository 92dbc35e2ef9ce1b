/*
 * Shows an equipment item's stats and upgrade cost, and lets the player step through upgrades
 * before any request is sent. Each accepted click raises the level on a local copy, adds that
 * step's cost to a running total and restarts a timer; Update sends one batched level-up request
 * once clicks stop for the click interval. The original info is kept so a failure event can
 * restore the view through Set, and the preview coin display is reset on Set and OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HomeEquipmentUpgradeItem : MonoBehaviour
{
	[SerializeField]
	private EquipmentHolder						m_EquipmentHolder;
	[SerializeField]
	private XUIButton							m_UpgradeBtn;
	[SerializeField]
	private XUIButton							m_Upgrade5Btn;
	[SerializeField]
	private NGUIGrid							m_Grid;
	[SerializeField]
	private List<ItemPropInfo>					m_PropInfoList = new List<ItemPropInfo>();
	[SerializeField]
	private NGUILabel							m_LeftCost;
	[SerializeField]
	private PlayVfxItem							m_UpgradeVFX;
	[SerializeField]
	private PlayVfxItem							m_CardUpgradeVFX;


	/// <summary>
	/// Local copy whose Level is advanced by each click, so the view runs ahead of the server while
	/// m_EquipmentInfo stays unchanged for rollback.
	/// </summary>
	private EquipmentInfo						m_CopyEquipmentInfo;
	private EquipmentInfo						m_EquipmentInfo;
	private CardInfo							m_CardInfo;

	/// <summary>
	/// Pending upgrade count and total cost since the last request; both return to 0 after a
	/// request.
	/// </summary>
	private int									m_TmpNeedUpgradeMoney;
	private int									m_TmpUpgradeNum;

	/// <summary>
	/// Time of the last accepted click; 0 means nothing is pending, and Update then does nothing.
	/// </summary>
	private float								m_ClickClick;

	private float						m_ClickInterval = 0.6f;

	private void Start()
	{
		MenuObject.Instance.onLevelupEquipFail += this.onLevelupEquipFail;
		this.Init();
	}

	private void OnDestroy()
	{
		MenuObject.Instance.onLevelupEquipFail -= this.onLevelupEquipFail;
		MenuObject.Instance.On_LocCoinReset();
	}

    private void Update()
    {
        if(m_ClickClick < 1)
        {
            return;
        }
        // Fires only after a pause of at least m_ClickInterval, so rapid clicks are merged into
        // one request.
        if(Time.realtimeSinceStartup - m_ClickClick > m_ClickInterval)
        {
            Request_Equipment_LevelupEquip();
        }
    }

    private void Init()
	{
		this.InitDelegate();
	}

	private void InitDelegate()
	{
		this.m_UpgradeBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(this.UpgradeDelegate));
		this.m_Upgrade5Btn.AddClickDelegate(new NGUIEventListener.VoidDelegate(this.Upgrade5Delegate));
	}

	private void ResetEquipmentInfo()
	{
		this.m_EquipmentHolder.Set(this.m_CopyEquipmentInfo);
		this.InitInfoCost();
		this.InitInfoCreateInfo();
	}

	private void InitInfo()
	{
		this.m_EquipmentHolder.Set(this.m_CopyEquipmentInfo);
		this.InitInfoCost();
		this.InitInfoCreateInfo();
	}

	private void InitInfoCost()
	{
		this.m_LeftCost.text = PlayerInfoDataTool.InittxtFormatMoney(this.m_CopyEquipmentInfo.NeedMoneyUpgrade, new SmallIconType(1));
	}

	private void InitInfoCreateInfo()
	{
		// Property indices 0 to 15 are scanned; only rows with a positive next-level value are
		// shown, up to the number of pooled rows.
		int numProps = 16;
		int num = 0;
		// Built at the next level so that each row can show the gain from one more upgrade.
		EquipmentInfo equipmentInfo = new EquipmentInfo(this.m_CopyEquipmentInfo.ID, this.m_CopyEquipmentInfo.NextLevel, this.m_CopyEquipmentInfo.OwnerCard);
		for (int i = 0; i < numProps; i++)
		{
			float propInfo = this.m_CopyEquipmentInfo.GetPropInfo(i);
			float propInfo2 = equipmentInfo.GetPropInfo(i);
			float num2 = propInfo2 - propInfo;
			if (propInfo2 > 1E-07 && num < this.m_PropInfoList.Count)
			{
				this.m_PropInfoList[num].gameObject.SetActive(true);
				string propInfoFormat = this.m_CopyEquipmentInfo.GetPropInfoFormat(i);
				if (num2 > 1E-07)
				{
					// The NGUI color tags draw the gain in green, e.g. 120 now and 135 next gives
					// "+15".
					this.m_PropInfoList[num].Set(CardTool.PropDesInfo(i), propInfoFormat + " [00ff00] +" + CardTool.GetStringFormat(i, num2) + "[-]");
				}
				else
				{
					this.m_PropInfoList[num].Set(CardTool.PropDesInfo(i), propInfoFormat);
				}
				// The background alternates by visible row, not by property index.
				this.m_PropInfoList[num].HideBG(num % 2 == 0);
				num++;
			}
		}
		for (int j = num; j < this.m_PropInfoList.Count; j++)
		{
			this.m_PropInfoList[j].gameObject.SetActive(false);
		}
		this.m_Grid.Reposition();
	}

	private void CopyInfo()
	{
		this.m_CopyEquipmentInfo = new EquipmentInfo(this.m_EquipmentInfo.ID, this.m_EquipmentInfo.OwnerCard);
		this.m_CopyEquipmentInfo.OwnerCard = this.m_EquipmentInfo.OwnerCard;
		this.m_CopyEquipmentInfo.Count = this.m_EquipmentInfo.Count;
		this.m_CopyEquipmentInfo.BagSlot = this.m_EquipmentInfo.BagSlot;
		this.m_CopyEquipmentInfo.BagID = this.m_EquipmentInfo.BagID;
		this.m_CopyEquipmentInfo.Level = this.m_EquipmentInfo.Level;
		this.m_CopyEquipmentInfo.Star = this.m_EquipmentInfo.Star;
	}

	private bool CheckMoney()
	{
		// True means the player cannot afford it: with 300 pending, 200 for the next step and 450
		// coins, 500 > 450 blocks the click.
		int num = this.m_TmpNeedUpgradeMoney + this.m_CopyEquipmentInfo.NeedMoneyUpgrade;
		return num > PlayerInfomation.Instance.Coin;
	}

	private bool CheckLevel()
	{
		// Blocks when the next level would reach the player's own level, e.g. player level 30 and
		// next level 30.
		return this.m_CopyEquipmentInfo.IsMaxLevel || this.m_CopyEquipmentInfo.NextLevel >= PlayerInfomation.Instance.Level;
	}

	private void UpgradeDelegate(GameObject _Obj)
	{
		if (this.CheckLevel() || this.CheckMoney())
		{
            // Blocked clicks still delay the button and, if nothing is pending, queue one step and
            // start the timer.
            m_UpgradeBtn.ResetNextClickTime(m_ClickInterval + 0.1f);
			if (this.m_TmpUpgradeNum == 0 || this.m_TmpNeedUpgradeMoney == 0)
			{
				this.m_TmpUpgradeNum = 1;
				this.m_TmpNeedUpgradeMoney = this.m_CopyEquipmentInfo.NeedMoneyUpgrade;
				m_ClickClick = Time.realtimeSinceStartup;
			}
		}
		else
		{
			this.m_UpgradeVFX.StartVfx();
			this.m_CardUpgradeVFX.StartVfx();
			m_ClickClick = Time.realtimeSinceStartup;
			this.m_TmpNeedUpgradeMoney += this.m_CopyEquipmentInfo.NeedMoneyUpgrade;
			this.m_TmpUpgradeNum++;
			this.m_CopyEquipmentInfo.Level = this.m_CopyEquipmentInfo.NextLevel;
			this.ResetEquipmentInfo();
			// Only the displayed coin total changes here; the real balance is left to the server
			// response.
			MenuObject.Instance.On_LocCoinUpdate(PlayerInfomation.Instance.Coin - this.m_TmpNeedUpgradeMoney);
		}
	}

	private void Request_Equipment_LevelupEquip()
	{
		if (this.m_TmpUpgradeNum != 0 || this.m_TmpUpgradeNum != 0)
		{
			EquipmentTool.Request_Equipment_LevelupEquip(this.m_CopyEquipmentInfo, this.m_TmpUpgradeNum);
		}
		// All pending state is cleared even when nothing was sent, which stops Update from firing
		// again.
		this.m_TmpUpgradeNum = 0;
		this.m_TmpNeedUpgradeMoney = 0;
		this.m_ClickClick = 0;
	}

	private void Upgrade5Delegate(GameObject _Obj)
	{
		EquipmentTool.Request_Equipment_AutoLevelUpEquip(this.m_CopyEquipmentInfo);
	}

	private void onLevelupEquipFail()
	{
		// Rebuilds the copy from the unchanged original, undoing all local preview levels.
		this.Set(this.m_EquipmentInfo, this.m_CardInfo);
	}

	public void Set(EquipmentInfo _Info, CardInfo _CardInfo)
	{
		this.m_CardInfo = _CardInfo;
		MenuObject.Instance.On_LocCoinReset();
		this.m_EquipmentInfo = _Info;
		this.CopyInfo();
		this.InitInfo();
		this.m_UpgradeBtn.isEnabled = true;
	}
}
