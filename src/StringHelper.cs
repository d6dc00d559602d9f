using System;

public static class StringHelper
{
    /// <summary>
    /// The bytes in hex, one pair each, for a log: "AA 55 00 0B".
    /// </summary>
    public static string ReadByteList(byte[] bytes)
    {
        return BitConverter.ToString(bytes).Replace("-", " ");
    }
}
