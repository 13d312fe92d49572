/*
 * Drives a horizontal story carousel. Init spawns one item per prefab, 160 units apart. Each
 * frame, Update works out the centered index from the strip's x position, snaps the strip into
 * place on mouse release, enlarges the centered item and switches between the Buy and Use buttons.
 * Buying spends diamonds through GameManager. Use broadcasts the chosen index, and Back reloads
 * scene 0.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StoryPanel : MonoBehaviour
{
    ManagerVars vars;

    Transform parent;

    Button buttonBack;

    Button buttonBuy;

    Button buttonUse;

    Text txt_AllDiamond;

    //顺序，用来判断玩家解锁了那些故事
    int currentIndex;

    /// <summary>
    /// 四个故事的解锁状态，默认第一个是解锁的
    /// </summary>
    bool[] isUnlocked;


    private void Awake()
    {
        EventCenter.AddListener(EventDefine.ShowStoryPanel, Show);
        parent = transform.Find("Scroll/Parent");
        vars = ManagerVars.GetManagerVars();
        buttonBack = transform.Find("ButtonBack").GetComponent<Button>();
        buttonBack.onClick.AddListener(OnButtonBackDown);
        buttonBuy = transform.Find("ButtonBuy").GetComponent<Button>();
        buttonBuy.onClick.AddListener(OnButtonBuyDown);
        buttonUse = transform.Find("ButtonUse").GetComponent<Button>();
        buttonUse.onClick.AddListener(OnButtonUseDown);
        txt_AllDiamond = transform.Find("DiamondCount/Text").GetComponent<Text>();
        gameObject.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {
        Init();
        // Index 0 starts unlocked here, and the others come from GameManager. Awake deactivates
        // the panel, so Start only runs once the panel is first shown.
        isUnlocked = new bool[] { true, false, false, false };
        isUnlocked[1] = GameManager.Instance.GetStoryUnlocked(1);
        isUnlocked[2] = GameManager.Instance.GetStoryUnlocked(2);
        isUnlocked[3] = GameManager.Instance.GetStoryUnlocked(3);
    }

    private void OnDestroy()
    {
        EventCenter.RemoveListener(EventDefine.ShowStoryPanel, Show);
    }

    //展示
    private void Show()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 返回按钮
    /// </summary>
    private void OnButtonBackDown()
    {
        EventCenter.Broadcast(EventDefine.ButtonClip);
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// 购买按钮
    /// </summary>
    private void OnButtonBuyDown()
    {
        //播放按钮音效
        EventCenter.Broadcast(EventDefine.ButtonClip);

        // The price comes back from the Buy button's label, which RefreshUI fills from
        // storyPriceList for the centered index.
        int price = int.Parse(buttonBuy.GetComponentInChildren<Text>().text);
        // A purchase needs enough diamonds and the previous story already unlocked, so stories can
        // only be bought in order.
        if (price > GameManager.Instance.GetAllDiamond() || !isUnlocked[currentIndex-1])
        {
            return;
        }
        else if (price <= GameManager.Instance.GetAllDiamond() && isUnlocked[currentIndex - 1])
        {
            // Passing a negative amount deducts the price. The item then gets the same unlocked
            // color that Init uses.
            GameManager.Instance.SetAllDiamond(-price);
            GameManager.Instance.SetStoryUnlocked(currentIndex);
            isUnlocked[currentIndex] = true;
            parent.GetChild(currentIndex).GetChild(0).GetComponent<Image>().color=new Color(62f / 255f, 13f / 255f, 34f / 255f, 1);
        }

    }

    /// <summary>
    /// 使用按钮
    /// </summary>
    private void OnButtonUseDown()
    {
        EventCenter.Broadcast(EventDefine.ButtonClip);
        EventCenter.Broadcast(EventDefine.ShowStory);
        EventCenter.Broadcast(EventDefine.SelectedIndex, currentIndex);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        //根据资源文件返回的存放StoryItem的集合数量来动态设置Parent的长度
        //第一个和最后一个位置留空
        parent.GetComponent<RectTransform>().sizeDelta = new Vector2((vars.storyItemPreList.Count+2) *160,360);
        //循环根据资源文件返回的集合来动态创建Item
        for (int i = 0; i < vars.storyItemPreList.Count; i++)
        {
            //根据资源文件返回的集合database来动态创建Item预制体并放进指定位置
            GameObject storyItemObj = Object.Instantiate(vars.storyItemPreList[i], parent);
            //设置位置
            storyItemObj.transform.localPosition = new Vector3((i + 1) * 160, 0, 0);
            //根据解锁状态设置颜色
            if (!GameManager.Instance.GetStoryUnlocked(i))
            {
                storyItemObj.transform.GetChild(0).GetComponent<Image>().color = Color.gray;
            }
            else
            {
                storyItemObj.transform.GetChild(0).GetComponent<Image>().color = new Color(62f / 255f, 13f / 255f, 34f / 255f, 1);
            }
        }
    }


    // Update is called once per frame
    void Update()
    {
        //根据当前父物体的Postioin.x/160
        //得到当前停留在哪一个ItemStory上的下标（索引）
        //得出的整数表示在集合中的位置（索引）
        currentIndex = (int)Mathf.Round(parent.transform.localPosition.x / -160);
        //松开鼠标后，在抬起（Up）的那一刻自动吸附到正中心
        if (Input.GetMouseButtonUp(0))
        {
            //滚动以后松开的一刻，得到的位置的索引
            //接近，正中间
            parent.transform.DOLocalMoveX(currentIndex * -160, 0.2f);
        }
        SetItemSize(currentIndex);
        RefreshUI(currentIndex);
    }

    //缩放
    private void SetItemSize(int index)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            //如果在指定位置
            if (index == i)
            {
                //设置指定位置放大
                parent.GetChild(i).GetChild(0).GetComponent<RectTransform>().DOScale(1.3f, 1f);
                parent.GetChild(i).GetChild(0).GetChild(0).transform.DOScale(1.3f, 1);
            }
            else
            {
                //设置其他位置缩小
                parent.GetChild(i).GetChild(0).GetComponent<RectTransform>().DOScale(0.8f, 1f);
                parent.GetChild(i).GetChild(0).GetChild(0).transform.DOScale(0.8f, 1);
            }
        }
    }

    private void RefreshUI(int selectIndex)
    {
        // The diamond count and the buttons refresh every frame. A locked story shows Buy with its
        // price, and an unlocked one shows Use.
        txt_AllDiamond.text = GameManager.Instance.GetAllDiamond().ToString();
        //如果没有解锁
        if (!GameManager.Instance.GetStoryUnlocked(selectIndex))
        {
            buttonUse.gameObject.SetActive(false);
            buttonBuy.gameObject.SetActive(true);
            buttonBuy.GetComponentInChildren<Text>().text = vars.storyPriceList[selectIndex].ToString();
        }
        //解锁了设置选中
        else
        {
            buttonUse.gameObject.SetActive(true);
            buttonBuy.gameObject.SetActive(false);
        }

    }

}
