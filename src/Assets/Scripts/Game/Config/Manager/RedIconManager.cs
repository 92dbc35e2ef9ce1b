//红点样式
public enum RedIconType
{
    /// <summary>
    /// 升级
    /// </summary>
    Upgrade,

    /// <summary>
    /// 进化
    /// </summary>
    Evolve,

    /// <summary>
    /// 升星
    /// </summary>
    Star,

    Level = Upgrade,
}
