namespace BrateTro.WinRoboCopy.Classes
{
    public class AjaxResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
    /// <summary>
    /// Semplice timer per misurare il tempo trascorso.
    /// </summary>
    public class SimpleTimer
    {
        private readonly System.DateTime _startedAt;

        public SimpleTimer()
        {
            this._startedAt = System.DateTime.Now;
        }

        public int GetMinutes
        {
            get
            {
                System.TimeSpan tsp =
                    System.DateTime.Now.Subtract(this._startedAt);

                return (int)tsp.TotalMinutes;
            }
        }

        public int GetSeconds
        {
            get
            {
                System.TimeSpan tsp =
                    System.DateTime.Now.Subtract(this._startedAt);

                return (int)tsp.TotalSeconds;
            }
        }

        public int GetMilliseconds
        {
            get
            {
                System.TimeSpan tsp =
                    System.DateTime.Now.Subtract(this._startedAt);

                return (int)tsp.TotalMilliseconds;
            }
        }

        public System.TimeSpan Elapsed => System.DateTime.Now.Subtract(this._startedAt);
    }
}
