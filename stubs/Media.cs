// A plain stand-in for Unity's engine, not Unity itself: assets, sprites and sound. Nothing is drawn
// or heard; each component keeps what it shows or plays so that Host.Render can print it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            return assets.TryGetValue(path, out Object asset) ? asset as T : null;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;

        internal override string Show()
        {
            return " sprite=" + (sprite?.name ?? "none");
        }
    }

    public class AudioSource : Component
    {
        float _volume = 1;
        public bool mute;
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Every clip given to PlayOneShot, in order.
        /// </summary>
        public readonly List<AudioClip> oneShots = new List<AudioClip>();

        public float volume
        {
            get { return _volume; }
            set { _volume = Math.Clamp(value, 0, 1); }
        }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            oneShots.Add(clip);
        }

        internal override string Show()
        {
            return " clip=" + (clip?.name ?? "none") + (isPlaying ? " playing" : "") + " volume=" + Mathf.Show(volume)
                + (mute ? " muted" : "") + (oneShots.Count > 0 ? " one-shots=" + oneShots.Count + " (last " + oneShots.Last().name + ")" : "");
        }
    }
}
