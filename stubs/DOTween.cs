// A plain stand-in for DOTween, not DOTween itself: the two tweens that the game's scripts start.
// Each moves its value over the frames in scaled time and ends on the target; a new tween of the
// same value on the same transform takes over from the running one.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        class Tween
        {
            public Transform target;
            public bool scale;
            public float from, to, duration, elapsed;
        }

        static readonly List<Tween> tweens = new List<Tween>();

        public static void DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            Start(target, false, target.localPosition.x, endValue, duration);
        }

        public static void DOScale(this Transform target, float endValue, float duration)
        {
            Start(target, true, target.localScale.x, endValue, duration);
        }

        static void Start(Transform target, bool scale, float from, float to, float duration)
        {
            tweens.RemoveAll(t => t.target == target && t.scale == scale);
            tweens.Add(new Tween { target = target, scale = scale, from = from, to = to, duration = duration });
        }

        /// <summary>
        /// Moves every running tween on by one frame; a tween whose target has left the scene ends.
        /// </summary>
        internal static void Step(float deltaTime)
        {
            tweens.RemoveAll(t => !t.target.gameObject.inScene);
            foreach (Tween tween in tweens.ToArray())
            {
                tween.elapsed += deltaTime;
                float value = Mathf.Lerp(tween.from, tween.to, tween.elapsed / tween.duration);
                if (tween.scale) tween.target.localScale = new Vector3(value, value, value);
                else tween.target.localPosition.x = value;
                if (tween.elapsed >= tween.duration) tweens.Remove(tween);
            }
        }
    }
}
