namespace LogicModule
{
    public enum ControlType
    {
        Player,//玩家可以操作
        AI  //AI操作
    }
}
