using System;
using SLua;
using UnityEngine;
using Xunit;

/// <summary>
/// J16: the bindings, used from Lua scripts.
/// </summary>
public class LuaBindingTests : TestEnv
{
    [Fact]
    public void GlobalFieldsAreReadAndWrittenFromLua()
    {
        using (LuaState lua = NewLua())
        {
            object ret = lua.doString(@"
                local g = Global.Instance
                g.RobotSeries = 'K'
                g.APP_ID = 7
                local other = Global()
                return g.MainGame .. ',' .. g.GetGameName(g, 0) .. ',' .. tostring(other ~= g) .. ',' .. other.RobotSeries");
            Assert.Equal("MainGame,MainGame,true,C", ret);
            Assert.Equal("K", Global.Instance.RobotSeries);
            Assert.Equal(7, Global.Instance.APP_ID);
            Exception e = Assert.ThrowsAny<Exception>(() => lua.doString("Global.Instance.MainGame = 'x'"));
            Assert.Contains("read-only", e.Message);
            Global.Instance.RobotSeries = "C";
            Global.Instance.APP_ID = 1;
        }
    }
}
