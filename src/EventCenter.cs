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
