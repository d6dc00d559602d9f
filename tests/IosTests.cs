using UnityEngine;
using Xunit;

/// <summary>
/// J8: on iPhone the commands go through IOSSDK to the native functions.
/// </summary>
public class IosTests : TestEnv
{
    [Fact]
    public void CommandsGoThroughTheNativeFunctions()
    {
        Application.platform = RuntimePlatform.IPhonePlayer;
        IosStub.Clear();
        IosStub.Answer("language", "zh-Hans-CN");
        SdkRobotManager robot = SdkRobotManager.Instance;
        robot.Init();
        robot.Scan();
        robot.SendPackage(0xA4, 0x13, new byte[] { 1, 2, 3 });
        robot.SendFile(1, 4, "", "/tmp/p.bin");
        Assert.Equal("zh-Hans-CN", robot.GetLocalLanguage());
        Assert.Equal("cn", LanguageManager.Instance.CurLanguage);
        string calls = IosStub.Calls();
        Assert.Contains("QrCodeInit(1)\nsetRobotType(1)\nGoToSaoMa()\n", calls);
        Assert.Contains("SendDataToServer(9999, AA 55 00 0B 01 A4 13 00 00 00 00 01 02 03 C8)", calls);
        Assert.Contains("SendFileToServer(1, 1, 4, /tmp/p.bin)", calls);
        Assert.Empty(AndroidCalls);
    }
}
