/*
 * Keeps one open instance per window class, keyed by type name. Initialize must run first to find
 * the canvas and UI camera. Open creates and attaches a window only if none is open, Close closes
 * and forgets it, and Update forwards dt to every open window.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class WindowManager : Singleton<WindowManager>
{
    public Transform _canvas;

    public Camera uiCamera;
    Dictionary<string, BaseWnd> _windows = new Dictionary<string, BaseWnd>();

    public void Initialize()
    {
        GameObject.DontDestroyOnLoad(GameObject.Find("UI"));
        _canvas = GameObject.Find("Canvas").transform;
        uiCamera = GameObject.Find("UICamera").GetComponent<Camera>();
    }


    //打开窗口
    public T Open<T>() where T : BaseWnd, new()
    {
        string name = typeof(T).Name;
        if (_windows.ContainsKey(name))
        {
            // A second Open returns the existing window; callers still call Initialize on it, so
            // its setup runs again.
            return _windows[name] as T;
        }

        var wnd = new T();
        wnd.Open(_canvas, name);
        _windows.Add(name, wnd);

        return wnd;
    }

    //获取窗口
    public T Get<T>() where T : BaseWnd
    {
        string name = typeof(T).Name;
        if (_windows.ContainsKey(name))
        {
            return _windows[name] as T;
        }

        return null;
    }

    //关闭窗口
    public void Close<T>() where T : BaseWnd
    {
        string name = typeof(T).Name;
        if (_windows.ContainsKey(name))
        {
            _windows[name].Close();
            _windows.Remove(name);
        }
    }

    //刷新窗口
    public void Update(float dt)
    {
        foreach (BaseWnd wnd in _windows.Values)
        {
            wnd.Update(dt);
        }
    }

    //清除窗口
    public void Clear()
    {
        // This only forgets the windows; it does not call Close on them.
        _windows.Clear();
    }
}
