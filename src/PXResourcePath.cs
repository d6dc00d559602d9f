using UnityEngine;
using SLua;

/// <summary>
/// 资源路径: configured paths name variables in braces, {Path} the app's data folder, {LUA_PATH}
/// the folder of the Lua scripts and {Version} the resource version.
/// </summary>
[CustomLuaClass]
public class PXResourcePath
{
    public static string LUA_PATH { get; set; } = "{Path}Lua/";

    public static bool IsDebug { get; set; }

    public static string Version { get; set; } = "1.0.0";

    public static string SourceServer
    {
        get { return PXSingleInstance<Global>.Instance.ResourceUrl; }
    }

    public static string Path
    {
        get { return Application.persistentDataPath + "/"; }
    }

    /// <summary>
    /// The folder a configured path names, ending in a slash so that names can be appended.
    /// </summary>
    public static string InterpretPath(string path)
    {
        path = AssignVarValue(path, "LUA_PATH", LUA_PATH);
        path = AssignVarValue(path, "Path", Path);
        path = AssignVarValue(path, "Version", Version);
        return path.EndsWith("/") ? path : path + "/";
    }

    public static string AssignVarValue(string text, string name, string value)
    {
        return text.Replace("{" + name + "}", value);
    }
}
