// Stand-in for DOTween, which no registry here serves: only Loading's fill tween, as a coroutine.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening;

public delegate void TweenCallback();

public class Tween
{
    bool complete;
    TweenCallback onComplete;

    public Tween OnComplete(TweenCallback action)
    {
        onComplete = action;
        return this;
    }

    public IEnumerator WaitForCompletion()
    {
        while (!complete) yield return null;
    }

    internal IEnumerator Fill(Image target, float endValue, float duration)
    {
        float start = target.fillAmount, elapsed = 0;
        while (elapsed < duration)
        {
            yield return null;
            elapsed += Time.deltaTime;
            target.fillAmount = start + (endValue - start) * Math.Min(elapsed / duration, 1);
        }
        complete = true;
        onComplete?.Invoke();
    }
}

public static class DOTweenModuleUI
{
    /// <summary>
    /// Fills linearly, unlike DOTween's default OutQuad ease, and runs as a coroutine on the Image,
    /// which pauses while that object is inactive.
    /// </summary>
    public static Tween DOFillAmount(this Image target, float endValue, float duration)
    {
        var tween = new Tween();
        target.StartCoroutine(tween.Fill(target, endValue, duration));
        return tween;
    }
}
