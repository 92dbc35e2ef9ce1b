/*
 * Shows one entry of a find-way list and jumps to the place it points to: Set stores an ID and a
 * type and shows the title from PlayerInfoDataTool, and the Go button switches on the type value
 * to open a map, boss, shop, daily, summon or VIP screen. Most jumps destroy FindWay_Dlg first and
 * hook the target's back event so that going back reopens and resets that dialog.
 */
using UnityEngine;

public class FindWayItem : MonoBehaviour {
	[SerializeField]
	NGUILabel m_FindWayName;
	[SerializeField]
	XUIButton m_GoBtn;
	
	int m_FindID;
	FindWayType m_Type = new FindWayType();
	void Start () {
		Init ();
	}
	
	void Init () {
		m_GoBtn.AddClickDelegate (GoDelegate);
	}
	
	void GoDelegate (GameObject _Obj) {
		// Types 1 to 4 resolve a map ID through PlayerInfoDataTool.FindWayData; the shop cases
		// pass a fixed shop type number to Find_Shop.
		switch (m_Type.Get()) {
		case 1:
			Find_Map(PlayerInfoDataTool.FindWayData(m_FindID, m_Type));
			break;
		case 2:
			Find_Map(PlayerInfoDataTool.FindWayData(m_FindID, m_Type));
			break;
		case 3:
			Find_Map(PlayerInfoDataTool.FindWayData(m_FindID, m_Type));
			break;
		case 4:
			
			Find_Map(PlayerInfoDataTool.FindWayData(m_FindID, m_Type));
			break;
		case 5:	
			
			Find_RaidBoss();
			break;
		case 6:
			
			Find_Shop(new EShopType(1));
			break;
		case 7:
			
			Find_Shop(new EShopType(3));
			break;
		case 8:
			
			Find_Shop(new EShopType(2));
			break;
		case 9:
			
			Find_Shop(new EShopType(5));
			break;
		case 10:
			
			Find_Daily();
			break;
		case 11:
			
			Find_Summon();
			break;
		case 12:
			
			break;
		case 13:
			
			Find_Shop(new EShopType(4));
			break;
		case 14:
			
			
			break;
		case 15:
			
			Find_V15();
			break;
		}
	}
	
	void InitInfo () {
		m_FindWayName.text = PlayerInfoDataTool.FindWayTitle(m_FindID , m_Type);
	}
	
	public void Set (int _FindID, FindWayType _Type) {
		m_FindID = _FindID;
		m_Type = _Type;
		InitInfo ();
	}
	
	void OnFindWayReset () {
		PanelManagerCtrl.ShowDialog ("FindWay_Dlg");
		Panel_FindWay tPanelFindWay = PanelManagerCtrl.GetDialogComponent<Panel_FindWay> ("FindWay_Dlg");
		tPanelFindWay.Reset ();
	}
	
	/// <summary>
	/// Hooked on panels opened with BringIn, so it moves back before reopening the find-way dialog;
	/// the daily variant below omits MoveBack, matching Find_Daily opening a dialog rather than a
	/// panel.
	/// </summary>
	void onBackDelegate () {
		PanelManagerCtrl.MoveBack ();
		OnFindWayReset ();
	}
	
	void onDailyBackDelegate () {
		OnFindWayReset ();
	}
	
