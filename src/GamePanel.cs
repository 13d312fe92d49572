/*
 * Drives the in-game HUD. It hides itself on load and appears when ShowGamePanel is broadcast,
 * then shows the score and diamond counts that arrive through EventCenter as int events. While
 * visible, it copies the music setting onto the shared BGM_m audio source each frame. Its pause
 * and play buttons swap with each other while freezing or resuming Time.timeScale. After
 * GameManager reports game over, the panel hides itself two seconds later.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePanel : MonoBehaviour
{
    public Text gameCount;
    public Text diamondCount;

    private Button PauseButton;
    private Button PlayButton;

    private AudioSource BGM;
    ManagerVars vars;
    
    /// <summary>
    /// These listeners are registered as CallBack&lt;int&gt;, so the matching broadcasts must use
    /// Broadcast&lt;int&gt;; a plain Broadcast on those keys would fail the delegate cast in
    /// EventCenter.
    /// </summary>
    private void Awake()
    {
        this.gameObject.SetActive(false);
        vars = ManagerVars.GetManagerVars();
        EventCenter.AddListener(EventDefine.ShowGamePanel, Show);
        EventCenter.AddListener<int>(EventDefine.UpdateScoreText, UpdateScoreText);
        EventCenter.AddListener<int>(EventDefine.UpdateDiamongText, UpdateDiamondText);
        Init();
        BGM = GameObject.Find("BGM_m").GetComponent<AudioSource>();
    }
    private void Update()
    {
        if (GameManager.Instance.IsGameOvered)
        {
            StartCoroutine(GameOvered());
        }
        if (GameManager.Instance.GetIsMusicOn())
        {
            BGM.mute = false;
        }
        else
        {
            BGM.mute = true;
        }
    }
    /// <summary>
    /// WaitForSeconds counts scaled time, so while Time.timeScale is 0 this two-second wait does
    /// not advance.
    /// </summary>
    private IEnumerator GameOvered()
    {
        yield return new WaitForSeconds(2);
        this.gameObject.SetActive(false);
    }

    private void Init()
    {
        PauseButton = this.transform.Find("ButtonPause").GetComponent<Button>();
        PlayButton = this.transform.Find("ButtonPlay").GetComponent<Button>();
        PlayButton.onClick.AddListener(OnButtonPlayDown);
        PauseButton.onClick.AddListener(OnButtonPauseDown);
        PlayButton.gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Unsubscribing here keeps EventCenter from calling into a destroyed panel after the scene is
    /// reloaded.
    /// </summary>
    private void OnDestroy()
    {
        EventCenter.RemoveListener(EventDefine.ShowGamePanel, Show);
        EventCenter.RemoveListener<int>(EventDefine.UpdateScoreText, UpdateScoreText);
        EventCenter.RemoveListener<int>(EventDefine.UpdateDiamongText, UpdateDiamondText);
    }

    private void UpdateScoreText(int score)
    {
        gameCount.text = score.ToString();
    }
    private void UpdateDiamondText(int diamondNum)
    {
        diamondCount.text = diamondNum.ToString();
    }
    private void Show()
    {
        BGM.Stop();
        BGM.volume = 0.1f;
        this.gameObject.SetActive(true);
        BGM.clip = vars.game;
        BGM.Play();
    }
    private void OnButtonPauseDown()
    {
        EventCenter.Broadcast(EventDefine.ButtonClip);
        PauseButton.gameObject.SetActive(false);
        PlayButton.gameObject.SetActive(true);
        Time.timeScale = 0;
        GameManager.Instance.IsPaused = true;
    }

    private void OnButtonPlayDown()
    {
        EventCenter.Broadcast(EventDefine.ButtonClip);
        PlayButton.gameObject.SetActive(false);
        PauseButton.gameObject.SetActive(true);
        Time.timeScale = 1;
        GameManager.Instance.IsPaused = false;
    }

   

}
