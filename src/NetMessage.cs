using System;
using SLua;

/// <summary>
/// 网络消息: a frame from the robot, laid out as BaseSDK.AddProtocol builds one: cmd1 at 5, cmd2 at
/// 6, the payload from 11 up to the checksum byte. The payload is read in turn, big-endian.
/// </summary>
[CustomLuaClass]
public class NetMessage
{
    public byte cmd1;
    public byte cmd2;
    public byte[] bs = new byte[0];
    int _pos;

    public NetMessage()
    {
    }

    public void ReadAll(byte[] frame)
    {
        cmd1 = frame[5];
        cmd2 = frame[6];
        bs = new byte[frame.Length - 12];
        Array.Copy(frame, 11, bs, 0, bs.Length);
        _pos = 0;
    }

    public byte ReadByte()
    {
        return bs[_pos++];
    }

    public short ReadShort()
    {
        short v = (short)(bs[_pos] << 8 | bs[_pos + 1]);
        _pos += 2;
        return v;
    }

    public int ReadInt32()
    {
        int v = bs[_pos] << 24 | bs[_pos + 1] << 16 | bs[_pos + 2] << 8 | bs[_pos + 3];
        _pos += 4;
        return v;
    }

    public void Reset()
    {
        _pos = 0;
    }
}
