/*
 * Receives the server's replies and pushes for the Fight5 mode and turns each into client state
 * and UI calls. A reply to a request first closes the wait indicator. It then either copies the
 * new values into PlayerInfomation.Instance, mostly into its Fight5Data, and tells
 * MenuObject.Instance to redraw, or shows the localized error text in a popup. Fight results and
 * ranking refreshes save the old round, score or today score into the Before fields before
 * overwriting them, so both old and new values are kept. The time push stores the season window
 * and asks for Fight5 data only while the current time lies inside that window.
 */
namespace ClientCSharp.Logic
{
    // Protocol: Fight5
    partial class SessionGameClient : ProtocolGame_ICallbackReceiver
    {
        /// <summary>
        /// Both ways of gaining attacks end in the same state: the server's count and next recovery
        /// time replace the local ones, then the menu gets the exchange-succeeded call followed by
        /// the count-changed call.
        /// </summary>
        public void On_Fight5_BuyFightCount_request_succeed(int CanFightCount, uint NextAddFightCountTime)
        {
            LogManager.Log_Debug("On_Fight5_BuyFightCount_request_succeed,CanFightCount:" + CanFightCount + ",NextAddFightCountTime:" + NextAddFightCountTime);
            PanelManagerCtrl.HideWait();

            // When Fight5Data has not been loaded yet, the new values are dropped while the menu
            // calls below still run.
            if (PlayerInfomation.Instance.Fight5Data != null)
            {
                PlayerInfomation.Instance.Fight5Data.NumberOfAttack = CanFightCount;
                PlayerInfomation.Instance.Fight5Data.NextRecoverTime = NextAddFightCountTime;
            }

            MenuObject.Instance.On_Fight5_ExchangeAttackCount_succeed();
			MenuObject.Instance.On_Fight5_FightCount_Notify();
        }

        /// <summary>
        /// A failed purchase changes no state; only the localized error is shown.
        /// </summary>
        public void On_Fight5_BuyFightCount_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_Fight5_BuyFightCount_request_succeed" );
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
        }

        /// <summary>
        /// Spending hope for attacks returns the same two values as a purchase and takes the same
        /// update and notify path.
        /// </summary>
        public void On_Fight5_UseHopeExchangeAttackCount_request_succeed(int CanFightCount, uint NextAddFightCountTime)
        {
            LogManager.Log_Debug("On_Fight5_UseHopeExchangeAttackCount_request_succeed,CanFightCount:" + CanFightCount + ",NextAddFightCountTime:" + NextAddFightCountTime);
            PanelManagerCtrl.HideWait();

            if (PlayerInfomation.Instance.Fight5Data != null)
            {
                PlayerInfomation.Instance.Fight5Data.NumberOfAttack = CanFightCount;
                PlayerInfomation.Instance.Fight5Data.NextRecoverTime = NextAddFightCountTime;
            }

            MenuObject.Instance.On_Fight5_ExchangeAttackCount_succeed();
			MenuObject.Instance.On_Fight5_FightCount_Notify();
        }

        public void On_Fight5_UseHopeExchangeAttackCount_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_Fight5_UseHopeExchangeAttackCount_request_failed" );
            PanelManagerCtrl.HideWait();

