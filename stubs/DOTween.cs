// DOTween 的替身（无法获得）：补间等到宿主调用 CompleteAll 才完成。
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening;

public delegate void TweenCallback ();
public class Tween
{
    internal TweenCallback end, done;
    public Tween OnComplete (TweenCallback action) { done = action; return this; }
}
public static class DOTween
{
    static List<Tween> tweens = new List<Tween> ();
    static Tween Add (TweenCallback end) { var t = new Tween { end = end }; tweens.Add (t); return t; }
    /// <summary>
    /// Durations are ignored, unlike DOTween, which animates over the given time.
    /// </summary>
    public static Tween DOMove (this Transform t, Vector3 to, float duration) => Add (() => t.position = to);
    public static Tween DOScale (this Transform t, float to, float duration) => Add (() => t.localScale = Vector3.one * to);
    public static Tween DOColor (this SpriteRenderer r, Color to, float duration) => Add (() => r.color = to);
    // 按创建顺序，包括完成时新建的
    public static void CompleteAll ()
    {
        for (; tweens.Count > 0; tweens.RemoveAt (0))
        {
            tweens[0].end ();
            tweens[0].done?.Invoke ();
        }
    }
}
