/*
 * Two coroutines that poll an Animator's base layer and run a callback once a finish condition
 * holds; callers start them with StartCoroutine.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 动画播放帮助工具
/// </summary>
public static class AnimatorTracerHelper
{
	/// <summary>
	/// 回调函数在动画到达最末尾则回调，不能循环动画
	/// </summary>
	public static IEnumerator OnAnimationFinished(Animator anim, System.Action callback)
	{
		while (true)
		{
			// normalizedTime goes past 1.0 once the current state has played through once, and
			// only layer 0 is read.
			if (anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f)
			{
				callback();
				yield break;
			}
			yield return null;
		}
	}

	/// <summary>
    /// 添加检查播放完毕的Bug，播放失败的例子fall
    /// 方法是控制小于1f时，状态名也不正确，则要继续等待播放完毕
	/// </summary>
	public static IEnumerator OnAnimationFinished(Animator anim, string finishedState = "onfinished", System.Action callback = null)
	{
        //同一个状态机里可能会不停使用动画逻辑，名称要严谨，使用长名字：小写+onfinished
        while (true)
        {
            //降低判断频率
            yield return null;
            yield return null;
            yield return null;
            // The state is tested once every four frames. A null or destroyed Animator counts as
            // finished, so the callback still runs.
            if (anim == null || anim.GetCurrentAnimatorStateInfo(0).IsName(finishedState))
            {
                if (callback != null)
                {
                    callback();
                }
                yield break;
            }

            yield return null;
        }
	}
}
