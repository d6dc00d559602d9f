/*
 * Lets Lua send one HTTP request per call. Request starts a coroutine that sends a GET to the
 * configured HttpUrl when dic is null, or a form POST of its pairs otherwise, and passes the
 * response bytes to the callback.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using System.Collections.Generic;
using SLua;

public delegate void RequestFinishedAction (byte[] bytes);
[CustomLuaClass]
public class HttpManager : PXSinletonMonoBehaviour<HttpManager>{
    public void Request(string key, Dictionary<string, string> dic, RequestFinishedAction action) {
        StartCoroutine(onRequest(key, dic, action));
    }


    IEnumerator onRequest(string key, Dictionary<string, string> dic, RequestFinishedAction action) {
        WWWForm wf = null;
        if (dic != null) {
            wf = new WWWForm();
            foreach (KeyValuePair<string, string> kv in dic) {
                wf.AddField(kv.Key, kv.Value);
            }
        }
        WWW www = null;
        if (wf == null) {
            www = new WWW(PXSingleInstance<Global>.Instance.HttpUrl);
        } else {
            www = new WWW(PXSingleInstance<Global>.Instance.HttpUrl, wf);
        }

        yield return www;

        // On any error the callback receives a zero-length array rather than null.
        if (www.error != null) {
            action(new byte[0]);
        } else {
            action(www.bytes);
        }
        www.Dispose();
    }
}
