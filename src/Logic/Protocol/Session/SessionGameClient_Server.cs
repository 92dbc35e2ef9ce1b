/*
 * Receives the event shop, guild shop, lost island and guild value replies. The event shop list
 * goes straight to the menu. A successful purchase sends a fresh shop request, and its reply
 * reaches the menu through the request handler, so the shown list is reloaded after each buy.
 * Guild dedication and liveness pushes write into PlayerInfomation.Instance.Clan and notify the
 * menu. The guild shop and lost island handlers are empty.
 */
namespace ClientCSharp.Logic
{

    ///////////////////////限时商品购买//////
    // Protocol: Server
    partial class SessionGameClient : ProtocolGame_ICallbackReceiver{		 
		 //! 获取活动商店信息的结果返回
	public void On_EventShop_request_succeed(
	     uint NextRefreshTime,         //! 下一次更新时间
         MapEventShop EventShopItems   //! 当前活动商品清单    
         ) 
    {
        // Only the item map is passed on; NextRefreshTime is not kept, and the wait indicator is
        // not closed here.
        MenuObject.Instance.On_GetActivityShopData(EventShopItems);
    }
        //! 获取活动商店信息的结果返回
    public void On_EventShop_request_failed(
             EServerErrorType errorIndex
         ) 
    {
         
    }
         //! 刷新活动商店请求完成
    public void On_EventShop_refresh_succeed(
        uint NextRefreshTime,
        int PlayerRefreshCount,
        int RefreshNeedGold,
        bool HasActivities,
        vectorShopItems VipShopItems
        ) 
    {
       

    }

     //!刷新活动商店请求失败
    public void On_EventShop_refresh_failed(
           EServerErrorType errorIndex
         )
    {
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);

    }

         //! 购买活动商品返回成功
    public void On_EventShop_buy_succeed(
        int Postion, 
        int Id,
        int BuyCount,
        int GlobalBuyCount
         ) 
    {
        // Success shows the eSuccess text, then requests the shop again, so the reply to that
        // request reloads the menu's items. The bought position, ID and counts are not used.
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.ShowPopup(StringLoc.Loc("eSuccess"), null);
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.EventShop_request());

    }
        //! 购买活动商品返回失败
        public void On_EventShop_buy_failed(
                 EServerErrorType errorIndex
             )
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);

        }


    public void On_UpdateLostIslandReviveNum(
             int reviveNum
        )
    {

    }

    public void On_ReviveIslandCardResult( 
             int slotID,
             EServerErrorType result
        )
    {

    }

        #region "公会商店"


        //! 获取公会商店信息的结果返回
        public void On_GuildShop_request_succeed(
             uint NextRefreshTime,
             int PlayerRefreshCount,
             int RefreshNeedGold,
             bool HasActivities,
             vectorShopItems GuildShopItems
         ) 
        {
             
        }
         //! 获取公会商店信息的结果返回
        public void On_GuildShop_request_failed(
                 EServerErrorType errorIndex
             ) 
        {

        }
         //! 刷新公会商店请求完成
        public void On_GuildShop_refresh_succeed(
            uint NextRefreshTime,              //! 下一次更新时间
            int PlayerRefreshCount,            //! 当前刷新次数
            int RefreshNeedGold,               //! 下一次刷新需要的钻石
            bool HasActivities,                //! 是否有限时商品
            vectorShopItems GuildShopItems          //! 当前公会商品清单
            ) 
        {
  
        }

         //!刷新公会商店请求失败
        public void On_GuildShop_refresh_failed(
               EServerErrorType errorIndex
             )
        {

        }

         //! 购买公会商品返回成功
        public void On_GuildShop_buy_succeed(
            int Postion, 
            int Id, 
            int BuyCount
             ) 
        {
            

        }
        //! 购买公会商品返回失败
        public void On_GuildShop_buy_failed(
                 EServerErrorType errorIndex
             )
        {

        }
        public void On_Guild_DedicateUpdate(  
                 long NewValue 
            )
        {
            LogManager.Log_Debug("On_Guild_DedicateUpdate:"+NewValue);
             // Clan must be loaded. In the default unchecked context, the cast to int keeps only
             // the low 32 bits. Example: 4294967297 becomes 1.
             PlayerInfomation.Instance.Clan.MyDedicate = (int)NewValue;
             MenuObject.Instance.On_Guild_DedicateUpdate();
        }
        
        public void On_Guild_LivenessUpdate(  
                 long NewValue 
            )
        {
            // Clan must be loaded. The cast to uint wraps negative values. Example: -1 becomes
            // 4294967295.
            PlayerInfomation.Instance.Clan.Liveness = (uint)NewValue;
            MenuObject.Instance.On_Guild_LivenessUpdate();
        }
	#endregion
	
		public void On_GetActivityRewardResult(  
          int activityID,				//活动ID
          EServerErrorType result		// 错误码
            )
        {
            // Both outcomes close the wait and show the localized result; only success tells the
            // menu which activity's reward was taken.
            if (result.Get() == 0)
            {
                PanelManagerCtrl.HideWait();
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
                MenuObject.Instance.On_GetActivityReward(activityID); 
            }
            else
            {
                PanelManagerCtrl.HideWait();
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);      
            }
        }

		

    }

}
