/*
 * Plays the button click sound and mutes or unmutes it through EventCenter events. The listeners
 * are added in Awake and removed in OnDestroy, so no callback is left pointing at a destroyed
 * object.
 */
using UnityEngine;


public class ClickAudio : MonoBehaviour {
    private AudioSource m_AudioSource;

    private ManagerVars vars;

    private void Awake()
    {
        vars = ManagerVars.GetManagerVars();
        m_AudioSource = GetComponent<AudioSource>();
        EventCenter.AddListener(EventDefine.ButtonClip, PlayAudio);
        EventCenter.AddListener<bool>(EventDefine.IsMusicOn, IsMusicOn);
    }

    private void OnDestroy()
    {
        EventCenter.RemoveListener(EventDefine.ButtonClip, PlayAudio);
        EventCenter.RemoveListener<bool>(EventDefine.IsMusicOn, IsMusicOn);
    }

    private void PlayAudio()
    {
        m_AudioSource.PlayOneShot(vars.buttonClip);
    }

    private void IsMusicOn(bool value)
    {
        // Mutes the clicks when the music setting is off and unmutes them when it is on.
        m_AudioSource.mute = !value;
    }
}
