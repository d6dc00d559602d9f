using System;
using System.Collections.Generic;
using System.IO;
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
    /// A 16-bit PCM WAV file: channels at 22, the sample rate at 24, the samples from 44.
    /// </summary>
    static AudioClip LoadClip(string name, byte[] wav)
    {
        int channels = BitConverter.ToInt16(wav, 22);
        float[] data = new float[(wav.Length - 44) / 2];
        for (int i = 0; i < data.Length; i++)
        {
            data[i] = BitConverter.ToInt16(wav, 44 + 2 * i) / 32768f;
        }
        AudioClip clip = AudioClip.Create(name, data.Length / channels, channels, BitConverter.ToInt32(wav, 24), false);
        clip.SetData(data, 0);
        return clip;
    }
}
