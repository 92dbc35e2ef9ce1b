/*
 * Unity-side driver for one battle. Awake creates a MainGame, subscribes to its events and calls
 * Init, which takes one of three paths: replay, online war, or a ready message to the server. For
 * the replay path, and for whichever On_StartPvE, On_StartBoss or On_StartPvP call follows, the
 * logic game is built and initMyTeam makes one AgentUnity view per agent in agentDict, keyed by
 * agent id, then sets battleReady. After StartGame, Update steps the logic at a fixed 30 Hz, but
 * only once the first command has arrived (or at once for replays) and while not paused. Event
 * handlers turn logic results into visuals, reward drops, wave tunnels and the end-of-battle
 * sequence.
 */
using System.Collections;
using System.Collections.Generic;
using LogicModule;
using UnityEngine;
using Random = UnityEngine.Random;

public class MainGameUnity : MonoBehaviour
{
    /// <summary>
    /// Fixed logic step in seconds. Update runs as many whole steps as the accumulated frame time
    /// covers. Example: with no remainder, a 0.05 s frame runs one step and keeps about 0.0167 s,
    /// so the next 0.05 s frame runs two.
    /// </summary>
    private const float logicFPS = 1.0f / 30.0f;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null outside this component's lifetime.
    /// </summary>
    public static MainGameUnity instance = null;

    public bool battleReady;

    public bool isReplay;
    public bool inPause;
    public Transform attackPosition;
    public Transform[] screenVFXPosition;
    [SerializeField] private GameCamera m_Camera;
    [SerializeField] private Transform m_TunnelPrefab;
    [SerializeField] private Light m_MainLight;
    [SerializeField] private Light m_SkillLight;
    public Dictionary<int, AgentUnity> agentDict = new Dictionary<int, AgentUnity>();
    public MainGame game;
    /// <summary>
    /// Set by on_GestureEnd to 0 for a successful gesture and 1 for a failed one; -1 until a
    /// gesture ends.
    /// </summary>
    private int m_GestureResult = -1;
    private Tunnel m_CurrentTunnel;
    private ElementBall m_CurrentBall;
    private bool m_InTurnStart;
    private bool m_StartSpecialAttack;
    /// <summary>
    /// Written by on_SpecialAttack and consumed by specialAttackCoroutine, which sets it back to
    /// null 2.5 s after the hits are shown.
    /// </summary>
    private List<HpDeltaInfo> m_SpecialAttackCachedInfo;
    /// <summary>
    /// Computed in On_StartPvE as the coin pool divided by the number of monsters; stays 0 for boss
    /// and PvP games.
    /// </summary>
    private int m_CoinPerMonster = 0;
    /// <summary>
    /// Winner passed to on_GameEnd; 0 takes the win branch in End and gameEndCoroutine.
    /// </summary>
    private int m_WinTeam = 0;
    /// <summary>
    /// Gates logic stepping in Update. It is set by the first on_Command, by StartGame in replays,
    /// or through WaveIniting.
    /// </summary>
    private bool m_FirstCommand = false;
    /// <summary>
    /// Frame time not yet consumed by whole logic steps; reset to 0 on each new wave.
    /// </summary>
    private float m_RemainTime;

    //部分奖励每个怪物掉落，部分到关卡结束后掉落
    private Dictionary<int, int> m_RewardList = new Dictionary<int, int>();
    /// <summary>
    /// Holder for the treasure chest model, created hidden in On_StartPvE and shown only in the PvE
    /// win sequence.
    /// </summary>
    private GameObject m_Chest;
    /// <summary>
    /// timeScale in effect before the first Pause, restored by Resume.
    /// </summary>
    private float m_CacheTimeScale = 1;

    public GameCamera MainCamera => m_Camera;
    public Tunnel CurrentTunnel => m_CurrentTunnel;

    public bool IsTutorial { get; set; }
    public bool WaitEnd { get; set; }

    /// <summary>
    /// Inverse view of m_FirstCommand: setting it true stops Update from stepping the logic until a
    /// command arrives.
    /// </summary>
    public bool WaveIniting
    {
        get { return !m_FirstCommand; }
        set { m_FirstCommand = !value; }
    }

    public bool isAuto { get; set; }

