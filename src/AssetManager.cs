using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 资源管理: loads what the resource update wrote, from
/// LuaCodePath/&lt;game&gt;/&lt;resource type&gt;/&lt;name&gt;.&lt;any extension&gt;: a language file as a
/// TextAsset, a sound (PCM WAV) as an AudioClip. Loaded assets are kept in assetList.
/// </summary>
public class AssetManager : PXSingleInstance<AssetManager>
{
    public Dictionary<string, UnityEngine.Object> assetList = new Dictionary<string, UnityEngine.Object>();

    public void Update()
    {
    }

    public UnityEngine.Object LoadObject(string name, PXEnumResType resType, PXEnumGameType gameType)
    {
        string folder = PXResourcePath.InterpretPath(PXSingleInstance<Global>.Instance.LuaCodePath)
            + PXSingleInstance<Global>.Instance.GetGameName(gameType) + "/" + resType + "/";
        UnityEngine.Object asset;
        if (assetList.TryGetValue(folder + name, out asset))
        {
            return asset;
        }
        string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, name + ".*") : new string[0];
        if (files.Length == 0)
        {
            return null;
        }
        if (resType == PXEnumResType.Sound)
        {
            asset = LoadClip(name, File.ReadAllBytes(files[0]));
            if (asset == null)
            {
                return null;
            }
        }
        else
        {
            asset = new TextAsset(File.ReadAllText(files[0]));
        }
        asset.name = name;
        assetList[folder + name] = asset;
        return asset;
    }

    public T LoadObject<T>(string name, PXEnumResType resType, PXEnumGameType gameType) where T : UnityEngine.Object
    {
        return LoadObject(name, resType, gameType) as T;
    }

    /// <summary>
    /// A 16-bit PCM WAV file: after the 12-byte RIFF header come chunks of a 4-byte id, a
    /// little-endian size and the data, padded to an even length. The channels and sample rate are
    /// in the "fmt " chunk, the samples in the "data" chunk; a file without both gives no clip.
    /// </summary>
    static AudioClip LoadClip(string name, byte[] wav)
    {
        int channels = 0;
        int rate = 0;
        int start = -1;
        int count = 0;
        for (int at = 12; at + 8 <= wav.Length; )
        {
            string id = Encoding.ASCII.GetString(wav, at, 4);
            int size = (int)Math.Min(BitConverter.ToUInt32(wav, at + 4), (uint)(wav.Length - at - 8));
            if (id == "fmt " && size >= 8)
            {
                channels = BitConverter.ToInt16(wav, at + 10);
                rate = BitConverter.ToInt32(wav, at + 12);
            }
            else if (id == "data")
            {
                start = at + 8;
                count = size / 2;
            }
            at += 8 + size + (size & 1);
        }
        if (channels <= 0 || start < 0)
        {
            return null;
        }
        float[] data = new float[count];
        for (int i = 0; i < data.Length; i++)
        {
            data[i] = BitConverter.ToInt16(wav, start + 2 * i) / 32768f;
        }
        AudioClip clip = AudioClip.Create(name, data.Length / channels, channels, rate, false);
        clip.SetData(data, 0);
        return clip;
    }
}
