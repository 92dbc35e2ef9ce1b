// Stand-in for the iRate rating prompt: accepted and dropped.
public static class iRate
{
    public static void Init() { }
}
