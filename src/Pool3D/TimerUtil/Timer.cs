using UnityEngine;

namespace Pool3D.TimerUtil
{
    /// <summary>
    /// A deadline some seconds ahead on the engine's real time.
    /// </summary>
    public class Timer
    {
        private float m_EndTime;

        public Timer(float seconds)
        {
            m_EndTime = Time.realtimeSinceStartup + seconds;
        }

        public bool IsOver()
        {
            return Time.realtimeSinceStartup >= m_EndTime;
        }
    }
}