    /// <summary>
    /// Handlers are subscribed before Init so they are in place for whatever Init starts. The
    /// player's exp, needed exp and level are copied to their Prev fields before the battle begins.
    /// </summary>
    private void Awake()
    {
        instance = this;
        game = new MainGame();
        game.onTurnEnd += on_TurnEnd;
        game.onAgentMakeMove += on_AgentMove;
        game.onSpecialAttack += on_SpecialAttack;
        game.onGameEnd += on_GameEnd;
        game.onNewAgent += on_NewAgent;
        game.onHpInfo += on_HpInfo;
        game.onNewObject += on_NewObject;
        game.onCommandDo += on_Command;
        Init();
        PlayerInfomation.Instance.PrevExp = PlayerInfomation.Instance.EXP;
        PlayerInfomation.Instance.PrevNeedExp = PlayerInfomation.Instance.NeedExp;
        PlayerInfomation.Instance.PrevLevel = PlayerInfomation.Instance.Level;
    }

    /// <summary>
    /// Removes exactly the handlers Awake added and clears both static instances, so no stale game
    /// outlives the scene.
    /// </summary>
    private void OnDestroy()
    {
        if (game == null) return;
        game.onTurnEnd -= on_TurnEnd;
        game.onAgentMakeMove -= on_AgentMove;
        game.onSpecialAttack -= on_SpecialAttack;
        game.onGameEnd -= on_GameEnd;
        game.onNewAgent -= on_NewAgent;
        game.onHpInfo -= on_HpInfo;
        game.onNewObject -= on_NewObject;
        game.onCommandDo -= on_Command;

        MainGame.instance = null;
        game = null;
        instance = null;
    }


    private void Update()
    {
        if (m_FirstCommand && !inPause)
        {
            m_RemainTime += Time.deltaTime;
            // A loop rather than a single step, so a long frame catches up on every step it covers
            // and game speed does not depend on frame rate.
            while (m_RemainTime >= logicFPS)
            {
                m_RemainTime -= logicFPS;
                game.Update();
            }
        }
    }

    /// <summary>
    /// Replay path: loads the stored replay, builds a PvP game from the report's cards, clears
    /// ReplayFile so it is not replayed again, and builds views at once. Game type 12 with cards
    /// present hands control to the online war session. Otherwise the game gets a seed in 1..9999
    /// and the server is told the client is ready.
    /// </summary>
    public virtual void Init()
    {
        if (PlayerInfomation.Instance.ReplayFile != null)
        {
            isReplay = true;
            game.replay.LoadReplayByBase64(PlayerInfomation.Instance.ReplayFile.replayFile);
            game.CreatePVPGame(PlayerInfomation.Instance.ReplayFile.report.attackCards,
                PlayerInfomation.Instance.ReplayFile.report.defCards, false);
            PlayerInfomation.Instance.ReplayFile = null;

            //for replay
            initMyTeam();
        }
        else if (PlayerInfomation.Instance.GameType == 12 && ClientCSharp.Logic.SessionOnlineWarClient.SelfCards != null)
        {
            ClientCSharp.Logic.SessionOnlineWarClient.Start(this);
        }
        else
        {
            game.ResetRandomSeed(Random.Range(1, 10000));
            CS_Main.Instance.g_commModule.SendMessageByBattleProtocol(ProtocolBattle_SendRequest.ImReady());
        }
    }

