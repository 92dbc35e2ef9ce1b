/*
 * Checks the tables DataManager loads from the shipped files. Every collection-valued public
 * property must be non-empty, and ids that one table names must resolve in the table they point
 * to. Chosen rows then pin how cells are parsed: range columns into dictionaries, plus-separated
 * lists, PostParse cells and rows sharing a key.
 */
using System.Collections;
using System.Linq;
using Xunit;

public class DataTests
{
    [Fact]
    public void DataManagerLoadsEveryTableFromTheShippedFiles()
    {
        DataManager data = DataManager.Instance;
        // Reflection picks up every public property, so a newly added table is covered
        // automatically. Only values that are ICollection are counted; scalars such as
        // GameDataHash are skipped here.
        foreach (var prop in typeof(DataManager).GetProperties())
        {
            if (prop.GetValue(data) is ICollection table)
            {
                Assert.True(table.Count > 0, prop.Name + " is empty");
            }
        }
        // A hash of 0 means no data was hashed.
        Assert.NotEqual(0, data.GameDataHash);
        Assert.NotEmpty(data.LoadingTips[0]);
        Assert.Equal("Not enough gold.", data.Localization["ESET_Game_GoldNotEnough"]);
        Assert.Equal(10, GameEnum.BuyCardExpMoney[21001]);

        // the ids one table names exist in the table it points to
        Assert.All(data.MonsterData.Values, m => Assert.True(data.CardData.ContainsKey(m.CardID)));
        // Nested: each monster id of each wave's Monsters must be a MonsterData key.
        Assert.All(data.BattleWaveData.Values, w => Assert.All(w.Monsters.Values, m => Assert.True(data.MonsterData.ContainsKey(m))));
        // A shop entry needs both its goods and its cost goods in ItemData.
        Assert.All(data.ShopDetailData.Values, d => Assert.True(data.ItemData.ContainsKey(d.GoodsId) && data.ItemData.ContainsKey(d.CostGoodsId)));
        // An item of type 1 shares its Id with a card, while type 16 points to its card through
        // MergeId.
        Assert.All(data.ItemData.Values.Where(i => i.ItemType == 1), i => Assert.True(data.CardData.ContainsKey(i.Id)));
        Assert.All(data.ItemData.Values.Where(i => i.ItemType == 16), i => Assert.True(data.CardData.ContainsKey(i.MergeId)));
        // Skill slots holding 0 are empty and are skipped.
        Assert.All(data.CardData.Values, c => Assert.All(c.Skill.Where(s => s != 0), s => Assert.True(data.SkillData.ContainsKey(s))));
    }

    [Fact]
    public void ParseRowReadsRangesPlusListsAndPostParseCells()
    {
        DataManager data = DataManager.Instance;

        // [Parse(3, 6)] range into Dictionary<int, int>: empty (0) cells are left out
        SearchMaterialData search = data.SearchMaterialData[3001001];
        // The keys are sorted before comparing, because dictionary order is not a reliable order.
        Assert.Equal(new[] { 0, 1 }, search.MapList.Keys.OrderBy(k => k).ToArray());
        Assert.Equal(10101, search.MapList[0]);
        Assert.Equal(20101, search.MapList[1]);

        // a `+`-list and a plain cell read in PostParse
        MapswitchData dungeon = data.MapswitchData[40100];
        Assert.Equal(new[] { 1, 3, 5, 7 }, dungeon.Specifictime.ToArray());
        Assert.Equal(3, dungeon.AttackTime);

        // PostParse cells that join tables: open conditions, the monsters of the map's waves, fruit attributes
        LevelData level = data.LevelData[10103];
        Assert.Equal(10102, level.Opentype[1]);
        Assert.Equal(3, level.Opentype[2]);
        Assert.Equal(2, level.MonsterList[2102001][0]);
        Assert.Equal(10, data.ItemData[20001].Attributes[2]);
        // CardTool reads the same attribute as ItemData[20001].Attributes[2], returned as a float.
        Assert.Equal(10f, CardTool.GetDevilBloodSingleAddNum(20001));
    }

    [Fact]
    public void DuplicateKeyGoesThroughParseDuplicate()
    {
        StoryData plot = DataManager.Instance.StoryData[101010];
        // Three rows share key 101010. They are gathered into Lines in file order rather than the
        // last row overwriting the others.
        Assert.Equal(3, plot.Lines.Count);
        Assert.Equal(new[] { "Ares", "Luna", "Ares" }, plot.Lines.Select(l => l.Name).ToArray());
        Assert.Equal("Here they come.", plot.Lines[2].Text);
    }
}
