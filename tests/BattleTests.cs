/*
 * Runs the battle logic headless, with no engine objects. Deck turns card ids into level-1 agent
 * infos, and RunToEnd hooks onGameEnd, starts the game and calls Update until gameEnd or the frame
 * limit. The setup order is seed, StartRecord, CreatePVEGame, control changes, then StartGame. The
 * tests cover an AI-only PvE win, a replay that must reproduce a live run, and a summon held back
 * until energy covers its cost.
 */
using System.Collections.Generic;
using System.Linq;
using LogicModule;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// Each id becomes one level-1 SAgentInfo; its property, skill and equipment collections are
    /// given as empty objects rather than left null.
    /// </summary>
    private static vectorAgentInfos Deck(params int[] cardIds)
    {
        vectorAgentInfos deck = new vectorAgentInfos();
        foreach (int id in cardIds)
        {
            SAgentInfo info = new SAgentInfo();
            info.cardID = id;
            info.level = 1;
            info.property = new vectorSItemAttributeInfos();
            info.skillInfoMap = new ItemSkillInfoMap();
            info.equipmentMap = new CardEquipMap();
            deck.Add(info);
        }
        return deck;
    }

    private static int RunToEnd(MainGame game)
    {
        int winner = -1;
        // The handler is attached before StartGame; winner stays -1 if the event never fires
        // before the loop stops at the frame limit.
        game.onGameEnd += w => winner = w;
        game.StartGame();
        // The frame-limit bound keeps the loop finite when no side is ever defeated, provided
        // Update advances frameId.
        while (!game.gameEnd && game.frameId <= game.timeLimit)
        {
            game.Update();
        }
        return winner;
    }

    // what is left on the field at the end
    private static string Outcome(MainGame game, int winner)
    {
        // Builds winner/frame/wave/ followed by cardId:health for every agent of every team, in
        // team order. Two runs match only if all of these agree.
        return winner + "/" + game.frameId + "/" + game.waveID + "/" + string.Join(",",
            game.teams.SelectMany(t => t.agents.Values).Select(a => a.cardId + ":" + a.health));
    }

    [Fact]
    public void PvEBattleRunByTheAIOnBothSidesEndsWithAWinner()
    {
        MainGame game = new MainGame();
        // A fixed seed makes the run repeatable, so exact asserts on the winner can hold.
        game.ResetRandomSeed(1234);
        game.StartRecord();
        game.CreatePVEGame(Deck(1001001, 1002001, 1003001), null, 10101);
        game.teams[0].ChangeControlType(ControlType.AI);

        int winner = RunToEnd(game);

        Assert.True(game.gameEnd);
        Assert.Equal(0, winner);
        // The battle must have reached a wave whose BattleWaveData entry has NextWave 0.
        Assert.Equal(0, DataManager.Instance.BattleWaveData[game.waveID].NextWave);
        Assert.True(game.teams[1].IsDefeated);
        // Strictly below the limit, so the end came from a defeat and not from running out of
        // frames.
        Assert.True(game.frameId < game.timeLimit);
    }

    [Fact]
    public void ReplayOfTheRecordedCommandsFromTheSameSeedEndsTheSameWay()
    {
        vectorAgentInfos deck = Deck(1001001, 1002001, 1003001, 1004001, 1006001);
        MainGame live = new MainGame();
        live.ResetRandomSeed(4321);
        live.StartRecord();
        live.CreatePVEGame(deck, null, 10103);
        // This loop is written out rather than using RunToEnd because commands are issued between
        // frames.
        int liveWinner = -1;
        live.onGameEnd += w => liveWinner = w;
        live.StartGame();
        while (!live.gameEnd && live.frameId <= live.timeLimit)
        {
            // the player taps a card now and then, then turns Auto on
            if (live.frameId % 45 == 10)
            {
                // Fires on frames 10, 55, 100 and so on, using the first command that CanUse
                // allows.
                CommandBase cmd = live.teams[0].commands.FirstOrDefault(c => c.CanUse());
                if (cmd != null)
                {
                    cmd.Do();
                }
            }
            if (live.frameId == 600)
            {
                // The switch to AI is recorded in the replay so the replayed game can repeat it at
                // the same frame.
                live.replay.recordTurnAI(0, true);
                live.teams[0].ChangeControlType(ControlType.AI);
            }
            live.Update();
        }
        string replayFile = live.replay.GetReplayServerBase64();

        MainGame replayed = new MainGame();
        // No ResetRandomSeed here: the rndSeed assert below checks that the seed comes from the
        // loaded replay.
        replayed.replay.LoadReplayByBase64(replayFile);
        // The same deck and map must be given again; the replay carries only what was recorded.
        replayed.CreatePVEGame(deck, null, 10103);
        int replayWinner = RunToEnd(replayed);

        Assert.True(live.gameEnd);
        Assert.Equal(4321, replayed.rndSeed);
        Assert.Equal(Outcome(live, liveWinner), Outcome(replayed, replayWinner));
    }

    [Fact]
    public void SummonWithTooLittleEnergyIsRefused()
    {
        MainGame game = new MainGame();
        game.CreatePVEGame(Deck(1005001), null, 10101);
        game.StartGame();
        Team team = game.teams[0];
        CommandBase summon = team.commands[0];
        // Subtracting the current energy leaves exactly 0.
        team.ChangeEnergy(-team.energy);

        Assert.False(summon.CanUse());
        team.ChangeControlType(ControlType.AI);
        // Even with the AI in control, no agent appears in any of these 60 frames.
        for (int i = 0; i < 60; i++)
        {
            game.Update();
            Assert.Equal(0, team.agentCount);
        }
        Assert.True(team.energy < summon.costEnergy);

        // one energy a turn: the AI's summon goes through once the cost is there
        for (int i = 0; i < 300 && team.agentCount == 0; i++)
        {
            // Stops as soon as one agent is on the field, or after 300 frames.
            game.Update();
        }
        Assert.Equal(1, team.agentCount);
        // agents also holds baseAgent, so it is filtered out to reach the summoned card.
        Assert.Equal(1005001, team.agents.Values.Single(a => a != team.baseAgent).cardId);
    }
}
