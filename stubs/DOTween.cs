// A small replacement of DOTween, not DOTween itself: the one tween src/ uses, run by Host's frames.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // Turns the transform to endValue over duration seconds, the shortest way round.
        public static void DORotate(this Transform target, Vector3 endValue, float duration)
        {
            float from = target.rotation.eulerAngles.z;
            float turn = ((endValue.z - from) % 360f + 540f) % 360f - 180f;
            float elapsed = 0f;
            Host.Tweens.Add(dt =>
            {
                elapsed = Math.Min(elapsed + dt, duration);
                // This is linear; DOTween eases with OutQuad by default.
                target.rotation = Quaternion.Euler(endValue.x, endValue.y, from + turn * elapsed / duration);
                return elapsed < duration;
            });
        }
    }
}
