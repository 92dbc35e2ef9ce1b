namespace UnityEngine.SocialPlatforms
{
    // for internal use within native platform
    internal enum GPGACType
    {
        Type_Standard,
        Type_Incremental
    }

    // for internal use within the native platform
    internal enum GPGACState
    {
        State_Unlocked,
        State_Revealed,
        State_Hidden
    }
}
