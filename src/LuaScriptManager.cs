using System;
using System.Collections.Generic;
using SLua;

/// <summary>
/// Lua脚本管理: runs main.lua of the main game from the scripts the resource update downloaded,
/// with every binding registered; a require finds the other scripts of that folder.
/// </summary>
public class LuaScriptManager : PXSingleInstance<LuaScriptManager>
{
    /// <summary>
    /// The scripts that were run.
    /// </summary>
    public List<string> luaList = new List<string>();

    public Action CompleteCall;

    LuaState _luaState;

    public override void Init()
    {
        UnInit();
        string folder = PXResourcePath.InterpretPath(PXSingleInstance<Global>.Instance.TempLuaPath) + PXSingleInstance<Global>.Instance.MainGame + "/";
        _luaState = new LuaState();
        _luaState.Bind(typeof(LuaScriptManager).Assembly);
        _luaState.AddSearchPath(folder);
        luaList.Add(folder + "main.lua");
        _luaState.doFile(folder + "main.lua");
        if (CompleteCall != null)
        {
            CompleteCall();
        }
    }

    public override void UnInit()
    {
        if (_luaState != null)
        {
            _luaState.Dispose();
            _luaState = null;
        }
    }
}
