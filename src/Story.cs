/*
 * Shows one story picture at a time and hides itself on load. SelectedIndex instantiates the
 * chosen prefab from vars.storyList under the Story child, while ShowStory makes the panel visible
 * with the story music. The back button returns to the story list and destroys the shown instance.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 故事页面
/// </summary>
public class Story : MonoBehaviour
{
    private Button buttonBack;
    private int chooseIndex;

    ManagerVars vars;
    Transform story;
    GameObject go;

    private AudioSource BGM;

    private void Awake()
    {
        this.gameObject.SetActive(false);
        vars = ManagerVars.GetManagerVars();
        story = this.transform.Find("Story");
        EventCenter.AddListener(EventDefine.ShowStory, Show);
        EventCenter.AddListener<int>(EventDefine.SelectedIndex, SelectStory);
        buttonBack = this.transform.Find("ButtonBack").GetComponent<Button>();
        buttonBack.onClick.AddListener(OnButtonBackDown);
        BGM = GameObject.Find("BGM_m").GetComponent<AudioSource>();
    }
    private void OnDestroy()
    {
        EventCenter.RemoveListener(EventDefine.ShowStory, Show);
        EventCenter.RemoveListener<int>(EventDefine.SelectedIndex, SelectStory);
    }


    private void Update()
    {
        if (GameManager.Instance.GetIsMusicOn())
        {
            BGM.mute = false;
        }
        else
        {
            BGM.mute = true;
        }
    }
    private void Show()
    {
        BGM.Stop();
        BGM.volume = 0.1f;
        this.gameObject.SetActive(true);
        BGM.clip = vars.story;
        BGM.Play();
    }

    //选择故事图片
    private void SelectStory(int chooseIndex)
    {
        this.chooseIndex = chooseIndex;
        // chooseIndex must be a valid index into vars.storyList; the instance is kept in go so the
        // back button can destroy it.
        go = Instantiate(vars.storyList[chooseIndex], story);
    }

    private void OnButtonBackDown()
    {
        EventCenter.Broadcast(EventDefine.ButtonClip);
        // The story list is shown before this panel hides itself and drops its picture.
        EventCenter.Broadcast(EventDefine.ShowStoryPanel);
        this.gameObject.SetActive(false);
        Destroy(go);
    }
}
