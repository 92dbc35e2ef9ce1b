/*
 * Holds every game configuration table as a lazily created singleton: the first read of Instance
 * builds empty table containers, then Init fills each one from a named text resource. Init also
 * groups cards by CardTool.CardRealID, equipment by ID / 1000 and battle waves by match ID into
 * lookup dictionaries. It then merges the hashes of the card, battle, monster, skill and equipment
 * tables into GameDataHash. UpdateData later overwrites card, battle, equipment, monster and skill
 * entries with prototypes from an SAllBattleData message.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.IO;

public class DataManager
{
    /// <summary>
    /// Stays null until Instance is first read, then holds the one shared DataManager.
    /// </summary>
    private static DataManager instance = null;
    public static DataManager Instance { 
        get
        {
            // The constructor creates the empty containers and hands Init to PatchManager. Init is
            // then called here once, so the tables are loaded before the instance is returned.
            if (instance == null)
            {
                instance = new DataManager();
                instance.Init();
            }
            return instance;
        }
    }
    // 卡牌数据
    public CommonDataDict<CardData> CardData { get; private set; }
    // 卡牌&配件系列ID数据
    public Dictionary<int, List<int>> CardBigIDData { get; private set; }
    // 战斗数据
    public CommonDataDict<BattleWaveData> BattleWaveData { get; private set; }
    /// <summary>
    /// Maps a match or combat ID to its BattleData, whose Waves list holds BattleWaveData keys.
    /// ParseBattleData fills it, and UpdateData rebuilds the lists per combat.
    /// </summary>
    public Dictionary<int, BattleData> BattleData { get; private set; }
    // 技能数据
    public CommonDataDict<SkillData> SkillData { get; private set; }
    // 装备数据
    public CommonDataDict<EquipmentData> EquipmentData { get; private set; }
    // 装备系列ID数据
    public Dictionary<int, List<int>> EquipmentBigIDData { get; set; }
    // 怪物数据
    public CommonDataDict<MonsterData> MonsterData { get; private set; }
    // 模型数据
    public CommonDataDict<ModelData> ModelData { get; private set; }
    // 登录提示数据
    public Dictionary<int, List<string>> LoadingTips { get; private set; }
    // 物品数据
    public DataSetDict<UseItemData> ItemData { get; set; }
    /// <summary>
    /// Filled from the basic sheet of the DevilFruit source, the same source whose attributevalue
    /// and ratio sheets feed DevilFruitMaxData and DevilFruitRateData.
    /// </summary>
    public DataSetDict<UseItemDataAttrib> ItemDataAttrib { get; private set; }
    // 关卡数据
    public DataSetDict<LevelData> LevelData { get; set; }
    // 技能领悟石数据
    public DataSetDict<EvoloveStoneData> EvoloveStoneData { get; set; }
    // 玩家等级数据
    public DataSetDict<PlayerLevelData> PlayerLevelData { get; private set; }
    // 在线奖励数据
    public DataSetDict<OnLineRewardData> OnLineRewardData { get; set; }
    // 累积签到
    public DataSetDict<DayRewardAccumulateData> DayRewardLJData { get; set; }
    // 升级奖励
    public DataSetDict<LevelupRewardData> LevelupRewardData { get; set; }
    // 连续签到奖励
    public DataSetDict<DayRewardContinuousData> DayRewardLXData { get; set; }
    //签到活动数据
    public DataSetDict<DayMissionData> DayMissionData { get; set; }
    // 解锁数据
    public DataSetDict<UnlockData> UnlockData { get; private set; }
    // 卡牌合成数据
    public DataSetDict<MergeData> CardMergeData { get; private set; }
    // 装备合成数据
    public DataSetDict<MergeData> EquipmentMergeData { get; private set; }
    // 成就数据
    public DataSetDict<AchievementData> AchivementData { get; private set; }
    // 剧情对话数据
    public DataSetDict<StoryData> StoryData { get; private set; }

    // 卡牌经验数据 key等级 value需要经验
    public DataSetDictInt ExpData { get; set; }
    // 星界图数据set
    public DataSetDict<MapswitchData> MapswitchData { get; private set; }
    // 物品搜索获得的内容
    public DataSetDict<SearchMaterialData> SearchMaterialData { get; set; }

    // 商店PVP
    public DataSetDict<ShopData> ShopPVPData { get; set; }
    // 商店BOSS
    public DataSetDict<ShopData> ShopBossData { get; set; }
    // 商店 无尽海域
    public DataSetDict<ShopData> ShopLostIslandData { get; set; }
    // 商店 主商店
    public DataSetDict<ShopDetailData> ShopDetailData { get; set; }
    // 商店 子商店
    public DataSetDict<ShopTypeData> ShopTypeData { get; set; }

    // VIP数据集
    public DataSetDict<VIPLevelData> VIPLevelData { get; set; }

    // 新VIP奖励数据集
    public DataSetDict<VIPnewVIPData> VIPnewVIPData { get; set; }

    /// <summary>
    /// 邮件数据集
    /// </summary>
    public DataSetDict<MailData> MailData { get; private set; }

    //转换货币设置
    public DataSetDict<ConversionNumChangeData> ConversionNumChangeData { get; set; }

    //试金石
    public DataSetDict<TouchstoneData> TouchstoneData { get; private set; }
    //Buff汇总
    public DataSetDict<BuffData> BuffData { get; private set; }

    // 充值道具数据集
    public DataSetDict<ChargeItemData> ChargeItemData { get; set; }

    // 战斗排名信息数据
    public DataSetDictInt MissionReward { get; private set; }

    // 远征数据
    public DataSetDict<ExpeditionData> ExpeditionData { get; set; }
    // 每日星星奖励
    public DataSetDictInt ExpeditionDayStar { get; set; }
    // 每周星星奖励
    public DataSetDictInt ExpeditionWeekStar { get; set; }

    // 新商店 充值
    public DataSetDict<ShopHomeData> ShopHomeVIP { get; set; }
    // 新商店 BOSS商店
    public DataSetDict<ShopHomeData> ShopHomeBoss { get; set; }
    // 新商店 无限海域
    public DataSetDict<ShopHomeData> ShopHomeLostisland { get; set; }
    // 新商店 PVP商店
    public DataSetDict<ShopHomeData> ShopHomePVP { get; set; }
    // 商店 活动
    public DataSetDict<ShopEventData> ShopEventData { get; set; }

    /// <summary>
    /// These three tables are read from the FightRound, OpenCard and SelectScore sheets of the
    /// Fight5 source.
    /// </summary>
    public DataSetDict<Fing5FightRoundData> Fing5FightRoundData { get; set; }
    public DataSetDict<Fing5OpenCardData> Fing5OpenCardData { get; set; }
    public DataSetDict<Fing5SelectScoreData> Fing5SelectScoreData { get; set; }
    //公会系统
    public DataSetDict<ClanData> ClanData { get; private set; }
    public DataSetDict<ClanDonateData> ClanDonateData { get; set; }
    public DataSetDict<GuildBoxRewardData> GuildBoxRewardData { get; private set; }

    public DataSetDict<CardSubData> CardSubData { get; set; }
    public DataSetDict<EquipmentSubData> EquipmentSubData { get; set; }
    /// <summary>
    /// Parsed from model_Client, separately from ModelData, which reads model.
    /// </summary>
    public DataSetDict<ModelClientData> ModelClientData { get; private set; }

    // 随机名字数据
    public RandomNameData rRandomNameData { get { return m_RandomNameData; } }
    // 多语言
    public Dictionary<string, string> LanguageLoc { get; private set; }
    public Dictionary<string, string> Localization { get; private set; }

    //装备升级花费数据
    public DataSetDict<EquipmentLevelupCostData> EquipmentLevelupCostData { get; private set; }

    public DataSetDict<RaidBossData> RaidBossData { get; private set; }
    public DataSetDict<LeaderboardData> LeaderboardData { get; set; }
    public DataSetDict<CardStarData> CardStarData { get; private set; }
    public DataSetDict<EquipmentStarData> EquipmentStarData { get; private set; }

    public DataSetDict<EquipmentCardData> EquipmentCardData { get; private set; }
    public DataSetDict<DevilFruitMaxData> DevilFruitMaxData { get; private set; }
    public DataSetDict<DevilFruitRateData> DevilFruitRateData { get; private set; }

    // 礼包数据
    public DataSetDict<GiftData> GiftData { get; set; }

    /// <summary>
    /// Built in Init by starting from the card table hash and merging in the battle, monster, skill
    /// and equipment hashes through CRC32.mergeCRC32.
    /// </summary>
    public int GameDataHash { get; private set; }
    /// <summary>
    /// Set equal to GameDataHash at the end of Init. No other table contributes to it here.
    /// </summary>
    public int AllDataHash { get; private set; }
    /// <summary>
    /// Rebuilt from names.Sheet1 in both the constructor and Init, and exposed through
    /// rRandomNameData.
    /// </summary>
    private RandomNameData m_RandomNameData;

	/// <summary>
	/// Creates every table container empty, so those properties are non-null before any parsing;
	/// Localization and LanguageLoc are not created here. It does not parse the tables itself,
	/// since the Instance getter calls Init right afterwards.
	/// </summary>
	private DataManager()
	{
        LoadingTips = new Dictionary<int, List<string>>();
        CardData = new CommonDataDict<CardData>();
        CardBigIDData = new Dictionary<int, List<int>>();
        BattleWaveData = new CommonDataDict<BattleWaveData>();
        BattleData = new Dictionary<int, BattleData>();
        MonsterData = new CommonDataDict<MonsterData>();
        SkillData = new CommonDataDict<SkillData>();
        EquipmentData = new CommonDataDict<EquipmentData>();
        EquipmentBigIDData = new Dictionary<int, List<int>>();
        ModelData = new CommonDataDict<ModelData>();
        DayMissionData = new DataSetDict<DayMissionData>();
        ItemData = new DataSetDict<UseItemData>();
        ItemDataAttrib = new DataSetDict<UseItemDataAttrib>();
        LevelData = new DataSetDict<LevelData>();
        EvoloveStoneData = new DataSetDict<EvoloveStoneData>();
        OnLineRewardData = new DataSetDict<OnLineRewardData>();
        DayRewardLJData = new DataSetDict<DayRewardAccumulateData>();
        LevelupRewardData = new DataSetDict<LevelupRewardData>();
        DayRewardLXData = new DataSetDict<DayRewardContinuousData>();
        UnlockData = new DataSetDict<UnlockData>();
        EquipmentMergeData = new DataSetDict<MergeData>();
        CardMergeData = new DataSetDict<MergeData>();
        AchivementData = new DataSetDict<AchievementData>();
        StoryData = new DataSetDict<StoryData>();
        ExpData = new DataSetDictInt();
        PlayerLevelData = new DataSetDict<PlayerLevelData>();
        SearchMaterialData = new DataSetDict<SearchMaterialData>();
        MapswitchData = new DataSetDict<MapswitchData>();

        ShopPVPData = new DataSetDict<ShopData>();
        ShopBossData = new DataSetDict<ShopData>();
        ShopLostIslandData = new DataSetDict<ShopData>();
        ShopTypeData = new DataSetDict<ShopTypeData>();
        ShopDetailData = new DataSetDict<ShopDetailData>();

        VIPLevelData = new DataSetDict<VIPLevelData>();
        VIPnewVIPData = new DataSetDict<VIPnewVIPData>();
        MailData = new DataSetDict<MailData>();

        ConversionNumChangeData = new DataSetDict<ConversionNumChangeData>();
        TouchstoneData = new DataSetDict<TouchstoneData>();
        BuffData = new DataSetDict<BuffData>();

        ChargeItemData = new DataSetDict<ChargeItemData>();

        MissionReward = new DataSetDictInt();

        ExpeditionData = new DataSetDict<ExpeditionData>();
        ExpeditionDayStar = new DataSetDictInt();
        ExpeditionWeekStar = new DataSetDictInt();

        ShopHomeVIP = new DataSetDict<ShopHomeData>();
        GiftData = new DataSetDict<GiftData>();
        ShopHomeBoss = new DataSetDict<ShopHomeData>();
        ShopHomeLostisland = new DataSetDict<ShopHomeData>();
        ShopHomePVP = new DataSetDict<ShopHomeData>();
        ShopEventData = new DataSetDict<ShopEventData>();

        Fing5FightRoundData = new DataSetDict<Fing5FightRoundData>();
        Fing5OpenCardData = new DataSetDict<Fing5OpenCardData>();
        Fing5SelectScoreData = new DataSetDict<Fing5SelectScoreData>();

        ClanData = new DataSetDict<ClanData>();
        ClanDonateData = new DataSetDict<ClanDonateData>();
        GuildBoxRewardData = new DataSetDict<GuildBoxRewardData>();

        CardSubData = new DataSetDict<CardSubData>();

        EquipmentSubData = new DataSetDict<EquipmentSubData>();

        ModelClientData = new DataSetDict<ModelClientData>();

        EquipmentLevelupCostData = new DataSetDict<EquipmentLevelupCostData>();

        RaidBossData = new DataSetDict<RaidBossData>();
        LeaderboardData = new DataSetDict<LeaderboardData>();

        CardStarData = new DataSetDict<CardStarData>();
        EquipmentStarData = new DataSetDict<EquipmentStarData>();

        EquipmentCardData = new DataSetDict<EquipmentCardData>();

        DevilFruitMaxData = new DataSetDict<DevilFruitMaxData>();
        DevilFruitRateData = new DataSetDict<DevilFruitRateData>();

        ParseRandomName();

        // Init is handed to PatchManager.AddPatchDoneDelegate. Because Init can therefore run more
        // than once, it clears the grouped dictionaries before rebuilding them.
        PatchManager.AddPatchDoneDelegate(Init);
    }
    /// <summary>
    /// Loads localization, loading tips and random names, then each table from its named resource,
    /// then the grouped lookups and the hashes. The order matters wherever a grouping pass reads a
    /// table: CardData, BattleWaveData and EquipmentData must be parsed before ParseCardData,
    /// ParseBattleData and ParseEquipmentData read them.
    /// </summary>
    private void Init()
    {
        //load all data
        ParseLocalization();
        ParseLoadingTip();
        ParseRandomName();

        // These are cleared because the grouping passes below only append. Without this, a second
        // Init would list each ID twice.
        CardBigIDData.Clear();
        EquipmentBigIDData.Clear();
        BattleData.Clear();

        // ParseData returns a hash code for the source, which is kept here for GameDataHash. Only
        // these five tables keep their return value; every later ParseData result is ignored.
        int cardHash = CardData.ParseData("card.General");
        ParseCardData();

        int battleHash = BattleWaveData.ParseData("battles.Basic");
        ParseBattleData();

        int monsterHash = MonsterData.ParseData("monster.Basic");

        int skillHash = SkillData.ParseData("skill.Basic");

        int equipHash = EquipmentData.ParseData("Equipment.basic");
        ParseEquipmentData();

        ModelData.ParseData("model");

        DayMissionData.ParseData("missions.Sheet1");

        ItemData.ParseData("Props.General");
        ItemDataAttrib.ParseData("DevilFruit.basic");

        LevelData.ParseData("maplist.basic");

        EvoloveStoneData.ParseData("Evolvestone.Sheet1");

        OnLineRewardData.ParseData("OnlineReward.reward");

        DayRewardLJData.ParseData("DayReward.Accumulate");
        LevelupRewardData.ParseData("levelupReward.reward");
        DayRewardLXData.ParseData("DayReward.Serial");

        UnlockData.ParseData("unlock.Basic");
        EquipmentMergeData.ParseData("Merge.Equitmentmerge");
        CardMergeData.ParseData("Merge.Cardmerge");

        AchivementData.ParseData("achievement.basic");

        StoryData.ParseData("story.Text");

        ExpData.ParseData("cardlevel.basic", 0, 1);

        MapswitchData.ParseData("mapswitch.Sheet1");

        PlayerLevelData.ParseData("playerlevel.level");

        SearchMaterialData.ParseData("searchmaterail.basic");

        // shop.PVP, shop.Raidboss and shop.LS are read again further down into the ShopHome
        // tables, that time as ShopHomeData rows instead of ShopData rows.
        ShopPVPData.ParseData("shop.PVP");
        ShopBossData.ParseData("shop.Raidboss");
        ShopLostIslandData.ParseData("shop.LS");
        ShopTypeData.ParseData("shop.Shop");
        ShopDetailData.ParseData("shop.shopDetail");

        VIPLevelData.ParseData("VIP.Level");
        VIPnewVIPData.ParseData("VIP.NewVip");
        MailData.ParseData("mail.Sheet1");

        ConversionNumChangeData.ParseData("conversionnum.change");
        TouchstoneData.ParseData("conversionnum.Touchstone");
        BuffData.ParseData("bufftype.Sheet1");

        ChargeItemData.ParseData("charge.android");

        MissionReward.ParseData("Expedition.mission", 0, 1);

        ExpeditionData.ParseData("Expedition.Reward");
        ExpeditionDayStar.ParseData("Expedition.Stardaliyreward", 1, 1);
        ExpeditionWeekStar.ParseData("Expedition.starweekreward", 1, 1);

        ShopHomeVIP.ParseData("shop.VIP");
        GiftData.ParseData("Gift.Sheet1");
        ShopHomeBoss.ParseData("shop.Raidboss");
        ShopHomeLostisland.ParseData("shop.LS");
        ShopHomePVP.ParseData("shop.PVP");
        ShopEventData.ParseData("shop.Event");

        Fing5FightRoundData.ParseData("Fight5.FightRound");
        Fing5OpenCardData.ParseData("Fight5.OpenCard");
        Fing5SelectScoreData.ParseData("Fight5.SelectScore");

        ClanData.ParseData("Guild.GuildLv");
        ClanDonateData.ParseData("Guild.Donate");
        GuildBoxRewardData.ParseData("Guild.BoxReward");

        CardSubData.ParseData("card.Appear");

        EquipmentSubData.ParseData("Equipmentevolve.Sheet1");

        ModelClientData.ParseData("model_Client");

        EquipmentLevelupCostData.ParseData("Equipmentevolve.levelup");

        RaidBossData.ParseData("Raid.RaidBoss");
        LeaderboardData.ParseData("Leaderboard.RaidBoss");

        CardStarData.ParseData("CardStar.cardstar");
        EquipmentStarData.ParseData("EquipmentStar.EquipmentStar");

        EquipmentCardData.ParseData("Equipmentcard.Sheet1");

        DevilFruitMaxData.ParseData("DevilFruit.attributevalue");
        DevilFruitRateData.ParseData("DevilFruit.ratio");

        #region get sum code

        // Starts from the card hash and folds in the other four hashes one by one, in a fixed
        // order.
        GameDataHash = cardHash;
        GameDataHash = CRC32.mergeCRC32(GameDataHash, battleHash);
        GameDataHash = CRC32.mergeCRC32(GameDataHash, monsterHash);
        GameDataHash = CRC32.mergeCRC32(GameDataHash, skillHash);
        GameDataHash = CRC32.mergeCRC32(GameDataHash, equipHash);

        AllDataHash = GameDataHash;

        LogManager.Log_Debug(" CardDataHash: " + cardHash.ToString("X") + 
            " BattleDataHash: " + battleHash.ToString("X") +
            " MonsterDataHash: " + monsterHash.ToString("X") +
            " SkillDataHash: " + skillHash.ToString("X"));

        Debug.Log("AllGameDataHash: " + GameDataHash.ToString("X") + " AllDataHash: " + AllDataHash.ToString("X"));
        #endregion

        GameEnum.LoadConfig();
        // Forces a garbage collection after all parsing, to reclaim the temporary strings and
        // arrays the loaders produced.
        System.GC.Collect();
    }
    /// <summary>
    /// Thin wrapper over ResourceManager.LoadText. hashCode is passed by ref, and the callers in
    /// this class do not use the value written back.
    /// </summary>
    private string[] LoadText(string name, ref int hashCode)
    {
        return ResourceManager.LoadText(name, ref hashCode);
    }

    /// <summary>
    /// Applies battle data received as SAllBattleData on top of the parsed tables. Cards, equipment
    /// and skills are updated in place through Set on the entry the indexer returns, so those IDs
    /// are expected to be loaded already. Monsters and battle waves are replaced with new objects.
    /// </summary>
    public void UpdateData(SAllBattleData allBattleData)
    {
        foreach (KeyValuePair<int, SCardPrototype> _data in allBattleData.cardDataMap)
        {
            CardData[_data.Key].Set(_data.Value);
        }
        // Records combat IDs already seen in this update, so each combat's Waves list is emptied
        // once, on its first wave, and then holds only waves from this update. Example: waves 501
        // and 502 that both carry CombatID 50 clear battle 50 once, which leaves [501, 502].
        // Battles absent from the update keep their parsed waves.
        HashSet<int> _clearedBattles = new HashSet<int>();
        foreach (KeyValuePair<int, SBattlesData> _data in allBattleData.battleDataMap)
        {
            //wave info
            if (!BattleData.ContainsKey(_data.Value.CombatID))
            {
                BattleData[_data.Value.CombatID] = new BattleData(_data.Value.CombatID);
            }
            if (_clearedBattles.Add(_data.Value.CombatID))
            {
                BattleData[_data.Value.CombatID].Waves.Clear();
            }
            BattleWaveData[_data.Key] = new BattleWaveData(_data.Value);
            BattleData[_data.Value.CombatID].Waves.Add(_data.Key);
        }

        foreach (KeyValuePair<int, SEquipmentPrototype> _data in allBattleData.equipDataMap)
        {
            EquipmentData[_data.Key].Set(_data.Value);
        }

        foreach (KeyValuePair<int, SMonsterPrototype> _data in allBattleData.monsterDataMap)
        {
            MonsterData[_data.Key] = new MonsterData(_data.Value);
        }

        foreach (KeyValuePair<int, SSkillPrototype> _data in allBattleData.skillDataMap)
        {
            SkillData[_data.Key].Set(_data.Value);
        }
    }

    /// <summary>
    /// Groups every CardData key under the ID that CardTool.CardRealID computes for that card,
    /// creating the list the first time an ID appears.
    /// </summary>
    private int ParseCardData()
    {
        int key = 0;
        foreach (KeyValuePair<int, CardData> _data in CardData)
        {
            int cardId = CardTool.CardRealID(_data.Value);
            if (CardBigIDData.ContainsKey(cardId))
            {
                var idList = CardBigIDData[cardId];
                idList.Add(_data.Key);
            }
            else
            {
                var idList = new List<int>();
                idList.Add(_data.Key);
                CardBigIDData.Add(cardId, idList);
            }
        }
        return key;
    }
    private int ParseBattleData()
    {
        int key = 0;
        // Each wave is appended to the BattleData for its MatchId, which is created on first use.
        // The order of Waves follows the enumeration order of BattleWaveData.
        foreach (KeyValuePair<int, BattleWaveData> _data in BattleWaveData)
        {
            if (!BattleData.ContainsKey(_data.Value.MatchId))
            {
                BattleData[_data.Value.MatchId] = new BattleData(_data.Value.MatchId);
            }
            BattleData[_data.Value.MatchId].Waves.Add(_data.Value.Id);
        }
        return key;
    }
    private int ParseEquipmentData()
    {
        int key = 0;
        foreach (KeyValuePair<int, EquipmentData> _item in EquipmentData)
        {
            // The series ID is the key divided by 1000 using integer division, so 12003 and 12999
            // both go under 12, while 13000 goes under 13.
            int id = _item.Key / 1000;
            if (EquipmentBigIDData.ContainsKey(id))
            {
                var idList = EquipmentBigIDData[id];
                idList.Add(_item.Key);
            }
            else
            {
                var idList = new List<int>();
                idList.Add(_item.Key);
                EquipmentBigIDData.Add(id, idList);
            }
        }
        return key;
    }

    #region about localization
    /// <summary>
    /// Prefers a patched Localization.txt under PatchManager.patchPath and otherwise falls back to
    /// the Localization TextAsset in Resources. Both sources are read into a string dictionary by
    /// ByteReader.ReadDictionary.
    /// </summary>
    private void ParseLocalization()
    {
        if (PatchManager.IsPatched("Localization.txt"))
        {
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(PatchManager.patchPath + "Localization.txt");
                string src = sr.ReadToEnd();
                // The file text is turned back into UTF-8 bytes because ByteReader is constructed
                // from a byte array here.
                byte[] data = System.Text.Encoding.UTF8.GetBytes(src);
                ByteReader br = new ByteReader(data);
                Localization = br.ReadDictionary();
            }
            catch (Exception e)
            {
                // On any read or parse failure only the stack trace is logged and the method
                // returns. Localization keeps whatever value it held before, which is null on the
                // first load.
                LogManager.Log_Error(e.StackTrace);
                return;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }
        else
        {
            TextAsset languageText = Resources.Load("Localization", typeof(TextAsset)) as TextAsset;
            ByteReader br = new ByteReader(languageText);
            Localization = br.ReadDictionary();
        }
    }
    /// <summary>
    /// Splits the lines of loadingTips into five buckets, numbered 0 to 4. A line equal to the next
    /// bucket number as text moves to that bucket and is not stored itself; every other line
    /// becomes a tip in the current bucket. Example: ["a", "1", "b", "c", "2", "d"] gives 0:[a],
    /// 1:[b, c], 2:[d].
    /// </summary>
    private void ParseLoadingTip()
    {
        int hashCode = 0;
        var data = LoadText("loadingTips", ref hashCode);
        LoadingTips.Clear();
        LoadingTips.Add(0, new List<string>());
        LoadingTips.Add(1, new List<string>());
        LoadingTips.Add(2, new List<string>());
        LoadingTips.Add(3, new List<string>());
        LoadingTips.Add(4, new List<string>());
        int count = 0;
        for (int i = 0; i < data.Length; i++)
        {
            // Markers must come in ascending order, so a "3" read while count is 1 is stored as an
            // ordinary tip. Only buckets up to 4 are created, so the file may contain markers up
            // to 4.
            if (data[i] == (count + 1).ToString())
            {
                count++;
                continue;
            }
            LoadingTips[count].Add(data[i]);
        }
    }
    #endregion

    #region random name
    /// <summary>
    /// Called from both the constructor and Init, so the names are loaded before and after any
    /// patch.
    /// </summary>
    private void ParseRandomName()
    {
        int hashCode = 0;
        var data = LoadText("names.Sheet1", ref hashCode);
        m_RandomNameData = new RandomNameData(data);
    }
    #endregion

    public void UpdateLevelData(IDSMapInfoDataMap mapInfoData)
    {
    }

    // 获取远征中最大的星星奖励条件 flag==true 每日奖励 flag==fasle 每周奖励
    public int GetExpeditionMaxStar(bool flag)
    {
        int ret = 0;
        Dictionary<int, int> StarDataMap = null;
        if (flag)
        { StarDataMap = ExpeditionDayStar; }
        else
        { StarDataMap = ExpeditionWeekStar; }

        // Returns the largest key in the chosen star table. An empty table, or one holding only
        // non-positive keys, gives 0.
        foreach (KeyValuePair<int, int> _data in StarDataMap)
        {
            int t = _data.Key;
            if (t > ret)
            {
                ret = t;
            }
        }
        return ret;
    }

}
