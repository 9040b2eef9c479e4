using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// Opens, hides and closes the windows by their UIFlag. A window is built from the prefab
/// Resources/UI/&lt;flag name&gt; the first time it is asked for and kept under one root object;
/// hiding keeps it for the next show, closing destroys it and shows again the window it was opened
/// from (its PreWndID).
/// </summary>
public static class UIMgr
{
    private const string UI_PREFAB_DIR = "UI/";

    private static GameObject s_UIRoot = null;
    private static Dictionary<UIFlag, UIWnd> s_AllWnd = new Dictionary<UIFlag, UIWnd>();
    // Shown windows in the order they were shown.
    private static List<UIFlag> s_ShowList = new List<UIFlag>();

    public static UIWnd GetUIWnd(UIFlag flag)
    {
        UIWnd wnd = null;
        if (s_AllWnd.TryGetValue(flag, out wnd) && wnd == null)
        {
            // Destroyed from outside, for example with its scene.
            s_AllWnd.Remove(flag);
            s_ShowList.Remove(flag);
        }
        return wnd;
    }

    /// <summary>The shown windows, in the order they were shown.</summary>
    public static List<UIFlag> ShownWnds
    {
        get { return new List<UIFlag>(s_ShowList); }
    }

    public static bool IsUIShowing(UIFlag flag)
    {
        return GetUIWnd(flag) != null && s_ShowList.Contains(flag);
    }

    public static void ShowUISync(UIFlag showID)
    {
        ShowUISync(showID, UIFlag.none, null, UIFlag.none);
    }

    public static void ShowUISync(UIFlag showID, object exData)
    {
        ShowUISync(showID, UIFlag.none, exData, UIFlag.none);
    }

    public static void ShowUISync(UIFlag showID, UIFlag preID)
    {
        ShowUISync(showID, preID, null, UIFlag.none);
    }

    public static void ShowUISync(UIFlag showID, UIFlag preID, object exData)
    {
        ShowUISync(showID, preID, exData, UIFlag.none);
    }

    public static void ShowUISync(UIFlag showID, object exData, UIFlag hideID)
    {
        ShowUISync(showID, UIFlag.none, exData, hideID);
    }

    public static void ShowUISync(UIFlag showID, UIFlag preID, UIFlag hideID)
    {
        ShowUISync(showID, preID, null, hideID);
    }

    /// <summary>
    /// Hides hideID, then shows showID with exData; closing showID later shows preID again, or the
    /// hidden window when no preID is given.
    /// </summary>
    public static void ShowUISync(UIFlag showID, UIFlag preID, object exData, UIFlag hideID)
    {
        if (hideID != UIFlag.none && hideID != showID)
        {
            HideUI(hideID);
        }

        UIWnd wnd = LoadUI(showID);
        if (wnd != null)
        {
            wnd.PreWndID = preID != UIFlag.none ? preID : hideID;
            ShowWnd(wnd, exData);
        }
    }

    public static IEnumerator ShowUIAsync(UIFlag showID, object exData)
    {
        return ShowUIAsync(showID, exData, UIFlag.none);
    }

    public static IEnumerator ShowUIAsync(UIFlag showID, object exData, UIFlag hideID)
    {
        IEnumerator itor = PrepareUIAsync(showID);
        while (itor.MoveNext())
        {
            yield return null;
        }
        ShowUISync(showID, UIFlag.none, exData, hideID);
    }

