//切换方式
public enum SwitchType
{
    /// <summary>
    /// Being the first member, None is the default value of any uninitialised SwitchType.
    /// </summary>
    None,
    Move,
    Fade,
}
