/*
 * SDK contract for scanning, packet and file sending, versioning, language, return navigation and
 * foreground/background hooks.
 */
using SLua;

public interface ISDK
{
    void Init();
    void Scan();
    /// <summary>
    /// Both overloads take the same two command bytes and differ only in payload type.
    /// </summary>
    void SendPackage(byte cmd1, byte cmd2, LuaTable table);
    void SendPackage(byte cmd1, byte cmd2, byte[] bs);
    void Send(byte[] bs);
    void SendFile(byte cmd1, byte cmd2,string targetfileName, string fileName);
	// 下载客户端
	void Upgrade();
    string GetLocalLanguage();
    void Return();
    bool CanReturn();
    string GetShareFilePath();
    string GetVersion();
    void EnterBackGround();
    void EnterForeGround();
    void CheckVersion();
}
