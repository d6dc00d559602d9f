/*
 * Tests SdkRobotManager's link to the Java RobotManager class: connection callbacks, incoming UDP
 * frames, outgoing commands, the firmware check, download and send, plus HttpManager and
 * UdpManager. Each test gets the initialised singleton from Robot() and registers hub listeners
 * with Listen, so dispatches pile up in events and bodies in arrival order. It then compares the
 * strings recorded in AndroidCalls with the expected Java calls. The constructor snapshots the
 * global and Java static values that tests change, and Dispose unregisters every listener and
 * writes the snapshot back, so no test leaks state into the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SLua;
using UnityEngine;
using Xunit;
using Java = com.example.demotest.RobotManager;

/// <summary>
/// The robot link on Android, through SdkRobotManager and the Java stand-in.
/// </summary>
public class RobotTests : TestEnv
{
    /// <summary>
    /// Every registration in Listen and every removal in Dispose goes through this one singleton.
    /// Its key properties name the events.
    /// </summary>
    static WorldEventManager Hub
    {
        get { return WorldEventManager.Instance; }
    }

    /// <summary>
    /// events and bodies grow in lockstep: entry i of each is the key and the payload of one
    /// dispatch.
    /// </summary>
    readonly List<string> events = new List<string>();
    readonly List<object> bodies = new List<object>();
    /// <summary>
    /// Keeps the exact delegate instances that were registered, so Dispose can hand the same
    /// objects back to UnRegisterEvent.
    /// </summary>
    readonly List<KeyValuePair<string, PXEventCallBack>> handlers = new List<KeyValuePair<string, PXEventCallBack>>();
    readonly Global g = Global.Instance;
    /// <summary>
    /// Ten values whose positions match the indices 0 to 9 used in Dispose; adding a value means
    /// changing both places.
    /// </summary>
    readonly string[] saved;

    public RobotTests()
    {
        // xUnit builds a new instance for each test, so this snapshot is taken before every test
        // body runs.
        saved = new[] { g.ResourceUrl, g.HttpUrl, g.Stm32VersionJsonUrl, g.Stm32VersionUrl, g.RobotSeries, GameRoot.msgStr,
            Java.stm32Version, Java.localLanguage, Java.version, LanguageManager.Instance.RobotLanguage };
    }

    public override void Dispose()
    {
        foreach (KeyValuePair<string, PXEventCallBack> h in handlers)
        {
            Hub.UnRegisterEvent(h.Key, h.Value);
        }
        g.ResourceUrl = saved[0];
        g.HttpUrl = saved[1];
        g.Stm32VersionJsonUrl = saved[2];
        g.Stm32VersionUrl = saved[3];
        g.RobotSeries = saved[4];
        GameRoot.msgStr = saved[5];
        Java.stm32Version = saved[6];
        Java.localLanguage = saved[7];
        Java.version = saved[8];
        LanguageManager.Instance.RobotLanguage = saved[9];
        // canReturnAnswer is not part of the snapshot; it goes back to false, the value that
        // CommandsReachTheJavaSide sets to true.
        Java.canReturnAnswer = false;
        base.Dispose();
    }

    void Listen(params string[] keys)
    {
        foreach (string key in keys)
        {
            // C# gives each foreach iteration its own key, so every handler records the key it was
            // registered under.
            PXEventCallBack h = body => { events.Add(key); bodies.Add(body); };
            Hub.RegisterEvent(key, h);
            handlers.Add(new KeyValuePair<string, PXEventCallBack>(key, h));
        }
    }

    /// <summary>
    /// Every test except FirmwareVersionEdgeCases goes through here; that test calls the getters
    /// before Init to see their defaults.
    /// </summary>
    static SdkRobotManager Robot()
    {
        SdkRobotManager robot = SdkRobotManager.Instance;
        robot.Init();
        return robot;
    }

    /// <summary>
    /// A frame as BaseSDK.AddProtocol lays one out, in base64 as the native side hands it on.
    /// </summary>
    static string Frame(byte cmd1, byte cmd2, params byte[] payload)
    {
        // Adds 12 bytes of framing: 11 before the payload and a checksum byte after it.
        byte[] f = new byte[payload.Length + 12];
        f[0] = 0xAA;
        f[1] = 0x55;
        // Big-endian count of every byte after the first four. With a 7-byte payload the frame is
        // 19 bytes and the field is 00 0F.
        f[2] = (byte)((f.Length - 4) >> 8);
        f[3] = (byte)(f.Length - 4);
        f[4] = 1;
        f[5] = cmd1;
        f[6] = cmd2;
        // The payload starts at index 11, so bytes 7 to 10 stay zero.
        payload.CopyTo(f, 11);
        // The last byte ends up as the low 8 bits of the sum of all the others. Byte addition
        // wraps in the default unchecked context.
        for (int i = 0; i < f.Length - 1; i++)
        {
            f[f.Length - 1] += f[i];
        }
        return Convert.ToBase64String(f);
    }

    static int Sent()
    {
        // Counts StartSendFile records, so a wait can end as soon as a download hands its file to
        // Java.
        return AndroidCalls.FindAll(c => c.StartsWith("StartSendFile")).Count;
    }

    [Fact]
    public void ConnectionCallbacksSetVersionsAndLanguage()
    {
        // OnConnect reads the firmware version from this Java field. stmShowVersion writes each
        // part as two lowercase hex digits: 10 becomes 0a and 255 becomes ff.
        Java.stm32Version = "1.2.10.255";
        SdkRobotManager robot = Robot();
        Listen(Hub.ROBOTCONNECT, Hub.ROBOTDISCONNECT);
        robot.OnConnect("OnConnect,success");
        Assert.Equal(new[] { "1.2.10.255", "01.02.0a.ff" }, new[] { robot.stmVersion, robot.stmShowVersion });
        Assert.Equal(new[] { Hub.ROBOTCONNECT }, events);
        // A successful connect also sends the robot info; AndroidCalls[^1] is the last call
        // recorded.
        Assert.Equal("SendRobotInfo(1, )", AndroidCalls[^1]);
        // The fifth byte of the keep-alive payload sets the robot language: 0 gives cn and 2 gives
        // en.
        robot.OnConnect("OnKeeyLive," + Convert.ToBase64String(new byte[] { 0, 0, 0, 0, 0 }));
        Assert.Equal("cn", LanguageManager.Instance.RobotLanguage);
        robot.OnConnect("OnKeeyLive," + Convert.ToBase64String(new byte[] { 0, 0, 0, 0, 2 }));
        Assert.Equal("en", LanguageManager.Instance.RobotLanguage);
        // OnLanguage takes the index as text: "0" gives cn and "1" gives en.
        robot.OnLanguage("0");
        Assert.Equal("cn", LanguageManager.Instance.RobotLanguage);
        robot.OnLanguage("1");
        Assert.Equal("en", LanguageManager.Instance.RobotLanguage);
        robot.getBrainVersion("3.1");
        Assert.Equal("3.1", robot.softVersion);
        Java.stm32Version = "1.2.11.0";
        robot.GetStmVersion("1.2.11.0");
        // 11 becomes 0b and 0 becomes 00.
        Assert.Equal(new[] { "1.2.11.0", "01.02.0b.00" }, new[] { robot.stmVersion, robot.stmShowVersion });
        robot.OnConnect("OnConnect,disconnect");
        Assert.Equal(new[] { Hub.ROBOTCONNECT, Hub.ROBOTDISCONNECT }, events);
        // A disconnect dispatches its event and clears the language and both version strings.
        Assert.Equal(new[] { "", "", "" }, new[] { LanguageManager.Instance.RobotLanguage, robot.stmVersion, robot.stmShowVersion });
    }

    [Fact]
    public void UdpFrameIsDispatchedAsNetMessage()
    {
        SdkRobotManager robot = Robot();
        Listen(Hub.UDPMSGRECEIVE);
        // The payload holds one byte 7, the short 0x0102 and the int 0x00010003, which are read
        // back in that order.
        string frame = Frame(0xA4, 0x13, 7, 0x01, 0x02, 0x00, 0x01, 0x00, 0x03);
        robot.OnUdpMsg(frame);
        NetMessage m = Assert.IsType<NetMessage>(Assert.Single(bodies));
        Assert.Equal(new[] { 0xA4, 0x13 }, new[] { (int)m.cmd1, m.cmd2 });
        // bs holds only the payload, with no header and no checksum.
        Assert.Equal(new byte[] { 7, 1, 2, 0, 1, 0, 3 }, m.bs);
        Assert.Equal(7, m.ReadByte());
        Assert.Equal(0x0102, m.ReadShort());
        Assert.Equal(0x00010003, m.ReadInt32());
        // Reset rewinds reading to the first payload byte.
        m.Reset();
        Assert.Equal(7, m.ReadByte());
        byte[] sent = Convert.FromBase64String(frame);
        // The whole decoded frame, header and checksum included, is copied into readbuffer1 from
        // index 0. The range limits the check to the 19 bytes sent.
        Assert.Equal(sent, robot.readbuffer1[0..sent.Length]);
        // A failure message dispatches nothing: the event list still holds only the frame.
        robot.OnUdpMsg("OnUdpFail,timeout");
        Assert.Single(events);
    }

    [Fact]
    public void CommandsReachTheJavaSide()
    {
        Java.localLanguage = "zh-CN";
        Java.canReturnAnswer = true;
        Java.version = "2.3.4";
        // The asset is a real file, so LoadAsset returns its bytes as well as being recorded.
        string asset = Path.Combine(Application.persistentDataPath, "a.bin");
        File.WriteAllBytes(asset, new byte[] { 5, 6 });
        SdkRobotManager robot = Robot();
        robot.Scan();
        using (LuaState lua = NewLua())
        {
            // The Lua table's items go out as bytes 01 02 03, the same form as the byte[]
            // overload; the command bytes appear in decimal, so 0xA4 shows as 164.
            robot.SendPackage(0xA4, 0x13, (LuaTable)lua.doString("return {1,2,3}"));
        }
        robot.SendPackage(0xA4, 0x14, new byte[] { 4, 5 });
        robot.Send(new byte[] { 9, 8 });
        robot.SendFile(1, 4, "t.bin", "/tmp/p.bin");
        robot.Upgrade();
        Assert.Equal("zh-CN", robot.GetLocalLanguage());
        robot.Return();
        Assert.True(robot.CanReturn());
        Assert.Equal("/sdcard/bridelin/com.bridelin.learn.k0brain", robot.GetShareFilePath());
        Assert.Equal("2.3.4", robot.GetVersion());
        robot.EnterBackGround();
        robot.EnterForeGround();
        robot.CheckStmVersion();
        robot.LoginUserCentre();
        robot.GotoUserCentre();
        robot.UpdateRobotInfo();
        Assert.Equal(new byte[] { 5, 6 }, robot.LoadAsset(asset));

        GameObject go = new GameObject("GameRoot");
        // An inactive object keeps Unity from running GameRoot's Awake and Start; only the message
        // handlers run here.
        go.SetActive(false);
        GameRoot game = go.AddComponent<GameRoot>();
        game.Quit();
        go.SendMessage("LoginUseCentre", "");
        go.SendMessage("SetLoginStatus", "1");
        go.SendMessage("OnUdpMsg", "hello");
        int quits = 0;
        Action onQuit = () => quits++;
        // The handler is subscribed only around QuiteGame, so quits counts that call alone.
        Application.quitting += onQuit;
        go.SendMessage("QuiteGame", "");
        Application.quitting -= onQuit;

        // The login call appears twice, once from LoginUserCentre and once from the LoginUseCentre
        // message, each after a getVersion() that supplies 2.3.4.
        string login = "GotoUserLogin(YOUR_APP_ID, 2.3.4, YOUR_MOB_KEY, YOUR_MOB_SECRET)";
        // Quit produces the SendBytes of 20 bytes: three fixed bytes followed by the 17 zeros that
        // StringBuilder.Insert builds by repeating " 00".
        Assert.Equal(new[]
        {
            "Init(com.unity3d.player.UnityPlayerActivity)", "Scan(1, 0, 1.0.0)", "Send(1, 164, 19, 01 02 03)",
            "Send(1, 164, 20, 04 05)", "SendBytes(09 08)", "StartSendFile(1, 4, t.bin, /tmp/p.bin)",
            "ShowUpgradeDialog(" + g.VersionUpdate + ")", "getLocalLanguage()", "Return()", "canReturn()",
            "getVersion()", "CloseAllSocket()", "ReConnect()", "CheckStmVersion()", "getVersion()", login,
            "GotoUserCentre(YOUR_APP_ID, 1.0.0.0)", "SendRobotInfo(1, )", "LoadAsset(" + asset + ")",
            "SendBytes(45 4E 44" + new StringBuilder().Insert(0, " 00", 17) + ")", "getVersion()", login,
        }, AndroidCalls);
        Assert.Equal(1, robot.IsLogined);
        Assert.Equal("hello", GameRoot.msgStr);
        Assert.Equal(1, quits);
    }

    [Fact]
    public void FirmwareIsCheckedDownloadedAndSent()
    {
        SdkRobotManager robot = Robot();
        Listen(Hub.STM32UPGRADE, Hub.STM32UPGRADENEW, Hub.NETERROR, Hub.FILESENDSUCCESS, Hub.FILESENDFAIL, Hub.CLOSELOADING);
        // With no firmware version known yet, both checks return false.
        Assert.False(robot.StartCheckStm32Version());
        Assert.False(robot.StartCheckStm32Version2());
        string temp = Path.Combine(Application.persistentDataPath, "TempBin");
        byte[] firmware = File.ReadAllBytes(RepoPath("stubs/res/firmware/C/1.2.11.0.bin"));
        using (new StandInServer())
        {
            robot.GetStmVersion("1.2.10.255");
            Assert.True(robot.StartCheckStm32Version());
            RunUntil(() => events.Count > 0, 5);
            Assert.Equal(new[] { Hub.STM32UPGRADE }, events);
            Assert.Equal("C/1.2.11.0.bin", robot.ApkName);

            robot.StartDownLoadStm32();
            RunUntil(() => Sent() > 0, 5);
            // StartDownLoadStm32 saves to c.bin and sends it with 10 and 3; StartDownLoadBin saves
            // to p.bin and uses 1 and 4. Both pass an empty name.
            Assert.Equal("StartSendFile(10, 3, , " + Path.Combine(temp, "c.bin") + ")", AndroidCalls[^1]);
            Assert.Equal(firmware, File.ReadAllBytes(Path.Combine(temp, "c.bin")));
            robot.OnSendFile("Success");
            robot.StartDownLoadBin("C/1.2.11.0.bin");
            RunUntil(() => Sent() > 1, 5);
            Assert.Equal("StartSendFile(1, 4, , " + Path.Combine(temp, "p.bin") + ")", AndroidCalls[^1]);
            Assert.Equal(firmware, File.ReadAllBytes(Path.Combine(temp, "p.bin")));
            robot.OnSendFile("Success");
            robot.OnSendFile("Success");
            robot.OnSendFile("Failed to send");
            robot.OnSendFile("Error 3");
            // Three Success replies produce a single FILESENDSUCCESS, while each of the two other
            // replies produces a FILESENDFAIL.
            Assert.Equal(new[] { Hub.STM32UPGRADE, Hub.FILESENDSUCCESS, Hub.FILESENDFAIL, Hub.FILESENDFAIL }, events);

            // Clearing the list means the next assert covers only this round.
            events.Clear();
            robot.GetStmVersion("1.2.11.0");
            Assert.True(robot.StartCheckStm32Version2());
            RunUntil(() => events.Count > 0, 5);
            g.RobotSeries = "Z";
            Assert.True(robot.StartCheckStm32Version());
            Assert.True(robot.StartCheckStm32Version2());
            RunUntil(() => events.Count > 1, 5);
            Frames.Update(400);                                             // past the 8 s loading timeout
            // With series Z the two checks together add only NETERROR, and the timeout adds no
            // CLOSELOADING.
            Assert.Equal(new[] { Hub.STM32UPGRADENEW, Hub.NETERROR }, events);
        }
    }

    [Fact]
    public void HttpRequestPostsTheFormAndHandsOnTheReply()
    {
        byte[] reply = null;
        using (new StandInServer())
        {
            // The server echoes the posted fields as JSON under code true; the space in "x y"
            // comes back unchanged.
            HttpManager.Instance.Request("k", new Dictionary<string, string> { { "a", "1" }, { "b", "x y" } }, b => reply = b);
            RunUntil(() => reply != null, 5);
        }
        Assert.Equal("{\"code\": true, \"data\": {\"a\": \"1\", \"b\": \"x y\"}}", Encoding.UTF8.GetString(reply));
        reply = null;
        // With the server gone the callback still runs, but with an empty array rather than null.
        HttpManager.Instance.Request("k", new Dictionary<string, string> { { "a", "1" } }, b => reply = b);
        RunUntil(() => reply != null, 5);
        Assert.Empty(reply);
    }

    [Fact]
    public void UdpManagerReachesTheJavaSide()
    {
        UdpManager udp = UdpManager.Instance;
        // Each call returns an empty string and records one Java call. ScanTest is recorded as
        // Init with the activity name.
        Assert.Equal("", udp.Scan(3));
        Assert.Equal("", udp.ScanTest());
        Assert.Equal("", udp.Send());
        Assert.Equal(new[] { "Scan(3)", "Init(com.unity3d.player.UnityPlayerActivity)", "Send()" }, AndroidCalls);
    }

    [Fact]
    public void NetMessageReadsSignedBigEndianAndLongFramesFitTheBuffer()
    {
        SdkRobotManager robot = Robot();
        Listen(Hub.UDPMSGRECEIVE);
        byte[] payload = new byte[40];
        // FF FE reads as -2, 80 00 00 01 reads as int.MinValue + 1, and FF FF FF FF reads as -1,
        // so reads are big-endian and signed.
        new byte[] { 0xFF, 0xFE, 0x80, 0, 0, 1, 0xFF, 0xFF, 0xFF, 0xFF }.CopyTo(payload, 0);
        string frame = Frame(1, 2, payload);
        robot.OnUdpMsg(frame);
        NetMessage m = (NetMessage)bodies[0];
        Assert.Equal(-2, m.ReadShort());
        Assert.Equal(int.MinValue + 1, m.ReadInt32());
        Assert.Equal(-1, m.ReadInt32());
        // The frame is 52 bytes, and the whole readbuffer1 equals its first 40, so a longer frame
        // leaves only its start in the buffer.
        Assert.Equal(Convert.FromBase64String(frame)[0..40], robot.readbuffer1);
    }

    [Fact]
    public void FirmwareVersionEdgeCases()
    {
        SdkRobotManager robot = SdkRobotManager.Instance;
        Assert.Equal("", robot.getStm32Version());
        Assert.Equal("0.0.0.0", robot.GetVersion());
        Assert.Equal("en", robot.GetLocalLanguage());
        Assert.False(robot.CanReturn());
        robot.Init();
        // The non-numeric part becomes 00, and a version with three parts keeps three.
        Java.stm32Version = "1.x.3";
        Assert.Equal("01.00.03", robot.getStm32Version());
        robot.GetStmVersion("255.255.255.255");
        robot.GetStmVersion("1.2.3.4");
        Assert.Equal("255.255.255.255", robot.stmVersion);
        using (new StandInServer())
        {
            robot.StartDownLoadStm32();
            robot.StartDownLoadBin("C/missing.bin");
            Frames.Update(3);
        }
        // With no upgrade checked and a bin missing on the server, neither download reaches
        // StartSendFile.
        Assert.Equal(0, Sent());
    }
}
