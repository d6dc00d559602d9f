/*
 * Static helpers that SLua exposes to Lua through CustomLuaClass. The reparenting methods move a
 * child under a parent, reset its local transform, and call SetGOWholeLayer to copy the parent's
 * layer into the child's whole subtree. The other helpers search a hierarchy by name, test a point
 * against a bounding box, destroy objects after a delay, look up enum values by position or name,
 * play a movie and trim paths.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SLua;
using System;

[CustomLuaClass]
public static class UnityCommonMethod
{
    /// <summary>
    /// Does nothing when child already sits under parrent. In that case its transform and layer
    /// stay as they are.
    /// </summary>
    public static void AddGamejectToParrent(GameObject child, GameObject parrent)
    {
        if (child.transform.parent == parrent.transform)
        {
            return;
        }
                
        child.transform.SetParent(parrent.transform);
        child.transform.localPosition = Vector3.zero;
        child.transform.localScale = Vector3.one;
        child.transform.localEulerAngles = Vector3.zero;
        SetGOWholeLayer(child, parrent.layer);
    }

    /// <summary>
    /// This variant copies the parent's layer only when isLayer is true. The local transform is
    /// reset either way.
    /// </summary>
    public static void AddGamejectToParrent(GameObject child, GameObject parrent, bool isLayer)
    {
        if (child.transform.parent == parrent.transform)
        {
            return;
        }
        
        child.transform.SetParent(parrent.transform);
        child.transform.localPosition = Vector3.zero;
        child.transform.localScale = Vector3.one;
        child.transform.localEulerAngles = Vector3.zero;
        
        if (!isLayer)
        {
            return;
        }

        SetGOWholeLayer(child, parrent.layer);
    }

    public static void InsertGamejectToParrent(GameObject child, GameObject parrent, int index)
    {
        if (child.transform.parent == parrent.transform)
        {
            return;
        }

        child.transform.SetParent(parrent.transform);
        SetGOWholeLayer(child, parrent.layer);
        // The local transform is reset after the sibling index is set, so the child always lands
        // at zero position, unit scale and no rotation.
        child.transform.SetSiblingIndex(index);   
        child.transform.localPosition = Vector3.zero;
        child.transform.localScale = Vector3.one;
        child.transform.localEulerAngles = Vector3.zero;
    }

    public static void InsertGamejectToParrent(GameObject child, GameObject parrent, int index, Dictionary<string, IPXPanel> list)
    {
        if (child.transform.parent == parrent.transform)
        {
            return;
        }

        child.transform.SetParent(parrent.transform);
        SetGOWholeLayer(child, parrent.layer);

        // The sibling slot starts at list.Count and drops by one for each panel whose Layout
        // exceeds index, which counts the panels with Layout at or below index. For example,
        // Layouts 1, 3, 5 with index 3 give 3 − 1 = 2.
        var finalIndex = list.Count;
        foreach (var kv in list)
        {
            if (index < kv.Value.Layout)
            {
                finalIndex--;
            }
        }
        
        child.transform.SetSiblingIndex(finalIndex);

        child.transform.localPosition = Vector3.zero;
        child.transform.localScale = Vector3.one;
        child.transform.localEulerAngles = Vector3.zero;
    }

#region 递归层级
	public static void SetGOWholeLayer(GameObject go, int iLayerMask)
	{
		// Passing true includes inactive descendants and go itself, so every object in the subtree
		// is changed.
		Transform[] AllTrans = go.GetComponentsInChildren<Transform>(true);

		for(int i = 0; i < AllTrans.Length; i++)
		{
			AllTrans[i].gameObject.layer = iLayerMask;
		}
	}

	public static void SetGOWholeLayer(GameObject go, string strLayerName)
	{
		SetGOWholeLayer(go, LayerMask.NameToLayer(strLayerName));
	}
#endregion

	/// <summary>
	/// Returns the first Transform with a matching name, searching trans and all descendants,
	/// inactive ones included. Returns null if nothing matches.
	/// </summary>
	public static Transform FindTransFromTree ( Transform trans, string strName )
	{
		Transform[] AllTrans = trans.GetComponentsInChildren<Transform>(true);

		for(int i = 0; i < AllTrans.Length; i++ )
		{
			if( AllTrans[i].name == strName )
				return AllTrans[i];
		}
		return null;
	}

	/// <summary>
	/// Up to four points define an axis-aligned bounding box, and the test includes its edges.
	/// Null, empty or more-than-four arrays return false. For example, corners (0,0) and (2,1) with
	/// target (2,0.5) return true.
	/// </summary>
	public static bool IsContainInRect ( Vector2 [] arrVec4, Vector2 vecTarget )
	{
		if(null == arrVec4 || arrVec4.Length == 0 || arrVec4.Length > 4)
			return false;

		float fMinX = arrVec4[0].x;
		float fMaxX = arrVec4[0].x;
		float fMinY = arrVec4[0].y;
		float fMaxY = arrVec4[0].y;

		for ( int i = 0; i < arrVec4.Length;i++ )
		{
			Vector2 vecUse = arrVec4[i]; 

			if(vecUse.x > fMaxX)
				fMaxX = vecUse.x;
			if(vecUse.x < fMinX)
				fMinX = vecUse.x; 
			if(vecUse.y > fMaxY)
				fMaxY = vecUse.y; 
			if(vecUse.y < fMinY)
				fMinY = vecUse.y; 
		}


		if( vecTarget.x >= fMinX && vecTarget.x <= fMaxX &&
		    vecTarget.y >= fMinY && vecTarget.y <= fMaxY )
		    return true;
		return false;
	}

	/// <summary>
	/// This is a coroutine, so it must be started with StartCoroutine. It waits fTime seconds of
	/// scaled time before destroying go.
	/// </summary>
	public static IEnumerator DestroyWaitForSecond ( GameObject go, float fTime)
	{
		yield return new WaitForSeconds(fTime);
		GameObject.Destroy(go);
	}
    
    //获取枚举某个索引处的值
    public static enumeType GetEnumValue<enumeType>(int index)
    {
        int i = 0;
        foreach (var value in Enum.GetValues(typeof(enumeType)))
        {
            if (i == index)
            {
                return (enumeType)value;
            }
            i++;
        }
        return default(enumeType);
    }

    public static enumeType GetEnumValue<enumeType>(string name)
    {
        foreach (var value in Enum.GetValues(typeof(enumeType)))
        {
            // Names are matched with case-sensitive ToString comparison; an unmatched name returns
            // default.
            if (value.ToString() == name)
            {
                return (enumeType)value;
            }
        }
        return default(enumeType);
    }

    /// <summary>
    /// The non-generic forms return null instead of default when nothing matches.
    /// </summary>
    public static Enum GetEnumValue(int index,Type enumType)
    {
        int i = 0;
        foreach (var value in Enum.GetValues(enumType))
        {
            if (i == index)
            {
                return value as Enum;
            }
            i++;
        }
        return null;
    }
    public static Enum GetEnumValue(string name, Type enumType)
    {
        foreach (var value in Enum.GetValues(enumType))
        {
            if (value.ToString() == name)
            {
                return value as Enum;
            }
        }
        return null;
    }

    public static void StartMovie(string name)
    {
        Debug.Log("--------------------------" + name);
        // Plays the movie full screen on a black background with the playback controls hidden.
        Handheld.PlayFullScreenMovie(name, Color.black, FullScreenMovieControlMode.Hidden);
    }

    public static string GetLastFolderName(string str)
    {
        // Backslashes become slashes before splitting, so "a\\b/c" yields "c". A trailing
        // separator yields an empty string.
        str = str.Replace("\\", "/");
        var strs = str.Split('/');
        return strs[strs.Length - 1];
    }
}
