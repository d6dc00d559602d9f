using System.Runtime.InteropServices;

/// <summary>
/// Reads and sets the iOS stand-in (stubs/ios/ios.c): the calls it recorded and its answers.
/// </summary>
public static class IosStub
{
    [DllImport("__Internal", EntryPoint = "ios_stub_calls")]
    public static extern string Calls();

    [DllImport("__Internal", EntryPoint = "ios_stub_clear")]
    public static extern void Clear();

    [DllImport("__Internal", EntryPoint = "ios_stub_answer")]
    public static extern void Answer(string key, string value);
}
