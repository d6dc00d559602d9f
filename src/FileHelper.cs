/*
 * Both writers resolve the file's parent folder and create it, which does nothing if it already
 * exists, then create or overwrite the file.
 */
using System.IO;

/// <summary>
/// 文件读写: writing makes the missing folders first.
/// </summary>
public static class FileHelper
{
    public static void WriteAllBytes(string path, byte[] bytes)
    {
        // The full path comes first because GetDirectoryName("a.txt") is empty, and
        // CreateDirectory rejects that; the full path yields the current folder instead.
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
        File.WriteAllBytes(path, bytes);
    }

    public static void WriteAllText(string path, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
        File.WriteAllText(path, text);
    }
}
