using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 延时调用: a coroutine that waits, then acts.
/// </summary>
public class DelayToInvoke : MonoBehaviour
{
    public static IEnumerator DelayToInvokeDo(Action action, float delaySeconds)
    {
        yield return new WaitForSeconds(delaySeconds);
        action();
    }
}
