// Stand-in for the DOTween add-on (not served by any registry): only the tweens that src/ calls.
// Each moves the transform with the frame loop over its duration and ends at the target.
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Turns each angle the short way round to the target Euler angles.
        /// </summary>
        public static void DORotate(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.rotation.eulerAngles;
            Tween(target, duration, progress => target.rotation = progress < 1
                ? Quaternion.Euler(Turn(start.x, endValue.x, progress), Turn(start.y, endValue.y, progress), Turn(start.z, endValue.z, progress))
                : Quaternion.Euler(endValue.x, endValue.y, endValue.z));
        }

        /// <summary>
        /// Moves in a line to the end while hopping numJumps times up to jumpPower.
        /// </summary>
        public static void DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            Vector3 start = target.position;
            Tween(target, duration, progress => target.position = progress < 1
                ? new Vector3(
                    start.x + (endValue.x - start.x) * progress,
                    start.y + (endValue.y - start.y) * progress + jumpPower * MathF.Abs(MathF.Sin(progress * numJumps * MathF.PI)),
                    start.z + (endValue.z - start.z) * progress)
                : endValue);
        }

        static float Turn(float from, float to, float progress)
        {
            float difference = ((to - from) % 360 + 540) % 360 - 180;
            return from + difference * progress;
        }

        static void Tween(Transform target, float duration, Action<float> apply)
        {
            Engine.StartRoutine(target, Steps(duration, apply));
        }

        static IEnumerator Steps(float duration, Action<float> apply)
        {
            float begun = Time.time;
            while (Time.time < begun + duration)
            {
                apply((Time.time - begun) / duration);
                yield return null;
            }
            apply(1);
        }
    }
}
