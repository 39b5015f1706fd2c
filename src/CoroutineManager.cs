/*
 * Runs callbacks later on Unity coroutines that this one component hosts: after one frame, after a
 * delay in scaled or unscaled seconds, or repeatedly at a fixed interval. Each public scheduler
 * starts its coroutine. Given a non-empty key, it also records the coroutine in a shared
 * dictionary after stopping any earlier job under that key, so a key names at most one pending
 * job. A finished coroutine drops its own key, and Remove stops and forgets a job early.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoroutineManager : MonoBehaviour
{
    /// <summary>
    /// 协同程序单例
    /// </summary>
    private static CoroutineManager m_Instance;
    /// <summary>
    /// 协同程序单例
    /// </summary>
    public static CoroutineManager Instance
    {
        get
        {
            // The instance is created lazily by attaching this component to the scene object named
            // "bg_map", so that object must exist when Instance is first read, and the scheduled
            // jobs live only as long as it does.
            if (m_Instance == null)
                m_Instance = GameObject.Find("bg_map").gameObject.AddComponent<CoroutineManager>();
            return m_Instance;
        }
    }
    /// <summary>
    /// 协同程序管理字典
    /// </summary>
    private Dictionary<string, Coroutine> m_CoroutineDic = new Dictionary<string, Coroutine>();
    /// <summary>
    /// 移除相关Key携程
    /// </summary>
    /// <param name="key"></param>
    public void Remove(string key)
    {
        Coroutine tempValue;
        // An unknown or already finished key does nothing; a found job is stopped and forgotten,
        // so its callback never runs. The key must not be null, since Dictionary lookups reject
        // null keys.
        if (m_CoroutineDic.TryGetValue(key, out tempValue))
        {
            StopCoroutine(tempValue);
            m_CoroutineDic.Remove(key);
        }
    }
    /// <summary>
    /// 调度方法/函数/Func/Action。
    /// </summary>
    /// <param name="interval">调度间隔时间(秒)。</param>
    /// <param name="times">调度执行次数。</param>
    /// <param name="callBack">调度次数完成后会收到回调。</param>
    /// <param name="key">Key值，制定key后可以手动终止调度。</param>
    public void Repeat(float interval, int times, Action callBack, string key = null)
    {
        // The callback fires after every interval, not only at the end: interval 0.5 and times 3
        // call it at about 0.5, 1.0 and 1.5 seconds of scaled time.
        Coroutine tempCoroutine = StartCoroutine(RepeatCoroutine(interval, times, callBack, key));
        if (!string.IsNullOrEmpty(key))
        {
            // Removing first both stops an older job under this key and keeps Dictionary.Add from
            // throwing on a duplicate, so DelayTime(2, a, "k") followed by DelayTime(1, b, "k")
            // runs only b.
            Remove(key);
            m_CoroutineDic.Add(key, tempCoroutine);
        }
    }
    /// <summary>
    /// 延迟帧执行方法/函数/Func/Action。
    /// </summary>
    /// <param name="callBack">延迟完成后会收到回调。</param>
    /// <param name="key">Key值，制定key后可以手动终止延迟。</param>
    public void DelayFrame(Action callBack, string key = null)
    {
        // The callback runs on the next frame.
        Coroutine tempCoroutine = StartCoroutine(DelayFrameCoroutine(callBack, key));
        if (!string.IsNullOrEmpty(key))
        {
            Remove(key);
            m_CoroutineDic.Add(key, tempCoroutine);
        }
    }
    /// <summary>
    /// 延迟执行方法/函数/Func/Action。
    /// </summary>
    /// <param name="delayTime">延迟执行的时间(秒)。</param>
    /// <param name="callBack">延迟完成后会收到回调。</param>
    /// <param name="key">Key值，制定key后可以手动终止延迟。</param>
    public void DelayTime(float delayTime, Action callBack, string key = null)
    {
        // Waits in scaled time, so setting Time.timeScale to zero holds the callback back.
        Coroutine tempCoroutine = StartCoroutine(DelayTimeCoroutine(delayTime, callBack, key));
        if (!string.IsNullOrEmpty(key))
        {
            Remove(key);
            m_CoroutineDic.Add(key, tempCoroutine);
        }
    }
    /// <summary>
    /// 延迟执行方法/函数/Func/Action。
    /// </summary>
    /// <param name="delayRealTime">延迟执行的时间(秒)。</param>
    /// <param name="callBack">延迟完成后会收到回调。</param>
    /// <param name="key">Key值，制定key后可以手动终止延迟。</param>
    public void DelayRealTime(float delayRealTime, Action callBack, string key = null)
    {
        // Waits in unscaled time, so the callback still runs while Time.timeScale is zero.
        Coroutine tempCoroutine = StartCoroutine(DelayRealTimeCoroutine(delayRealTime, callBack, key));
        if (!string.IsNullOrEmpty(key))
        {
            Remove(key);
            m_CoroutineDic.Add(key, tempCoroutine);
        }
    }
    /// <summary>
    /// 延迟帧协程
    /// </summary>
    /// <param name="callBack"></param>
    /// <returns></returns>
    private IEnumerator DelayFrameCoroutine(Action callBack, string key)
    {
        yield return null;
        callBack();
        // A job replaced under the same key was stopped before reaching this point, so the entry
        // removed here is always this job's own.
        if (!string.IsNullOrEmpty(key))
            m_CoroutineDic.Remove(key);
    }
    /// <summary>
    /// 延迟时间协程
    /// </summary>
    /// <param name="delayTime"></param>
    /// <param name="callBack"></param>
    /// <returns></returns>
    private IEnumerator DelayTimeCoroutine(float delayTime, Action callBack, string key)
    {
        yield return new WaitForSeconds(delayTime);
        callBack();
        if (!string.IsNullOrEmpty(key))
            m_CoroutineDic.Remove(key);
    }
    /// <summary>
    /// 延迟时间协程
    /// </summary>
    /// <param name="delayTime"></param>
    /// <param name="callBack"></param>
    /// <returns></returns>
    private IEnumerator DelayRealTimeCoroutine(float delayTime, Action callBack, string key)
    {
        yield return new WaitForSecondsRealtime(delayTime);
        callBack();
        if (!string.IsNullOrEmpty(key))
            m_CoroutineDic.Remove(key);
    }
    /// <summary>
    /// 重复调度协程
    /// </summary>
    /// <param name="interval"></param>
    /// <param name="times"></param>
    /// <param name="callBack"></param>
    /// <returns></returns>
    private IEnumerator RepeatCoroutine(float interval, int times, Action callBack, string key)
    {
        // Zero or negative times skips the loop, and no callback runs.
        for (int i = 0; i < times; i++)
        {
            yield return new WaitForSeconds(interval);
            callBack();
        }
        if (!string.IsNullOrEmpty(key))
            m_CoroutineDic.Remove(key);
    }
}