            // Error code 330 goes to the menu's own failure handler with no popup; every other
            // code shows the localized error text.
            if (errorIndex.Get() == 330)
            {
                MenuObject.Instance.On_Fight5_ExchangeAttackCount_failed();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
            }
        }

        /// <summary>
        /// Today and world rankings share one menu entry point, which is told only whether the
        /// request succeeded and given the list.
        /// </summary>
        public void On_Fight5_GetTodayRankings_request_succeed(vectorFight5_RankingsList TodayRankingsList)
        {
            LogManager.Log_Debug(string.Format("On_Fight5_GetTodayRankings_request_succeed:{0}", TodayRankingsList.Count));
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_Fight5_GetRankings_request_succeed(true, TodayRankingsList);
        }
        public void On_Fight5_GetTodayRankings_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_Fight5_GetTodayRankings_request_failed:{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
            // A failure still reaches the menu, with false and a fresh empty list, so the menu
            // always receives a non-null list.
            MenuObject.Instance.On_Fight5_GetRankings_request_succeed(false, new vectorFight5_RankingsList());
        }
        /// <summary>
        /// Same path as the today handler; only the log text differs.
        /// </summary>
        public void On_Fight5_GetWorldRankings_request_succeed(vectorFight5_RankingsList TodayRankingsList)
        {
            LogManager.Log_Debug(string.Format("On_Fight5_GetWorldRankings_request_succeed:{0}", TodayRankingsList.Count));
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_Fight5_GetRankings_request_succeed(true, TodayRankingsList);
        }
        public void On_Fight5_GetWorldRankings_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_Fight5_GetWorldRankings_request_failed:{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
            MenuObject.Instance.On_Fight5_GetRankings_request_succeed(false, new vectorFight5_RankingsList());
        }

        /// <summary>
        /// Unlike the purchase handlers, this reads Fight5Data without a null check, so that data
        /// must already be loaded.
        /// </summary>
        public void On_Fight5_FightWin(int Round, int BeforeScore, int NowScore)
        {
            LogManager.Log_Debug(string.Format("On_Fight5_FightWin,Round:{0},BeforeScore:{1},BeforeScore:{2}", Round, BeforeScore, NowScore));
            // CurrentRound is copied into BeforeRound before the lines below replace it; swapping
            // the order would store the new round twice. Example: with CurrentRound 3 and Round 4,
            // BeforeRound becomes 3 and CurrentRound becomes 4.
            PlayerInfomation.Instance.BeforeRound = PlayerInfomation.Instance.Fight5Data.CurrentRound;
            PlayerInfomation.Instance.BeforeRoundScore = BeforeScore;

            PlayerInfomation.Instance.Fight5Data.CurrentRoundScore = NowScore;

            PlayerInfomation.Instance.Fight5Data.CurrentRound = Round;

            // The per-round card state starts again at zero for the round just entered.
            PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardWhich = 0;
            PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardCount = 0;

            MenuObject.Instance.On_Fight5_FightResult(true);
        }
        /// <summary>
        /// Same bookkeeping as a win; only the flag passed to the menu differs.
        /// </summary>
        public void On_Fight5_FightLose(int Round, int BeforeScore, int NowScore)
        {
            LogManager.Log_Debug(string.Format("On_Fight5_FightLose,Round:{0},BeforeScore:{1},BeforeScore:{2}", Round, BeforeScore, NowScore));
            PlayerInfomation.Instance.BeforeRound = PlayerInfomation.Instance.Fight5Data.CurrentRound;
            PlayerInfomation.Instance.BeforeRoundScore = BeforeScore;
            PlayerInfomation.Instance.Fight5Data.CurrentRoundScore = NowScore;

            PlayerInfomation.Instance.Fight5Data.CurrentRound = Round;


            PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardWhich = 0;
            PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardCount = 0;

            MenuObject.Instance.On_Fight5_FightResult(false);
        }

        /// <summary>
        /// Fight5Data is read without a null check here as well, so it must be loaded.
        /// </summary>
        public void On_Fight5_RefreshRankings_request_succeed(int WorldRankings, int WorldScore, int TodayRankings, int TodayScore)
        {
            LogManager.Log_Debug(string.Format("On_Fight5_RefreshRankings_request_succeed,WorldRankings:{0},WorldScore:{1},TodayRankings:{2},TodayScore:{3}", WorldRankings, WorldScore, TodayRankings, TodayScore));
            PanelManagerCtrl.HideWait();
            // The localized text for code 0 serves as the confirmation message.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(new EServerErrorType(0)), null);

            // The previous today score is kept before it is overwritten. Example: TodayScore 120
            // refreshed to 150 leaves BeforeTodayScore at 120.
            PlayerInfomation.Instance.BeforeTodayScore = PlayerInfomation.Instance.Fight5Data.TodayScore;

            PlayerInfomation.Instance.Fight5Data.WorldRankings = WorldRankings;
            PlayerInfomation.Instance.Fight5Data.WorldScore = WorldScore;
            PlayerInfomation.Instance.Fight5Data.TodayScore = TodayScore;
            PlayerInfomation.Instance.Fight5Data.TodayRankings = TodayRankings;
            MenuObject.Instance.On_UpdateFight5RankInfo();
        }
        public void On_Fight5_RefreshRankings_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_Fight5_RefreshRankings_request_failed:{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
        }


        /// <summary>
        /// Stores the coin balance and the time window, then decides whether Fight5 data should be
        /// fetched now.
        /// </summary>
        public void On_Fight5_Time(uint StartTime, uint OverTime, uint ParzeStartTime, uint ParzeOverTime, int FightCoin)
        {
            LogManager.Log_Debug("On_Fight5_Time,ParzeStartTime" + ParzeStartTime + "ParzeOverTime" + ParzeOverTime + "OverTime:" + OverTime);
            PlayerInfomation.Instance.Fight5Money = FightCoin;
            PlayerInfomation.Instance.ParzeStartTime = ParzeStartTime;
            PlayerInfomation.Instance.ParzeOverTime = ParzeOverTime;
            PlayerInfomation.Instance.FiveBattleOverTime = OverTime;
            // Both bounds are exclusive, and OverTime plays no part. Example: with StartTime 1000
            // and ParzeOverTime 5000, a current time of 3000 sends the request, while 1000 or 5000
            // sends nothing.
            if (SyncTime.GetSystemTimeLong() > StartTime && SyncTime.GetSystemTimeLong() < ParzeOverTime)
            {
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.Fight5_Data_request());
            }
        }

        /// <summary>
        /// Overwrites the coin balance; no menu is told of the change.
        /// </summary>
        public void On_Fight5_Money_Update(int NowMoney)
        {
            LogManager.Log_Error("On_Fight5_Money_Update" + NowMoney);
            PlayerInfomation.Instance.Fight5Money = NowMoney;
        }



    }
}