    /// <summary>
    /// timeScale is cached only on the first call, so a second Pause(true) cannot store 0 as the
    /// value to restore. Pause(false) only sets inPause, which halts logic steps in Update without
    /// freezing animations.
    /// </summary>
    public void Pause(bool pauseTime)
    {
        if (!inPause)
        {
            m_CacheTimeScale = Time.timeScale;
            inPause = true;
        }

        if (pauseTime)
        {
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// Does nothing unless paused, so a stray Resume cannot overwrite timeScale with a stale cached
    /// value.
    /// </summary>
    public void Resume()
    {
        if (inPause)
        {
            Time.timeScale = m_CacheTimeScale;
            inPause = false;
        }
    }

    /// <summary>
    /// WaitEnd is set only for a non-tutorial PvE win. gameEndCoroutine then holds at the chest
    /// until WaitEnd is made false from outside.
    /// </summary>
    public void End()
    {
        Time.timeScale = 1;
        game.gameEnd = true;
        if (game.gameType == Config.eMapType.emPVE && m_WinTeam == 0 && !IsTutorial)
        {
            WaitEnd = true;
        }
        else
        {
            WaitEnd = false;
        }
    }

    /// <summary>
    /// Builds the reward pool before creating views. Coins live under key 99999. Fragment items are
    /// stored under their MergeId, currency ids strictly between eMin and eMax skip the item
    /// lookup, and repeated ids are summed.
    /// </summary>
    public void On_StartPvE(System.Collections.ArrayList mycard, SAgentInfo friendCard, int _mapID,
        vectorRewardItems rewardList)
    {
        game.StartRecord();
        game.CreatePVEGame(mycard, friendCard, _mapID);
        IsTutorial = _mapID == 10000;

        m_RewardList = new Dictionary<int, int>();
        //添加金币
        m_RewardList[99999] = 0;
        foreach (SRewardItem item in rewardList)
        {
            int itemid = item.itemID;
            if (!(itemid > ECurrencyItemID.eMin && itemid < ECurrencyItemID.eMax))
            {
                UseItemData data = DataManager.Instance.ItemData[itemid];
                if (data.ItemType == (int) Config.eItem_Type.ENUM_ITEM_FRAGMENT_CARD)
                {
                    itemid = data.MergeId;
                }
            }

            if (!m_RewardList.ContainsKey(itemid))
            {
                m_RewardList.Add(itemid, 0);
            }

            m_RewardList[itemid] += item.count;
        }

        // 计算每只怪能掉落的金币数
        int monsterWaveId = DataManager.Instance.BattleData[_mapID].Waves[0];
        int monsterCount = 0;
        // Follows the wave chain from the map's first wave through NextWave until it reaches a
        // value of 0 or less, counting every monster.
        while (monsterWaveId > 0)
        {
            monsterCount += DataManager.Instance.BattleWaveData[monsterWaveId].Monsters.Count;
            monsterWaveId = DataManager.Instance.BattleWaveData[monsterWaveId].NextWave;
        }

        if (monsterCount > 0)
        {
            // Integer division. Example: 100 coins over 7 monsters gives 14 each; the 2 left over
            // stay in the pool and drop on the last wave.
            m_CoinPerMonster = m_RewardList[99999] / monsterCount;
        }

        initMyTeam();
        //奖励roll点表现创建
        m_Chest = new GameObject();
        // Server x 1000 becomes 10 units on client z (see clientPosition), so the chest sits 10
        // units back from the enemy base.
        m_Chest.transform.position = clientPosition(game.teams[1].baseAgent.position - new b2Vec2(1000, 0));
        m_Chest.transform.rotation = Quaternion.Euler(0, 105, 0);
        m_Chest.transform.localScale = Vector3.one * 3;
        m_Chest.SetActive(false);
        ResourceManager.LoadModel("GAM_TreasureChest01", m_Chest.transform);
    }

    /// <summary>
    /// Only the coin entry is reset; m_RewardList is not rebuilt here and m_CoinPerMonster keeps
    /// its value, which is 0 unless a PvE game set it.
    /// </summary>
    public void On_StartBoss(System.Collections.ArrayList mycard, SAgentInfo friendCard, int bossID, long bossStartHealth,
        EBossAttackType bossAttackType)
    {
        game.StartRecord();
        game.CreateBossGame(mycard, friendCard, bossID, bossStartHealth, bossAttackType.Get());
        m_RewardList[99999] = 0;

        initMyTeam();
    }

    public void On_StartPvP(System.Collections.ArrayList mycard, System.Collections.ArrayList opponent, bool isLostIsland)
    {
        game.StartRecord();
        game.CreatePVPGame(mycard, opponent, isLostIsland);
        initMyTeam();
    }

    /// <summary>
    /// Views are made for the player's agents, then the assistant under its own id, then the
    /// enemies. Dictionary.Add throws if two agents share an id. battleReady is set only after
    /// GameUI has initialised.
    /// </summary>
    private void initMyTeam()
    {
        int index = 0;
        foreach (var kp in game.teams[(int) Config.eCamp.emMy].agents)
        {
            AgentUnity unit = PlayerCreatorUnity.CreateAgent(kp.Value);
            index++;
            agentDict.Add(kp.Key, unit);
        }

        if (game.teams[(int) Config.eCamp.emMy].assistantAgent != null)
        {
            AgentUnity unit = PlayerCreatorUnity.CreateAgent(game.teams[(int) Config.eCamp.emMy].assistantAgent);
            agentDict.Add(unit.Agent.id, unit);
        }

        foreach (var kp in game.teams[(int) Config.eCamp.emEnemy].agents)
        {
            AgentUnity unit = PlayerCreatorUnity.CreateAgent(kp.Value);
            index++;
            agentDict.Add(kp.Key, unit);
        }

        GameUI.instance.Init();
        battleReady = true;
    }

    /// <summary>
    /// In replays logic stepping is enabled here, since there is no live first command to enable
    /// it.
    /// </summary>
    public void StartGame()
    {
        game.StartGame();
        GameUI.instance.UpdateAgentInfo();
        if (isReplay)
        {
            m_FirstCommand = true;
        }
    }

    private void setCurrentAgent(Agent _agent)
    {
    }

    /// <summary>
    /// Called per defeated monster. Drops one card if its cardId still has rewards left, plus the
    /// per-monster coins. When the enemy team is defeated on a wave whose NextWave is 0, the
    /// remaining coins and items all drop at this agent.
    /// </summary>
    public void GenDropItem(AgentUnity agent)
    {
        if (m_RewardList.ContainsKey(agent.Agent.cardId) && m_RewardList[agent.Agent.cardId] > 0)
        {
            m_RewardList[agent.Agent.cardId]--;
            GameUI.instance.Drop(agent, agent.Agent.cardId, 1);
        }

        if (m_CoinPerMonster > 0)
        {
            m_RewardList[99999] -= m_CoinPerMonster;
            GameUI.instance.Drop(agent, 99999, m_CoinPerMonster);
        }

        bool lastWave = false;
        if (game.teams[(int) Config.eCamp.emEnemy].IsDefeated &&
            DataManager.Instance.BattleWaveData[game.waveID].NextWave == 0)
        {
            lastWave = true;
        }

        if (lastWave)
        {
            if (m_RewardList[99999] > 0)
            {
                GameUI.instance.Drop(agent, 99999, m_RewardList[99999]);
                m_RewardList[99999] = 0;
            }

            // Iterates over a copy of the keys because the loop writes values back into the
            // dictionary.
            foreach (int key in new List<int>(m_RewardList.Keys))
            {
                if (m_RewardList[key] > 0)
                {
                    GameUI.instance.Drop(agent, key, m_RewardList[key]);
                    m_RewardList[key] = 0;
                }
            }
        }
    }

    private void on_FlickEnd(Vector3 _direction, AgentUnity _target, int _hitPower, int _speed)
    {
    }

    private void on_GestureEnd(bool result)
    {
        if (result)
        {
            m_GestureResult = 0;
        }
        else
        {
            m_GestureResult = 1;
        }
    }

    public Vector3 clientPosition(b2Vec2 _serverVector)
    {
        // Server y maps to client x and server x to client z, scaled by 1/100. Example: (1000,
        // 500) becomes (5, 0, 10) before the tunnel offset.
        Vector3 pos = new Vector3(_serverVector.y / 100, 0, _serverVector.x / 100);
        // 深坑：地图设计师可能会把第一个tunnel摆到其他位置
        if (m_CurrentTunnel)
        {
            pos += m_CurrentTunnel.transform.position;
        }

        return pos;
    }

    public void showSkillHighlight(AgentUnity _ag, int _skillID)
    {
        StartCoroutine(skillCoroutine(_ag, _skillID));
    }

    /// <summary>
    /// Switches off the main light and fades ambient light from grey back to its prior colour over
    /// 0.4 s of scaled time. At timeScale 0.7 that is about 0.57 s real. It ends by setting
    /// timeScale to 1, not to the value it replaced.
    /// </summary>
    IEnumerator skillCoroutine(AgentUnity _ag, int _skillID)
    {
        _ag.SetLayer(LayerMask.NameToLayer("VFX"));
        m_MainLight.enabled = false;
        Color curAmb = RenderSettings.ambientLight;
        _ag.SetLayer(LayerMask.NameToLayer("Agent"));
        VFXManager.Instance.Play(VFXManager.Instance.commonVFX[0], _ag);
        UISoundManager.instance.Play("SkillFlash");
        Time.timeScale = 0.7f;
        const float skillTime = 0.4f;
        float timer = skillTime;
        while (timer >= 0)
        {
            float p = timer / skillTime;
            RenderSettings.ambientLight = Color.Lerp(Color.grey, curAmb, p);
            timer -= Time.deltaTime;
            yield return null;
        }

        RenderSettings.ambientLight = curAmb;
        m_MainLight.enabled = true;
        Time.timeScale = 1f;
    }

    /// <summary>
    /// End runs before the coroutine so WaitEnd is already decided when the sequence starts.
    /// </summary>
    private void on_GameEnd(int winTeam)
    {
        Log.WriteLine("win team: " + winTeam);
        m_WinTeam = winTeam;
        End();
        StartCoroutine(gameEndCoroutine());
    }

    /// <summary>
    /// Replays report the result immediately and stop. For a win, the optional chest sequence runs,
    /// then surviving agents play their win animation. In PvE a story dialog may follow; otherwise,
    /// or after the dialog, onPlotEnd finishes the battle.
    /// </summary>
    private IEnumerator gameEndCoroutine()
    {
        SoundManager.Instance.StopMusic();
        if (isReplay)
        {
            MenuObject.Instance.On_MatchEnd((byte) m_WinTeam, 0, 0, 0, null);
            yield break;
        }

        if (m_WinTeam == 0)
        {
            if (WaitEnd)
            {
                m_Chest.SetActive(true);
                yield return new WaitForSeconds(1);
                GameUI.instance.ShowChest(m_Chest.transform.position);
                while (WaitEnd)
                {
                    yield return null;
                }

                m_Chest.transform.GetChild(0).animation.Play("GAM_TreasureChest01_Open_1");
                yield return new WaitForSeconds(1.5f);
                // One chest-get effect per unit of each non-currency reward, 0.1 s apart. Example:
                // 3 of an item give 3 effects over 0.3 s.
                foreach (var kp in m_RewardList)
                {
                    if (kp.Key > ECurrencyItemID.eMin && kp.Key < ECurrencyItemID.eMax)
                    {
                        continue;
                    }
                    int cnt = kp.Value;
                    while (cnt > 0)
                    {
                        GameUI.instance.ShowChestGet(m_Chest.transform.position);
                        yield return new WaitForSeconds(0.1f);
                        cnt--;
                    }
                }
            }

            yield return new WaitForSeconds(1);
            UISoundManager.instance.Play("Win");
            foreach (var kp in agentDict)
            {
                if (kp.Value.Agent.IsAlive)
                {
                    kp.Value.DoWin();
                }
            }

            yield return new WaitForSeconds(2);
        }

        if (game.gameType == Config.eMapType.emPVE)
        {
            // && binds tighter than ||, so maps up to 10003 check for a story even after a loss,
            // while other maps need a new map and a win.
            if (MapTool.IsNewMap(PlayerInfomation.Instance.MapID) && m_WinTeam == 0 ||
                PlayerInfomation.Instance.MapID <= 10003)
            {
                // Story key is map id times 10 plus 1. Example: map 10002 looks up 100021.
                if (DataManager.Instance.StoryData.ContainsKey(PlayerInfomation.Instance.MapID*10 + 1))
                {
                    PanelManagerCtrl.ShowDialog("Plot_Dlg");
                    PanelManagerCtrl.GetDialogComponent<Panel_Plot>("Plot_Dlg").LoadPlot(
                            PlayerInfomation.Instance.MapID*10 + 1);
                    PanelManagerCtrl.GetDialogComponent<Panel_Plot>("Plot_Dlg").onFinished += onPlotEnd;
                    yield break;
                }
            }
        }

        onPlotEnd(0);
        yield return null;
    }

    /// <summary>
    /// Map 10000 returns straight to the main menu without reporting. Otherwise the server receives
    /// the result, the replay data and the current time as whole seconds since 1970-01-01, and a
    /// wait panel is shown until it answers.
    /// </summary>
    private void onPlotEnd(int id)
    {
        if (PlayerInfomation.Instance.MapID == 10000)
        {
            UIManager.LoadScene("Menu_Main");
            return;
        }

        CS_Main.Instance.g_commModule.SendMessageByBattleProtocol(ProtocolBattle_SendRequest.FinishBattle(m_WinTeam, 0,
                 game.replay.GetReplayServerBase64(), (long) (SyncTime.GetSystemTime() - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Unspecified)).TotalSeconds,
			         false));

		PanelManagerCtrl.ShowWait(StringLoc.Loc("tWaiting"),-1);
    }

    /// <summary>
    /// The remainder is cleared so no leftover time steps the new wave early. Each new tunnel is
    /// placed one tunnel length ahead on z from the current one; the first is placed at the origin.
    /// </summary>
    protected void on_NewWave()
    {
        m_RemainTime = 0;
        Transform newTunnelObj = Instantiate(m_TunnelPrefab) as Transform;
        if (m_CurrentTunnel != null)
        {
            newTunnelObj.position = m_CurrentTunnel.transform.position + Vector3.forward * m_CurrentTunnel.length;
        }
        else
        {
            newTunnelObj.position = Vector3.zero;
        }

        Tunnel oldTunnel = m_CurrentTunnel;
        m_CurrentTunnel = newTunnelObj.GetComponent<Tunnel>();
        GameUI.instance.UpdateWave();
        StartCoroutine(newWaveCoroutine(oldTunnel));
    }


    /// <summary>
    /// After 1.5 s, if there was a previous tunnel, this object glides to the new tunnel start over
    /// 2 s. The old tunnel and the footstep sound object are then destroyed. After 0.5 s and any
    /// pause, the logic is stepped once.
    /// </summary>
    private IEnumerator newWaveCoroutine(Tunnel oldTunnel)
    {
        yield return new WaitForSeconds(1.5f);
        AudioSource fs = null;
        if (oldTunnel != null)
        {
            oldTunnel.BroadcastMessage("OnNewWaveStart", SendMessageOptions.DontRequireReceiver);
            fs = UISoundManager.instance.Play("Footsteps-01", true);
            UISoundManager.instance.Play("Gate-Open");
            float _time = Time.time;
            Vector3 _startPos = this.transform.position;
            while (Time.time < (_time + 2))
            {
                transform.position = Vector3.Lerp(_startPos, m_CurrentTunnel.startPosition.position, (Time.time - _time)/2);                
                yield return null;
            }
        }

        transform.position = m_CurrentTunnel.startPosition.position;
        if (oldTunnel != null)
        {
            Destroy(oldTunnel.gameObject);
        }

        if (fs != null)
        {
            Destroy(fs.gameObject);
        }

        m_CurrentTunnel.BroadcastMessage("OnNewWaveEnd", SendMessageOptions.DontRequireReceiver);

        yield return new WaitForSeconds(.5f);
        while (inPause)
        {
            yield return null;
        }

        int waveID = game.waveID;
        game.Update();
        // Waves with WaveType above 0 get an intro: the camera follows the enemy leader until its
        // AnimGroup loads and clips 5 and 8 have played, then stops following.
        if (waveID > 0 && DataManager.Instance.BattleWaveData[waveID].WaveType > 0)
        {
            UISoundManager.instance.Play("Stinger-Boss");
            SoundManager.Instance.PlayMusic("BossFight-Loop", true, 3);
            m_Camera.Follow(agentDict[game.teams[(int) Config.eCamp.emEnemy].leaderId].transform, new Vector3(0, 0, 0));
            agentDict[game.teams[(int)Config.eCamp.emEnemy].leaderId].OnBorn(true);
            while (agentDict[game.teams[(int) Config.eCamp.emEnemy].leaderId].AnimGroup == null)
            {
                yield return null;
            }
            yield return new WaitForSeconds(agentDict[game.teams[(int) Config.eCamp.emEnemy].leaderId].AnimGroup.clips[5].length);
            yield return new WaitForSeconds(agentDict[game.teams[(int) Config.eCamp.emEnemy].leaderId].AnimGroup.clips[8].length);
            m_Camera.Follow(null, Vector3.zero);
        }
    }

    /// <summary>
    /// The next logic step is deferred by one frame via turnEndCoroutine rather than run inside
    /// this event callback.
    /// </summary>
    private void on_TurnEnd()
    {
        GameUI.instance.UpdateAgentInfo();
        StartCoroutine(turnEndCoroutine());
    }

    private void on_NewAgent(Agent _ag)
    {
        AgentUnity _newAgent = PlayerCreatorUnity.CreateAgent(_ag);
        agentDict.Add(_ag.id, _newAgent);
    }

    /// <summary>
    /// Objects without an owner get no view, since the bullet VFX comes from the owner's skill
    /// data.
    /// </summary>
    private void on_NewObject(SkillObject _obj)
    {
        if (_obj.owner != null)
        {
            AgentUnity agSC = agentDict[_obj.owner.id];
            GameObject go = new GameObject();
            SkillObjectUnity obj = go.AddComponent<SkillObjectUnity>();
            obj.Set(_obj, agSC.GetSkillVFX(_obj.skill.skillId).bulletVFX);
        }
    }

    private IEnumerator turnEndCoroutine()
    {
        yield return null;		
        game.Update();
    }

    private void on_AgentMove(Agent _ag, Agent[] _target, int _attacktype, List<HpDeltaInfo> hpDeltaDict)
    {
    }

    /// <summary>
    /// Only caches the hit list; specialAttackCoroutine reads it later.
    /// </summary>
    private void on_SpecialAttack(int _type, List<HpDeltaInfo> hpDeltaInfo)
    {
        m_SpecialAttackCachedInfo = hpDeltaInfo;
    }
    
    /// <summary>
    /// After 0.5 s the camera shakes and the cached hits are shown. A hit leaving a view's ShowHp
    /// at 0 or less triggers its death, and only team 1 views leave agentDict. A second pass kills
    /// any view whose logic health is 0 or less.
    /// </summary>
    private IEnumerator specialAttackCoroutine(int _type, Agent _ag)
    {
        VFXManager.Instance.Play(VFXManager.Instance.specialAttackVFX[_type], agentDict[_ag.id]);
        UISoundManager.instance.Play("Gesture" + _type);

        yield return new WaitForSeconds(0.5f);
        m_Camera.Shake(1);
        if (m_SpecialAttackCachedInfo != null)
        {
            foreach (HpDeltaInfo info in m_SpecialAttackCachedInfo)
            {
                GameUI.instance.PrintHpText(info);
                if (info.value < 0)
                {
                    if (agentDict[info.agentId].ShowHp <= 0)
                    {
                        agentDict[info.agentId].OnDeath();
                        if (agentDict[info.agentId].Agent.teamId == 1)
                        {
                            agentDict.Remove(info.agentId);
                        }
                    }
                    else
                    {
                        agentDict[info.agentId].OnDamage();
                    }
                }
            }
        }

        // Iterates over a copy because dead team 1 agents are removed from agentDict inside the
        // loop.
        List<AgentUnity> enemyList = new List<AgentUnity>(agentDict.Values);
        foreach (AgentUnity enemy in enemyList)
        {
            if (enemy.Agent.health <= 0)
            {
                enemy.OnDeath();
                if (enemy.Agent.teamId == 1)
                {
                    agentDict.Remove(enemy.Agent.id);
                }
            }
        }

        GameUI.instance.UpdateAgentInfo();

        yield return new WaitForSeconds(2.5f);
        m_SpecialAttackCachedInfo = null;
    }


    /// <summary>
    /// Adds views for living enemies that have none yet, one every 0.5 s.
    /// </summary>
    private IEnumerator updateAgentCoroutine()
    {
        foreach (var kp in game.teams[(int) Config.eCamp.emEnemy].agents)
        {
            if (kp.Value.IsAlive && !agentDict.ContainsKey(kp.Key))
            {
                AgentUnity agent = PlayerCreatorUnity.CreateAgent(kp.Value);
                agentDict.Add(kp.Key, agent);
                yield return new WaitForSeconds(0.5f);
            }
        }
    }

    private void on_HpInfo(HpDeltaInfo info)
    {
        GameUI.instance.PrintHpText(info);
    }

    /// <summary>
    /// The first command of any kind starts logic stepping. For type 2 the skill id is cmd/1000
    /// (12003 gives 12). Impact VFX are then played on each target that has a view, using only the
    /// first matching skill entry.
    /// </summary>
    private void on_Command(int team,int cmd, int _type, Agent[] target)
    {
        if (!m_FirstCommand)
        {
            m_FirstCommand = true;
        }

        if (_type == 2)
        {
            foreach (VFXManager.SkillVFX vfx in VFXManager.Instance.skillVFX)
            {
                if (vfx.skillID == cmd/1000)
                {
                    foreach (Agent ag in target)
                    {
                        if (agentDict.ContainsKey(ag.id))
                        {
                            VFXManager.Instance.Play(vfx.impactVFX[0], agentDict[ag.id]);                            
                        }
                    }

                    break;
                }
            }
        }
    }

    public void OnGUITouchMove(float _Dis)
    {
        MainCamera.OnGUITouchMove(_Dis);
    }

    
}
