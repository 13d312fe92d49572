/*
 * Shows a panel that starts hidden, opens when ShowRankPanel is broadcast, and closes with a
 * button sound when its background button is clicked. While the panel is shown, the alpha of one
 * label fades up and down every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankPanel : MonoBehaviour
{
    //闪烁文字
    public Text text_pingPong;

    public Button buttonBg;
    //初始化
    void Awake()
    {
        gameObject.SetActive(false);
        buttonBg.onClick.AddListener(OnButtonBgDown);
        EventCenter.AddListener(EventDefine.ShowRankPanel, Show);
    }

    // Update is called once per frame
    void Update()
    {
        //闪烁文字
        float r = text_pingPong.color.r;
        float g = text_pingPong.color.g;
        float b = text_pingPong.color.b;
        float a = text_pingPong.color.a;
        // PingPong over Time.time moves alpha from 0 to 1 and back every two seconds, so at 1.5 s
        // the alpha is 0.5.
        a = Mathf.PingPong(Time.time, 1);
        text_pingPong.color = new Color(r, g, b, a);
    }

    private void OnDestroy()
    {
        EventCenter.RemoveListener(EventDefine.ShowRankPanel, Show);
    }

    //展示事件
    private void Show()
    {
        gameObject.SetActive(true);
    }

    //点击背景时的方法
    public void OnButtonBgDown()
    {
        //播放按钮音效
        EventCenter.Broadcast(EventDefine.ButtonClip);
        gameObject.SetActive(false);
    }
}
