/*
 * Runs the start screen. On load it switches the shared BGM_m source to the menu clip and wires
 * its buttons. Each frame it fades the title out, fades the light in, and copies the music setting
 * onto the audio source. Its buttons hand control to other panels only through EventCenter
 * broadcasts, hiding this panel when they leave the screen. On a retry it skips itself and opens
 * the game panel at once, and the reset button clears data and reloads the scene, which rebuilds
 * every panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// 开始页面
/// </summary>
public class MainPanel : MonoBehaviour
{
    private Button ButtonStart;
    private Button ButtonRank;
    private Button ButtonStory;
    private Button ButtonVoice;
    public Button reset;
    public Button explain;
    private ManagerVars vars;
    private AudioSource BGM;
    private Image title;
    private Image _light;
    private void Awake()
    {
        vars = ManagerVars.GetManagerVars();
        EventCenter.AddListener(EventDefine.ShowMainPanel, Show);
        Init();

        BGM = GameObject.Find("BGM_m").GetComponent<AudioSource>();
        BGM.Stop();
        BGM.clip = vars.main;
        BGM.Play();
        // Volume is set to 0 after Play, so the menu music starts out silent.
        BGM.volume = 0;
    }
    private void OnDestroy()
    {
        EventCenter.RemoveListener(EventDefine.ShowMainPanel, Show);
    }

    private void Show()
    {
        this.gameObject.SetActive(true);
    }

    private void Start()
    {
        // This runs in Start, after the Awake calls of objects active at load, so the game panel's
        // ShowGamePanel listener is already in place before this broadcast.
        if (GameData.IsRetry)
        {
            this.gameObject.SetActive(false);
            EventCenter.Broadcast(EventDefine.ShowGamePanel);
        }
        Sound();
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
        float r = title.color.r;
        float g = title.color.g;
        float b = title.color.b;
        float mA = title.color.a;
        // Lerp with t 0.0005 moves alpha that fraction of the remaining gap each frame: from 1 it
        // becomes 0.9995, then 0.99900025. The fade speed therefore follows the frame rate, and
        // the alpha never quite reaches 0.
        mA = Mathf.Lerp(mA, 0, 0.0005f);
        title.color =new Color(r, g, b, mA);

        float rb = _light.color.r;
        float gb = _light.color.g;
        float bb = _light.color.b;
        float mAb =_light.color.a;
        mAb = Mathf.Lerp(mAb, 1, 0.0005f);
        _light.color = new Color(rb, gb, bb, mAb);

    }

    private void Init()
    {
        ButtonStart = this.transform.Find("ButtonStart").GetComponent<Button>();
        ButtonStart.onClick.AddListener(OnStartButtonDown);
        ButtonStory = this.transform.Find("Buttons/ButtonStory").GetComponent<Button>();
        ButtonStory.onClick.AddListener(OnStoryButtonDown);
        ButtonVoice = this.transform.Find("Buttons/ButtonSource").GetComponent<Button>();
        ButtonVoice.onClick.AddListener(OnVoiceButtonDown);
        title = this.transform.Find("Title/Title").GetComponent<Image>();
        _light = this.transform.Find("Light").GetComponent<Image>();
        reset.onClick.AddListener(OnResetButtonDown);
        // The explain button is wired to open the rank panel.
        explain.onClick.AddListener(OnRankButtonDown);

    }

    public void OnStartButtonDown()
    {
        EventCenter.Broadcast(EventDefine.ButtonClip);
        // IsGameStarted is set before the broadcast, so the game is already marked as started when
        // the game panel appears.
        GameManager.Instance.IsGameStarted = true;
        EventCenter.Broadcast(EventDefine.ShowGamePanel);
        this.gameObject.SetActive(false);
    }
    public void OnStoryButtonDown()
    {
        EventCenter.Broadcast(EventDefine.ButtonClip);
        this.gameObject.SetActive(false);
        EventCenter.Broadcast(EventDefine.ShowStoryPanel);
    }
    public void OnRankButtonDown()
    {
        EventCenter.Broadcast(EventDefine.ButtonClip);
        EventCenter.Broadcast(EventDefine.ShowRankPanel);
    }
    public void OnVoiceButtonDown()
    {
        EventCenter.Broadcast(EventDefine.ButtonClip);
        // Sound then refreshes the icon and broadcasts the new state as a bool on IsMusicOn.
        GameManager.Instance.SetIsMusicOn(!GameManager.Instance.GetIsMusicOn());
        Sound();
    }

    private void Sound()
    {
        if (GameManager.Instance.GetIsMusicOn())
        {
            ButtonVoice.transform.GetChild(0).GetComponent<Image>().sprite = vars.musicOn;
        }
        else
        {
            ButtonVoice.transform.GetChild(0).GetComponent<Image>().sprite = vars.musicOff;
        }
        EventCenter.Broadcast<bool>(EventDefine.IsMusicOn, GameManager.Instance.GetIsMusicOn());
    }

    public void OnResetButtonDown()
    {
        EventCenter.Broadcast(EventDefine.ButtonClip);
        GameManager.Instance.ResetData();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