	void Find_Map (int _MapID) {
		// An unlocked map opens the PvE panel and the small-map detail dialog; both the full ID
		// and its small ID from MapTool.GetSmallID go to Set, and the small ID is also stored as
		// LastTmpMapID.
		if (MapTool.IsUnlockMap (_MapID)) {
			PanelManagerCtrl.DestroyDialog("FindWay_Dlg");
			PanelManagerCtrl.BringIn ("HomePve_Panel", SwitchType.None);
			Panel_HomePve tHomePvePanel = PanelManagerCtrl.GetPanelComponent<Panel_HomePve> ("HomePve_Panel");
			tHomePvePanel.onBackDelegate += onBackDelegate;
			
			PanelManagerCtrl.ShowDialog ("PveSmallMapDetailInfo_Dlg");
			int tId = _MapID;
			_MapID = MapTool.GetSmallID (_MapID);
			PlayerInfomation.Instance.LastTmpMapID = _MapID;
			Panel_SmallMapDetailInfo tSmallMapDetailInfoPanel = PanelManagerCtrl.GetDialogComponent<Panel_SmallMapDetailInfo> ("PveSmallMapDetailInfo_Dlg");
			
			tSmallMapDetailInfoPanel.Set (_MapID, tId);
		} else {
			if (!MapTool.Check_PreCondition_UnlockMap(_MapID)) {
				// The level data key is the map ID minus 10000, e.g. map 10005 looks up level 5;
				// an unknown key or a MapTypeSub other than 1 or 2 shows no message.
				int mapId = _MapID - 10000;
				if (!DataManager.Instance.LevelData.ContainsKey(mapId))
					return;
				LevelData ld = DataManager.Instance.LevelData[mapId];
				if (ld.MapTypeSub == 2)
				{
					PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("LockHardMap_tips")), null);
				}
				else if (ld.MapTypeSub == 1)
				{
					PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("LockNormalMap_tips")), null);
				}
			} else {
				MapTool.LockMapTips (_MapID);
			}
		}
	}
	
	void Find_RaidBoss () {
		// When OpenBoss returns false nothing happens and the find-way dialog stays open.
		if (PlayerInfoDataTool.OpenBoss ()) {
			PanelManagerCtrl.DestroyDialog("FindWay_Dlg");
			PanelManagerCtrl.BringIn ("BossInfo_Panel", SwitchType.None);
			Panel_BossInfo tPanelBossInfo = PanelManagerCtrl.GetPanelComponent<Panel_BossInfo> ("BossInfo_Panel");
			tPanelBossInfo.onBackDelegate += onBackDelegate;
		}
	}
	
	void Find_Daily () {
		PanelManagerCtrl.DestroyDialog ("FindWay_Dlg");
		PanelManagerCtrl.ShowDialog ("DailyReward_Dlg");
		Panel_DayReward tPanelDayReward = PanelManagerCtrl.GetDialogComponent<Panel_DayReward> ("DailyReward_Dlg");
		tPanelDayReward.onBackDelegate += onDailyBackDelegate;
	}
	
	void Find_Summon () {
		PanelManagerCtrl.DestroyDialog ("FindWay_Dlg");
		PanelManagerCtrl.BringIn ("LuckDraw_Panel", SwitchType.None);
		Panel_LuckDraw tPanelLuckDraw = PanelManagerCtrl.GetPanelComponent<Panel_LuckDraw> ("LuckDraw_Panel");
		tPanelLuckDraw.onBackDelegate += onBackDelegate;
	}
	
	void Find_Shop (EShopType _ShopType) {
		// Shop type 5 needs the player to be in a clan; without one a popup is shown and the
		// find-way dialog stays open.
		if (_ShopType.Get() == 5) {
			if (PlayerInfomation.Instance.Clan != null) {
				PanelManagerCtrl.DestroyDialog ("FindWay_Dlg");
				PanelManagerCtrl.BringIn ("Shop_Panel", SwitchType.None);
				Panel_Shop tPanelShop = PanelManagerCtrl.GetPanelComponent<Panel_Shop> ("Shop_Panel");
				tPanelShop.OpenShop (_ShopType.Get());
				// Shop type 2 gets no back hook from here.
				if (_ShopType.Get () != 2) tPanelShop.onBackDelegate += onBackDelegate;
			} else {
				PanelManagerCtrl.ShowPopup (StringLoc.Loc ("tDontHaveGuild"), null);
			}
		} else {
			PanelManagerCtrl.DestroyDialog ("FindWay_Dlg");
			PanelManagerCtrl.BringIn ("Shop_Panel", SwitchType.None);
			Panel_Shop tPanelShop = PanelManagerCtrl.GetPanelComponent<Panel_Shop> ("Shop_Panel");
			tPanelShop.OpenShop (_ShopType.Get());
			if (_ShopType.Get () != 2) tPanelShop.onBackDelegate += onBackDelegate;
		}
	}
	
	void Find_V15 () {
		// Opens the VIP panel with no back hook.
		PanelManagerCtrl.DestroyDialog ("FindWay_Dlg");
		PanelManagerCtrl.BringIn ("VIP_Panel", SwitchType.None);
	}
}
