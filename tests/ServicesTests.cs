/*
 * Tests LanguageManager, SoundManager, WorldEventManager, the UnityCommonMethod helpers,
 * UICameraAdjustor and DBGL. Language and sound files are written into the folder that
 * ResourceFolder builds from Global.LuaCodePath before the managers load them, and Wav builds the
 * minimal WAV bytes SoundManager has to parse. Tests that change shared state (the Java locale,
 * the screen size, showLog, event registrations) put it back in finally blocks. LayoutPanel gives
 * a fixed layout number, so the panel overload of InsertGamejectToParrent can be checked for
 * ordering.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Language, sound, the event hub and the helpers.
/// </summary>
public class ServicesTests : TestEnv
{
    /// <summary>
    /// Overrides only GetLayout; the number it returns decides where a new sibling is inserted.
    /// </summary>
    class LayoutPanel : PXPanelBase
    {
        readonly int _layout;

        public LayoutPanel(int layout)
        {
            _layout = layout;
        }

        protected override int GetLayout()
        {
            return _layout;
        }
    }

    static string ResourceFolder(string resType)
    {
        // The managers look for their files here: the interpreted Lua code path, then MainGame and
        // the resource type.
        return PXResourcePath.InterpretPath(Global.Instance.LuaCodePath) + "MainGame/" + resType + "/";
    }

    [Fact]
    public void LanguageFollowsThePhoneLocale()
    {
        // LanguageManager keeps what earlier loads gave it, so this run's Id is its own.
        string id = "msg" + Guid.NewGuid().ToString("N");
        // One file per language, each mapping the same id to "<lang> text", so the reply shows
        // which file was used.
        foreach (string lang in new[] { "cn", "en", "tw" })
        {
            FileHelper.WriteAllText(ResourceFolder("Language") + lang + ".txt", "[{\"Id\": \"" + id + "\", \"Value\": \"" + lang + " text\"}]");
        }
        // LanguageManager reads the locale from this Java field; the finally block restores it.
        string saved = com.example.demotest.RobotManager.localLanguage;
        try
        {
            SdkRobotManager.Instance.Init();
            LanguageManager languages = LanguageManager.Instance;
            languages.InitLanuageInfo(null);
            // zh-CN and zh-Hans-* give cn; zh-HK, zh-TW and zh-Hant-* give tw; zh-SG without a
            // script and any non-Chinese locale fall back to en.
            string[,] cases = { { "zh-CN", "cn" }, { "zh-Hans-SG", "cn" }, { "zh-HK", "tw" }, { "zh-TW", "tw" }, { "zh-Hant-MO", "tw" }, { "zh-SG", "en" }, { "fr-FR", "en" } };
            for (int i = 0; i < cases.GetLength(0); i++)
            {
                com.example.demotest.RobotManager.localLanguage = cases[i, 0];
                // CurLanguage is read again after each change of locale and follows it every time,
                // with no earlier value kept.
                Assert.Equal(cases[i, 1], languages.CurLanguage);
                Assert.Equal(cases[i, 1] + " text", languages.GetLanguageMsgById(id));
            }
            // An unknown id gives an empty string.
            Assert.Equal(string.Empty, languages.GetLanguageMsgById(id + "x"));
        }
        finally
        {
            com.example.demotest.RobotManager.localLanguage = saved;
        }
    }

    /// <summary>
    /// A mono 16-bit PCM WAV file of silence, with the given chunks between "fmt " and "data".
    /// </summary>
    static byte[] Wav(int samples, int rate, string between = "")
    {
        MemoryStream file = new MemoryStream();
        BinaryWriter w = new BinaryWriter(file);
        // The RIFF size is left at 0. The fmt chunk is 16 bytes long, with format 1 (PCM) and one
        // channel.
        w.Write(Encoding.ASCII.GetBytes("RIFF\0\0\0\0WAVEfmt \x10\0\0\0\x01\0\x01\0"));
        w.Write(rate);
        // Byte rate is rate * 2, since each mono sample takes two bytes.
        w.Write(rate * 2);
        // Block align 2 and 16 bits per sample; any extra chunks come right before the data chunk.
        w.Write(Encoding.ASCII.GetBytes("\x02\0\x10\0" + between + "data"));
        // The data size is in bytes, followed by that many zero bytes of silence.
        w.Write(samples * 2);
        w.Write(new byte[samples * 2]);
        return file.ToArray();
    }

    [Fact]
    public void ASoundsSamplesAreFoundPastOtherChunks()
    {
        // A LIST chunk of declared size 5, plus the pad byte RIFF adds after an odd size, sits
        // before data; SoundManager has to step over it to find the 400 samples.
        FileHelper.WriteAllBytes(ResourceFolder("Sound") + "tune.wav", Wav(400, 8000, "LIST\x05\0\0\0INFOx\0"));
        // Ten bytes are too short for a header, and PlaySound leaves the source silent.
        FileHelper.WriteAllBytes(ResourceFolder("Sound") + "short.wav", new byte[10]);
        // After AddComponent, the SoundManager object already has the AudioSource it plays on.
        AudioSource source = new GameObject("sound").AddComponent<SoundManager>().GetComponent<AudioSource>();
        SoundManager.Instance.PlaySound("short");
        Assert.False(source.isPlaying);
        SoundManager.Instance.PlaySound("tune");
        Assert.Equal(new[] { 400, 1, 8000 }, new[] { source.clip.samples, source.clip.channels, source.clip.frequency });
    }

    [Fact]
    public void SoundsPlayOnTheNextFreeSourceAndStop()
    {
        // 100 samples at 1000 Hz: a clip of 0.1 s.
        byte[] wav = Wav(100, 1000);
        FileHelper.WriteAllBytes(ResourceFolder("Sound") + "click.wav", wav);
        FileHelper.WriteAllBytes(ResourceFolder("Sound") + "beep.wav", wav);
        GameObject go = new GameObject("sound");
        // Kept inactive while the two extra sources are added, so when SoundManager's Awake runs
        // on activation all three sources exist.
        go.SetActive(false);
        go.AddComponent<SoundManager>();
        go.AddComponent<AudioSource>();
        go.AddComponent<AudioSource>();
        go.SetActive(true);
        AudioSource[] sources = go.GetComponents<AudioSource>();
        // The source that comes with SoundManager plus the two added here.
        Assert.Equal(3, sources.Length);
        SoundManager sound = SoundManager.Instance;

        sound.PlaySound("click");
        sound.PlaySound("beep", PXEnumGameType.MainGame);
        // Each PlaySound takes the next source that is not playing: click on 0, beep on 1, and the
        // looping click on 2.
        sound.PlaySound("click", PXEnumGameType.MainGame, true);
        // The clip is the same object AssetManager returns for that name, so repeated plays share
        // one load.
        Assert.Same(AssetManager.Instance.LoadObject<AudioClip>("click", PXEnumResType.Sound, PXEnumGameType.MainGame), sources[0].clip);
        Assert.Equal(0.1f, sources[0].clip.length, 4);
        Assert.Equal(new[] { "click", "beep", "click" }, Array.ConvertAll(sources, s => s.clip.name));
        Assert.Equal(new[] { false, false, true }, Array.ConvertAll(sources, s => s.loop));
        Assert.All(sources, s => Assert.True(s.isPlaying));

        // StopSound matches on the game type as well as the name; the cast value 1 does not match
        // beep's MainGame, so beep keeps playing.
        sound.StopSound("beep", (PXEnumGameType)1);
        Assert.True(sources[1].isPlaying);
        sound.StopSound("beep", PXEnumGameType.MainGame);
        Assert.Equal(new[] { true, false, true }, Array.ConvertAll(sources, s => s.isPlaying));
        // The freed source 1 is taken again.
        sound.PlaySound("beep");
        Assert.True(sources[1].isPlaying);

        // The looping source stops too.
        sound.StopAllSound();
        Assert.All(sources, s => Assert.False(s.isPlaying));
    }

    [Fact]
    public void EventsReachTheirHandlersUntilUnregistered()
    {
        WorldEventManager events = WorldEventManager.Instance;
        // A unique key keeps other registrations out of the counts; the finally block removes it.
        string key = "TEST_" + Guid.NewGuid().ToString("N");
        List<object> first = new List<object>();
        List<object> second = new List<object>();
        PXEventCallBack toFirst = body => first.Add(body);
        PXEventCallBack toSecond = body => second.Add(body);
        try
        {
            events.RegisterEvent(key, toFirst);
            events.RegisterEvent(key, toSecond);
            Assert.True(events.HasRegister(key));
            PXEvent e = new PXEvent();
            // With no body the handlers receive null. A dispatch under another key reaches neither
            // list.
            events.Dispatch(key);
            events.Dispatch(key, e);
            events.Dispatch(key, (object)"text");
            events.Dispatch(key + "other");
            Assert.Equal(new object[] { null, e, "text" }, first);
            Assert.Equal(first, second);

            // Removing one handler leaves the other receiving.
            events.UnRegisterEvent(key, toFirst);
            events.Dispatch(key, (object)"later");
            Assert.Equal(3, first.Count);
            Assert.Equal("later", second[3]);

            events.RegisterEvent(key, toFirst);
            // Without a handler, UnRegisterEvent drops every handler for the key, so the dispatch
            // after it reaches nobody.
            events.UnRegisterEvent(key);
            events.Dispatch(key);
            Assert.Equal(3, first.Count);
            Assert.Equal(4, second.Count);
            Assert.False(events.HasRegister(key));
        }
        finally
        {
            // Runs even after a failed assert, so the key cannot outlive the test.
            events.UnRegisterEvent(key);
        }
    }

    [Fact]
    public void CommonMethodsParentFindAndConvert()
    {
        GameObject parent = new GameObject("parent");
        GameObject hidden = new GameObject("hidden");
        hidden.SetActive(false);
        hidden.transform.SetParent(parent.transform);
        // "UI" is Unity's built-in layer 5. The inactive child gets it too.
        UnityCommonMethod.SetGOWholeLayer(parent, "UI");
        Assert.Equal(new[] { 5, 5 }, new[] { parent.layer, hidden.layer });

        GameObject[] kids = new GameObject[4];
        for (int i = 0; i < kids.Length; i++)
        {
            kids[i] = new GameObject("kid" + i);
            // Grandkids start on the default layer 0.
            new GameObject("grandkid" + i).transform.SetParent(kids[i].transform);
            kids[i].transform.localPosition = new Vector3(1, 2, 3);
            kids[i].transform.localScale = new Vector3(2, 2, 2);
            kids[i].transform.localEulerAngles = new Vector3(0, 0, 90);
        }
        UnityCommonMethod.AddGamejectToParrent(kids[0], parent);
        UnityCommonMethod.AddGamejectToParrent(kids[1], parent, false);
        UnityCommonMethod.AddGamejectToParrent(kids[2], parent, true);
        // Index 1 puts kid3 right after hidden and ahead of the kids added earlier.
        UnityCommonMethod.InsertGamejectToParrent(kids[3], parent, 1);
        Assert.Equal(new[] { "hidden", "kid3", "kid0", "kid1", "kid2" }, Children(parent));
        Assert.All(kids, k => Assert.Equal(Vector3.zero, k.transform.localPosition));
        Assert.All(kids, k => Assert.Equal(Vector3.one, k.transform.localScale));
        Assert.All(kids, k => Assert.Equal(Vector3.zero, k.transform.localEulerAngles));
        // Reparenting resets position, scale and rotation in every case. Only the false flag
        // leaves the grandkid on layer 0, so omitting the flag acts like true, and the insert
        // moves the grandkid to layer 5 as well.
        Assert.Equal(new[] { 5, 0, 5, 5 }, Array.ConvertAll(kids, k => k.transform.GetChild(0).gameObject.layer));

        GameObject root = new GameObject("root");
        Dictionary<string, IPXPanel> panels = new Dictionary<string, IPXPanel>();
        foreach (int layout in new[] { 1, 5, 9 })
        {
            panels["p" + layout] = new LayoutPanel(layout);
            new GameObject("p" + layout).transform.SetParent(root.transform);
        }
        // The panel overload places the object by layout 5: after p5 and before p9, so an equal
        // layout stays ahead of it.
        UnityCommonMethod.InsertGamejectToParrent(new GameObject("new"), root, 5, panels);
        Assert.Equal(new[] { "p1", "p5", "new", "p9" }, Children(root));

        // The search reaches inactive children and grandchildren, and returns null when no name
        // matches.
        Assert.Same(hidden.transform, UnityCommonMethod.FindTransFromTree(parent.transform, "hidden"));
        Assert.Same(kids[3].transform.GetChild(0), UnityCommonMethod.FindTransFromTree(parent.transform, "grandkid3"));
        Assert.Null(UnityCommonMethod.FindTransFromTree(parent.transform, "none"));

        // Three corners span x 0 to 2 and y 0 to 1; the corner point itself counts as inside.
        Vector2[] corners = { new Vector2(0, 0), new Vector2(2, 0), new Vector2(2, 1) };
        Assert.True(UnityCommonMethod.IsContainInRect(corners, new Vector2(2, 1)));
        Assert.True(UnityCommonMethod.IsContainInRect(corners, new Vector2(1, 0.5f)));
        Assert.False(UnityCommonMethod.IsContainInRect(corners, new Vector2(1, 1.5f)));
        // An array of five points is rejected even for a point equal to each of them.
        Assert.False(UnityCommonMethod.IsContainInRect(new Vector2[5], Vector2.zero));

        // KeyCode is None = 0, Escape = 27: the index counts members, not values.
        Assert.Equal(KeyCode.Escape, UnityCommonMethod.GetEnumValue<KeyCode>(1));
        Assert.Equal(KeyCode.None, UnityCommonMethod.GetEnumValue<KeyCode>(27));
        Assert.Equal(KeyCode.Escape, UnityCommonMethod.GetEnumValue<KeyCode>("Escape"));
        Assert.Equal(KeyCode.None, UnityCommonMethod.GetEnumValue<KeyCode>("escape"));
        Assert.Equal((Enum)KeyCode.Escape, UnityCommonMethod.GetEnumValue(1, typeof(KeyCode)));
        // The Type-taking overloads return null where the generic ones give None, and name lookup
        // is case-sensitive in both.
        Assert.Null(UnityCommonMethod.GetEnumValue(2, typeof(KeyCode)));
        Assert.Equal((Enum)KeyCode.Escape, UnityCommonMethod.GetEnumValue("Escape", typeof(KeyCode)));
        Assert.Null(UnityCommonMethod.GetEnumValue("escape", typeof(KeyCode)));
        // Both slash and backslash split the path.
        Assert.Equal("c", UnityCommonMethod.GetLastFolderName("a\\b/c"));

        // A plain MonoBehaviour only hosts the coroutine.
        MonoBehaviour runner = new GameObject("runner").AddComponent<MonoBehaviour>();
        runner.StartCoroutine(UnityCommonMethod.DestroyWaitForSecond(kids[0], 0.1f));
        Frames.Update(4);
        Assert.True(kids[0] != null);
        Frames.Update(2);
        // Still there after four updates and gone after two more; Unity's == treats a destroyed
        // object as null.
        Assert.True(kids[0] == null);
        // The destroyed kid also leaves the parent's child list.
        Assert.Equal(new[] { "hidden", "kid3", "kid1", "kid2" }, Children(parent));
    }

    /// <summary>
    /// Child names in sibling order, the order that Insert and Add produce.
    /// </summary>
    static string[] Children(GameObject go)
    {
        string[] names = new string[go.transform.childCount];
        for (int i = 0; i < names.Length; i++)
        {
            names[i] = go.transform.GetChild(i).name;
        }
        return names;
    }

    [Fact]
    public void CameraAdjustorScalesCanvasesAndDebugLogFollowsShowLog()
    {
        int width = Screen.width;
        int height = Screen.height;
        // All three values are shared across tests and are put back in finally.
        bool showLog = DBGL.showLog;
        try
        {
            Screen.width = 1000;
            Screen.height = 1777;
            GameObject go = new GameObject("camera");
            // Kept inactive until UICanvas is set, so the adjustor's startup sees both scalers,
            // including one on another object.
            go.SetActive(false);
            UICameraAdjustor adjustor = go.AddComponent<UICameraAdjustor>();
            CanvasScaler[] scalers = { go.AddComponent<CanvasScaler>(), new GameObject("other").AddComponent<CanvasScaler>() };
            adjustor.UICanvas = new List<CanvasScaler>(scalers);
            go.SetActive(true);
            // Height / width 1.777 gives 1360 - (1.777 - 1.333) / 0.444 * 160 = 1200.
            Assert.All(scalers, s => Assert.Equal(1200f, s.referenceResolution.x, 2));
            // The height is fixed at 1360; only the width follows the screen ratio.
            Assert.All(scalers, s => Assert.Equal(1360f, s.referenceResolution.y));

            // log comes from TestEnv and collects "<kind>: <text>" lines; clearing it leaves only
            // this test's lines.
            log.Clear();
            DBGL.showLog = true;
            DBGL.Log("a");
            DBGL.Err("b");
            DBGL.War("c");
            DBGL.showLog = false;
            DBGL.Log("d");
            DBGL.Err("e");
            DBGL.War("f");
            DBGL.LogA("g");
            DBGL.ErrA("h");
            DBGL.WarA("i");
            // With showLog off, Log, Err and War print nothing, while the A variants always print.
            Assert.Equal(new[] { "Log: a", "Error: b", "Warning: c", "Log: g", "Error: h", "Warning: i" }, log);
        }
        finally
        {
            Screen.width = width;
            Screen.height = height;
            DBGL.showLog = showLog;
        }
    }
}
