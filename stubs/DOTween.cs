// Small working replacement of the one tween call the scripts use: DOFade moves an Image's alpha
// from its value at the call to endValue over duration seconds of game time. The example advances
// the running tweens once a frame, by Time.deltaTime, in the order they were started.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTween
    {
        private class Fade
        {
            public Image target;
            public float from, to, duration, elapsed;
        }

        private static readonly List<Fade> running = new List<Fade>();

        public static void DOFade(this Image target, float endValue, float duration)
        {
            running.Add(new Fade { target = target, from = target.color.a, to = endValue, duration = duration });
        }

        public static void Update()
        {
            foreach (var fade in running)
            {
                fade.elapsed += Time.deltaTime;
                var done = fade.elapsed >= fade.duration;
                fade.target.color.a = done ? fade.to : fade.from + (fade.to - fade.from) * fade.elapsed / fade.duration;
            }
            running.RemoveAll(fade => fade.elapsed >= fade.duration);
        }
    }
}
