public static class LoggerHelper
{
    /// <summary>
    /// With always set, the warning is logged even while DBGL.showLog is off.
    /// </summary>
    public static void Warning(object msg, bool always)
    {
        if (always)
            DBGL.WarA(msg);
        else
            DBGL.War(msg);
    }
}
