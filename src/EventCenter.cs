using System;
using System.Collections.Generic;

/// <summary>
/// Event keys shared by broadcasters and listeners. The argument types must match on both sides,
/// e.g. UpdateScoreText carries an int.
/// </summary>
public enum EventDefine
{
    ShowGamePanel,//显示游戏UI
    DecidePath,
    AddScore,//更改
    UpdateScoreText, //刷新
    PlayerMove, //移动
    AddDiamond, //水晶数量
    UpdateDiamongText,//刷新
    ShowEndPanel, //显示结束
    ShowStoryPanel,//显示故事列表
    ShowMainPanel, //显示主页ui
    ShowStory, //显示故事图片
    SelectedIndex, //选择故事
    ResetData, //重置
    ShowRankPanel, //排行
    ButtonClip, //按钮音效
    IsMusicOn, //播放音效

}

/// <summary>
/// Listener signatures for zero to five arguments, matching the EventCenter overloads.
/// </summary>
public delegate void CallBack();
public delegate void CallBack<T>(T arg);
public delegate void CallBack<T, X>(T arg1, X arg2);
public delegate void CallBack<T, X, Y>(T arg1, X arg2, Y arg3);
public delegate void CallBack<T, X, Y, Z>(T arg1, X arg2, Y arg3, Z arg4);
public delegate void CallBack<T, X, Y, Z, W>(T arg1, X arg2, Y arg3, Z arg4, W arg5);

/// <summary>
/// Keeps the listeners of each EventDefine key and calls them on Broadcast.
/// </summary>
public static class EventCenter
{
    private static Dictionary<EventDefine, Delegate> m_EventTable = new Dictionary<EventDefine, Delegate>();

    public static void AddListener(EventDefine eventType, CallBack callBack)
    {
        OnListenerAdding(eventType, callBack);
    }
    public static void AddListener<T>(EventDefine eventType, CallBack<T> callBack)
    {
        OnListenerAdding(eventType, callBack);
    }

    public static void RemoveListener(EventDefine eventType, CallBack callBack)
    {
        OnListenerRemoving(eventType, callBack);
    }
    public static void RemoveListener<T>(EventDefine eventType, CallBack<T> callBack)
    {
        OnListenerRemoving(eventType, callBack);
    }

    /// <summary>
    /// Calls each listener of the key; with none, nothing happens.
    /// </summary>
    public static void Broadcast(EventDefine eventType)
    {
        if (m_EventTable.TryGetValue(eventType, out Delegate d))
        {
            ((CallBack)d)();
        }
    }
    public static void Broadcast<T>(EventDefine eventType, T arg)
    {
        if (m_EventTable.TryGetValue(eventType, out Delegate d))
        {
            ((CallBack<T>)d)(arg);
        }
    }

    // Delegate.Combine throws when a key's listeners would get different signatures.
    private static void OnListenerAdding(EventDefine eventType, Delegate callBack)
    {
        m_EventTable.TryGetValue(eventType, out Delegate d);
        m_EventTable[eventType] = Delegate.Combine(d, callBack);
    }
    private static void OnListenerRemoving(EventDefine eventType, Delegate callBack)
    {
        if (!m_EventTable.TryGetValue(eventType, out Delegate d))
        {
            return;
        }
        d = Delegate.Remove(d, callBack);
        if (d == null)
        {
            m_EventTable.Remove(eventType);
        }
        else
        {
            m_EventTable[eventType] = d;
        }
    }
}
