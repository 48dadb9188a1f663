/*
 * Keeps one completion callback, replaced by each Initialize call, and runs it whenever
 * OnAnimationComplete is called; if none is set, nothing happens.
 */
using System;

public class SkillTrainEssenceAnimationController : UnityEngine.MonoBehaviour
{
    private Action onAnimationComplete;

    public void Initialize(Action onAnimationComplete)
    {

        this.onAnimationComplete = onAnimationComplete;
    }

    public void OnAnimationComplete()
    {
        if (onAnimationComplete != null)
        {
            onAnimationComplete();
        }
    }
}
