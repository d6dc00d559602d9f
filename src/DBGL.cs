/*
 * Wraps Unity's Debug logging at three levels. Log, Err and War print only while the shared static
 * showLog flag is true; the A-suffixed variants always print.
 */
using UnityEngine;
using System.Collections.Generic; // Dictionary
using System; // Exception

/// <summary>
/// Debug Global
/// </summary>
public static class DBGL
{
	//	控制是否显示日志信息
	public static bool showLog = true;

	public static void Log(object msg)
	{
		if (showLog)
			Debug.Log (msg);
	}

    public static void Err(object msg)
    {
        if (showLog)
            Debug.LogError(msg);
    }

    public static void War(object msg)
    {
        if (showLog)
            Debug.LogWarning(msg);
    }

    /// <summary>
    /// These variants ignore showLog, so they still reach the console after logging has been
    /// switched off.
    /// </summary>
    public static void LogA(object msg)
    {
        Debug.Log(msg);
    }

    public static void ErrA(object msg)
    {
        Debug.LogError(msg);
    }

    public static void WarA(object msg)
    {
        Debug.LogWarning(msg);
    }
}
