using SLua;

/// <summary>
/// 全局设置. Every URL points at the resource server of this machine; the paths go through
/// PXResourcePath.InterpretPath and lie under the app's data folder.
/// </summary>
[CustomLuaClass]
public class Global : PXSingleInstance<Global>
{
    public Global()
    {
        CurGame = MainGame;
    }

    public int ROBOT_TYPE_CURRENT = GlobalConfig.ROBOT_TYPE_C;
    public int APP_ID = 1;
    public int APP_TYPE_CURRENT = GlobalConfig.APP_TYPE_0;

    public string RobotSeries = "C";
    /// <summary>
    /// Where the app's upgrade dialog looks for a new version.
    /// </summary>
    public string VersionUpdate = "http://127.0.0.1:8765/app/version.json";
    /// <summary>
    /// {0} is RobotSeries, {1} the robot's firmware version.
    /// </summary>
    public string Stm32VersionJsonUrl = "http://127.0.0.1:8765/firmware/{0}/{1}.json";
    /// <summary>
    /// Firmware file names are appended to it.
    /// </summary>
    public string Stm32VersionUrl = "http://127.0.0.1:8765/firmware/";
    /// <summary>
    /// The downloaded resources other than Lua, and the version file.
    /// </summary>
    public string LuaCodePath = "{Path}Runtime/";
    public string ResourcesPath = "{Path}Resources/";
    /// <summary>
    /// The downloaded Lua scripts.
    /// </summary>
    public string TempLuaPath = "{LUA_PATH}";
    public string TempBinPath = "{Path}TempBin/";
    public string BuilderPath = "{Path}Builder/";
    /// <summary>
    /// The version file and every entry's addr are relative to it.
    /// </summary>
    public string ResourceUrl = "http://127.0.0.1:8765/";
    public string HttpUrl = "http://127.0.0.1:8765/api";

    public string CurGame { get; set; }

    public string Robot_Version
    {
        get { return "1.0.0"; }
    }

    public string ProgramBinFile
    {
        get { return "p.bin"; }
    }

    public string MainGame
    {
        get { return GetGameName(PXEnumGameType.MainGame); }
    }

    public string GetGameName(PXEnumGameType gameType)
    {
        return gameType.ToString();
    }
}
