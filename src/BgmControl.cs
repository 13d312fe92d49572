/*
 * Fades the music in by raising this AudioSource's volume 0.001 each frame.
 */
using UnityEngine;


public class BgmControl : MonoBehaviour
{
    private void Update()
    {
        this.transform.GetComponent<AudioSource>().volume += 0.001f;    
    }
}
