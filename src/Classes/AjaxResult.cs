/*
 * Carries a success flag with a message describing an outcome, and measures time elapsed since
 * construction. SimpleTimer records the current local time once, and each getter recomputes
 * Elapsed from it.
 */
namespace BrateTro.WinRoboCopy.Classes
{
    public class AjaxResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
    /// <summary>
    /// A simple timer that measures the time elapsed since it was created.
    /// </summary>
    public class SimpleTimer
    {
        private readonly System.DateTime _startedAt;

        public SimpleTimer()
        {
            _startedAt = System.DateTime.Now;
        }

        public int GetMinutes
        {
            get
            {
                // The cast truncates rather than rounds. For example, 90 seconds elapsed gives
                // TotalMinutes 1.5, which is returned as 1.
                return (int)Elapsed.TotalMinutes;
            }
        }

        public int GetSeconds
        {
            get
            {
                return (int)Elapsed.TotalSeconds;
            }
        }

        public int GetMilliseconds
        {
            get
            {
                return (int)Elapsed.TotalMilliseconds;
            }
        }

        public System.TimeSpan Elapsed => System.DateTime.Now.Subtract(_startedAt);
    }
}
