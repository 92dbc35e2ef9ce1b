using LogicModule;

public class Config
{
    // team index in MainGame.teams
    public enum eCamp
    {
        emMy = 0,
        emEnemy = 1,
    }

    // UseItemData.ItemType
    public enum eItem_Type
    {
        ENUM_ITEM_FRAGMENT_CARD = 16,
    }

    // compared with MainGame.gameType
    public static class eMapType
    {
        public const MainGame.EGameStyle emPVE = MainGame.EGameStyle.eGameStyle_PvE;
    }
}
