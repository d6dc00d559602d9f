/*
 * Loads id-to-text tables for the cn, en and tw languages from asset text files and answers
 * lookups in the current language. CurLanguage is derived from the SDK's locale on every read.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using SLua;

public class LanguageManager : PXSingleInstance<LanguageManager>
{
    public string CurLanguage
    {
        get
        {
            string lang = PXSinletonMonoBehaviour<SdkRobotManager>.Instance.GetLocalLanguage();

            // The comparison ignores case. E.g. "zh-Hans-CN" maps to cn and "zh-Hant-HK" to tw.
            // Any other locale, including other zh variants, maps to en.
            if (lang.ToLower() == "zh-cn" || lang.ToLower().IndexOf("zh-hans") == 0)
            {
                return "cn";
            }
            if (lang.ToLower() == "zh-hk" || lang.ToLower() == "zh-tw" || lang.ToLower().IndexOf("zh-hant") == 0)
            {
                return "tw";
            }
            return "en";
        }
        set
        {
        }
    }
    string _robotLanguage = string.Empty;

    public string RobotLanguage
    {
        get
        {
            return _robotLanguage;
        }
        set
        {
            _robotLanguage = value;
        }
    }

    Dictionary<string, Dictionary<string, string>> _dic = new Dictionary<string, Dictionary<string, string>>();
    /// <summary>
    /// 加载所有语言文件
    /// </summary>
    /// <param name="languageFiles"></param>
    public void InitLanuageInfo(List<object> languageFiles)
    {
        InitLanuageInfo(languageFiles, PXEnumGameType.MainGame, PXEnumResType.Language);
    }

    public void InitLanuageInfo(List<object> languageFiles, PXEnumGameType gameType, PXEnumResType resType)
    {
        // The argument is replaced, so the loaded files are always cn, en and tw.
        languageFiles = new List<object>();
        languageFiles.Add("cn");
        languageFiles.Add("en");
        languageFiles.Add("tw");
        foreach (object file in languageFiles)
        {
            TextAsset ta = PXSingleInstance<AssetManager>.Instance.LoadObject(file.ToString(), resType, gameType) as TextAsset;
            PXDataObject px = PXDataObjectHelper.Create(ta.text, false);
            foreach (PXDataObject child in px.TableValue)
            {
                AddLanguage(file.ToString(), child);
            }
        }
    }

    void AddLanguage(string language, PXDataObject child)
    {
        if (!_dic.ContainsKey(language))
        {
            _dic.Add(language, new Dictionary<string, string>());
        }
        // When an Id repeats, the first value loaded is kept.
        if (!_dic[language].ContainsKey(child["Id"].StringValue))
        {
            _dic[language].Add(child["Id"].StringValue, child["Value"].StringValue);
        }
    }

    public string GetLanguageMsgById(string Id)
    {
        // Returns an empty string when the current language or the Id is missing.
        if (!_dic.ContainsKey(CurLanguage))
        {
            return string.Empty;
        }
        if (_dic[CurLanguage].ContainsKey(Id))
        {
            return _dic[CurLanguage][Id];
        }
        return string.Empty;
    }

    public override void Init()
    {
    }

    public override void UnInit()
    {
    }
}
