// DOTween stand-in (the tween library is an Asset Store package that no registry serves): the
// shortcut tweens on engine objects that the game calls. Each tween has its object as target.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Targeted(DOTween.To(() => target.alpha, x => target.alpha = x, endValue, duration), target);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return Targeted(DOTween.To(() => target.color.a, x => { Color c = target.color; c.a = x; target.color = c; }, endValue, duration), target);
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return Targeted(DOTween.To(() => target.fillAmount, x => target.fillAmount = x, Mathf.Clamp01(endValue), duration), target);
        }

        public static Tweener DOValue(this Slider target, float endValue, float duration)
        {
            return Targeted(DOTween.To(() => target.value, x => target.value = x, endValue, duration), target);
        }

        /// <summary>Types endValue: at each point the text shows as many of its characters as the progress reached.</summary>
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled)
        {
            string end = endValue ?? string.Empty;
            // richTextEnabled is ignored, so the cut can fall inside a rich-text tag; the real
            // DOText keeps tags whole when it is true.
            Func<string, string, float, string> reveal = (a, b, k) => b.Substring(0, (int)Math.Round(b.Length * Mathf.Clamp01(k)));
            return Targeted(new ValueTweener<string>(() => target.text, x => target.text = x, end, duration, reveal), target);
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return Targeted(DOTween.To(() => target.anchoredPosition, x => target.anchoredPosition = x, endValue, duration), target);
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            return Targeted(DOTween.To(() => target.anchoredPosition.x, x => target.anchoredPosition = new Vector2(x, target.anchoredPosition.y), endValue, duration), target);
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            return Targeted(DOTween.To(() => target.anchoredPosition.y, y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y), endValue, duration), target);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            return Targeted(DOTween.To(() => target.sizeDelta, x => target.sizeDelta = x, endValue, duration), target);
        }

        public static Tweener DOPunchAnchorPos(this RectTransform target, Vector2 punch, float duration, int vibrato, float elasticity)
        {
            Func<Vector2, Vector2, float, Vector2> shake = (a, b, k) => a + b * Punch(k, vibrato, elasticity);
            return Targeted(new ValueTweener<Vector2>(() => target.anchoredPosition, x => target.anchoredPosition = x, punch, duration, shake), target);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Targeted(DOTween.To(() => target.localPosition, x => target.localPosition = x, endValue, duration), target);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return Targeted(DOTween.To(() => target.localPosition.x, x => { Vector3 p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration), target);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return Targeted(DOTween.To(() => target.localPosition.y, y => { Vector3 p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration), target);
        }

        /// <summary>Turns by the shortest way to the rotation given as Euler angles.</summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            Func<Quaternion, Quaternion, float, Quaternion> turn = (a, b, k) => Quaternion.Slerp(a, b, k);
            return Targeted(new ValueTweener<Quaternion>(() => target.localRotation, x => target.localRotation = x, Quaternion.Euler(endValue), duration, turn), target);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Targeted(DOTween.To(() => target.localScale, x => target.localScale = x, endValue, duration), target);
        }

        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            Func<Vector3, Vector3, float, Vector3> shake = (a, b, k) => a + b * Punch(k, vibrato, elasticity);
            return Targeted(new ValueTweener<Vector3>(() => target.localPosition, x => target.localPosition = x, punch, duration, shake), target);
        }

        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            Func<Vector3, Vector3, float, Vector3> shake = (a, b, k) => a + b * Punch(k, vibrato, elasticity);
            return Targeted(new ValueTweener<Vector3>(() => target.localEulerAngles, x => target.localEulerAngles = x, punch, duration, shake), target);
        }

        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            Func<Vector3, Vector3, float, Vector3> shake = (a, b, k) => a + b * Punch(k, vibrato, elasticity);
            return Targeted(new ValueTweener<Vector3>(() => target.localScale, x => target.localScale = x, punch, duration, shake), target);
        }

        // A punch swings vibrato half-waves toward the punch direction and back, the swings away
        // from it scaled by elasticity, shrinking to rest at the end.
        private static float Punch(float k, int vibrato, float elasticity)
        {
            if (k <= 0f || k >= 1f)
            {
                return 0f;
            }
            float wave = Mathf.Sin(k * Mathf.Max(1, vibrato) * Mathf.PI);
            if (wave < 0f)
            {
                wave *= Mathf.Clamp01(elasticity);
            }
            return wave * (1f - k);
        }

        private static Tweener Targeted(Tweener tween, object target)
        {
            tween.target = target;
            return tween;
        }
    }
}
