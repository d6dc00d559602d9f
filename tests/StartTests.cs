/*
 * Drives GameRoot through ExampleScene.Build and Frames as the engine would. The tests cover the
 * resource download from StandInServer into persistentDataPath, the Lua start and canvas scaling,
 * the back key, focus and pause, CheckResource's version comparison, and the two ways an update
 * stops. Entry and Versions build version.txt rows with Name, ver, len, md5, type and addr.
 * ResourceFolder builds a temporary server root that the calling test deletes. Downloads land
 * under Runtime/MainGame, except Lua files, which go to Lua/MainGame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// GameRoot's start as the engine runs it: the resource update, the Lua start, the frame
/// update and the back key, focus and pause.
/// </summary>
public class StartTests : TestEnv
{
    static string DataPath(string relative)
    {
        return Path.Combine(Application.persistentDataPath, relative);
    }

    static string Entry(string name, int ver, int len, string md5, string type, string addr)
    {
        // The numbers are written unquoted, the strings quoted, matching the keys of version.txt.
        return "{\"Name\": \"" + name + "\", \"ver\": " + ver + ", \"len\": " + len + ", \"md5\": \"" + md5
            + "\", \"type\": \"" + type + "\", \"addr\": \"" + addr + "\"}";
    }

    static PXDataObject Versions(params string[] entries)
    {
        return PXDataObjectHelper.Create("[" + string.Join(",", entries) + "]");
    }

    static List<string> Names(PXDataObject list)
    {
        List<string> names = new List<string>();
        foreach (PXDataObject child in list.TableValue)
        {
            names.Add(child["Name"].StringValue);
        }
        return names;
    }

    [Fact]
    public void StartDownloadsEveryResourceWithNoLocalCopy()
    {
        using (new StandInServer())
        {
            GameRoot game = ExampleScene.Build();
            // The image keeps a 1280:720 aspect at 1920 high, so it is about 3413.3 wide.
            Assert.Equal(1920f, game.imgRT.sizeDelta.y, 0.01);
            Assert.Equal(1280f * 1920f / 720f, game.imgRT.sizeDelta.x, 0.01);
            Assert.Equal(new Vector2(0.5f, 0.5f), game.imgRT.pivot);

            List<string> shown = new List<string>();
            // Samples the text and the fill once per frame until Lua init completes.
            RunUntil(() =>
            {
                shown.Add(game.loadingText.text + " " + game.loadingImage.fillAmount);
                return game.loadingText.text == "LuaInitComplete";
            }, 50);
            // Progress starts as the count "0/6" with a full bar, then shows percentages whose
            // fill matches: 50% with 0.5.
            Assert.Contains("0/6 1", shown);
            Assert.Contains("50% " + 0.5f, shown);
        }
        string res = RepoPath("stubs/res/MainGame/");
        Assert.Equal(File.ReadAllBytes(res + "main.lua"), File.ReadAllBytes(DataPath("Lua/MainGame/main.lua")));
        Assert.True(File.Exists(DataPath("Lua/MainGame/util.lua")));
        // Lua files go only to Lua/MainGame, not to Runtime.
        Assert.False(File.Exists(DataPath("Runtime/MainGame/main.lua")));
        foreach (string file in new[] { "Language/cn.txt", "Language/en.txt", "Language/tw.txt", "Sound/click.wav" })
        {
            Assert.Equal(File.ReadAllBytes(res + file), File.ReadAllBytes(DataPath("Runtime/MainGame/" + file)));
        }
        // The local version.txt ends up with the server's text, so the next start compares against
        // it.
        Assert.Equal(File.ReadAllText(res + "version.txt"), File.ReadAllText(DataPath("Runtime/MainGame/version.txt")));
    }

    [Fact]
    public void DownloadedMainScriptRunsThenLuaInitCompleteLogsInAndScales()
    {
        string versionUpdate = Global.Instance.VersionUpdate;
        // ShowUpgradeDialog receives this URL unchanged, as the assert below shows.
        Global.Instance.VersionUpdate = "http://127.0.0.1:1/app/test.json";
        Screen.width = 1000;
        Screen.height = 1555;
        try
        {
            using (new StandInServer())
            {
                GameRoot game = ExampleScene.Build();
                RunUntil(() => game.loadingText.text == "LuaInitComplete", 50);
                Assert.Contains("Log: MainGame started for robot type 1, app 1", log);
                Assert.Equal("LuaInitComplete", game.loadingText.text);
                // The loading panel is hidden once Lua init completes.
                Assert.False(game.loadGameObject.activeSelf);
                Assert.Contains("GotoUserLogin(YOUR_APP_ID, 1.0.0, YOUR_MOB_KEY, YOUR_MOB_SECRET)", AndroidCalls);
                Assert.Contains("ShowUpgradeDialog(http://127.0.0.1:1/app/test.json)", AndroidCalls);
                // height / width = 1.555, halfway between 4:3 and 16:9: 1360 - 80.
                Assert.Equal(1280f, game.UICanvas[0].referenceResolution.x, 0.5);
                Assert.Equal(1360f, game.UICanvas[0].referenceResolution.y);
            }
        }
        finally
        {
            Global.Instance.VersionUpdate = versionUpdate;
            // Put back to 1080 by 1920, the size the other tests build against.
            Screen.width = 1080;
            Screen.height = 1920;
        }
    }

    [Fact]
    public void EscapeDispatchesAndroidExitOnAndroidOnly()
    {
        WorldEventManager events = WorldEventManager.Instance;
        int exits = 0;
        PXEventCallBack onExit = body => exits++;
        events.RegisterEvent(events.ANDROIDEXIT, onExit);
        try
        {
            using (new StandInServer())
            {
                ExampleScene.Build();
                Frames.Update();
                // An update with no key pressed dispatches nothing.
                Assert.Equal(0, exits);
                Frames.Press(KeyCode.Escape);
                Frames.Update();
                Assert.Equal(1, exits);
                Frames.Update();
                // One press counts once; the next update without a press adds nothing.
                Assert.Equal(1, exits);
                Application.platform = RuntimePlatform.IPhonePlayer;
                Frames.Press(KeyCode.Escape);
                Frames.Update();
                // On another platform, Escape dispatches nothing.
                Assert.Equal(1, exits);
            }
        }
        finally
        {
            events.UnRegisterEvent(events.ANDROIDEXIT, onExit);
        }
    }

    [Fact]
    public void FirstFocusInitsTheSdkLaterOnesReconnectAndFocusAndPauseAreDispatched()
    {
        WorldEventManager events = WorldEventManager.Instance;
        int focus = 0;
        int pause = 0;
        PXEventCallBack onFocus = body => focus++;
        PXEventCallBack onPause = body => pause++;
        events.RegisterEvent(events.APPLICATIONONFOCUS, onFocus);
        events.RegisterEvent(events.APPLICATIONONPAUSE, onPause);
        try
        {
            ExampleScene.Build();
            Frames.Focus(true);
            // The first focus initialises the SDK and dispatches focus.
            Assert.Equal(new[] { "Init(com.unity3d.player.UnityPlayerActivity)" }, AndroidCalls);
            Assert.Equal(1, focus);
            Frames.Focus(false);
            // Losing focus dispatches the pause event, not focus.
            Assert.Equal(1, pause);
            Frames.Focus(true);
            // A later focus reconnects instead of calling Init again.
            Assert.Equal(new[] { "Init(com.unity3d.player.UnityPlayerActivity)", "ReConnect()" }, AndroidCalls);
            Assert.Equal(2, focus);
            Frames.Pause(true);
            Assert.Equal(2, pause);
            // Pause dispatches the pause event only.
            Assert.Equal(2, focus);
        }
        finally
        {
            events.UnRegisterEvent(events.APPLICATIONONFOCUS, onFocus);
            events.UnRegisterEvent(events.APPLICATIONONPAUSE, onPause);
        }
    }

    [Fact]
    public void CheckResourceKeepsOnlyNewAndChangedEntries()
    {
        GameRoot game = ExampleScene.Build();
        string folder = DataPath("Runtime/MainGame/");
        PXDataObject newPx = Versions(
            Entry("same", 2, 10, "aa", "txt", "MainGame/same"),
            Entry("older", 1, 10, "aa", "txt", "MainGame/older"),
            Entry("newer", 3, 10, "aa", "txt", "MainGame/newer"),
            Entry("len", 2, 11, "aa", "txt", "MainGame/len"),
            Entry("md5", 2, 10, "bb", "lua", "MainGame/md5"),
            Entry("added", 1, 10, "aa", "txt", "MainGame/added"));
        // With no local version.txt, the new list comes back as the same object.
        Assert.Same(newPx, game.CheckResource(folder, newPx));

        FileHelper.WriteAllText(folder + "version.txt", "[" + string.Join(",",
            Entry("same", 2, 10, "aa", "txt", "MainGame/same"),
            Entry("older", 2, 10, "aa", "txt", "MainGame/older"),
            Entry("newer", 2, 10, "aa", "txt", "MainGame/newer"),
            Entry("len", 2, 10, "aa", "txt", "MainGame/len"),
            Entry("md5", 2, 10, "aa", "lua", "MainGame/md5"),
            Entry("gone", 1, 10, "aa", "txt", "MainGame/gone")) + "]");
        // Kept: a higher ver, a different len or md5, and a name missing locally. Dropped: the
        // same or a lower ver. A name found only locally adds nothing.
        Assert.Equal(new[] { "newer", "len", "md5", "added" }, Names(game.CheckResource(folder, newPx)));
        // When nothing changed, the result is null rather than an empty list.
        Assert.Null(game.CheckResource(folder, Versions(Entry("same", 2, 10, "aa", "txt", "MainGame/same"))));
    }

    /// <summary>
    /// A folder for the stand-in server: MainGame/a.txt, MainGame/b.txt, x.txt and a version.txt
    /// listing the entries.
    /// </summary>
    static string ResourceFolder(params string[] entries)
    {
        // A fresh temporary folder per call.
        string root = Directory.CreateTempSubdirectory("robot-res-").FullName + "/";
        FileHelper.WriteAllText(root + "MainGame/a.txt", "a");
        FileHelper.WriteAllText(root + "MainGame/b.txt", "b");
        FileHelper.WriteAllText(root + "x.txt", "x");
        FileHelper.WriteAllText(root + "MainGame/version.txt", "[" + string.Join(",", entries) + "]");
        return root;
    }

    [Fact]
    public void AnAddrLeavingItsFolderStopsTheUpdate()
    {
        // The middle entry's addr climbs out of the folder.
        string root = ResourceFolder(
            Entry("a.txt", 1, 1, "", "txt", "MainGame/a.txt"),
            Entry("x.txt", 1, 1, "", "txt", "../x.txt"),
            Entry("b.txt", 1, 1, "", "txt", "MainGame/b.txt"));
        using (new StandInServer(root))
        {
            ExampleScene.Build();
            Frames.Update(10);
        }
        Assert.True(File.Exists(DataPath("Runtime/MainGame/a.txt")));
        Assert.False(File.Exists(DataPath("x.txt")));
        Assert.False(File.Exists(DataPath("Runtime/MainGame/b.txt")));
        // a.txt is saved, x.txt never lands outside the folder, b.txt after it is not fetched, and
        // version.txt is not written.
        Assert.False(File.Exists(DataPath("Runtime/MainGame/version.txt")));
        Directory.Delete(root, true);
    }

    [Fact]
    public void AFailedFetchShowsItsErrorOnLoadingText()
    {
        string root = ResourceFolder(
            Entry("a.txt", 1, 1, "", "txt", "MainGame/a.txt"),
            Entry("c.txt", 1, 1, "", "txt", "MainGame/c.txt"));
        using (StandInServer server = new StandInServer(root))
        {
            // With a wrong base URL the first fetch fails and nothing is created under Runtime.
            Global.Instance.ResourceUrl = server.Url + "missing/";
            GameRoot game = ExampleScene.Build();
            Frames.Update(10);
            // The loading text shows the HTTP status line.
            Assert.Equal("404 File not found", game.loadingText.text);
            Assert.False(Directory.Exists(DataPath("Runtime")));

            // Frames is reset before the second scene is built.
            Frames.Reset();
            Global.Instance.ResourceUrl = server.Url;
            game = ExampleScene.Build();
            Frames.Update(10);
            Assert.Equal("404 File not found", game.loadingText.text);
            Assert.True(File.Exists(DataPath("Runtime/MainGame/a.txt")));
            // a.txt is saved before c.txt fails, and version.txt is still not written.
            Assert.False(File.Exists(DataPath("Runtime/MainGame/version.txt")));
        }
        Directory.Delete(root, true);
    }
}
