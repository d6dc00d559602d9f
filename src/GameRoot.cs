/*
 * Downloads changed resources, boots the managers, then keeps the app running. Awake sizes a
 * centred background image to cover the canvas. Start fetches a remote version table, downloads
 * only the entries that differ from the local copy, and then initialises the SDK, asset, Lua and
 * timer singletons. When Lua finishes initialising, LuaInitComplete hides the loading UI, triggers
 * login and upgrade, and sets each CanvasScaler's reference resolution. After that the component
 * ticks managers every frame and forwards focus, pause, back-key and destroy events.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameRoot : PXSinletonMonoBehaviour<GameRoot>
{
    public GameObject loadGameObject;
    public GameObject Img_ProcessBg;
    public Image loadingImage;
    public Text loadingText;
    public RectTransform canvasRT;
    public Image img;
    public RectTransform imgRT;
    public List<CanvasScaler> UICanvas;
    private float diagonalInches;
    private float width;
    private float height;
    private bool isFocus;
    /// <summary>
    /// Stays true until the first focus gain, which calls the SDK's Init; every later gain calls
    /// EnterForeGround instead.
    /// </summary>
    private bool isFirst = true;

    new void Awake()
    {
        // With anchors and pivot at the centre, sizeDelta is the image's absolute size and the
        // image stays centred, which the cover-fit sizing relies on.
        imgRT.anchorMin = Vector2.one * 0.5f;
        imgRT.anchorMax = Vector2.one * 0.5f;
        imgRT.pivot = Vector2.one * 0.5f;
        ProcessBgImg();
    }

    /// <summary>
    /// DownLoad appends each downloaded addr and a newline to this; OnUdpMsg overwrites it whole.
    /// </summary>
    public static string msgStr = string.Empty;

    IEnumerator Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        loadGameObject.SetActive(false);
        loadingText.text = "检查资源版本";

        // The download finishes before the managers below initialise, so Lua and assets load the
        // updated files. A failed download also just ends, and start-up continues with the files
        // already on disk.
        yield return StartCoroutine(DownLoad());

        PXSinletonMonoBehaviour<SdkRobotManager>.Instance.Init();

        PXSingleInstance<AssetManager>.Instance.Init();

        PXSingleInstance<LuaScriptManager>.Instance.CompleteCall = LuaInitComplete;
        PXSingleInstance<LuaScriptManager>.Instance.Init();

        PXSingleInstance<TimerManager>.Instance.Init();
    }

    void ProcessBgImg()
    {
        if (Application.platform == RuntimePlatform.Android
            || Application.platform == RuntimePlatform.WindowsEditor)
        {
            ProcessBgImg_for_android();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            ProcessBgImg_for_android();
        }
    }

    private void ProcessReference()
    {
        width = Screen.width;
        height = Screen.height;
        float ratio = height * 1.0f / width;
        // The reference width falls linearly as the height-to-width ratio grows. Ratio 1.333 gives
        // 1360, 1.777 gives 1200, and ratios outside that span extrapolate: 0.5625 gives about
        // 1638. The reference height is always 1360.
        float refWidth = (1360 - (ratio - 1.333f) / (1.777f - 1.333f) * 160);

        for (int i = 0; i < UICanvas.Count; ++i)
        {
            UICanvas[i].referenceResolution = new Vector2(refWidth, 1360);
        }
    }

    void ProcessBgImg_for_android()
    {
        Vector2 newSizeDelta = new Vector2();
        Vector2 backImgSize = new Vector2(img.sprite.texture.width, img.sprite.texture.height);
        Vector2 canvasSize = canvasRT.sizeDelta;
        // Cover fit: a relatively taller image matches the canvas width and overflows vertically,
        // otherwise it matches the height. E.g. a 1000×2000 texture on a 1080×1920 canvas: 2.0 >
        // 1.78, so the size becomes 1080×2160.
        if (backImgSize.y / backImgSize.x > canvasSize.y / canvasSize.x)
        {
            newSizeDelta.x = canvasSize.x;
            newSizeDelta.y = backImgSize.y * (newSizeDelta.x / backImgSize.x);
        }
        else
        {
            newSizeDelta.y = canvasSize.y;
            newSizeDelta.x = backImgSize.x * (newSizeDelta.y / backImgSize.y);
        }
        imgRT.sizeDelta = newSizeDelta;
    }
    void ProcessBgImg_for_ios()
    {
        Vector2 newSizeDelta = canvasRT.sizeDelta;
        imgRT.sizeDelta = newSizeDelta;
    }

    public void OnUdpMsg(string str)
    {
        msgStr = str;
    }

    void OnEnable()
    {

    }

    void OnApplicationFocus(bool bFocus)
    {
        if (bFocus)
        {
            if (!isFirst)
                PXSinletonMonoBehaviour<SdkRobotManager>.Instance.EnterForeGround();
            else
                PXSinletonMonoBehaviour<SdkRobotManager>.Instance.Init();
            isFirst = false;
            if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
            {
                IOSSDK.QrCodeEnterForward();
            }
            PXSingleInstance<WorldEventManager>.Instance.Dispatch(PXSingleInstance<WorldEventManager>.Instance.APPLICATIONONFOCUS);
        }
        else
        {
            if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
            {
                IOSSDK.QrCodeEnterBackground();
            }
            PXSingleInstance<WorldEventManager>.Instance.Dispatch(PXSingleInstance<WorldEventManager>.Instance.APPLICATIONONPAUSE);
        }
    }

    byte M_GetByte(char c)
    {
        // Keeps the low 8 bits of the UTF-16 char, which for ASCII letters is the character code
        // itself.
        return (byte)(c & 0xff);
    }

    public void Quit()
    {
        // The packet is always 20 bytes: the ASCII codes of E, N, D followed by 17 zero bytes.
        byte[] buffer = new byte[20];
        buffer[0] = M_GetByte('E');
        buffer[1] = M_GetByte('N');
        buffer[2] = M_GetByte('D');
        PXSinletonMonoBehaviour<SdkRobotManager>.Instance.Send(buffer);
    }

    void OnApplicationPause(bool bPause)
    {
        // Losing focus also dispatches APPLICATIONONPAUSE, so listeners may receive it twice for
        // one suspension.
        if (bPause)
            PXSingleInstance<WorldEventManager>.Instance.Dispatch(PXSingleInstance<WorldEventManager>.Instance.APPLICATIONONPAUSE);
    }

    void OnGUI()
    {
    }

    IEnumerator DownLoadFile()
    {
        WWW www = new WWW(PXSingleInstance<Global>.Instance.Stm32VersionJsonUrl);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            yield break;
        }
        // On success this halts every coroutine on this component, including any running DownLoad,
        // before the bytes go to DoExplain. On error the method ends without parsing anything.
        StopAllCoroutines();
        StartCoroutine(PXSinletonMonoBehaviour<VjcCExplainer>.Instance.DoExplain(0, www.bytes));
    }

    IEnumerator DownLoad()
    {
        loadGameObject.SetActive(true);

        string versionUrl = PXSingleInstance<Global>.Instance.ResourceUrl + PXSingleInstance<Global>.Instance.MainGame + "/version.txt";
        WWW www = new WWW(versionUrl);

        yield return www;
        if (!String.IsNullOrEmpty(www.error))
        {
            loadingText.text = www.error;
            yield break;
        }

        string versionText = www.text;
        PXDataObject newPx = PXDataObjectHelper.Create(versionText);

        string runtimePath = PXResourcePath.InterpretPath(PXSingleInstance<Global>.Instance.LuaCodePath);
        string tempLuaPath = PXResourcePath.InterpretPath(PXSingleInstance<Global>.Instance.TempLuaPath);
        // Returns null when nothing changed, the changed entries otherwise, or the whole remote
        // table when no local copy exists.
        PXDataObject downLoad = CheckResource(runtimePath + PXSingleInstance<Global>.Instance.MainGame + "/", newPx);

        PXSingleInstance<LuaScriptManager>.Instance.luaList.Clear();
        PXSingleInstance<AssetManager>.Instance.assetList.Clear();

        if (downLoad != null && downLoad.TableValue.Length > 0)
        {
            loadingText.text = string.Format("{0}/{1}", 0, downLoad.TableValue.Length);
            int loadCount = 0;

            loadingImage.fillAmount = 1;

            int totalFiles = downLoad.TableValue.Length;

            foreach (PXDataObject pxChild in downLoad.TableValue)
            {
                // Lua entries go under the temp Lua path and everything else under the runtime
                // path. The same base is checked, and one rejected addr ends the whole download.
                string targetBase = pxChild["type"].StringValue == "lua" ? tempLuaPath : runtimePath;
                if (!IsInsideFolder(targetBase, pxChild["addr"].StringValue))
                {
                    yield break;
                }
                www = new WWW(PXSingleInstance<Global>.Instance.ResourceUrl + pxChild["addr"].StringValue);
                yield return www;
                if (!string.IsNullOrEmpty(www.error))
                {
                    loadingText.text = www.error;
                    yield break;
                }
                msgStr += pxChild["addr"].StringValue + "\n";
                loadCount++;
                loadingImage.fillAmount = loadCount * 1.0f / totalFiles;
                // E.g. with 1 of 4 files done, the fill is 0.25 and the text reads "25%".
                loadingText.text = ((loadCount * 1.0f / totalFiles) * 100).ToString() + "%";
                if (pxChild["type"].StringValue == "lua")
                {
                    FileHelper.WriteAllBytes(tempLuaPath + pxChild["addr"].StringValue, www.bytes);
                }
                else
                {
                    FileHelper.WriteAllBytes(runtimePath + pxChild["addr"].StringValue, www.bytes);
                }
                www.Dispose();
            }
            // The version file is saved only after every file succeeds. Any earlier exit keeps the
            // old file, so the next launch finds the same differences and retries.
            FileHelper.WriteAllText(runtimePath + PXSingleInstance<Global>.Instance.MainGame + "/version.txt", versionText);
        }
    }

    private static bool IsInsideFolder(string baseDir, string relativePath)
    {
        // GetFullPath collapses ".." segments. The result must be strictly longer than the root
        // and start with it (ordinal, case-sensitive). E.g. base /data/run/ with Main/a.lua
        // passes, while ../x resolves to /data/x and fails.
        string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
        if (string.IsNullOrEmpty(baseDir) && root[root.Length - 1] != Path.DirectorySeparatorChar && root[root.Length - 1] != Path.AltDirectorySeparatorChar)
        {
            root += Path.DirectorySeparatorChar;
        }
        string full = Path.GetFullPath((baseDir ?? string.Empty) + relativePath);
        return full.Length > root.Length && full.StartsWith(root, StringComparison.Ordinal);
    }

    public PXDataObject CheckResource(string curVerPath, PXDataObject newPx)
    {
        // Entries present only in the old file are ignored. A remote entry is kept if its Name is
        // new or if it has a higher ver, a different len or a different md5. E.g. old ver 3 len
        // 100 against new ver 3 len 120 is kept.
        DirectoryInfo dirInfo = new DirectoryInfo(curVerPath);
        if (dirInfo.Exists)
        {
            PXDataObject oldVer = PXDataObjectHelper.Load(curVerPath + "version.txt");
            if (oldVer != null)
            {
                PXDataObject px = new PXDataObject(string.Empty, TypeDefine.TABLE);
                Dictionary<string, PXDataObject> dic = new Dictionary<string, PXDataObject>();
                bool needUpdate = false;
                foreach (PXDataObject child in oldVer.TableValue)
                {
                    dic.Add(child["Name"].StringValue, child);
                }

                foreach (PXDataObject child in newPx.TableValue)
                {
                    string key = child["Name"].StringValue;
                    if (dic.ContainsKey(key))
                    {
                        PXDataObject tChild = dic[key];
                        // Convert.ToInt32 throws FormatException on non-numeric ver or len. A
                        // lower remote ver with equal len and md5 is not fetched.
                        if (Convert.ToInt32(child["ver"].StringValue) > Convert.ToInt32(tChild["ver"].StringValue) || Convert.ToInt32(child["len"].StringValue) != Convert.ToInt32(tChild["len"].StringValue) || child["md5"].StringValue != tChild["md5"].StringValue)
                        {
                            px.TableValue.Add(child);
                            needUpdate = true;
                        }
                    }
                    else
                    {
                        needUpdate = true;
                        px.TableValue.Add(child);
                    }
                }
                if (needUpdate)
                {
                    return px;
                }
                return null;
            }
        }
        return newPx;
    }

    void LuaInitComplete()
    {
        loadGameObject.SetActive(false);
        loadingText.text = "LuaInitComplete";
        PXSinletonMonoBehaviour<SdkRobotManager>.Instance.LoginUserCentre();
        PXSinletonMonoBehaviour<SdkRobotManager>.Instance.Upgrade();

        ProcessReference();
    }

    void Update()
    {
        PXSingleInstance<AssetManager>.Instance.Update();
        PXSingleInstance<TimerManager>.Instance.Update();
        // On Android the back button arrives as KeyCode.Escape.
        if (UnityEngine.Application.platform == RuntimePlatform.Android && UnityEngine.Input.GetKeyDown(KeyCode.Escape))
        {
            PXSingleInstance<WorldEventManager>.Instance.Dispatch(PXSingleInstance<WorldEventManager>.Instance.ANDROIDEXIT);
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        PXSingleInstance<TimerManager>.Instance.UnInit();
        PXSingleInstance<LuaScriptManager>.Instance.UnInit();
    }

    public void LoginUseCentre(string str)
    {
        PXSinletonMonoBehaviour<SdkRobotManager>.Instance.LoginUserCentre();
    }

    public void QuiteGame(string quit)
    {
        UnityEngine.Application.Quit();
    }

    public void SetLoginStatus(string str)
    {
        // Convert.ToInt32 throws FormatException on non-numeric text and returns 0 for null.
        PXSinletonMonoBehaviour<SdkRobotManager>.Instance.IsLogined = System.Convert.ToInt32(str);
    }
}
