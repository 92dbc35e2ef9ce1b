/*
 * Receives the PVE activity replies and pushes and keeps their values on
 * PlayerInfomation.Instance. The full activity reply sets PveActivityRelate. Later point and rank
 * messages write only when that object is present, so they take effect only after the activity
 * reply has arrived. Several handlers end by calling the matching MenuObject.Instance update. The
 * gacha and leaderboard messages either show a popup, only log, or pass their data straight to the
 * menu without storing it.
 */
using System;

namespace ClientCSharp.Logic
{
    // Protocol: PveEvent
    partial class SessionGameClient : ProtocolGame_ICallbackReceiver
    {
        /// <summary>
        /// Every value except baseSummonPrice, which is only logged, is stored. PveActivityRelate
        /// is replaced unconditionally, and that is what lets the point and rank handlers below
        /// start writing.
        /// </summary>
        public void On_requestPVEActivityResult(
             int isEvent,                           //是否有pve活动
             int eventEndTime,                      //pve活动结束时间
             int pointEndTime,                        //积分倍数活动结束时间
             int DoubleBeginTime,                           //双倍活动开始时间
             int DoubleEndTime,                           //双倍活动结束时间
             int baseSummonPrice,                    //pve活动抽卡基础价格
             SPVEActivityRelate pveActivityRelate    //玩家pve活动积分     
            )
        {
            LogManager.Log_Debug(string.Format(
                "On_requestPVEEventReulst,isEvent:{0},eventEndTime:{1},pointEndTime:{2},DoubleBeginTime:{3},DoubleEndTime:{4},baseSummonPrice:{5}",
                 isEvent,
                eventEndTime,
                pointEndTime,
                DoubleBeginTime,
                DoubleEndTime,
                baseSummonPrice
            ));
            
			PlayerInfomation.Instance.PveActivityRelate = pveActivityRelate;
            PlayerInfomation.Instance.PveEventIsEvent = isEvent;
            PlayerInfomation.Instance.EventEndTime = eventEndTime;
            PlayerInfomation.Instance.PointEndTime = pointEndTime;
            PlayerInfomation.Instance.DoubleBeginTime = DoubleBeginTime;
            PlayerInfomation.Instance.DoubleEndTime = DoubleEndTime;
            MenuObject.Instance.On_Update_PVEActivity();
        }
        /// <summary>
        /// Updates only the double window; no menu is notified.
        /// </summary>
        public void On_UpdatePveActivityDoubleEndtime(int DoubleBeginTime, int DoubleEndTime)
        {
            LogManager.Log_Debug(string.Format("On_UpdateDoubleEndtime,{0},{1}", DoubleBeginTime, DoubleEndTime));
            PlayerInfomation.Instance.DoubleBeginTime = DoubleBeginTime;
            PlayerInfomation.Instance.DoubleEndTime = DoubleEndTime;
        }
        public void On_UpdatePveActivityPoint(SPVEActivityRelate pveActivityRelate)
        {
            LogManager.Log_Debug(string.Format("On_UpdatePveActivityPoint"));
            // A point update that arrives before the activity reply is dropped, yet the menu below
            // is still told to refresh.
            if (PlayerInfomation.Instance.PveActivityRelate!=null)
            {
                PlayerInfomation.Instance.PveActivityRelate = pveActivityRelate;
            }      
            MenuObject.Instance.On_Update_PveActivityPoint();
        }
        public void On_requestMyPveActivityRankResult(int type, int rank)
        {
            LogManager.Log_Debug(string.Format("On_requestMyPveEventRankResult,{0},{1}", type, rank));
            PanelManagerCtrl.HideWait();
            // Type 1 writes today's rank, type 2 writes the all-today rank, and any other type is
            // ignored. Nothing is written until PveActivityRelate exists, but the menu is notified
            // either way.
            if (PlayerInfomation.Instance.PveActivityRelate != null)
            {
                if (type == 1)
                {
                    PlayerInfomation.Instance.PveEventTodayRank = rank;
                }
                else if (type == 2)
                {
                    PlayerInfomation.Instance.PveEventAllTodayRank = rank;
                }
            }
            MenuObject.Instance.On_Update_MyPveEventRank();
        }
        /// <summary>
        /// money and curboxNum are received but not passed on; the menu gets only the card map and
        /// the two counts.
        /// </summary>
        public void On_UpdateBoxGachaInfo(GachaInfoMap ActivityCardMap, int NotActivityCardNumber, int TotalCardNumber, int money,int curboxNum)
        {
            LogManager.Log_Debug(string.Format("On_UpdateBoxGachaInfo,{0},{1},{2}", ActivityCardMap.Count, NotActivityCardNumber, TotalCardNumber));
            MenuObject.Instance.On_UpdateBoxGachaInfo(ActivityCardMap, NotActivityCardNumber, TotalCardNumber);
        }
        public void On_changeGachaAck(int curBoxNum, int returncode)
        {
            LogManager.Log_Debug(string.Format("On_changeGachaAck,{0},{1}", curBoxNum, returncode));
            PanelManagerCtrl.HideWait();
            // returncode is wrapped as a server error type, so a popup with its localized text
            // appears for every code, including 0. curBoxNum is only logged.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(new EServerErrorType(returncode)), null);
        }
        /// <summary>
        /// Only logs the values; nothing is stored or shown.
        /// </summary>
        public void On_UpdateGachaInfo(int cardNum, int moneyType, int money, int rate ,int step)
        {
            LogManager.Log_Debug(string.Format("On_UpdateGachaInfo,{0},{1},{2}", cardNum, moneyType, money));
        }
        public void On_RequestPveActivityLeaderboardFailed(ELeaderboardType leaderboardType, EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_RequestPveActivityLeaderboardFailed"));
            PanelManagerCtrl.HideWait();

            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);

        }
        /// <summary>
        /// The board type is passed to the menu with the list, and nothing is cached here.
        /// </summary>
        public void On_RequestPveActivityLeaderboardOK(ELeaderboardType leaderboardType, vectorPvPLeaderBoardInfos leadboard)
        {
            LogManager.Log_Debug(string.Format("On_RequestPveActivityLeaderboardOK.{0},{1}", leaderboardType.Get(), leadboard.Count));
            PanelManagerCtrl.HideWait();

            MenuObject.Instance.On_RequestPveActivityLeaderboardOK(leaderboardType,leadboard);
        }
    }

}
