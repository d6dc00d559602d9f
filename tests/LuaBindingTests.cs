/*
 * Tests create a fresh LuaState for each case with NewLua and drive the exported C# types through
 * Lua scripts. They then check both the Lua return values and the C# objects those scripts
 * changed. Lua numbers come back as doubles, so numeric asserts compare with double. Several tests
 * write to singletons or static fields shared by all tests, and they restore those values in
 * finally blocks or after asserting. Error cases check that the bindings reject wrong argument
 * types, read-only members and unmatched overloads with messages rather than by silently
 * converting.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using SLua;
using UnityEngine;
using Xunit;

/// <summary>
/// The bindings, used from Lua scripts.
/// </summary>
public class LuaBindingTests : TestEnv
{
    [Fact]
    public void GlobalFieldsAreReadAndWrittenFromLua()
    {
        using (LuaState lua = NewLua())
        {
            // Global() builds a separate instance, so other ~= g is true, and its RobotSeries
            // still shows the default 'C' after the singleton was set to 'K'.
            object ret = lua.doString(@"
                local g = Global.Instance
                g.RobotSeries = 'K'
                g.APP_ID = 7
                local other = Global()
                return g.MainGame .. ',' .. g.GetGameName(g, 0) .. ',' .. tostring(other ~= g) .. ',' .. other.RobotSeries");
            Assert.Equal("MainGame,MainGame,true,C", ret);
            Assert.Equal("K", Global.Instance.RobotSeries);
            Assert.Equal(7, Global.Instance.APP_ID);
            // MainGame can be read but not written from Lua; the write raises a Lua error that the
            // test catches.
            Exception e = Assert.ThrowsAny<Exception>(() => lua.doString("Global.Instance.MainGame = 'x'"));
            Assert.Contains("read-only", e.Message);
            // Global.Instance is shared by every test, so the values written by the script are put
            // back.
            Global.Instance.RobotSeries = "C";
            Global.Instance.APP_ID = 1;
        }
    }

    [Fact]
    public void GlobalConfigConstantsAreReadAndWrittenFromLua()
    {
        using (LuaState lua = NewLua())
        {
            foreach (FieldInfo f in typeof(GlobalConfig).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                // The cast assumes every public static field of GlobalConfig is an int.
                int value = (int)f.GetValue(null);
                Assert.Equal((double)value, lua.doString("return GlobalConfig." + f.Name));
                lua.doString("GlobalConfig." + f.Name + " = " + (value + 100));
                object written = f.GetValue(null);
                // The original value is restored before the assert, so a failure does not leave
                // the constant changed for other tests.
                f.SetValue(null, value);
                Assert.Equal(value + 100, written);
            }
            // Assigning a string to a numeric field is rejected rather than converted.
            Exception e = Assert.ThrowsAny<Exception>(() => lua.doString("GlobalConfig.UDP_CONTROL_PORT = 'x'"));
            Assert.Contains("number expected, got string", e.Message);
        }
    }

    [Fact]
    public void ResourcePathFunctionsAndStaticFieldsWorkFromLua()
    {
        // The static values are saved here and restored in finally, since the script writes them.
        string luaPath = PXResourcePath.LUA_PATH;
        string version = PXResourcePath.Version;
        bool debug = PXResourcePath.IsDebug;
        using (LuaState lua = NewLua())
        {
            try
            {
                object ret = lua.doString(@"
                    PXResourcePath.LUA_PATH = '{Path}Scripts'
                    PXResourcePath.Version = '2.0'
                    PXResourcePath.IsDebug = not PXResourcePath.IsDebug
                    local p = PXResourcePath
                    return table.concat({ p.InterpretPath('{LUA_PATH}/{Version}'), p.AssignVarValue('a{X}b', 'X', '1'),
                        p.LUA_PATH, p.Version, tostring(p.IsDebug), p.SourceServer, p.Path }, '|')");
                // InterpretPath resolves nested placeholders: {LUA_PATH} expands to
                // '{Path}Scripts', whose {Path} becomes persistentDataPath plus '/', and a
                // trailing '/' is added after {Version}.
                string path = Application.persistentDataPath + "/";
                // Lua's tostring writes booleans in lower case, hence the ToLower.
                Assert.Equal(string.Join("|", path + "Scripts/2.0/", "a1b", "{Path}Scripts", "2.0", (!debug).ToString().ToLower(),
                    Global.Instance.ResourceUrl, path), ret);
                Assert.Equal(new object[] { "{Path}Scripts", "2.0", !debug }, new object[] { PXResourcePath.LUA_PATH, PXResourcePath.Version, PXResourcePath.IsDebug });
                Assert.Contains("read-only", Assert.ThrowsAny<Exception>(() => lua.doString("PXResourcePath.SourceServer = 'x'")).Message);
                Assert.Contains("read-only", Assert.ThrowsAny<Exception>(() => lua.doString("PXResourcePath.Path = 'x'")).Message);
                Assert.Contains("boolean expected", Assert.ThrowsAny<Exception>(() => lua.doString("PXResourcePath.IsDebug = 1")).Message);
            }
            finally
            {
                PXResourcePath.LUA_PATH = luaPath;
                PXResourcePath.Version = version;
                PXResourcePath.IsDebug = debug;
            }
        }
    }

    [Fact]
    public void NetMessageIsMadeFilledAndReadFromLua()
    {
        using (LuaState lua = NewLua())
        {
            // Trace: bytes 5 and 6 give cmd1 = 7 and cmd2 = 9. Reading starts at index 11: 5, then
            // 1, 2 as big-endian 258, then 0, 0, 1, 0 as 256. Reset rewinds to 5. Assigning bs = {
            // 200 } and resetting makes the next byte 200, which leaves nothing to read.
            object ret = lua.doString(@"
                local m = NetMessage()
                m:ReadAll({ 0, 0, 0, 0, 0, 7, 9, 0, 0, 0, 0, 5, 1, 2, 0, 0, 1, 0, 99 })
                local r = { m.cmd1, m.cmd2, m:ReadByte(), m:ReadShort(), m:ReadInt32() }
                m:Reset()
                r[#r + 1] = m:ReadByte()
                m.cmd1, m.cmd2, m.bs = 3, 4, { 200 }
                m:Reset()
                r[#r + 1] = m.cmd1 .. ':' .. m.cmd2 .. ':' .. m:ReadByte()
                msg = m
                return table.concat(r, ',')");
            Assert.Equal("7,9,5,258,256,5,3:4:200", ret);
            // A Lua table of numbers assigned to bs becomes a byte[] on the C# side.
            Assert.Equal(new byte[] { 200 }, lua.doString("return msg.bs"));
            Assert.Contains("number expected", Assert.ThrowsAny<Exception>(() => lua.doString("msg.cmd1 = 'x'")).Message);
            Assert.Contains("byte array expected", Assert.ThrowsAny<Exception>(() => lua.doString("msg:ReadAll('x')")).Message);
            // The single byte of bs was read by the script, so one more read runs past the end.
            Assert.Contains("outside the bounds", Assert.ThrowsAny<Exception>(() => lua.doString("msg:ReadByte()")).Message);
        }
    }

    [Fact]
    public void PanelBaseIsMadeBoundShownMaskedAndRemovedFromLua()
    {
        GameObject go = new GameObject("named");
        using (LuaState lua = NewLua())
        {
            // The same name given to the constructor is the key under which UIManager._uiMap holds
            // the panel. A panel made without a name reports "PXPanelBase".
            LuaFunction bind = (LuaFunction)lua.doString(@"return function(go)
                p = PXPanelBase('named')
                p:Bind(go)
                p:Ready()
                p:Show()
                return table.concat({ PXPanelBase().PanelName, p.PanelName, p.Layout, tostring(p.Remove) }, ',')
            end");
            Assert.Equal("PXPanelBase,named,0,true", bind.call(go));
            PXPanelBase panel = Assert.IsType<PXPanelBase>(UIManager.Instance._uiMap["named"]);
            Assert.Same(go, panel.Source);
            // Bind parents the object under UIManager.Root.
            Assert.Same(UIManager.Root.transform, go.transform.parent);
            lua.doString("p:Hide()");
            Assert.False(go.activeSelf);
            // OpenMask adds the object's first child as a PXButton control named "mask".
            lua.doString("p:Show() mask = p:OpenMask()");
            Assert.True(go.activeSelf);
            Assert.Same(go.transform.GetChild(0).gameObject, Assert.IsType<PXButton>(panel.GetControl("mask")).Source);
            lua.doString("p:RemoveControl(mask)");
            Assert.Null(panel.GetControl("mask"));
            lua.doString("p:RemoveFromWindow()");
            Assert.False(UIManager.Instance._uiMap.ContainsKey("named"));
            Frames.Update();
            // RemoveFromWindow drops the map entry at once, but the GameObject is only destroyed
            // by the next frame; Unity's == then reports the destroyed object as null.
            Assert.True(go == null);
            // No constructor takes two strings, so the call fails.
            Assert.Contains("New object failed.", Assert.ThrowsAny<Exception>(() => lua.doString("PXPanelBase('a', 'b')")).Message);
            Assert.Contains("GameObject expected", Assert.ThrowsAny<Exception>(() => lua.doString("PXPanelBase():Bind('x')")).Message);
        }
    }

    [Fact]
    public void SingletonsAreReachedAndInitialisedFromLua()
    {
        // A C# handler is registered before the script runs; WorldEventManager's UnInit in the
        // loop removes it, which the assert at the end checks. finally unregisters it in case the
        // script fails first.
        WorldEventManager.Instance.RegisterEvent("LuaEvent-UnInit", body => { });
        using (LuaState lua = NewLua())
        {
            try
            {
                LuaTable t = (LuaTable)lua.doString(@"
                    local t = {}
                    for _, name in ipairs({ 'LanguageManager', 'SceneManager', 'TimerManager', 'WorldEventManager', 'Global' }) do
                        t[name] = _G[name].Instance
                        t[name]:Init()
                        t[name]:UnInit()
                    end
                    for _, name in ipairs({ 'HttpManager', 'SdkRobotManager', 'SoundManager', 'UdpManager' }) do
                        t[name] = _G[name].Instance
                    end
                    return t");
                Assert.Same(LanguageManager.Instance, t["LanguageManager"]);
                Assert.Same(SceneManager.Instance, t["SceneManager"]);
                Assert.Same(TimerManager.Instance, t["TimerManager"]);
                Assert.Same(WorldEventManager.Instance, t["WorldEventManager"]);
                Assert.Same(Global.Instance, t["Global"]);
                Assert.Same(HttpManager.Instance, t["HttpManager"]);
                Assert.Same(SdkRobotManager.Instance, t["SdkRobotManager"]);
                Assert.Same(SoundManager.Instance, t["SoundManager"]);
                Assert.Same(UdpManager.Instance, t["UdpManager"]);
                Assert.False(WorldEventManager.Instance.HasRegister("LuaEvent-UnInit"));
            }
            finally
            {
                WorldEventManager.Instance.UnRegisterEvent("LuaEvent-UnInit");
            }
        }
    }

    [Fact]
    public void SoundManagerPlaysAndStopsSoundsFromLua()
    {
        // The stub clip is copied under the name "beep" into the folder PlaySound reads from, and
        // the clip takes that file name.
        string folder = PXResourcePath.InterpretPath(Global.Instance.LuaCodePath) + "MainGame/Sound/";
        Directory.CreateDirectory(folder);
        File.Copy(RepoPath("stubs/res/MainGame/Sound/click.wav"), folder + "beep.wav");
        AudioSource source = SoundManager.Instance.GetComponent<AudioSource>();
        using (LuaState lua = NewLua())
        {
            lua.doString("s = SoundManager.Instance s:PlaySound('beep')");
            Assert.True(source.isPlaying);
            Assert.Equal("beep", source.clip.name);
            Assert.False(source.loop);
            lua.doString("s:StopSound('beep', 0)");
            Assert.False(source.isPlaying);
            lua.doString("s:PlaySound('beep', 0, true)");
            Assert.True(source.isPlaying && source.loop);
            lua.doString("s:StopAllSound()");
            Assert.False(source.isPlaying);
            lua.doString("s:PlaySound('beep', 0)");
            Assert.True(source.isPlaying && !source.loop);
            // PlaySound with no arguments matches no overload, and a string where the loop flag
            // goes is rejected.
            Assert.Contains("No matched override", Assert.ThrowsAny<Exception>(() => lua.doString("s:PlaySound()")).Message);
            Assert.Contains("boolean expected", Assert.ThrowsAny<Exception>(() => lua.doString("s:PlaySound('beep', 0, 'x')")).Message);
        }
    }

    [Fact]
    public void WorldEventsAreRegisteredDispatchedAndUnregisteredFromLua()
    {
        WorldEventManager events = WorldEventManager.Instance;
        PXEvent ev = new PXEvent();
        using (LuaState lua = NewLua())
        {
            try
            {
                // The handler stores body or false, so a dispatch with no body still fills its
                // position in got and the later indexes stay in order.
                LuaFunction dispatch = (LuaFunction)lua.doString(@"
                    got = {}
                    handler = function(body) got[#got + 1] = body or false end
                    WorldEventManager.Instance:RegisterEvent('LuaEvent', handler)
                    return function(...) WorldEventManager.Instance:Dispatch('LuaEvent', ...) end");
                dispatch.call();
                dispatch.call("text");
                dispatch.call(ev);
                events.Dispatch("LuaEvent", "from C#");
                // Dispatches from Lua and from C# reach the same handler, in the order they were
                // made.
                Assert.Equal("false,text,true,from C#", lua.doString("return table.concat({ tostring(got[1]), got[2], tostring(got[3] ~= nil), got[4] }, ',')"));
                // The PXEvent reaches Lua as the same object, not a copy.
                Assert.Same(ev, lua.doString("return got[3]"));
                lua.doString("WorldEventManager.Instance:UnRegisterEvent('LuaEvent', handler)");
                // Unregistering the one handler leaves no registration for the event.
                Assert.False(events.HasRegister("LuaEvent"));
                Assert.Contains("function expected", Assert.ThrowsAny<Exception>(() => lua.doString("WorldEventManager.Instance:RegisterEvent('LuaEvent', 1)")).Message);
                // Every string property of WorldEventManager must read the same from Lua as from
                // C#.
                foreach (PropertyInfo p in typeof(WorldEventManager).GetProperties().Where(p => p.PropertyType == typeof(string)))
                {
                    Assert.Equal(p.GetValue(events), lua.doString("return WorldEventManager.Instance." + p.Name));
                }
                lua.doString("WorldEventManager.Instance.NETERROR = 'NET'");
                Assert.Equal("NET", events.NETERROR);
            }
            finally
            {
                events.UnRegisterEvent("LuaEvent");
                // NETERROR is put back because the script changed it on the shared singleton.
                events.NETERROR = "NETERROR";
            }
        }
    }

    [Fact]
    public void AHandlerOfAClosedLuaStateFailsAsAnError()
    {
        // The state is disposed by hand, not with using, so that its handler stays registered
        // after the state closes.
        LuaState lua = NewLua();
        lua.doString("WorldEventManager.Instance:RegisterEvent('LuaEvent', function() end)");
        lua.Dispose();
        // Dispatching to that handler throws rather than skipping it.
        Assert.Throws<ObjectDisposedException>(() => WorldEventManager.Instance.Dispatch("LuaEvent"));
    }

    [Fact]
    public void SdkRobotManagerSendsCommandsAndStartsTheFirmwareCheckFromLua()
    {
        using (new StandInServer())
        using (LuaState lua = NewLua())
        {
            // stmVersion is set before StartCheckStm32Version, which uses it for the check.
            lua.doString(@"
                local r = SdkRobotManager.Instance
                r:Init()
                r:SendPackage(1, 164, { 2, 100 })
                local m = NetMessage()
                m.bs = { 7 }
                r:SendPackage(3, 4, m.bs)
                r.stmVersion = '1.2.10.255'
                checking = r:StartCheckStm32Version()");
            // The second packet shows that a byte array taken from a NetMessage passes through
            // unchanged, as 07.
            Assert.Equal(new[] { "Send(1, 1, 164, 02 64)", "Send(1, 3, 4, 07)" }, AndroidCalls.Where(c => c.StartsWith("Send(")));
            // The check finishes later, so RunUntil polls until ApkName is set.
            RunUntil(() => SdkRobotManager.Instance.ApkName != "", 5);
            Assert.Equal("C/1.2.11.0.bin", lua.doString("return checking and SdkRobotManager.Instance.ApkName"));
        }
    }

    [Fact]
    public void HttpManagerPostsAFormFromLuaAndTheCallbackGetsTheAnswer()
    {
        using (new StandInServer())
        using (LuaState lua = NewLua())
        {
            // The callback runs after the request completes, so the test polls the global got.
            lua.doString("HttpManager.Instance:Request('k', { a = 1 }, function(answer) got = answer end)");
            RunUntil(() => lua.doString("return got") != null, 5);
            // The answer carries the form field a, with the number 1 as the string "1".
            Assert.Equal("{\"code\": true, \"data\": {\"a\": \"1\"}}", lua.doString("return got"));
        }
    }

    [Fact]
    public void UdpManagerScansFromLua()
    {
        using (LuaState lua = NewLua())
        {
            // Both calls are forwarded to the Android log in order, and Scan returns an empty
            // string.
            Assert.Equal("", lua.doString("local u = UdpManager.Instance u:Send() return u:Scan(3)"));
            Assert.Equal(new[] { "Send()", "Scan(3)" }, AndroidCalls);
        }
    }

    [Fact]
    public void LanguageManagerLoadsTheFilesAndReadsATextInThePhonesLanguageFromLua()
    {
        // LanguageManager keeps what earlier loads gave it, so this run's Id is its own.
        string id = "LuaText" + Guid.NewGuid().ToString("N");
        // Each language file holds one entry with this run's Id, and its value names the language.
        foreach (string lang in new[] { "cn", "en", "tw" })
        {
            FileHelper.WriteAllText(PXResourcePath.InterpretPath(Global.Instance.LuaCodePath) + "MainGame/Language/" + lang + ".txt",
                "[{\"Id\": \"" + id + "\", \"Value\": \"" + lang + " text\"}]");
        }
        // localLanguage is static, so it is saved and restored in finally.
        string saved = com.example.demotest.RobotManager.localLanguage;
        // "zh-TW" selects "tw", which InitLanuageInfo then loads.
        com.example.demotest.RobotManager.localLanguage = "zh-TW";
        try
        {
            using (LuaState lua = NewLua())
            {
                Assert.Equal("tw:tw text", lua.doString(@"
                    SdkRobotManager.Instance:Init()
                    local m = LanguageManager.Instance
                    m:InitLanuageInfo({ 'tw' })
                    return m.CurLanguage .. ':' .. m:GetLanguageMsgById('" + id + "')"));
            }
        }
        finally
        {
            com.example.demotest.RobotManager.localLanguage = saved;
        }
    }

    [Fact]
    public void PXLuaPanelIsMadeBoundAndLockedFromLua()
    {
        GameObject go = new GameObject("dialog");
        // The child "title" is there for the script's title control.
        new GameObject("title").transform.SetParent(go.transform);
        using (LuaState lua = NewLua())
        {
            // Bind links the table to the panel, so t.title gets the panel as CurPanel, and Lock
            // calls the table's onLock once.
            LuaFunction make = (LuaFunction)lua.doString(@"return function(go)
                locked = 0
                t = { title = PXView(), onLock = function() locked = locked + 1 end }
                p = PXLuaPanel(t, 'dialog')
                p:Bind(go)
                p:Lock()
                return p.LuaTable == t and p.Remove and t.title.CurPanel == p
            end");
            Assert.Equal(true, make.call(go));
            // PXLuaPanel registers itself in UIManager._uiMap under the name "dialog", and Lua
            // hands back that same object.
            Assert.Same(UIManager.Instance._uiMap["dialog"], lua.doString("return p"));
            Assert.Equal(1.0, lua.doString("return locked"));
        }
    }

    [Fact]
    public void PXViewIsMadePlacedAndGivenControlsFromLua()
    {
        GameObject go = new GameObject("view");
        using (LuaState lua = NewLua())
        {
            // Position sets the local position with z left at 0, Rotation sets the z angle, and
            // SetVisible(false) deactivates the object.
            LuaFunction place = (LuaFunction)lua.doString(@"return function(go)
                local v = PXView('view')
                v.Source = go
                v:Position(3, 4)
                v:Rotation(90)
                v:SetVisible(false)
                local c = PXView('c')
                v:AddControl(c)
                return v:GetControl('c') == c and v.Name
            end");
            Assert.Equal("view", place.call(go));
            Assert.Equal(new Vector3(3, 4, 0), go.transform.localPosition);
            Assert.Equal(90, go.transform.localEulerAngles.z);
            Assert.False(go.activeSelf);
        }
    }

    [Fact]
    public void PXLuaItemCellIsMadeAndGivenATemplateFromLua()
    {
        using (LuaState lua = NewLua())
        {
            // Setting Template calls the table's onTemplate with the table as self and the new
            // value, so t.got becomes 'row'.
            Assert.Equal("row:row:cell", lua.doString(@"
                local t = { onTemplate = function(self, data) self.got = data end }
                local c = PXLuaItemCell(t, 'cell')
                c.Template = 'row'
                return t.got .. ':' .. c.Template .. ':' .. c.Name"));
        }
    }

    [Fact]
    public void UnityCommonMethodHelpersAreCalledFromLua()
    {
        GameObject parent = new GameObject("parent");
        GameObject child = new GameObject("child");
        using (LuaState lua = NewLua())
        {
            // The C# verbatim string passes 'a\\b/c' to Lua, which reads it as a\b/c; the result
            // 'c' shows that both separators split folders.
            LuaFunction call = (LuaFunction)lua.doString(@"return function(child, parent, tree)
                local u = UnityCommonMethod
                u.AddGamejectToParrent(child, parent, false)
                u.SetGOWholeLayer(parent, 5)
                return u.GetLastFolderName('a\\b/c') .. tostring(u.FindTransFromTree(tree, 'child') ~= nil)
            end");
            Assert.Equal("ctrue", call.call(child, parent, parent.transform));
            Assert.Same(parent.transform, child.transform.parent);
            // SetGOWholeLayer reached the child as well as the parent it was called on.
            Assert.Equal(5, child.layer);
        }
    }

    [Fact]
    public void LeanTweenTypeValuesAreReadFromLua()
    {
        using (LuaState lua = NewLua())
        {
            foreach (LeanTweenType v in Enum.GetValues(typeof(LeanTweenType)))
            {
                // Each enum value reads from Lua as its integer value, as a double.
                Assert.Equal((double)(int)v, lua.doString("return LeanTweenType." + v));
            }
        }
    }
}