    /// <summary>
    /// Loads the window a frame later and keeps it hidden until it is shown.
    /// </summary>
    public static IEnumerator PrepareUIAsync(UIFlag showID)
    {
        if (GetUIWnd(showID) == null)
        {
            yield return null;
            UIWnd wnd = LoadUI(showID);
            if (wnd != null && !s_ShowList.Contains(showID))
            {
                wnd.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides every shown window and shows showID in their place.
    /// </summary>
    public static IEnumerator SwitchUIAsync(UIFlag showID, object exData)
    {
        IEnumerator itor = PrepareUIAsync(showID);
        while (itor.MoveNext())
        {
            yield return null;
        }

        List<UIFlag> showList = new List<UIFlag>(s_ShowList);
        for (int i = 0; i < showList.Count; ++i)
        {
            if (showList[i] != showID)
            {
                HideUI(showList[i]);
            }
        }
        ShowUISync(showID, UIFlag.none, exData, UIFlag.none);
    }

    public static void HideUI(UIFlag hideID)
    {
        UIWnd wnd = GetUIWnd(hideID);
        if (wnd != null && s_ShowList.Contains(hideID))
        {
            s_ShowList.Remove(hideID);
            wnd.OnHideWnd();
            wnd.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides and destroys the window, then shows its previous window again with OnRefreshWnd.
    /// </summary>
    public static void CloseUI(UIWnd wnd)
    {
        if (wnd == null)
        {
            return;
        }

        UIFlag flag = FindFlag(wnd);
        UIFlag preID = wnd.PreWndID;

        HideUI(flag);
        s_AllWnd.Remove(flag);
        Object.Destroy(wnd.gameObject);

        if (preID != UIFlag.none && preID != flag && !IsUIShowing(preID))
        {
            UIWnd preWnd = GetUIWnd(preID);
            if (preWnd != null)
            {
                s_ShowList.Add(preID);
                preWnd.gameObject.SetActive(true);
                preWnd.OnRefreshWnd();
            }
            else
            {
                ShowUISync(preID);
            }
        }
    }

    public static IEnumerator CloseUIAsync(UIWnd wnd)
    {
        CloseUI(wnd);
        yield return null;
    }

    /// <summary>
    /// Hides every window and destroys them all, as on leaving a scene.
    /// </summary>
    public static void DestoryAllUI()
    {
        List<UIWnd> allWnd = TakeAllWnd();
        for (int i = 0; i < allWnd.Count; ++i)
        {
            Object.Destroy(allWnd[i].gameObject);
        }
    }

    public static IEnumerator DestoryAllUIAsync()
    {
        List<UIWnd> allWnd = TakeAllWnd();
        for (int i = 0; i < allWnd.Count; ++i)
        {
            Object.Destroy(allWnd[i].gameObject);
            yield return null;
        }
    }

    private static List<UIWnd> TakeAllWnd()
    {
        List<UIFlag> showList = new List<UIFlag>(s_ShowList);
        for (int i = showList.Count - 1; i >= 0; --i)
        {
            HideUI(showList[i]);
        }

        List<UIWnd> allWnd = new List<UIWnd>();
        foreach (UIWnd wnd in s_AllWnd.Values)
        {
            if (wnd != null)
            {
                allWnd.Add(wnd);
            }
        }
        s_AllWnd.Clear();
        s_ShowList.Clear();
        return allWnd;
    }

    private static void ShowWnd(UIWnd wnd, object exData)
    {
        UIFlag flag = FindFlag(wnd);
        if (!s_ShowList.Contains(flag))
        {
            s_ShowList.Add(flag);
        }
        wnd.gameObject.SetActive(true);
        wnd.OnShowWnd(new WndData(exData));
    }

    private static UIFlag FindFlag(UIWnd wnd)
    {
        foreach (KeyValuePair<UIFlag, UIWnd> pair in s_AllWnd)
        {
            if (pair.Value == wnd)
            {
                return pair.Key;
            }
        }
        return wnd.UIID;
    }

    /// <summary>
    /// Returns the loaded window, or builds it from its prefab under the UI root.
    /// </summary>
    private static UIWnd LoadUI(UIFlag flag)
    {
        UIWnd wnd = GetUIWnd(flag);
        if (wnd != null)
        {
            return wnd;
        }

        GameObject prefab = Resources.Load(UI_PREFAB_DIR + flag.ToString()) as GameObject;
        if (prefab == null)
        {
            Debug.LogError("UIMgr: no window prefab for " + flag);
            return null;
        }

        GameObject go = Object.Instantiate(prefab) as GameObject;
        go.name = flag.ToString();
        go.transform.parent = UIRoot.transform;

        wnd = go.GetComponent<UIWnd>();
        if (wnd == null)
        {
            Debug.LogError("UIMgr: the prefab of " + flag + " has no window");
            Object.Destroy(go);
            return null;
        }
        wnd.SetUIID(flag);
        s_AllWnd[flag] = wnd;
        return wnd;
    }

    private static GameObject UIRoot
    {
        get
        {
            if (s_UIRoot == null)
            {
                s_UIRoot = new GameObject("UIRoot");
                Object.DontDestroyOnLoad(s_UIRoot);
            }
            return s_UIRoot;
        }
    }
}
