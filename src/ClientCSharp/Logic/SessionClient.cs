/*
 * Handles server replies to the client for the game session, leaderboard and shop. Each handler
 * turns one reply into a UI step on shared singletons: PanelManagerCtrl hides the wait indicator,
 * a failure shows a localized error popup, and on success the data goes to MenuObject.Instance. An
 * EServerErrorType code of 0 counts as success throughout. The classes hold no state, so the order
 * in which these callbacks arrive is the only thing that links them.
 */
using System;
using System.Collections.Generic;


namespace ClientCSharp.Logic
{
	internal partial class SessionGameClient : ProtocolGame_ICallbackReceiver
	{
        #region ServerResult

        /// <summary>
        /// Unlike most results here, this does not call HideWait. Reading controlData.Count for the
        /// log throws on a null map before the data is forwarded.
        /// </summary>
        public void On_GetActivityDataResult(MapActivityControlData controlData, MapActivityRewardData rewardMap,ActivityRecMap activityRecMap)
        {
            LogManager.Log_Debug("On_GetActivityDataResult " + controlData.Count);
            MenuObject.Instance.On_GetActivityData(controlData, rewardMap, activityRecMap);
        }

        /// <summary>
        /// Forwards both maps without checking them and without touching the wait indicator.
        /// </summary>
        public void On_GetFunctionMonthCardDataResult(MapVipFunctionMonthCard FunctionMonthcardDataMap,mapIntInt getRecMap)
        {
            MenuObject.Instance.On_GetFunctionMonthCardData(FunctionMonthcardDataMap, getRecMap);
        }
        /// <summary>
        /// On success, the item ID is handed to the menu's reward handler and the wait indicator is
        /// not hidden here. Only the failure branch clears it before the popup.
        /// </summary>
        public void On_GetFunctionMonthCardRewardResult(int itemID, EServerErrorType result)
        {
            if (result.Get() == 0)
            {
                MenuObject.Instance.On_GetActivityReward(itemID);
            }
            else
            {
                PanelManagerCtrl.HideWait();
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// HideWait runs before the branch, so both success and failure clear the indicator.
        /// </summary>
        public void On_ResetPveMapCountResult(int mapID,EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_ResetPveMapCountResult, mapID : {0} ", mapID));
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                MenuObject.Instance.ResetPveMapNum();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }
        /// <summary>
        /// slotVec is used only for its count in the log. The popup text comes from the reason
        /// alone.
        /// </summary>
        public void On_SaleItemFailed(EServerErrorType reason,vectorInt slotVec)
        {
            LogManager.Log_Debug("On_SaleItemFailed" + slotVec.Count);
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
        }
        public void On_SaleItemSucceed()
        {
            LogManager.Log_Debug("On_SaleItemSucceed");
            PanelManagerCtrl.HideWait();
            // Building an EServerErrorType with code 0 looks up the success text in the same table
            // used for errors.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(new EServerErrorType(0)), null);
            // The popup is shown before the menu updates its sold-item state.
            MenuObject.Instance.On_SellItem();
        }
        public void On_UpgradeCardStarResult(EServerErrorType result)
        {
            // The localized lookup runs for the log even when the result is success.
            LogManager.Log_Debug(string.Format("On_UpgradeCardStarResult_{0}", EServerErrorTypeLoc.GetLocalizedString(result)));
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                MenuObject.Instance.On_UpgradeCardStar();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }
        public void On_UpgradeEquipStarResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_UpgradeEquipStarResult{0}", EServerErrorTypeLoc.GetLocalizedString(result)));
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                MenuObject.Instance.On_UpgradeEquipmentStar();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// The source bag and slot are passed back to the menu only when the reason code is 0.
        /// </summary>
        public void On_LevelupAllEquipResult(EServerErrorType reason,byte srcbagID,uint srcslot)
        {
            PanelManagerCtrl.HideWait();
            if (reason.Get() == 0)
            {
                // srcslot is cast from uint to int. In an unchecked context, values above
                // int.MaxValue wrap to negative numbers.
                MenuObject.Instance.On_LevelupAllEquipOK(srcbagID,(int)srcslot);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
            }
        }


        #endregion

	}

    /// <summary>
    /// Routes leaderboard replies to the menu and turns failures into error popups. It keeps no
    /// state, so the empty constructor has nothing to set up.
    /// </summary>
    public class SessionLeaderBoardClient : ProtocolLeaderboard_ICallbackReceiver
    {

        public SessionLeaderBoardClient()
        {

        }
        /// <summary>
        /// Does not hide the wait indicator, whereas the guild-member reply does.
        /// </summary>
        public void On_Leaderboard_response_succeed(LeaderboardType Type, LeaderboardBaseInfo Self, vecLeaderboardBaseInfo List)
        {
            MenuObject.Instance.On_LeaderboardInfoResult(Type, Self, List);
        }

        /// <summary>
        /// The leaderboard type is ignored; only the error code reaches the user.
        /// </summary>
        public void On_Leaderboard_response_failed(LeaderboardType Type, EServerErrorType ErrorCode)
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorCode), null);
        }

        /// <summary>
        /// Passes every decoded field through unchanged to the tips-info handler.
        /// </summary>
        public void On_Leaderboard_data_response_succeed(Int64 Pid, LeaderboardType Type, string GuildName, int PvpRank, SDefCardArrayInfo CardArray, string Param)
        {
            MenuObject.Instance.On_LeaderboardTipsInfoResult(Pid, Type, GuildName, PvpRank, CardArray, Param);
        }

        /// <summary>
        /// Same failure path as the list request: clear the wait indicator, then show the localized
        /// error.
        /// </summary>
        public void On_Leaderboard_data_response_failed(LeaderboardType Type, EServerErrorType ErrorCode)
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorCode), null);
        }

        public void On_Leaderboard_GuildMember_response_succeed(vecLeaderboardGuildMember List)
        {
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_LeaderboardGuildResult(List);
        }

    }
    /// <summary>
    /// Routes shop replies to the menu. Every success and failure path that has a body hides the
    /// wait indicator first.
    /// </summary>
    public class SessionShopClient : ProtocolShop_ICallbackReceiver
    {
        public SessionShopClient()
        {

        }

        public void On_ShopDatas_succeed(EShopType Type, ShopDatas Datas)
        {
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_ShopDatas_Result(Type, Datas);
        }

        public void On_ShopDatas_failed(EShopType Type, EServerErrorType ErrorCode)
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorCode), null);
        }

        /// <summary>
        /// A refresh goes through the same handler as the initial data load, so the menu treats
        /// refreshed data just like a first fetch.
        /// </summary>
        public void On_ShopRefresh_succeed(EShopType Type, ShopDatas Datas)
        {
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_ShopDatas_Result(Type, Datas);
           
        }

        public void On_ShopRefresh_failed(EShopType Type, EServerErrorType ErrorCode)
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorCode), null);
        }

        public void On_ShopBuy_succeed(EShopType Type, int Id)
        {
            PanelManagerCtrl.HideWait();
            // The success popup uses the "eSuccess" key from StringLoc rather than the error-code
            // table.
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("eSuccess"), null);
            MenuObject.Instance.On_ShopBuy_Result(Type, Id);
        }

        public void On_ShopBuy_failed(EShopType Type, int Id, EServerErrorType ErrorCode)
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorCode), null);
        }

        public void On_ShopShopOpen_succeed(vectorInt Shop)
        {
            
        }


        public void On_ShopTime_failed(EServerErrorType ErrorCode)
        {
        }
    }
}
