// Stand-in for DOTween (DG.Tweening), written from its callers in src/: it really tweens. A tween
// waits out its delay, reads its start value then, moves linearly to the end over its duration,
// then loops or calls its OnComplete. One hidden object's Update advances all tweens each frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public enum LoopType
    {
        Restart,
        Yoyo,
    }

    public class Tween
    {
        internal float m_delay;
        internal int m_loops = 1;
        internal LoopType m_loopType;
        internal TweenCallback m_onComplete;
        internal bool m_killed;
        private readonly float m_duration;
        private readonly Func<Action<float>> m_begin;
        private Action<float> m_apply;
        private float m_elapsed;

        /// <summary>
        /// begin reads the start value once the delay is over and returns what sets the value at
        /// a fraction from 0 to 1 of the way.
        /// </summary>
        internal Tween(float duration, Func<Action<float>> begin)
        {
            m_duration = duration;
            m_begin = begin;
            DOTweenComponent.Add(this);
        }

        /// <summary>
        /// Advances the tween by one frame; true once it is over.
        /// </summary>
        internal bool Step(float deltaTime)
        {
            if (m_killed) return true;
            m_elapsed += deltaTime;
            float run = m_elapsed - m_delay;
            if (run < 0) return false;
            if (m_apply == null) m_apply = m_begin?.Invoke() ?? (_ => { });

            int cycle = m_duration > 0 ? (int)(run / m_duration) : m_loops;
            if (m_loops >= 0 && cycle >= m_loops)
            {
                m_apply(m_loopType == LoopType.Yoyo && m_loops % 2 == 0 ? 0 : 1);
                m_killed = true;
                m_onComplete?.Invoke();
                return true;
            }

            float fraction = run / m_duration - cycle;
            m_apply(m_loopType == LoopType.Yoyo && cycle % 2 == 1 ? 1 - fraction : fraction);
            return false;
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(float duration, Func<Action<float>> begin) : base(duration, begin)
        {
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// The last delay set is the one that counts.
        /// </summary>
        public static T SetDelay<T>(this T tween, float delay) where T : Tween
        {
            tween.m_delay = delay;
            return tween;
        }

        /// <summary>
        /// -1 loops forever.
        /// </summary>
        public static T SetLoops<T>(this T tween, int loops, LoopType loopType) where T : Tween
        {
            tween.m_loops = loops;
            tween.m_loopType = loopType;
            return tween;
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.m_onComplete = action;
            return tween;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>
        /// May be called on a null tween, as DOTween allows.
        /// </summary>
        public static void Kill(this Tween tween)
        {
            if (tween != null) tween.m_killed = true;
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback)
        {
            return new Tween(delay, null).OnComplete(callback);
        }
    }

    public static class DOTween
    {
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                int start = getter();
                return t => setter((int)Math.Round(start + (endValue - start) * t));
            });
        }

        internal static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                float start = getter();
                return t => setter(start + (endValue - start) * t);
            });
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.To(() => target.alpha, x => target.alpha = x, endValue, duration);
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return DOTween.To(() => target.color.a, x => target.color = new Color(target.color.r, target.color.g, target.color.b, x), endValue, duration);
        }

        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                var start = target.color;
                return t => target.color = new Color(start.r + (endValue.r - start.r) * t, start.g + (endValue.g - start.g) * t,
                    start.b + (endValue.b - start.b) * t, start.a + (endValue.a - start.a) * t);
            });
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.position.y, y => target.position = new Vector3(target.position.x, y, target.position.z), endValue, duration);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.localScale.x, x => target.localScale = new Vector3(x, target.localScale.y, target.localScale.z), endValue, duration);
        }
    }

    /// <summary>
    /// The hidden object that advances the tweens; made with the first tween, so unloading the
    /// scene ends them. Tweens made during a frame's step start in the next frame.
    /// </summary>
    internal class DOTweenComponent : MonoBehaviour
    {
        private static DOTweenComponent s_instance;
        private readonly List<Tween> m_tweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            if (s_instance == null) s_instance = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            s_instance.m_tweens.Add(tween);
        }

        private void Update()
        {
            foreach (var tween in m_tweens.ToList())
            {
                if (tween.Step(Time.deltaTime)) m_tweens.Remove(tween);
            }
        }
    }
}
