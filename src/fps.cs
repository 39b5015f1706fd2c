using UnityEngine;

/// <summary>
/// Counts frames; m_CurrentFps is the frames a second of the last half second.
/// </summary>
public class fps : MonoBehaviour
{
    public float m_CurrentFps;
    private float m_UpdateInterval = 0.5f;
    private int m_Frames;
    private float m_LastTime;

    void Update()
    {
        m_Frames++;
        if (Time.realtimeSinceStartup - m_LastTime >= m_UpdateInterval)
        {
            m_CurrentFps = m_Frames / (Time.realtimeSinceStartup - m_LastTime);
            m_Frames = 0;
            m_LastTime = Time.realtimeSinceStartup;
        }
    }
}
