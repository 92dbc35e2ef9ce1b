/*
 * Feeds server messages straight into a SessionGameClient, created by reflection, through
 * ProtocolGame_ReceiveCallback.Parse. It then checks the fields of the shared PlayerInfomation and
 * the MenuObject event each message raises. Each test resets the player model and installs new
 * CS_Main and MenuObject instances before delivering, so earlier tests' values and subscribers are
 * replaced.
 */
using System;
using UnityEngine;
using Xunit;

// Server messages reach the game's own SessionGameClient through ProtocolGame_ReceiveCallback.Parse,
// fill PlayerInfomation and raise the MenuObject events the screens listen to.
public class PlayerModelTests
{
    static ProtocolGame_ICallbackReceiver NewSession()
    {
        Type session = typeof(PlayerInfomation).Assembly.GetType("ClientCSharp.Logic.SessionGameClient", true);
        // The true argument lets Activator use a non-public constructor; GetType with true throws
        // if the type is not found.
        return (ProtocolGame_ICallbackReceiver)Activator.CreateInstance(session, true);
    }

    static void Deliver(ProtocolGame_ICallbackReceiver session, int methodId, Action<ProtocolParser> writeBody)
    {
        ProtocolParser sent = new ProtocolParser();
        sent.WriteInt(methodId);
        writeBody(sent);
        // Unlike the comm module's wire form there is no 6-byte header: Parse starts at the method
        // id, and its result must be true.
        Assert.True(ProtocolGame_ReceiveCallback.Parse(session, new ProtocolParser(sent.ToArray())));
    }

    // the first scene's managers the callbacks reach: the event hub and the network host (not connected)
    static MenuObject NewMenuObject()
    {
        CS_Main.Instance = new GameObject("CS_Main").AddComponent<CS_Main>();
        MenuObject.Instance = new GameObject("MenuObject").AddComponent<MenuObject>();
        return MenuObject.Instance;
    }

    [Fact]
    public void LoginDetailsFillThePlayerAndRaiseLoginOK()
    {
        PlayerInfomation.Instance.Reset();
        bool raised = false;
        NewMenuObject().onUserLoginOK += () => raised = true;

        SAccountDetailInfo info = new SAccountDetailInfo();
        info.nickname = "Tester";
        info.level = 12;
        info.exp = 340;
        info.nextexp = 900;
        info.energy = 55;
        info.tutorial = 11;
        info.mission = 10103;
        info.pvpRank = 7;
        info.getEnergyNum = 2;
        info.elementPower = new SElementPowerInfo();
        // The nested objects get empty values so SAccountDetailInfo.Write has them to write.
        info.playerCompletedMissionData = new SCompletedMissionInfo();
        info.playerCompletedMissionData.CompletedMissionVec = new vectorInt();
        Deliver(NewSession(), ProtocolGame_METHOD.uMethodID_UpdateAccountDetailsInfo, p => SAccountDetailInfo.Write(p, info));

        PlayerInfomation player = PlayerInfomation.Instance;
        Assert.Equal("Tester", player.NickName);
        Assert.Equal(12, player.Level);
        Assert.Equal(340, player.EXP);
        Assert.Equal(900, player.NeedExp);
        Assert.Equal(55, player.Energy);
        Assert.Equal(11, player.TutorialState);
        Assert.Equal(10103, player.MissionState);
        Assert.Equal(7, player.PVPRank);
        // getEnergyNum lands in RecvHopeNum, so the 2 set above reads back there.
        Assert.Equal(2, player.RecvHopeNum);
        Assert.True(raised);
    }

    [Fact]
    public void MoneyUpdateSetsCoinAndGoldAndRaisesMoneyUpdate()
    {
        PlayerInfomation.Instance.Reset();
        int raised = 0;
        // Counted rather than flagged, so a second raise for one message would fail the test.
        NewMenuObject().onMoneyUpdate += () => raised++;

        SMoneyInfo money = new SMoneyInfo();
        money.coin = 12345;
        money.gold = 678;
        Deliver(NewSession(), ProtocolGame_METHOD.uMethodID_UpdateMoneyInfo, p => SMoneyInfo.Write(p, money));

        Assert.Equal(12345, PlayerInfomation.Instance.Coin);
        Assert.Equal(678, PlayerInfomation.Instance.Gold);
        Assert.Equal(1, raised);
    }
}
