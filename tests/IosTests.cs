using UnityEngine;
using Xunit;

/// <summary>
/// On iPhone the commands go through IOSSDK to the native functions.
/// </summary>
public class IosTests : TestEnv
{
    [Fact]
    public void CommandsGoThroughTheNativeFunctions()
    {
        // The platform must be set before Init, so that the later calls take the native path.
        Application.platform = RuntimePlatform.IPhonePlayer;
        IosStub.Clear();
        IosStub.Answer("language", "zh-Hans-CN");
        IosStub.Answer("canReturn", "true");
        IosStub.Answer("version", "2.0.1");
        IosStub.Answer("stm32", "1.2.3.4");
        SdkRobotManager robot = SdkRobotManager.Instance;
        robot.Init();
        robot.Scan();
        robot.SendPackage(0xA4, 0x13, new byte[] { 1, 2, 3 });
        robot.Send(new byte[] { 0x45, 0x4E });
        robot.SendFile(1, 4, "", "/tmp/p.bin");
        robot.Upgrade();
        Assert.Equal("zh-Hans-CN", robot.GetLocalLanguage());
        Assert.Equal("cn", LanguageManager.Instance.CurLanguage);
        robot.Return();
        Assert.True(robot.CanReturn());
        Assert.Equal("/var/mobile/Documents/", robot.GetShareFilePath());
        Assert.Equal("2.0.1", robot.GetVersion());
        Assert.Equal("01.02.03.04", robot.getStm32Version());
        robot.CheckStmVersion();
        robot.LoginUserCentre();
        robot.GotoUserCentre();
        ExampleScene.Build();
        Frames.Focus(false);
        Frames.Focus(true);
        // This answer is changed only after CanReturn has been asserted, so it does not affect
        // this run.
        IosStub.Answer("canReturn", "false");
        Assert.Equal("QrCodeInit(1)\nsetRobotType(1)\nGoToSaoMa()\n"
            + "SendDataToServer(9999, AA 55 00 0B 01 A4 13 00 00 00 00 01 02 03 C8)\n"
            + "SendDataToServer(9999, 45 4E)\n"
            + "SendFileToServer(1, 1, 4, /tmp/p.bin)\n"
            + "OnIOSUpdateApp(1)\ngetPreferredLanguage()\ngetPreferredLanguage()\nOpenUrl()\ncanReturn()\n"
            + "GetDownloadFile()\ngetVersion()\nGetSTM32Version()\nCheckStmVersion()\n"
            + "InitSetupWithMobAppKey(YOUR_MOB_KEY, YOUR_MOB_SECRET, YOUR_APP_ID, 1)\nenterPersonCenter()\n"
            + "QrCodeEnterBackground()\nQrCodeEnterForward()\n", IosStub.Calls());
        // No command falls back to the Android bridge on this platform.
        Assert.Empty(AndroidCalls);
    }
}
