/*
 * Finds the "*.plugin" files in a folder at Awake and loads each one as an AssetBundle in its own
 * coroutine, then serves fonts from those bundles by path and asset name. The paths and bundles
 * lists are parallel, so a path's index also picks its bundle. When every load has finished, Ready
 * is set and the caller registered through WaitForFinish gets a "PluginsFinished" broadcast.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;

public class FontPlugins : MonoBehaviour
{
    private System.Collections.ArrayList bundles = new System.Collections.ArrayList();

    /// <summary>
    /// Read only in Awake, so it must be set before then, for example in the Inspector.
    /// </summary>
    public bool isGame = false;

    private bool Ready = false;
    private int plugcounter = 0;
    private int loadcounter = 0;

    private ArrayList paths = new ArrayList();

    /// <summary>
    /// A copy of the "*.plugin" paths found at Awake, in the order they were listed.
    /// </summary>
    public string[] PluginPaths
    {
        get { return (string[])paths.ToArray(typeof(string)); }
    }

    void Awake()
    {
        DontDestroyOnLoad(this);
        getPlugins();
    }

    private GameObject m_caller;

    public bool isReady()
    {
        return Ready;
    }

    public void WaitForFinish(GameObject caller)
    {
        m_caller = caller;
        // A caller registered before loading ends is told by the last finishing load instead.
        if (Ready) m_caller.BroadcastMessage("PluginsFinished", SendMessageOptions.DontRequireReceiver);
    }

    void getPlugins()
    {
        string path = "Plugins";
        if (isGame) path = "GUI/Plugins";
        string[] files = Directory.GetFiles(path, "*.plugin");

        // Set before any load starts, so the last coroutine to finish sees the full count.
        plugcounter = files.Length;

        foreach (string file in files)
        {
            paths.Add(file);
            LoadPlugin(file);
        }

        // With no plugin files there is nothing to wait for, and a later WaitForFinish call
        // broadcasts at once.
        if (files.Length == 0)
        {
            Ready = true;
            if (m_caller) m_caller.BroadcastMessage("PluginsFinished", SendMessageOptions.DontRequireReceiver);
        }
    }


    public AssetBundle getPlugin(string file)
    {
        // The file must match a stored path exactly, as Directory.GetFiles returned it.
        return (AssetBundle)bundles[paths.IndexOf(file)];
    }

    public Font getFont(string font, string size)
    {
        int i = paths.IndexOf(font);
        // The null check covers a path whose bundle has not arrived yet.
        if (i != -1 && i < bundles.Count)
        {
            AssetBundle plugin = (AssetBundle)bundles[i];
            if (plugin)
            {
                // The size string is used as the asset's name inside the bundle.
                return (Font)plugin.Load(size, typeof(Font));
            }
        }
        return null;
    }

    void LoadPlugin(string file)
    {
        string localPath = Application.dataPath;
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            // In the editor dataPath ends in "Assets", so this leaves the project folder with its
            // trailing slash.
            localPath = localPath.Substring(0, localPath.Length - 6);
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            localPath = Directory.GetCurrentDirectory() + "/";
        }
        else
        {
            // Keeps the segments before the first one ending in ".app":
            // "/Users/x/Game.app/Contents" gives "/Users/x/".
            string[] dirs = localPath.Split('/');
            localPath = string.Empty;
            foreach (string d in dirs)
            {
                if (d.EndsWith(".app"))
                {
                    break;
                }
                else
                {
                    localPath += d + "/";
                }
            }
        }

        StartCoroutine(LoadPluginC(localPath + file));
    }

    IEnumerator LoadPluginC(string file)
    {
        // The slot is reserved before the first yield, so its index matches the one in paths
        // whatever order the loads finish in.
        int index = bundles.Count;
        bundles.Add(null);
        WWW www = new WWW("file:///" + file);
        yield return www;
        bundles[index] = www.assetBundle;
        loadcounter++;
       
        // Only the load that brings loadcounter up to plugcounter sets Ready and sends the
        // broadcast.
        if (plugcounter == loadcounter)
        {
            Ready = true;
            if (m_caller) m_caller.BroadcastMessage("PluginsFinished", SendMessageOptions.DontRequireReceiver);
        }
    }
}
